/*
 * Repeats a clip by firing it as a one-shot and counting down its length in FixedUpdate, firing it
 * again each time the countdown drops below zero, until StopLoopAudio clears _startPlay. The two
 * play methods are identical: both are gated on SoundToggle and both restart the countdown.
 * Calling one again while looping adds an overlapping shot.
 */
using UnityEngine;

public class AudioLoop : MonoBehaviour {
	
	protected AudioSource _AudioSource;
	
	protected AudioClip _AudioClip;
	
	protected float _VolumeLevel;
	
	protected float _length;
	
	protected float _lengthBase;
	
	protected bool _startPlay;
	
	protected bool _freezed;
	
	// Use this for initialization
	protected virtual void Awake () {
		
		_AudioSource = gameObject.GetComponent<AudioSource>();
		
		_startPlay = false;
		
		_freezed = false;
		
	}
	
	public void PlayLoopAudio( AudioClip _AudioClip, float _VolumeLevel )
	{
		
		if(ApplicationManager.current.dataManager.SoundToggle && _AudioClip && _AudioSource)
		{
		
			this._AudioClip = _AudioClip;
		
			this._VolumeLevel = _VolumeLevel;
			
			_lengthBase = _AudioClip.length;
			
			_length = _lengthBase;
			
			_AudioSource.audio.PlayOneShot(_AudioClip, _VolumeLevel);
			
			_startPlay = true;
		
		}
		
	}

	public void PlayLoopAudioForBGM( AudioClip _AudioClip, float _VolumeLevel )
	{
		
		if(ApplicationManager.current.dataManager.SoundToggle && _AudioClip && _AudioSource)
		{
		
			this._AudioClip = _AudioClip;
		
			this._VolumeLevel = _VolumeLevel;
			
			_lengthBase = _AudioClip.length;
			
			_length = _lengthBase;
			
			_AudioSource.audio.PlayOneShot(_AudioClip, _VolumeLevel);
			
			_startPlay = true;
		
		}
		
	}
	
	public virtual void StopLoopAudio()
	{
		
		_AudioSource.audio.Stop();
		
		_startPlay = false;
		
	}
	
	
	
	void FixedUpdate()
	{
		
		if(_startPlay)
		{
			
			// With a 2 s clip and a fixedDeltaTime of 0.02 s, the countdown goes negative on
			// roughly the 101st step, so each repeat starts just after the previous one ends.
			_length -= Time.fixedDeltaTime;
			
			if(_length < 0)
			{
				
				_AudioSource.audio.PlayOneShot(_AudioClip, _VolumeLevel);
				
				_length = _lengthBase;
				
				
			}
			
		}		
		
		
		
	}
	
	
	
	protected virtual void OnDestroy()
	{
		
		_AudioSource = null;
		
		_AudioClip = null;
	}
	

}
