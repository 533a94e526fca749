/*
 * Plays menu and cut-scene music on one AudioSource that survives scene loads, one looping clip at
 * a time. Start begins the background clip only if MusicToggle in
 * ApplicationManager.current.dataManager is on and nothing is already playing, so that manager
 * must exist before Start runs. Each Play method stops the current clip, then, if music is enabled
 * and its clip is set, switches the clip, volume and looping. Only the background clip sets
 * _started, so IsIntroMusicPlaying ignores the other clips.
 */
using UnityEngine;

public class AudioIntro : MonoBehaviour {
	
	private AudioSource _AudioSource;
	
	private AudioClip _AudioClip;
	
	
	public AudioClip BackgroundMusic;
	
	[Range(0f, 1f)]
	public float BackgroundMusic_vol;
	
	public AudioClip CutSceneMusic;
	[Range(0f, 1f)]
	public float CutSceneMusic_vol;
	
	public AudioClip SurvivalBattleInfoMusic;
	[Range(0f, 1f)]
	public float SurvivalBattleInfoMusic_vol;
	
	
	public AudioClip BaseBattleInfoMusic;
	[Range(0f, 1f)]
	public float BaseBattleInfoMusic_vol;
	
	bool _started;
	
	// Use this for initialization
	void Awake () {
		
		// Passing the component keeps its whole GameObject, and so the playing source, alive
		// across scene loads.
		DontDestroyOnLoad(this);
	}
	
	void Start()
	{
		
		_AudioSource = gameObject.GetComponent<AudioSource>();
		
		if(ApplicationManager.current.dataManager.MusicToggle)
		{
			if(!_AudioSource.audio.isPlaying)
			{
				
				_AudioSource.audio.clip = this.BackgroundMusic;
				
				_AudioSource.audio.Play();
				_AudioSource.audio.volume = this.BackgroundMusic_vol;
	
		
				_AudioSource.audio.loop = true;
				
				_started = true;
				
				
			}
		}
		
		
	}
	
	public void StopPalyingIntroMusic()
	{
		
		_AudioSource.audio.Stop();
		_started = false;
		
		
		
	}
	
	public void StartPlayIntroMusic()
	{
		
		_AudioSource.audio.Stop();
		
		
		if(ApplicationManager.current.dataManager.MusicToggle && BackgroundMusic != null)
		{
		
			_AudioSource.audio.clip = this.BackgroundMusic;
			_AudioSource.audio.Play();
			_AudioSource.audio.volume = this.BackgroundMusic_vol;
			
			
			_AudioSource.audio.loop = true;
			
			_started = true;
		
		
		}
		
		
		
		
	}
	
	public bool IsIntroMusicPlaying { get { return _started;} }
	
	public void PlayCutSceneMusic()
	{
		// Fetches the source here because this can be called before Start has run; the other play
		// and stop methods expect Start to have set it.
		if(_AudioSource == null)
		{
			
			_AudioSource = gameObject.GetComponent<AudioSource>();
			
		}
		
		_AudioSource.audio.Stop();
		// Cleared before the toggle check, so IsIntroMusicPlaying turns false even when music is
		// off or the clip is missing.
		_started = false;
		
		
		if(ApplicationManager.current.dataManager.MusicToggle && CutSceneMusic != null)
		{
		
			_AudioSource.audio.clip = CutSceneMusic;
			_AudioSource.audio.Play();
			_AudioSource.audio.volume = this.CutSceneMusic_vol;
		
			
			_AudioSource.audio.loop = true;
		
		}
		
		
	}
	
	public void PlaySurvivalBattleInfoMusic()
	{
		
		_AudioSource.audio.Stop();
		
		_started = false;
		
		if(ApplicationManager.current.dataManager.MusicToggle && SurvivalBattleInfoMusic != null)
		{
		
			_AudioSource.audio.clip = SurvivalBattleInfoMusic;
			_AudioSource.audio.Play();
			_AudioSource.audio.volume = this.SurvivalBattleInfoMusic_vol;
		
			
			_AudioSource.audio.loop = true;
		
		}
		
		
	}
	public void PlayBaseBattleInfoMusic()
	{
		
		_AudioSource.audio.Stop();
		
		_started = false;
		
		if(ApplicationManager.current.dataManager.MusicToggle && BaseBattleInfoMusic != null)
		{
		
			_AudioSource.audio.clip = BaseBattleInfoMusic;
			_AudioSource.audio.Play();
			_AudioSource.audio.volume = this.BaseBattleInfoMusic_vol;
		
			
			_AudioSource.audio.loop = true;
		
		}
		
		
	}
	
	
	
	public void DestroyIntroMusicGameObject()
	{
		GameObject.Destroy(this.gameObject);
	}
	
	void OnDestroy()
	{
		BackgroundMusic = null;
		CutSceneMusic = null;
		SurvivalBattleInfoMusic = null;
		BaseBattleInfoMusic = null;
		
		_AudioSource = null;
		_AudioClip = null;
	}
	
	
}
