/*
 * Plays cutscene button sounds and makes sure intro music is running. On Start it caches the
 * AudioSource and looks for an object tagged tag_IntroMusic; only when none exists does it clone
 * the IntroMusicHandler prefab and start its cutscene music, so an existing tagged music object is
 * not duplicated.
 */
using UnityEngine;
using System;

public class AudioManagerCutScenes : MonoBehaviour 
{
	public static AudioManagerCutScenes current;

	public AudioIntro IntroMusicHandler;

	AudioSource _AudioSource;

	public AudioClip BackButton;
	[Range(0f, 1f)]
	public float BackButton_vol;

	public AudioClip OnClickFastForward;
	[Range(0f, 1f)]
	public float OnClickFastForward_vol;

	void Awake()
	{
		current = this;
	}

	void Start()
	{
		_AudioSource = gameObject.GetComponent<AudioSource>();
		PlayCutSceneMusic();
	}

	private void PlayCutSceneMusic()
	{
		GameObject introMusicObject = GameObject.FindGameObjectWithTag("tag_IntroMusic");

		if(introMusicObject == null)
		{			
			// The clone starts its own music and is not tracked here; the tag lookup finds it on
			// later Starts only if the prefab carries that tag.
			GameObject _GameObject = (GameObject) GameObject.Instantiate(IntroMusicHandler.gameObject);
			AudioIntro introComponent = _GameObject.GetComponent<AudioIntro>();
			introComponent.PlayCutSceneMusic();
		}
	}

	public void AU_BackButton()
	{
		PlayAudio(this.BackButton, this.BackButton_vol);
	}

	public void AU_OnClickFastForward()
	{
		PlayAudio(this.OnClickFastForward, this.OnClickFastForward_vol);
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
		
		BackButton = null;
		OnClickFastForward = null;
		IntroMusicHandler = null;
	}
}
