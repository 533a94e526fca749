/*
 * Runs a level's briefing screen. Start shows the slide group for LevelInfo.LevelID, works out one
 * scroll step from that level's slide count, and plays that level's opening audio. nextSlide and
 * previousSlide only set a target scroll value and a direction flag. Update then eases the
 * UIScrollBar toward that target frame by frame. The ready button appears once the scroll nears
 * the end, and skipLevel and GoBack leave by setting LevelInfo flags and loading the LoadingUI
 * scene.
 */
using UnityEngine;

public class LevelInfoController : MonoBehaviour
{
	/// <summary>
	/// Slide count per level, indexed by LevelInfo.LevelID minus one; a value of 1 means a single
	/// slide with no scrolling.
	/// </summary>
	public int[] items = new int[15];
	public UIScrollBar scroll = null;

	public float  tweenTime 	= 1.0f;
	public float  tolerance  	= 0.01f;

    /// <summary>
    /// Direction flags set by nextSlide and previousSlide and cleared by Update once the scroll
    /// comes within tolerance of the target.
    /// </summary>
    private bool  isNext        = false;
    private bool  isPrevios     = false;
	/// <summary>
	/// Scroll distance of one slide; with 4 slides it is 1/(4-1) = 0.333, giving stops at 0, 0.333,
	/// 0.667 and 1.
	/// </summary>
	private float scrollItemValue;
	/// <summary>
	/// Scroll value that Update eases toward, clamped to the 0..1 range by the slide methods.
	/// </summary>
	private float _target;
	
	/// <summary>
	/// Index 0 acts as the back button and index 1 as the forward button, judging by which one is
	/// disabled at each end of the scroll.
	/// </summary>
	public GameObject[]	slideButtons	= new GameObject[2];
	public GameObject[]	LevelGroups	= new GameObject[15];
	public GameObject 	readyBtn	;

	#region Audio
	//############# AUDIO ######################
	private	AudioSource	_AudioSource		      = null;
    public  Transform   scaleMenu		              = null;
	public	AudioClip	BackButton				      = null;
	[Range(0,1)]public	float	BackButton_vol		  = 0;
	public	AudioClip	NextButton				      = null;
	[Range(0,1)]public	float	NextButton_vol		  = 0;
	public	AudioClip	ReadyButton				      = null;
	[Range(0,1)]public	float	ReadyButton_vol		  = 0;
	public	AudioClip	WarFactoryInfo			      = null;
	[Range(0,1)]public	float	WarFactoryInfo_vol	  = 0;
	public	AudioClip	ArkoFE					      = null;
	[Range(0,1)]public	float	ArkoFE_vol			  = 0;
	public	AudioClip	AdvanceTowerUpgradeInfo	      = null;
	[Range(0,1)]public	float	AdvanceTowerUpgradeInfo_vol = 0;
	public	AudioClip	FortressUnlocked		      = null;
	[Range(0,1)]public	float	FortressUnlocked_vol  = 0;
    public	AudioClip	CuffDeckerFE		          = null;
	[Range(0,1)]public	float	CuffDeckerFE_vol      = 0;
	public	AudioClip	SurvivalBattleInfo	          = null;
	[Range(0,1)]public	float	SurvivalBattleInfo_vol = 0;
    public	AudioClip	BaseBattleInfo		          = null;
	[Range(0,1)]public	float	BaseBattleInfo_vol    = 0;
	public	AudioClip	HowToDestoryEnemyTowers       = null;
	[Range(0,1)]public	float	HowToDestoryEnemyTowers_vol = 0;
	public	AudioClip	UnlockAttachmentInfo          = null;
	[Range(0,1)]public	float	UnlockAttachmentInfo_vol    = 0;
	//############# AUDIO ######################
	#endregion

	void Awake()
	{

	}
	void Start()
	{
        // Restores normal time because Update's easing scales by Time.deltaTime and would not move
        // at all with time paused.
        Time.timeScale = 1f;

		//to enable disable NGUI objects specific to Level.
		LevelGroups[LevelInfo.LevelID-1].SetActive(true);
		scroll.scrollValue = 0.0f;
		
		// Single-slide levels hide both slide buttons and show the ready button at once, so
		// scrollItemValue is never needed for them.
		if(items[LevelInfo.LevelID-1] == 1)
		{
			NGUITools.SetActive(slideButtons[0], false);
			NGUITools.SetActive(slideButtons[1], false);
			NGUITools.SetActive(readyBtn, true);
		}
		else
		{
			scrollItemValue	= 1.0f/(items[LevelInfo.LevelID-1]-1);
			NGUITools.SetActive(readyBtn, false);
			// Back starts disabled because the scroll starts at 0, on the first slide.
			slideButtons[0].GetComponent<UIImageButton>().isEnabled = false;
		}
		
		Debug.Log("[  "+scrollItemValue+"  ]");

		#region Audio
		//################# Audio ##################
		_AudioSource 	= this.gameObject.GetComponent<AudioSource>();

		// Levels 2 to 6 and 10 play opening audio; levels 5 and 6 go through the tagged
		// intro-music object rather than this object's AudioSource.
		if(LevelInfo.LevelID == 2)
		{
			AU_WarFactoryInfo();
		}
		else if(LevelInfo.LevelID == 3)
		{
			AU_AdvanceTowerUpgradeInfo();
		}
		else if(LevelInfo.LevelID == 4)
		{
			AU_CuffDeckerFE();
		}
		else if(LevelInfo.LevelID == 5)
		{
			PlaySurvivalBattleInfoMusic();
		}
		else if(LevelInfo.LevelID == 6)
		{
			PlayBaseBattleInfoMusic();
		}
		else if(LevelInfo.LevelID == 10)
		{
			AU_UnlockAttachmentInfo();
		}
		//################# Audio ##################
		#endregion

        if(ApplicationManager.current.isSmallDevice)
        {
            // Enlarges the menu by 40% on devices that ApplicationManager marks as small.
            scaleMenu.localScale    *= 1.4f;
        }
	}
	// AUDIO Calls for LevelInfoController ##########################################
	public void AU_BackButton()
	{
		PlayAudio(BackButton, BackButton_vol);
	}
	public void AU_NextButton()
	{
		PlayAudio(NextButton, NextButton_vol);
	}
	public void AU_ReadyButton()
	{
		PlayAudio(ReadyButton, ReadyButton_vol);
	}
	public void AU_WarFactoryInfo()
	{
		PlayAudio(WarFactoryInfo, WarFactoryInfo_vol);
	}
	public void AU_ArkoFE()
	{
		PlayAudio(ArkoFE, ArkoFE_vol);
	}
	public void AU_AdvanceTowerUpgradeInfo()
	{
		PlayAudio(AdvanceTowerUpgradeInfo, AdvanceTowerUpgradeInfo_vol);
	}
	public void AU_FortressUnlocked()
	{
		PlayAudio(FortressUnlocked, FortressUnlocked_vol);
	}
	public void AU_CuffDeckerFE()
	{
		PlayAudio(CuffDeckerFE, CuffDeckerFE_vol);
	}
	public void AU_SurvivalBattleInfo()
	{
		PlayAudio(SurvivalBattleInfo, SurvivalBattleInfo_vol);
	}
	public void AU_BaseBattleInfo()
	{
		PlayAudio(BaseBattleInfo, BaseBattleInfo_vol);
	}
	public void AU_HowToDestoryEnemyTowers()
	{
		PlayAudio(HowToDestoryEnemyTowers, HowToDestoryEnemyTowers_vol);
	}
	public void AU_UnlockAttachmentInfo()
	{
		PlayAudio(UnlockAttachmentInfo, UnlockAttachmentInfo_vol);
	}
	// AUDIO Calls for LevelInfoController ##########################################

	public void nextSlide()
	{
        // Steps one slide forward. Reaching or passing 1 clamps to the end and leaves the buttons
        // unchanged; otherwise both buttons are disabled until Update finishes the move.
        _target		= scroll.scrollValue + scrollItemValue;

		if(_target >= 1)
		{
			_target = 1;
		}
		else
		{
            foreach (GameObject slideButton in slideButtons)
            {
                slideButton.GetComponent<UIImageButton>().isEnabled = false;
            }
		}
		
		isNext		= true;
		
		// On levels 2 and 3, moving forward plays the second slide's narration, and previousSlide
		// replays the first slide's clip.
		if(LevelInfo.LevelID == 2)
		{
			AU_ArkoFE();
		}
		if(LevelInfo.LevelID == 3)
		{
			AU_FortressUnlocked();
		}
		AU_NextButton();
	}
	
	public void previousSlide()
	{
        // Mirrors nextSlide by targeting one step back, clamped at 0.
        _target = scroll.scrollValue - scrollItemValue;
		isPrevios	= true;

		if(_target < 0)
		{
			_target = 0;
		}
		else
		{
            foreach (GameObject slideButton in slideButtons)
            {
                slideButton.GetComponent<UIImageButton>().isEnabled = false;
            }
		}
		
		if(LevelInfo.LevelID == 2)
		{
			AU_WarFactoryInfo();
		}
		if(LevelInfo.LevelID == 3)
		{
			AU_AdvanceTowerUpgradeInfo();
		}
		AU_NextButton();
	}
	
	public void skipLevel()
	{
        // Stops and destroys the tagged intro-music object, if there is one, so its track does not
        // carry into the next scene.
        if(GameObject.FindGameObjectWithTag("tag_IntroMusic"))
        {
		    GameObject.FindGameObjectWithTag("tag_IntroMusic").GetComponent<AudioIntro>().StopPalyingIntroMusic();
		    Destroy(GameObject.FindGameObjectWithTag("tag_IntroMusic"));
        }
		AU_ReadyButton();
		Debug.Log("Skip LEVEL here...");
		LevelInfo.isInfoNeeded	= false;
		LevelInfo.isBack		= false;
		Application.LoadLevel("LoadingUI");
	}

	void Update () 
	{
        if (isNext && scroll.scrollValue != 1)
        {
            // Exponential ease: each frame closes Time.deltaTime * tweenTime of the remaining gap,
            // about 1/60 of it per frame at 60 fps with tweenTime 1. The move therefore ends
            // through the tolerance check rather than an exact match.
            scroll.scrollValue = Mathf.Lerp(scroll.scrollValue, _target, Time.deltaTime * tweenTime);

            if (scroll.scrollValue >= _target - tolerance || scroll.scrollValue >= 1)
            {
                isNext = false;
                foreach (GameObject slideButton in slideButtons)
                {
                    slideButton.GetComponent<UIImageButton>().isEnabled = true;
                }
            }
            // Past 0.91 the last slide counts as reached, so the ready button shows and forward is
            // disabled, even while the ease is still running.
            if (scroll.scrollValue > 0.91f)
            {
                NGUITools.SetActive(readyBtn, true);
                slideButtons[1].GetComponent<UIImageButton>().isEnabled = false;
            }
        }

        if (isPrevios && scroll.scrollValue != 0)
        {
            scroll.scrollValue = Mathf.Lerp(scroll.scrollValue, _target, Time.deltaTime * tweenTime);

            if (scroll.scrollValue <= _target + tolerance || scroll.scrollValue <= 0)
            {
                isPrevios = false;
                foreach (GameObject slideButton in slideButtons)
                {
                    slideButton.GetComponent<UIImageButton>().isEnabled = true;
                }
            }
            // Near 0 the first slide is showing, so back is disabled again after the re-enable
            // above.
            if (scroll.scrollValue < 0.01f)
            {
                slideButtons[0].GetComponent<UIImageButton>().isEnabled = false;
            }
        }
	}

    public void GoBack()
    {
	    LevelInfo.isCampaign = true;
		Application.LoadLevel("LoadingUI");
		AU_BackButton();
    }

	// Call Play SurvivalBattleInfoMusic from Audio Intro ..
	private void PlaySurvivalBattleInfoMusic() {
		// Delegates to the AudioIntro component on the tagged intro-music object and does nothing
		// when that object is absent.
		GameObject _gameObjectAudioIntro	= GameObject.FindGameObjectWithTag("tag_IntroMusic");
		if(_gameObjectAudioIntro != null ) {
			AudioIntro _audioIntro	= _gameObjectAudioIntro.GetComponent<AudioIntro>();
			_audioIntro.PlaySurvivalBattleInfoMusic();
		}
	}
	
	//Play BaseBattleInfoMusic From Audioo Intro
	private void PlayBaseBattleInfoMusic() {
		// Uses the same lookup as above, here to start the base-battle track.
		GameObject _gameObjectAudioIntro	= GameObject.FindGameObjectWithTag("tag_IntroMusic");
		if(_gameObjectAudioIntro != null ) {
			AudioIntro _audioIntro	= _gameObjectAudioIntro.GetComponent<AudioIntro>();
			_audioIntro.PlayBaseBattleInfoMusic();
		}
	}

	//NEW AUDIO START
	private void PlayAudio(AudioClip _clip, float _level) {
		// Plays only when a clip is assigned, the AudioSource was found in Start and the sound
		// toggle is on. PlayOneShot lets a clip overlap one that is already playing.
		if(_clip && _AudioSource && ApplicationManager.current.dataManager.SoundToggle) {
			_AudioSource.audio.PlayOneShot(_clip, _level);
		}
	}
	//NEW AUDIO END

    void OnDestroy()
    {
		items				= null;
		scroll				= null;
		slideButtons		= null;
		LevelGroups			= null;
		readyBtn			= null;
		_AudioSource		= null;
		BackButton			= null;
		NextButton			= null;
		ReadyButton			= null;
		WarFactoryInfo		= null;
		ArkoFE				= null;
		AdvanceTowerUpgradeInfo= null;
		FortressUnlocked	= null;
		CuffDeckerFE		= null;
		SurvivalBattleInfo	= null;
		BaseBattleInfo		= null;
		HowToDestoryEnemyTowers= null;
		UnlockAttachmentInfo= null;
        scaleMenu           = null;
    }
}
