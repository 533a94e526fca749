/*
 * Plays the campaign screen's sound effects, one AU_ method per event, through the AudioSource on
 * this GameObject. Awake publishes the instance as current so other scripts can trigger sounds;
 * Start caches the source, so calls made before Start play nothing.
 */
using UnityEngine;
using System;

public class AudioManagerCampaign : MonoBehaviour 
{
	public static AudioManagerCampaign current;

	AudioSource _AudioSource;

	public AudioClip ButtonClick;
	[Range(0f, 1f)]
	public float ButtonClick_vol;

	public AudioClip StartPlay;
	[Range(0f, 1f)]
	public float StartPlay_vol;
	
	public AudioClip EnterCutScene;
	[Range(0f, 1f)]
	public float EnterCutScene_vol;
	
	public AudioClip MapUnlocked;
	[Range(0f, 1f)]
	public float MapUnlocked_vol;	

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

	public void AU_StartPlay()
	{
		PlayAudio(this.StartPlay, this.StartPlay_vol);
	}

	public void AU_EnterCutScene()
	{
		PlayAudio(this.EnterCutScene, this.EnterCutScene_vol);
	}

	public void AU_MapUnlocked()
	{
		PlayAudio(this.MapUnlocked, this.MapUnlocked_vol);
	}

	private void PlayAudio(AudioClip _clip, float _level)
	{
		// SoundToggle is read only once both clip and source exist, because && short-circuits.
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
		StartPlay = null;
		EnterCutScene = null;
		MapUnlocked = null;
	}
}
