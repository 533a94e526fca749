/*
 * Plays the boss-appearance sound once, two seconds after Start, on this GameObject's AudioSource;
 * MusicToggle is checked only at Start, so changing it later has no effect.
 */
using UnityEngine;
using System.Collections;

public class BigBossEnableScene : MonoBehaviour 
{		
	public AudioClip BigBossEnableSound;
	[Range(0f, 1f)]
	public float BigBossEnableSound_vol;

	private AudioSource _AudioSource;

	void Start()
	{
		_AudioSource = gameObject.GetComponent<AudioSource>();
		
		if(ApplicationManager.current.dataManager.MusicToggle)
		{ 
			StartCoroutine("PlayAudioWithDelay");
		}		
	}

	private IEnumerator PlayAudioWithDelay()
	{
		yield return new WaitForSeconds(2);

		PlayAudio(this.BigBossEnableSound, this.BigBossEnableSound_vol);
	}
	
	private void PlayAudio(AudioClip _clip, float _level)
	{
		if (_clip && _AudioSource)
		{
			_AudioSource.PlayOneShot(_clip, _level);
		}
	}

	void OnDestroy()
	{
		BigBossEnableSound = null;
		_AudioSource = null;
	}
}
