/*
 * Runs the boss-defeat scene: Start begins a 3.5-second timer that loads the LoadingUI scene and,
 * only if the music setting is on, plays the defeat sound after half a second. The gate is
 * MusicToggle, not the SoundToggle the audio managers check.
 */
using UnityEngine;
using System.Collections;

public class BigBossDownScene : MonoBehaviour 
{
	public AudioClip BigBossDownSound;
	[Range(0f, 1f)]
	public float BigBossDownSound_vol;

	private AudioSource _AudioSource;

	void Start()
	{	
		_AudioSource = gameObject.GetComponent<AudioSource>();
		
		StartCoroutine("EndOfScene");
		
		if(ApplicationManager.current.dataManager.MusicToggle )
		{
			StartCoroutine("PlayAudioWithDelay");
		}
	}

	private IEnumerator PlayAudioWithDelay()
	{
		yield return new WaitForSeconds(0.5f);

		PlayAudio(this.BigBossDownSound, this.BigBossDownSound_vol);
	}
	
	private void PlayAudio(AudioClip _clip, float _level)
	{
		if (_clip && _AudioSource)
		{
			_AudioSource.PlayOneShot(_clip, _level);
		}
	}
	
	private IEnumerator EndOfScene()
	{		
		yield return new WaitForSeconds(3.5f);
		
		// Both flags are written before the load call, so they are already set when LoadingUI
		// starts.
		LevelInfo.isBack = true;
		ApplicationManager.current.dataManager.isLastCutScenePlayed = false;
		
		Application.LoadLevel("LoadingUI"); //Load the Menu	
		
	} //EOM

	void OnDestroy()
	{		
		BigBossDownSound = null;
		_AudioSource = null;
	}
}
