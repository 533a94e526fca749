/*
 * Plays one screen's UI sound effects through the AudioSource on its own GameObject, which other
 * scripts reach through the static current set in Awake. Each AU_ method passes its clip and
 * Inspector volume to PlayAudio.
 */
using UnityEngine;
using System;

public class AudioManagerAchievement : MonoBehaviour 
{
	public static AudioManagerAchievement current;

	AudioSource _AudioSource;

	public AudioClip ButtonClick;
	[Range(0f, 1f)]
	public float ButtonClick_vol;

	public AudioClip ClaimNitrus;
	[Range(0f, 1f)]
	public float ClaimNitrus_vol;

	void Awake()
	{
		current = this;
	}

	void Start()
	{
		_AudioSource = gameObject.GetComponent<AudioSource>();
	}

	public void AU_ButtonClick()
	{
		PlayAudio(this.ButtonClick, this.ButtonClick_vol);
	}

	public void AU_ClaimNitrus()
	{
		PlayAudio(this.ClaimNitrus, this.ClaimNitrus_vol);
	}

	private void PlayAudio(AudioClip _clip, float _level)
	{
		// Nothing plays before Start has cached the source, with no clip assigned, or while the
		// saved sound toggle is off.
		if (_clip && _AudioSource && ApplicationManager.current.dataManager.SoundToggle)
		{
			_AudioSource.PlayOneShot(_clip, _level);
		}
	}

	void OnDestroy()
	{
		current = null;
		_AudioSource = null;

		ButtonClick = null;
		ClaimNitrus = null;
	}
}
