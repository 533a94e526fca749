/*
 * Plays a looping level music clip on the AudioSource found in Awake. StartBGM does nothing while
 * the source is already playing or when the clip is null, and StopBGM stops only a playing source.
 */
using UnityEngine;

public class AudioLevelBGM : MonoBehaviour {
	
	private AudioSource _AudioSource;
	
	// Use this for initialization
	void Awake () {
		
		_AudioSource = gameObject.GetComponent<AudioSource>();
	}
	
	public void StartBGM( AudioClip _bgm, float volumelevel)
	{
		
		if(!_AudioSource.audio.isPlaying && _bgm)
		{
			_AudioSource.audio.clip = _bgm;
			_AudioSource.audio.volume = volumelevel;
			_AudioSource.audio.Play();
			
			_AudioSource.audio.loop = true;
			
		}
		
	}
	
	public void StopBGM()
	{
		
		if(_AudioSource.audio.isPlaying)
		{
			_AudioSource.audio.Stop();
		}
		
	}
	void OnDestroy()
	{
		_AudioSource = null;
	}
	
	
}
