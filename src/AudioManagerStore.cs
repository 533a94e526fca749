/*
 * Plays the store's sound effects for clicks, buying, aborting a purchase, a too-low nitrus
 * balance and an available discount. Other scripts trigger them through the static current set in
 * Awake; each AU_ method hands its clip and Inspector volume to PlayAudio, which plays through the
 * AudioSource cached in Start.
 */
using UnityEngine;
using System;

public class AudioManagerStore : MonoBehaviour 
{
	public static AudioManagerStore current;

	AudioSource _AudioSource;

	public AudioClip ButtonClick;
	[Range(0f, 1f)]
	public float ButtonClick_vol;

	public AudioClip NotEnoughNitrusWarning;
	[Range(0f, 1f)]
	public float NotEnoughNitrusWarning_vol;

	public AudioClip ButtonBuy;
	[Range(0f, 1f)]
	public float ButtonBuy_vol;

	public AudioClip ButtonAbortBuying;
	[Range(0f, 1f)]
	public float ButtonAbortBuying_vol;

	public AudioClip DiscountAvailable;
	[Range(0f, 1f)]
	public float DiscountAvailable_vol;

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

	public void AU_NotEnoughNitrusWarning()
	{
		PlayAudio(this.NotEnoughNitrusWarning, this.NotEnoughNitrusWarning_vol);
	}

	public void AU_ButtonBuy()
	{
		PlayAudio(this.ButtonBuy, this.ButtonBuy_vol);
	}

	public void AU_ButtonAbortBuying()
	{
		PlayAudio(this.ButtonAbortBuying, this.ButtonAbortBuying_vol);
	}

	public void AU_DiscountAvailable()
	{
		PlayAudio(this.DiscountAvailable, this.DiscountAvailable_vol);
	}

	private void PlayAudio(AudioClip _clip, float _level)
	{
		// Unity's overloaded bool check treats an unassigned or destroyed clip or source as false,
		// so such calls do nothing instead of throwing.
		if (_clip && _AudioSource && ApplicationManager.current.dataManager.SoundToggle)
		{
			_AudioSource.PlayOneShot(_clip, _level);
		}
	}

	void OnDestroy()
	{
		// Cleared unconditionally, so code reaching the store sounds after this object is
		// destroyed must check current for null.
		current = null;
		_AudioSource = null;
		
		ButtonClick = null;
		NotEnoughNitrusWarning = null;
		ButtonBuy = null;
		ButtonAbortBuying = null;
		DiscountAvailable = null;
	}
}
