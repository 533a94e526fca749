/*
 * Plays the start screen's click and confirm sounds through this GameObject's AudioSource; unlike
 * the other audio managers here, both clips share one volume.
 */
using UnityEngine;

public class AudioManagerStart : MonoBehaviour 
{
	public static AudioManagerStart current;

	AudioSource _AudioSource;

	public AudioClip au_ButtonClick;
	public AudioClip au_Confirm;

	/// <summary>
	/// Passed to PlayOneShot as the volume scale for both clips; defaults to 1 and has no Range
	/// limit in the Inspector.
	/// </summary>
	public float _VolumeLevel = 1f;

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
		PlayAudio(this.au_ButtonClick, this._VolumeLevel);
	}

	public void AU_Confirm()
	{
		PlayAudio(this.au_Confirm, this._VolumeLevel);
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
		
		au_ButtonClick = null;
		au_Confirm = null;
	}
}
