/*
 * Plays the tower upgrade screen's sounds for clicks, upgrades, unlocks, warnings and reward
 * unlocks. Other scripts call the AU_ methods through the static current set in Awake. Most
 * methods rely on the AudioSource cached in Start, but AU_RewardUnlock fetches it again itself
 * before playing.
 */
using UnityEngine;
using System;

public class AudioManagerTowerUpgrade : MonoBehaviour 
{
	public static AudioManagerTowerUpgrade current;

	AudioSource _AudioSource;

	public AudioClip ButtonClick;
	[Range(0f, 1f)]
	public float ButtonClick_vol;

	public AudioClip ConfirmUpgrade;
	[Range(0f, 1f)]
	public float ConfirmUpgrade_vol;
	
	public AudioClip ConfirmUnlock;
	[Range(0f, 1f)]
	public float ConfirmUnlock_vol;
	
	public AudioClip Warning;
	[Range(0f, 1f)]
	public float Warning_vol;
	
	public AudioClip RewardUnlock;
	[Range(0f, 1f)]
	public float RewardUnlock_vol;	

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

	public void AU_ConfirmUpgrade()
	{
		PlayAudio(this.ConfirmUpgrade, this.ConfirmUpgrade_vol);
	}

	public void AU_ConfirmUnlock()
	{
		PlayAudio(this.ConfirmUnlock, this.ConfirmUnlock_vol);
	}

	public void AU_Warning()
	{
		PlayAudio(this.Warning, this.Warning_vol);
	}

	public void AU_RewardUnlock()
	{
		// Refetching here lets the reward sound play even if this is called before Start has run,
		// such as from another object's Awake.
		_AudioSource = gameObject.GetComponent<AudioSource>();
		PlayAudio(this.RewardUnlock, this.RewardUnlock_vol);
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
		
		ButtonClick = null;
		ConfirmUpgrade = null;
		ConfirmUnlock = null;
		RewardUnlock = null;
		Warning = null;
	}
}
