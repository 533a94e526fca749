/*
 * Plays the intro screen's single GetIn sound through this GameObject's AudioSource, reached via
 * the static current; PlayAudio skips it before Start caches the source, without a clip, or with
 * sound off.
 */
using UnityEngine;
using System;

public class AudioManagerIntro : MonoBehaviour 
{
	public static AudioManagerIntro current;

	AudioSource _AudioSource;

	public AudioClip GetIn;
	[Range(0f, 1f)]
	public float GetIn_vol;

	void Awake()
	{
		current = this;
	}

	void Start()
	{
		_AudioSource = gameObject.GetComponent<AudioSource>();
	}

	public void AU_GetIn()
	{
		PlayAudio(this.GetIn, this.GetIn_vol);
	}
	
	private void PlayAudio(AudioClip _clip, float _level)
	{
		if (_clip && _AudioSource && ApplicationManager.current.dataManager.SoundToggle)
		{
			_AudioSource.PlayOneShot(_clip, _level);
		}
	}

	void OnDestroy()
	{
		current = null;
		_AudioSource = null;
		
		GetIn = null;
	}
}
