/*
 * Keeps a single music object alive across scene loads and sets its AudioSource clip from
 * backgroundMusics, indexed by the enum. Awake destroys any later copy and keeps the first one as
 * current.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour {

	/// <summary>
	/// Each value is used as an index into backgroundMusics, so the array order must match the enum
	/// order.
	/// </summary>
	public enum	AUDIO_BACKGROUND_FILES
	{
		START_MENUS,
		GAME_PLAY1
	};

	public	AudioClip[]		backgroundMusics;
	AudioSource audio;
	
	//reference to class instance
	public static BackgroundMusic current;
	
	public GameObject _applicationManager;
	ApplicationManager appMgmt;
	void Awake()
	{
		appMgmt = _applicationManager.GetComponent<ApplicationManager>();
		if (current !=  null && current != this)
		{
			Destroy(gameObject);
		}else{
			DontDestroyOnLoad(gameObject);
			current = this;
		}
	}

	public void PlayBackgroundMusic(AUDIO_BACKGROUND_FILES soundFile, bool force = false)
	{
		if(ApplicationManager.current.dataManager.MusicToggle){
			audio = gameObject.GetComponent<AudioSource>();
			// A clip already playing is only replaced when force is set.
			if(!audio.isPlaying)
			{
				audio.clip = backgroundMusics[(int)soundFile];
			}else{ 
				if(force)
				{
					audio.Stop();
					audio.clip = backgroundMusics[(int)soundFile];
				}
			}
		}else{ 
			audio = gameObject.GetComponent<AudioSource>();
		}
	}

	public void SetVolumeLevel(float volume)
	{
		// audio is only fetched in PlayBackgroundMusic, so volume changes made before the first
		// call are ignored.
		if(audio)
		{
			audio.volume = volume;
		}
	}

	public void SetupAudio(bool enable)
	{
		if(enable)
		{
		}else{
			audio.Stop();
		}
	}
}
