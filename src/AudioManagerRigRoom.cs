/*
 * Plays the rig screen's sounds for clicks, selection, confirmed upgrades and the tutorial upgrade
 * message. Other scripts call the AU_ methods through the static current set in Awake; each passes
 * its clip and Inspector volume to PlayAudio, which uses the AudioSource cached in Start.
 */
using UnityEngine;
using System;

public class AudioManagerRigRoom : MonoBehaviour 
{
	public static AudioManagerRigRoom current;

	AudioSource _AudioSource;

	public AudioClip ButtonClick;
	[Range(0f, 1f)]
	public float ButtonClick_vol;

	public AudioClip SelectRIG;
	[Range(0f, 1f)]
	public float SelectRIG_vol;

	public AudioClip ConfirmUpgrade;
	[Range(0f, 1f)]
	public float ConfirmUpgrade_vol;
	
	public AudioClip TutorialUpgradeMessageAppear;
	[Range(0f, 1f)]
	public float TutorialUpgradeMessageAppear_vol;	

	void Awake()
	{
		current = this;
	}

	void Start()
	{
		// GetComponent runs once here; if the GameObject has no AudioSource the field stays null
		// and every AU_ call is silently skipped.
		_AudioSource = gameObject.GetComponent<AudioSource>();
	}

	public void AU_ButtonClick()
	{
		PlayAudio(this.ButtonClick, this.ButtonClick_vol);
	}

	public void AU_SelectRIG()
	{
		PlayAudio(this.SelectRIG, this.SelectRIG_vol);
	}

	public void AU_ConfirmUpgrade()
	{
		PlayAudio(this.ConfirmUpgrade, this.ConfirmUpgrade_vol);
	}

	public void AU_TutorialUpgradeMessageAppear()
	{
		PlayAudio(this.TutorialUpgradeMessageAppear, this.TutorialUpgradeMessageAppear_vol);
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
		SelectRIG = null;
		ConfirmUpgrade = null;
		TutorialUpgradeMessageAppear = null;
	}
}
