/*
 * Plays this scene's click and selection sounds through the AudioSource on the same GameObject;
 * other scripts call the AU_ methods through the static current.
 */
using UnityEngine;
using System;

public class AudioManagerCORoom : MonoBehaviour 
{
	public static AudioManagerCORoom current;

	AudioSource _AudioSource;

	public AudioClip ButtonClick;
	[Range(0f, 1f)]
	public float ButtonClick_vol;

	public AudioClip SelectCO;
	[Range(0f, 1f)]
	public float SelectCO_vol;	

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

	public void AU_SelectCO()
	{
		PlayAudio(this.SelectCO, this.SelectCO_vol);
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
		// Cleared unconditionally, so any caller using current after this object is destroyed must
		// check it for null.
		current = null;
		_AudioSource = null;
		
		ButtonClick = null;
		SelectCO = null;
	}
}
