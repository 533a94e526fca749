/*
 * Plays the game's sound effects and level music, and other scripts reach it through the static
 * current reference. Most entries pair an inspector-set resource name and a 0–1 volume with a
 * private clip cache: the public AU_ method loads "Sound/<name>" from Resources on first use and
 * hands the clip to PlayAudio. PlayAudio fires it as a one-shot on the shared AudioSource only
 * when the local sound flag, the cached source and the stored SoundToggle all allow it. Entries
 * that take a bool and an owner object instead start or stop a looping clip on that owner's own
 * _AudioLoop. Level music is a separate instantiated AudioLevelBGM copy started from
 * BackgroundMusic; the lost and win music entries stop it and the music toggle destroys it. Awake
 * has to run before Start, because Start and PlayAudio act on the toggles that Awake copies.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Needs an AudioSource on the same GameObject for any one-shot to be heard. The music copy and the
/// looping players it drives are separate objects that this component only holds references to.
/// </summary>
public class AudioManager : MonoBehaviour {
	/// <summary>
	/// Static handle that other scripts use to reach this manager. Awake assigns it without
	/// checking for an existing manager, so an instance that wakes later replaces it. OnDestroy
	/// clears it only while it still points at the instance being destroyed.
	/// </summary>
	public static AudioManager current;
	/// <summary>
	/// AudioSource found on this GameObject in Start. PlayAudio refuses to play while this is null,
	/// so one-shots requested before Start runs, or on an object without an AudioSource, are
	/// dropped without any error.
	/// </summary>
	private AudioSource _Source;
	public AudioLoop _BGMLoop;
	/// <summary>
	/// Template that AU_BackgroundMusic clones. Its AudioLevelBGM component receives the music
	/// clip. While it is unassigned, no level music is created, and the lost and win music entries
	/// skip their StopBGM call because their guard also checks this field.
	/// </summary>
	public AudioLevelBGM LevelBGMPrefab;
	/// <summary>
	/// The most recent music copy made by AU_BackgroundMusic. MusicOnOffHandler destroys this copy,
	/// and AU_LostGame and the two win music entries call StopBGM on it.
	/// </summary>
	private AudioLevelBGM _LevelBGM;
	private List<string> phasewalkerSoundList;

	// Managd for sounds on/off
	private bool musicOnOff;
	/// <summary>
	/// Gates every one-shot sent through PlayAudio. Like musicOnOff it starts as false, the C#
	/// default. It only becomes true when Awake finds an ApplicationManager whose SoundToggle is
	/// true, or when SoundOnOffHandler(true) is called, so with no ApplicationManager at startup
	/// those sounds stay silent.
	/// </summary>
	private bool soundOnOff;
	
	/// <summary>
	/// Registers this instance as current, then copies both stored toggles. Unity calls Awake
	/// before Start on the same object, which is why Start can already act on musicOnOff here.
	/// </summary>
	private void Awake()
	{
		current = this;
		// Unity's object truthiness is false for a missing or destroyed ApplicationManager. In
		// that case both flags keep their false default and nothing is read from the data manager.
		if ( ApplicationManager.current )
		{
			musicOnOff = ApplicationManager.current.dataManager.MusicToggle;
			soundOnOff = ApplicationManager.current.dataManager.SoundToggle;
		}
	}
	
	/// <summary>
	/// Caches the AudioSource, starts level music if the copied music toggle was on, and creates
	/// phasewalkerSoundList. Until this runs, _Source is null and PlayAudio plays nothing.
	/// </summary>
	private void Start()
	{
		_Source = gameObject.GetComponent<AudioSource>();
		// Depends on Awake having already copied MusicToggle. If the toggle was off, music starts
		// only when MusicOnOffHandler(true) is called later.
		if ( musicOnOff )
		{
			AU_BackgroundMusic();
		}
		phasewalkerSoundList = new List<string>();
	}
	
	/// <summary>
	/// Turning music on sets the flag and calls AU_BackgroundMusic, which instantiates a new music
	/// copy each time. Turning it off clears the flag and destroys the copy held in _LevelBGM. Only
	/// the local flag changes here; this class never writes the stored MusicToggle back.
	/// </summary>
	public void MusicOnOffHandler(bool _ON)
	{
		if ( _ON )
		{
			musicOnOff = true;
			AU_BackgroundMusic();
		}else{
			musicOnOff = false;
			// With no copy to destroy (prefab unassigned, or music never started), turning music
			// off only clears the flag.
			if ( _LevelBGM )
			{
				// Destroy takes effect at the end of the frame. After that, _LevelBGM compares
				// equal to null under Unity's overloaded equality, so the StopBGM guards in the
				// result entries skip it.
				Destroy(_LevelBGM.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Changes only the local flag that PlayAudio reads first. PlayAudio also re-reads the stored
	/// SoundToggle, so a one-shot is heard only when both are true. One-shots that are already
	/// playing and loops on _AudioLoop players are not touched.
	/// </summary>
	public void SoundOnOffHandler(bool _ON)
	{
		soundOnOff = _ON;
	}
	
	//---------------------[  incoming wave Sound  ]---------------------
	private AudioClip IncomingWave;
	/// <summary>
	/// Resource name of the clip, relative to a Resources/Sound folder and without a file
	/// extension, as Resources.Load expects. For example, a value of "Wave" loads Sound/Wave. It is
	/// read only until the first successful load, so changing it afterwards has no effect on this
	/// instance.
	/// </summary>
	public string IncomingWave_;
	/// <summary>
	/// Volume scale handed to PlayOneShot. It is read on every call, so changes made at runtime
	/// apply to the next play. The Range attribute only limits the inspector slider to 0..1; values
	/// set from code are not clamped here.
	/// </summary>
	[Range (0f, 1f)]public float IncomingWave_vol;

	/// <summary>
	/// Shows the pattern that most one-shot entries repeat: check the cache, load on a miss, then
	/// play through PlayAudio. The load runs synchronously inside this call and happens even while
	/// sound is muted, because PlayAudio checks the toggles only afterwards.
	/// </summary>
	public void AU_IncomingWave ()
	{
		// On a cache hit, Resources is skipped entirely. A failed load leaves the field null, so
		// the load is retried on each later call until an asset is found.
		if ( IncomingWave == null)
		{
			// "Sound/" plus the name forms the Resources path. The `as` cast yields null when no
			// asset exists at that path or the asset is not an AudioClip, and PlayAudio then skips
			// the null clip without an error.
			IncomingWave = Resources.Load("Sound/" + IncomingWave_) as AudioClip;
		}
	
		// PlayAudio applies the sound flags, so this line is where muting happens, not the load
		// above.
		PlayAudio(IncomingWave, IncomingWave_vol);
	}
	
	//---------------------[  incoming wave Sound Forward ]---------------------
	private AudioClip IncomingWaveFsatForward;
	/// <summary>
	/// The name field keeps its spelling as written, and the inspector value has to be entered in
	/// exactly this field.
	/// </summary>
	public string IncomingWaveFsatForward_;
	[Range (0f, 1f)]public float IncomingWaveFsatForward_vol;

	/// <summary>
	/// Uses its own cache, name and volume, independent of AU_IncomingWave. Calling one of the two
	/// incoming-wave entries never loads the other's clip.
	/// </summary>
	public void AU_IncomingWaveFsatForward ()
	{
		if ( IncomingWaveFsatForward == null)
		{
			IncomingWaveFsatForward = Resources.Load("Sound/" + IncomingWaveFsatForward_) as AudioClip;
		}

		PlayAudio(IncomingWaveFsatForward, IncomingWaveFsatForward_vol);
	}
	
	
	
	//---------------------[  Lost Game  ]---------------------
	private AudioClip LostGame;
	public string LostGame_;
	[Range (0f, 1f)]public float LostGame_vol;

	/// <summary>
	/// Stops the level music copy, then plays the lost clip. The clip goes through PlayAudio, so it
	/// follows the sound toggles rather than the music toggle. With music on and sound off, the
	/// music stops and nothing is played in its place.
	/// </summary>
	public void AU_LostGame ()
	{
		// Both references must be set: the prefab check covers scenes without level music, and the
		// copy check covers music that was never started or was already destroyed by
		// MusicOnOffHandler(false).
		if ( LevelBGMPrefab != null && _LevelBGM != null)
		{
			_LevelBGM.StopBGM();
		}

		if ( LostGame == null)
		{
			LostGame = Resources.Load("Sound/" + LostGame_) as AudioClip;
		}
	
		PlayAudio(LostGame, LostGame_vol);
	}
	
	
	
	
	//---------------------[  Win Game   [stars 1,2]  ]---------------------
	private AudioClip WinGame_Star_12;
	public string WinGame_Star_12_;
	[Range (0f, 1f)]public float WinGame_Star_12_vol;
	
	/// <summary>
	/// Unlike the _music win entries, the two star entries leave the level music running; they only
	/// load their clip and play it as a one-shot.
	/// </summary>
	public void AU_WinGame_Star_12_Star ()
	{
		if ( WinGame_Star_12 == null)
		{
			WinGame_Star_12 = Resources.Load("Sound/" + WinGame_Star_12_) as AudioClip;
		}
	
		PlayAudio(WinGame_Star_12, WinGame_Star_12_vol);
	}
	
	
	
	
	//---------------------[  Win Game   [ stars 3  ]---------------------
	private AudioClip WinGame_Star_3;
	public string WinGame_Star_3_;
	[Range (0f, 1f)]public float WinGame_Star_3_vol;
	
	/// <summary>
	/// Kept apart from the one- and two-star clip so a scene can assign a different asset and
	/// volume for this result. The same lazy load and PlayAudio gate apply.
	/// </summary>
	public void AU_WinGame_Star_3_Star ()
	{
		if ( WinGame_Star_3 == null)
		{
			WinGame_Star_3 = Resources.Load("Sound/" + WinGame_Star_3_) as AudioClip;
		}
	
		PlayAudio(WinGame_Star_3, WinGame_Star_3_vol);
	}
	
	
	
	
	//---------------------[  Win Game   [1,2]  ]---------------------
	private AudioClip WinGame_OneTwoStar_music;
	public string WinGame_OneTwoStar_music_;
	[Range (0f, 1f)]public float WinGame_OneTwoStar_music_vol;
	
	/// <summary>
	/// Uses the same stop-then-play order as AU_LostGame. A caller that plays both this and
	/// AU_WinGame_Star_12_Star hears both clips layered, because PlayOneShot does not interrupt
	/// earlier one-shots on the source.
	/// </summary>
	public void AU_WinGame_OneTwoStar_music ()
	{
		if ( LevelBGMPrefab != null && _LevelBGM != null)
		{
			_LevelBGM.StopBGM();
		}

		if ( WinGame_OneTwoStar_music == null)
		{
			WinGame_OneTwoStar_music = Resources.Load("Sound/" + WinGame_OneTwoStar_music_) as AudioClip;
		}
	
		PlayAudio(WinGame_OneTwoStar_music, WinGame_OneTwoStar_music_vol);
	}
	
	
	
	
	//---------------------[  Win Game   [3]  ]---------------------
	private AudioClip WinGame_ThreeStar_music;
	public string WinGame_ThreeStar_music_;
	[Range (0f, 1f)]public float WinGame_ThreeStar_music_vol;
	
	/// <summary>
	/// Shares the StopBGM guard with the other result music entries. StopBGM runs even when the
	/// clip later fails to load or sound is muted, so the music can end with nothing following it.
	/// </summary>
	public void AU_WinGame_ThreeStar_music ()
	{
		if ( LevelBGMPrefab != null && _LevelBGM != null)
		{
			_LevelBGM.StopBGM();
		}

		if ( WinGame_ThreeStar_music == null)
		{
			WinGame_ThreeStar_music = Resources.Load("Sound/" + WinGame_ThreeStar_music_) as AudioClip;
		}
	
		PlayAudio(WinGame_ThreeStar_music, WinGame_ThreeStar_music_vol);
	}
	
	
	
	
	//---------------------[  Tower Base Click  ]---------------------
	private AudioClip TowerBaseClcik;
	public string TowerBaseClcik_;
	[Range (0f, 1f)]public float TowerBaseClcik_vol;
	
	/// <summary>
	/// Frequent calls each start another overlapping one-shot; nothing in this class limits how
	/// many copies of a clip play at once on the shared source.
	/// </summary>
	public void AU_TowerBaseClcik ()
	{
		if ( TowerBaseClcik == null)
		{
			TowerBaseClcik = Resources.Load("Sound/" + TowerBaseClcik_) as AudioClip;
		}
	
		PlayAudio(TowerBaseClcik, TowerBaseClcik_vol);
	}
	
	
	
	
	//---------------------[  Tower Clicked  ]---------------------
	private AudioClip TowerClicked;
	public string TowerClicked_;
	[Range (0f, 1f)]public float TowerClicked_vol;
	
	/// <summary>
	/// Separate cache from the tower-base entry, so the two clicks can use different assets and
	/// volumes. Each one loads on its own first call.
	/// </summary>
	public void AU_TowerClicked ()
	{
		if ( TowerClicked == null)
		{
			TowerClicked = Resources.Load("Sound/" + TowerClicked_) as AudioClip;
		}
	
		PlayAudio(TowerClicked, TowerClicked_vol);
	}
	
	
	
	
	//--------------------[  Pop Up Notification  ]---------------------
	private AudioClip PopUpNotification;
	public string PopUpNotification_;
	[Range (0f, 1f)]public float PopUpNotification_vol;
	
	/// <summary>
	/// Follows the cached one-shot flow. It shares _Source with gameplay sounds, so it plays
	/// alongside them rather than replacing them.
	/// </summary>
	public void AU_PopUpNotification ()
	{
		if ( PopUpNotification == null)
		{
			PopUpNotification = Resources.Load("Sound/" + PopUpNotification_) as AudioClip;
		}
	
		PlayAudio(PopUpNotification, PopUpNotification_vol);
	}
	
	
	
	
	//---------------------[  Tower HUD Buttons  ]---------------------
	private AudioClip TowerHUDButtons;
	public string TowerHUDButtons_;
	[Range (0f, 1f)]public float TowerHUDButtons_vol;
	
	/// <summary>
	/// The first call loads the clip synchronously on the frame that requests it; later presses
	/// reuse the cached clip.
	/// </summary>
	public void AU_TowerHUDButtons ()
	{
		if ( TowerHUDButtons == null)
		{
			TowerHUDButtons = Resources.Load("Sound/" + TowerHUDButtons_) as AudioClip;
		}
	
		PlayAudio(TowerHUDButtons, TowerHUDButtons_vol);
	}
	
	
	
	
	//---------------------[  Tool Tip Buttons  ]---------------------
	private AudioClip ToolTipButtons;
	public string ToolTipButtons_;
	[Range (0f, 1f)]public float ToolTipButtons_vol;
	
	/// <summary>
	/// If the asset named by ToolTipButtons_ is missing, each call repeats the Resources lookup and
	/// then plays nothing.
	/// </summary>
	public void AU_ToolTipButtons ()
	{
		if ( ToolTipButtons == null)
		{
			ToolTipButtons = Resources.Load("Sound/" + ToolTipButtons_) as AudioClip;
		}
	
		PlayAudio(ToolTipButtons, ToolTipButtons_vol);
	}
	
	
	
	
	//---------------------[  TowerHUD Flag Button  ]---------------------
	private AudioClip TowerHUDFlagButton;
	public string TowerHUDFlagButton_;
	[Range (0f, 1f)]public float TowerHUDFlagButton_vol;
	
	/// <summary>
	/// Same three-field layout as the other entries: private cache, name ending in an underscore,
	/// and volume ending in _vol. Only the last two appear in the inspector.
	/// </summary>
	public void AU_TowerHUDFlagButton ()
	{
		if ( TowerHUDFlagButton == null)
		{
			TowerHUDFlagButton = Resources.Load("Sound/" + TowerHUDFlagButton_) as AudioClip;
		}
	
		PlayAudio(TowerHUDFlagButton, TowerHUDFlagButton_vol);
	}
	
	
	
	
	//---------------------[  Select Units  ]---------------------
	private AudioClip SelectUnits;
	public string SelectUnits_;
	[Range (0f, 1f)]public float SelectUnits_vol;
	
	/// <summary>
	/// Plays through PlayAudio, so selection feedback respects the sound toggles. The volume is
	/// read fresh on each call.
	/// </summary>
	public void AU_SelectUnits ()
	{
		if ( SelectUnits == null)
		{
			SelectUnits = Resources.Load("Sound/" + SelectUnits_) as AudioClip;
		}
	
		PlayAudio(SelectUnits, SelectUnits_vol);
	}
	
	
	
	//---------------------[  OrderGroupMovement  ]---------------------
	private AudioClip OrderGroupMovement;
	public string OrderGroupMovement_;
	[Range (0f, 1f)]public float OrderGroupMovement_vol;
	
	/// <summary>
	/// Same lazy load and gated play as the other one-shot entries.
	/// </summary>
	public void AU_OrderGroupMovement ()
	{
		if ( OrderGroupMovement == null)
		{
			OrderGroupMovement = Resources.Load("Sound/" + OrderGroupMovement_) as AudioClip;
		}
	
		PlayAudio(OrderGroupMovement, OrderGroupMovement_vol);
	}
	
	
	
	
	//---------------------[  AttackButtonsOnHUD  ]---------------------
	private AudioClip AttackButtonsOnHUD;
	public string AttackButtonsOnHUD_;
	[Range (0f, 1f)]public float AttackButtonsOnHUD_vol;
	
	/// <summary>
	/// PlayAudio keeps no handle to what it starts, so this class cannot stop one of these clips
	/// once it has begun.
	/// </summary>
	public void AU_AttackButtonsOnHUD ()
	{
		if ( AttackButtonsOnHUD == null)
		{
			AttackButtonsOnHUD = Resources.Load("Sound/" + AttackButtonsOnHUD_) as AudioClip;
		}
	
		PlayAudio(AttackButtonsOnHUD, AttackButtonsOnHUD_vol);
	}
	
	
	
	
	
	//---------------------[  Replay Store Continue Buttons  ]---------------------
	private AudioClip ReplayStoreContinueButtons;
	public string ReplayStoreContinueButtons_;
	[Range (0f, 1f)]public float ReplayStoreContinueButtons_vol;
	
	/// <summary>
	/// The name field is read only until the first successful load, so renaming the asset in the
	/// inspector at runtime needs a new manager instance.
	/// </summary>
	public void AU_ReplayStoreContinueButtons ()
	{
		if ( ReplayStoreContinueButtons == null)
		{
			ReplayStoreContinueButtons = Resources.Load("Sound/" + ReplayStoreContinueButtons_) as AudioClip;
		}
	
		PlayAudio(ReplayStoreContinueButtons, ReplayStoreContinueButtons_vol);
	}
	
	
	
	
	
	//---------------------[  backgroundMusic  ]---------------------
	public AudioClip BackgroundMusic;
	/// <summary>
	/// Volume handed to StartBGM together with BackgroundMusic. Unlike the one-shot volumes, it
	/// goes to the music copy and not to PlayOneShot. The clip itself is assigned directly in the
	/// inspector instead of being loaded by name.
	/// </summary>
	[Range (0f, 1f)]public float BackgroundMusic_vol;
	
	/// <summary>
	/// Instantiates the prefab's GameObject, takes its AudioLevelBGM component and starts it with
	/// the music clip and volume. This method does not check musicOnOff itself; Start and
	/// MusicOnOffHandler check it before calling. Each call makes a new copy and overwrites
	/// _LevelBGM with it.
	/// </summary>
	public void AU_BackgroundMusic()
	{
		if ( LevelBGMPrefab )
		{
			// This Instantiate overload returns UnityEngine.Object, so the result is cast to
			// GameObject before GetComponent looks up AudioLevelBGM on the clone.
			_LevelBGM = ((GameObject)Instantiate(LevelBGMPrefab.gameObject)).GetComponent<AudioLevelBGM>();
			// How the clip is looped or faded is up to AudioLevelBGM. This class only passes the
			// clip and volume on and keeps the reference for stopping or destroying the copy.
			_LevelBGM.StartBGM(BackgroundMusic, BackgroundMusic_vol);
		}
	}
	
	
	
	
	
	//---------------------[  CannonTowerBuild  ]---------------------
	private AudioClip CannonTowerBuild;
	public string CannonTowerBuild_;
	[Range (0f, 1f)]public float CannonTowerBuild_vol;
	
	/// <summary>
	/// The load happens on the first call and stays cached until OnDestroy clears the field.
	/// </summary>
	public void AU_CannonTowerBuild ()
	{
		if ( CannonTowerBuild == null)
		{
			CannonTowerBuild = Resources.Load("Sound/" + CannonTowerBuild_) as AudioClip;
		}
	
		PlayAudio(CannonTowerBuild, CannonTowerBuild_vol);
	}
	
	
	//---------------------[  Pulse Cannon  ]---------------------
	private AudioClip PulseCannon;
	public string PulseCannon_;
	[Range (0f, 1f)]public float PulseCannon_vol;
	
	/// <summary>
	/// Has its own cache and volume, separate from the heavy variant below, so the two can be tuned
	/// independently.
	/// </summary>
	public void AU_PulseCannon ()
	{
		if ( PulseCannon == null)
		{
			PulseCannon = Resources.Load("Sound/" + PulseCannon_) as AudioClip;
		}
	
		PlayAudio(PulseCannon, PulseCannon_vol);
	}
	
	
	
	//---------------------[  HeavyPulseCannon  ]---------------------
	private AudioClip HeavyPulseCannon;
	public string HeavyPulseCannon_;
	[Range (0f, 1f)]public float HeavyPulseCannon_vol;
	
	/// <summary>
	/// Used by callers separately from AU_PulseCannon. A caller that needs both clips calls both
	/// methods, and each one loads its own asset on first use.
	/// </summary>
	public void AU_HeavyPulseCannon ()
	{
		if ( HeavyPulseCannon == null)
		{
			HeavyPulseCannon = Resources.Load("Sound/" + HeavyPulseCannon_) as AudioClip;
		}
	
		PlayAudio(HeavyPulseCannon, HeavyPulseCannon_vol);
	}
	
	
	
	
	//---------------------[  Proto Lase  ]---------------------
	private AudioClip ProtoLase;
	public string ProtoLase_;
	[Range (0f, 1f)]public float ProtoLase_vol;
	
	/// <summary>
	/// Standard load-once-then-play entry with the PlayAudio gate.
	/// </summary>
	public void AU_ProtoLase ()
	{
		if ( ProtoLase == null)
		{
			ProtoLase = Resources.Load("Sound/" + ProtoLase_) as AudioClip;
		}
	
		PlayAudio(ProtoLase, ProtoLase_vol);
	}
	
	
	
	//---------------------[  RocketBuild  ]---------------------
	private AudioClip RocketBuild;
	public string RocketBuild_;
	[Range (0f, 1f)]public float RocketBuild_vol;
	
	/// <summary>
	/// The name field must match an asset path under Resources/Sound; a mismatch leaves the clip
	/// null and the call plays nothing.
	/// </summary>
	public void AU_RocketBuild ()
	{
		if ( RocketBuild == null)
		{
			RocketBuild = Resources.Load("Sound/" + RocketBuild_) as AudioClip;
		}
	
		PlayAudio(RocketBuild, RocketBuild_vol);
	}
	
	
	
	
	
	//---------------------[  Splash Rocket  ]---------------------
	private AudioClip SplashRocket;
	public string SplashRocket_;
	[Range (0f, 1f)]public float SplashRocket_vol;
	
	/// <summary>
	/// Separate from the heavy rocket entry, so the two clips cache and load independently.
	/// </summary>
	public void AU_SplashRocket ()
	{
		if ( SplashRocket == null)
		{
			SplashRocket = Resources.Load("Sound/" + SplashRocket_) as AudioClip;
		}
	
		PlayAudio(SplashRocket, SplashRocket_vol);
	}
	
	
	//---------------------[  Heavy Splash Rocket  ]---------------------
	private AudioClip HeavySplashRocket;
	public string HeavySplashRocket_;
	[Range (0f, 1f)]public float HeavySplashRocket_vol;
	
	/// <summary>
	/// Volume is read on each call, so adjusting HeavySplashRocket_vol in play mode affects the
	/// next shot.
	/// </summary>
	public void AU_HeavySplashRocket ()
	{
		if ( HeavySplashRocket == null)
		{
			HeavySplashRocket = Resources.Load("Sound/" + HeavySplashRocket_) as AudioClip;
		}
	
		PlayAudio(HeavySplashRocket, HeavySplashRocket_vol);
	}
	
	
	
	//---------------------[  Magma Seeker  ]---------------------
	private AudioClip MagmaSeeker;
	public string MagmaSeeker_;
	[Range (0f, 1f)]public float MagmaSeeker_vol;
	
	/// <summary>
	/// The launch clip and the hit clip below are independent entries; callers trigger each one at
	/// its own moment.
	/// </summary>
	public void AU_MagmaSeeker ()
	{
		if ( MagmaSeeker == null)
		{
			MagmaSeeker = Resources.Load("Sound/" + MagmaSeeker_) as AudioClip;
		}
	
		PlayAudio(MagmaSeeker, MagmaSeeker_vol);
	}
	
	
	
	
	//---------------------[  Magma Seeker Hit  ]---------------------
	private AudioClip MagmaSeekerHit;
	public string MagmaSeekerHit_;
	[Range (0f, 1f)]public float MagmaSeekerHit_vol;
	
	/// <summary>
	/// Same gated one-shot flow. Many hits in one frame each add another overlapping one-shot on
	/// _Source.
	/// </summary>
	public void AU_MagmaSeekerHit ()
	{
		if ( MagmaSeekerHit == null)
		{
			MagmaSeekerHit = Resources.Load("Sound/" + MagmaSeekerHit_) as AudioClip;
		}
	
		PlayAudio(MagmaSeekerHit, MagmaSeekerHit_vol);
	}
	
	
	
	
	//---------------------[  NitroMortarBuild  ]---------------------
	private AudioClip NitroMortarBuild;
	public string NitroMortarBuild_;
	[Range (0f, 1f)]public float NitroMortarBuild_vol;
	
	/// <summary>
	/// Loads on first use and plays through PlayAudio.
	/// </summary>
	public void AU_NitroMortarBuild ()
	{
		if ( NitroMortarBuild == null)
		{
			NitroMortarBuild = Resources.Load("Sound/" + NitroMortarBuild_) as AudioClip;
		}
	
		PlayAudio(NitroMortarBuild, NitroMortarBuild_vol);
	}
	
	
	
	
	//---------------------[  Nitrus Mortar  ]---------------------
	private AudioClip NitrusMortar;
	public string NitrusMortar_;
	[Range (0f, 1f)]public float NitrusMortar_vol;
	
	/// <summary>
	/// One of the mortar entries; each keeps its own cache, so the first use of each pays its own
	/// load.
	/// </summary>
	public void AU_NitrusMortar ()
	{
		if ( NitrusMortar == null)
		{
			NitrusMortar = Resources.Load("Sound/" + NitrusMortar_) as AudioClip;
		}
	
		PlayAudio(NitrusMortar, NitrusMortar_vol);
	}
	
	
	
	//---------------------[  Heavy Nitrus Mortar  ]---------------------
	private AudioClip HeavyNitrusMortar;
	public string HeavyNitrusMortar_;
	[Range (0f, 1f)]public float HeavyNitrusMortar_vol;
	
	/// <summary>
	/// Separate volume from NitrusMortar_vol, so the heavy variant can be balanced on its own.
	/// </summary>
	public void AU_HeavyNitrusMortar ()
	{
		if ( HeavyNitrusMortar == null)
		{
			HeavyNitrusMortar = Resources.Load("Sound/" + HeavyNitrusMortar_) as AudioClip;
		}
	
		PlayAudio(HeavyNitrusMortar, HeavyNitrusMortar_vol);
	}
	
	
	
	//---------------------[  Nitrus Mortar Hit ]---------------------
	private AudioClip NitrusMortarHit;
	public string NitrusMortarHit_;
	[Range (0f, 1f)]public float NitrusMortarHit_vol;
	
	/// <summary>
	/// Same cached one-shot pattern; it is skipped while either sound toggle is off.
	/// </summary>
	public void AU_NitrusMortarHit ()
	{
		if ( NitrusMortarHit == null)
		{
			NitrusMortarHit = Resources.Load("Sound/" + NitrusMortarHit_) as AudioClip;
		}
	
		PlayAudio(NitrusMortarHit, NitrusMortarHit_vol);
	}
	
	
	
	//---------------------[  Nitrus Mortar Electro Magnetic Void  ]---------------------
	private AudioClip ElectroMagneticVoid;
	public string ElectroMagneticVoid_;
	[Range (0f, 1f)]public float ElectroMagneticVoid_vol;
	
	/// <summary>
	/// Drives the looping player owned by the given NitroFieldHandler instead of the shared source.
	/// A null or destroyed handler makes the call a no-op. With _play true, the clip is loaded once
	/// and looped on the handler's _AudioLoop; with _play false, that player is only told to stop.
	/// This path does not pass through PlayAudio, so neither soundOnOff nor the stored SoundToggle
	/// is checked.
	/// </summary>
	public void AU_ElectroMagneticVoid (bool _play, NitroFieldHandler _this)
	{
		// Unity's truthiness check also rejects a handler whose GameObject has already been
		// destroyed, which protects the _AudioLoop access below.
		if ( _this )
		{
			if ( _play )
			{
				// Loading happens only on the play branch, so stop requests never trigger a
				// Resources lookup.
				if ( ElectroMagneticVoid == null)
				{
					ElectroMagneticVoid = Resources.Load("Sound/" + ElectroMagneticVoid_) as AudioClip;
				}
				// The single cached clip is passed to whichever handler called, so one load serves
				// every handler that loops this sound.
				_this._AudioLoop.PlayLoopAudio(ElectroMagneticVoid, ElectroMagneticVoid_vol);
			}else{
				// Stops only this handler's player; loops running on other handlers continue.
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	//---------------------[  Command Center Build  ]---------------------
	private AudioClip CommandCenterBuild;
	public string CommandCenterBuild_;
	[Range (0f, 1f)]public float CommandCenterBuild_vol;
	
	/// <summary>
	/// Standard cached one-shot entry.
	/// </summary>
	public void AU_CommandCenterBuild ()
	{
		if ( CommandCenterBuild == null)
		{
			CommandCenterBuild = Resources.Load("Sound/" + CommandCenterBuild_) as AudioClip;
		}
	
		PlayAudio(CommandCenterBuild, CommandCenterBuild_vol);
	}
	
	
	
	
	//---------------------[  Time Gate  ]---------------------
	private AudioClip TimeGate;
	public string TimeGate_;
	[Range (0f, 1f)]public float TimeGate_vol;
	
	/// <summary>
	/// Same load-once flow. Its cache is separate from the TimeGateDeploy_CC entry, even if both
	/// name fields point at the same asset.
	/// </summary>
	public void AU_TimeGate ()
	{
		if ( TimeGate == null)
		{
			TimeGate = Resources.Load("Sound/" + TimeGate_) as AudioClip;
		}
	
		PlayAudio(TimeGate, TimeGate_vol);
	}
	
	
	
	
	//---------------------[  Nitrus Impact Drive On Air  ]---------------------
	private AudioClip NitrusImpactDriveOnAir;
	public string NitrusImpactDriveOnAir_;
	[Range (0f, 1f)]public float NitrusImpactDriveOnAir_vol;
	
	/// <summary>
	/// The on-air clip and the plain drive clip below are separate entries with separate caches and
	/// volumes.
	/// </summary>
	public void AU_NitrusImpactDriveOnAir ()
	{
		if ( NitrusImpactDriveOnAir == null)
		{
			NitrusImpactDriveOnAir = Resources.Load("Sound/" + NitrusImpactDriveOnAir_) as AudioClip;
		}
	
		PlayAudio(NitrusImpactDriveOnAir, NitrusImpactDriveOnAir_vol);
	}
	
	
	
	
	
	//---------------------[  Nitrus Impact Drive ]---------------------
	private AudioClip NitrusImpactDrive;
	public string NitrusImpactDrive_;
	[Range (0f, 1f)]public float NitrusImpactDrive_vol;
	
	/// <summary>
	/// Same gated one-shot behaviour as the on-air variant.
	/// </summary>
	public void AU_NitrusImpactDrive ()
	{
		if ( NitrusImpactDrive == null)
		{
			NitrusImpactDrive = Resources.Load("Sound/" + NitrusImpactDrive_) as AudioClip;
		}
	
		PlayAudio(NitrusImpactDrive, NitrusImpactDrive_vol);
	}
	
	
	
	
	//---------------------[  Nitrus Pops  ]---------------------
	private AudioClip NitrusPops;
	public string NitrusPops_;
	[Range (0f, 1f)]public float NitrusPops_vol;
	
	/// <summary>
	/// Each call adds another one-shot, so many pops triggered together stack on the shared source.
	/// </summary>
	public void AU_NitrusPops ()
	{
		if ( NitrusPops == null)
		{
			NitrusPops = Resources.Load("Sound/" + NitrusPops_) as AudioClip;
		}
	
		PlayAudio(NitrusPops, NitrusPops_vol);
	}
	
	
	
	//---------------------[  Nitrus Collected  ]---------------------
	private AudioClip NitrusCollected;
	public string NitrusCollected_;
	[Range (0f, 1f)]public float NitrusCollected_vol;
	
	/// <summary>
	/// Loads on first use and then reuses the cache.
	/// </summary>
	public void AU_NitrusCollected ()
	{
		if ( NitrusCollected == null)
		{
			NitrusCollected = Resources.Load("Sound/" + NitrusCollected_) as AudioClip;
		}
	
		PlayAudio(NitrusCollected, NitrusCollected_vol);
	}
	
	
	
	//---------------------[  Healing Deploy CC  ]---------------------
	private AudioClip HealingDeploy_CC;
	public string HealingDeploy_CC_;
	[Range (0f, 1f)]public float HealingDeploy_CC_vol;
	
	/// <summary>
	/// Standard entry; the name field HealingDeploy_CC_ must hold the resource name.
	/// </summary>
	public void AU_HealingDeploy_CC ()
	{
		if ( HealingDeploy_CC == null)
		{
			HealingDeploy_CC = Resources.Load("Sound/" + HealingDeploy_CC_) as AudioClip;
		}
	
		PlayAudio(HealingDeploy_CC, HealingDeploy_CC_vol);
	}
	
	
	
	//---------------------[  Time Gate Deploy CC ]---------------------
	private AudioClip TimeGateDeploy_CC;
	public string TimeGateDeploy_CC_;
	[Range (0f, 1f)]public float TimeGateDeploy_CC_vol;
	
	/// <summary>
	/// Same pattern; its volume is independent of the TimeGate entry.
	/// </summary>
	public void AU_TimeGateDeploy_CC ()
	{
		if ( TimeGateDeploy_CC == null)
		{
			TimeGateDeploy_CC = Resources.Load("Sound/" + TimeGateDeploy_CC_) as AudioClip;
		}
	
		PlayAudio(TimeGateDeploy_CC, TimeGateDeploy_CC_vol);
	}
	
	
	
	//---------------------[  Impact Drive Deploy CC  ]---------------------
	private AudioClip ImpactDriveDeploy_CC;
	public string ImpactDriveDeploy_CC_;
	[Range (0f, 1f)]public float ImpactDriveDeploy_CC_vol;
	
	/// <summary>
	/// Same lazy load and PlayAudio gate.
	/// </summary>
	public void AU_ImpactDriveDeploy_CC ()
	{
		if ( ImpactDriveDeploy_CC == null)
		{
			ImpactDriveDeploy_CC = Resources.Load("Sound/" + ImpactDriveDeploy_CC_) as AudioClip;
		}
	
		PlayAudio(ImpactDriveDeploy_CC, ImpactDriveDeploy_CC_vol);
	}
	
	
	
	
	//---------------------[  War Factory Build  ]---------------------
	private AudioClip WarFactoryBuild;
	public string WarFactoryBuild_;
	[Range (0f, 1f)]public float WarFactoryBuild_vol;
	
	/// <summary>
	/// Build sound; it is cached after the first successful load.
	/// </summary>
	public void AU_WarFactoryBuild ()
	{
		if ( WarFactoryBuild == null)
		{
			WarFactoryBuild = Resources.Load("Sound/" + WarFactoryBuild_) as AudioClip;
		}
	
		PlayAudio(WarFactoryBuild, WarFactoryBuild_vol);
	}
	
	
	
	
	//---------------------[  Death Scout_Select  ]---------------------
	private AudioClip DeathScoutSelect;
	public string DeathScoutSelect_;
	[Range (0f, 1f)]public float DeathScoutSelect_vol;
	
	/// <summary>
	/// Plays a one-shot on the shared source, unlike AU_DeathScoutMove, which loops on the unit's
	/// own player.
	/// </summary>
	public void AU_DeathScoutSelect ()
	{
		if ( DeathScoutSelect == null)
		{
			DeathScoutSelect = Resources.Load("Sound/" + DeathScoutSelect_) as AudioClip;
		}
	
		PlayAudio(DeathScoutSelect, DeathScoutSelect_vol);
	}
	
	
	
	
	//---------------------[  Death Scout Move ]---------------------
	private AudioClip DeathScoutMove;
	public string DeathScoutMove_;
	[Range (0f, 1f)]public float DeathScoutMove_vol;
	
	/// <summary>
	/// Starts or stops this unit's movement loop on its _AudioLoop. A null or destroyed unit makes
	/// the call a no-op. Stopping never loads anything, and neither sound toggle is checked on this
	/// path.
	/// </summary>
	public void AU_DeathScoutMove (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( DeathScoutMove == null)
				{
					DeathScoutMove = Resources.Load("Sound/" + DeathScoutMove_) as AudioClip;
				}
				// The one cached clip is shared by every unit of this kind, and each unit loops it
				// on its own _AudioLoop.
				_this._AudioLoop.PlayLoopAudio(DeathScoutMove, DeathScoutMove_vol);
			}else{
				// Affects only the given unit's player; other units' movement loops keep running.
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	//---------------------[  Dethscout Attack   ]---------------------
	private AudioClip DethScoutAttack;
	public string DethScoutAttack_;
	[Range (0f, 1f)]public float DethScoutAttack_vol;
	
	/// <summary>
	/// Spelled differently from the select and move entries for the same unit, so the inspector
	/// values go in DethScoutAttack_ and DethScoutAttack_vol.
	/// </summary>
	public void AU_DethScoutAttack ()
	{
		if ( DethScoutAttack == null)
		{
			DethScoutAttack = Resources.Load("Sound/" + DethScoutAttack_) as AudioClip;
		}
	
		PlayAudio(DethScoutAttack, DethScoutAttack_vol);
	}
	
	
	
	
	
	//---------------------[   ProtoSniper Select ]---------------------
	private AudioClip ProtoSniperSelect;
	public string ProtoSniperSelect_;
	[Range (0f, 1f)]public float ProtoSniperSelect_vol;
	
	/// <summary>
	/// One-shot selection cue, separate from the move loop below.
	/// </summary>
	public void AU_ProtoSniperSelect ()
	{
		if ( ProtoSniperSelect == null)
		{
			ProtoSniperSelect = Resources.Load("Sound/" + ProtoSniperSelect_) as AudioClip;
		}
	
		PlayAudio(ProtoSniperSelect, ProtoSniperSelect_vol);
	}
	
	
	
	
	//---------------------[  ProtoSniperMove  ]---------------------
	private AudioClip ProtoSniperMove;
	public string ProtoSniperMove_;
	[Range (0f, 1f)]public float ProtoSniperMove_vol;
	
	/// <summary>
	/// Same loop start and stop pattern as AU_DeathScoutMove, with its own cached clip and volume.
	/// </summary>
	public void AU_ProtoSniperMove (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( ProtoSniperMove == null)
				{
					ProtoSniperMove = Resources.Load("Sound/" + ProtoSniperMove_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(ProtoSniperMove, ProtoSniperMove_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	
	//---------------------[   ProtoSniperAttack  ]---------------------
	private AudioClip ProtoSniperAttack;
	public string ProtoSniperAttack_;
	[Range (0f, 1f)]public float ProtoSniperAttack_vol;
	
	/// <summary>
	/// Cached one-shot attack sound, gated by PlayAudio.
	/// </summary>
	public void AU_ProtoSniperAttack ()
	{
		if ( ProtoSniperAttack == null)
		{
			ProtoSniperAttack = Resources.Load("Sound/" + ProtoSniperAttack_) as AudioClip;
		}
	
		PlayAudio(ProtoSniperAttack, ProtoSniperAttack_vol);
	}
	
	
	
	
	//---------------------[   Fortress Build   ]---------------------
	private AudioClip FortressBuild;
	public string FortressBuild_;
	[Range (0f, 1f)]public float FortressBuild_vol;
	
	/// <summary>
	/// Standard load-once-then-play entry.
	/// </summary>
	public void AU_FortressBuild ()
	{
		if ( FortressBuild == null)
		{
			FortressBuild = Resources.Load("Sound/" + FortressBuild_) as AudioClip;
		}
	
		PlayAudio(FortressBuild, FortressBuild_vol);
	}
	
	
	
	
	//---------------------[ Swammer Select  ]---------------------
	private AudioClip AirUnitSelect;
	public string AirUnitSelect_;
	[Range (0f, 1f)]public float AirUnitSelect_vol;
	
	/// <summary>
	/// Despite its name, this method uses the AirUnitSelect fields, so the inspector values must go
	/// in AirUnitSelect_ and AirUnitSelect_vol.
	/// </summary>
	public void AU_SwammerSelect ()
	{
		if ( AirUnitSelect == null)
		{
			AirUnitSelect = Resources.Load("Sound/" + AirUnitSelect_) as AudioClip;
		}
	
		PlayAudio(AirUnitSelect, AirUnitSelect_vol);
	}
	
	
	
	//---------------------[ Swammer Move  ]---------------------
	private AudioClip AirUnitsMove;
	public string AirUnitsMove_;
	[Range (0f, 1f)]public float AirUnitsMove_vol;

	/// <summary>
	/// Uses the AirUnitsMove fields. It loops on the given unit's _AudioLoop while _play is true
	/// and stops that player otherwise.
	/// </summary>
	public void AU_SwammerMove (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( AirUnitsMove == null)
				{
					AirUnitsMove = Resources.Load("Sound/" + AirUnitsMove_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(AirUnitsMove, AirUnitsMove_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	
	//---------------------[ Swammer Attack  ]---------------------
	private AudioClip SwammerAttack;
	public string SwammerAttack_;
	[Range (0f, 1f)]public float SwammerAttack_vol;
	
	/// <summary>
	/// One-shot attack entry with its own cache, separate from the AirUnit select and move fields.
	/// </summary>
	public void AU_SwammerAttack ()
	{
		if ( SwammerAttack == null)
		{
			SwammerAttack = Resources.Load("Sound/" + SwammerAttack_) as AudioClip;
		}
	
		PlayAudio(SwammerAttack, SwammerAttack_vol);
	}
	
	
	
	
	
	//---------------------[ GunShipSelect  ]---------------------
	private AudioClip GunShipSelect;
	public string GunShipSelect_;
	[Range (0f, 1f)]public float GunShipSelect_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_GunShipSelect ()
	{
		if ( GunShipSelect == null)
		{
			GunShipSelect = Resources.Load("Sound/" + GunShipSelect_) as AudioClip;
		}
	
		PlayAudio(GunShipSelect, GunShipSelect_vol);
	}
	

	
	
	//---------------------[ GunShip Move  ]---------------------
	private AudioClip GunShipMove;
	public string GunShipMove_;
	[Range (0f, 1f)]public float GunShipMove_vol;
	
	
	/// <summary>
	/// Loop entry for this unit, following the same null-unit guard and play-or-stop branch as the
	/// other move entries.
	/// </summary>
	public void AU_GunShipMove (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( GunShipMove == null)
				{
					GunShipMove = Resources.Load("Sound/" + GunShipMove_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(GunShipMove, GunShipMove_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	//---------------------[  GunShip Attack ]---------------------
	private AudioClip GunShipAttack;
	public string GunShipAttack_;
	[Range (0f, 1f)]public float GunShipAttack_vol;
	
	/// <summary>
	/// The short attack and the long-range attack below each have their own cache; callers pick one
	/// per shot.
	/// </summary>
	public void AU_GunShipAttack ()
	{
		if ( GunShipAttack == null)
		{
			GunShipAttack = Resources.Load("Sound/" + GunShipAttack_) as AudioClip;
		}
	
		PlayAudio(GunShipAttack, GunShipAttack_vol);
	}
	
	
	
	//---------------------[ GunShip Attack Long Range ]---------------------
	private AudioClip GunShipAttackLongRange;
	public string GunShipAttackLongRange_;
	[Range (0f, 1f)]public float GunShipAttackLongRange_vol;
	
	/// <summary>
	/// Same flow as AU_GunShipAttack, with an independent volume.
	/// </summary>
	public void AU_GunShipAttackLongRange ()
	{
		if ( GunShipAttackLongRange == null)
		{
			GunShipAttackLongRange = Resources.Load("Sound/" + GunShipAttackLongRange_) as AudioClip;
		}
	
		PlayAudio(GunShipAttackLongRange, GunShipAttackLongRange_vol);
	}
	
	
	
	
	//---------------------[ Tower Take Damage  ]---------------------
	private AudioClip TowerTakeDamage;
	public string TowerTakeDamage_;
	[Range (0f, 1f)]public float TowerTakeDamage_vol;
	
	/// <summary>
	/// Each damage event adds another one-shot. Rapid hits therefore overlap on the shared source.
	/// </summary>
	public void AU_TowerTakeDamage ()
	{
		if ( TowerTakeDamage == null)
		{
			TowerTakeDamage = Resources.Load("Sound/" + TowerTakeDamage_) as AudioClip;
		}
	
		PlayAudio(TowerTakeDamage, TowerTakeDamage_vol);
	}
	
	
	
	//---------------------[  Tower Destroyed  ]---------------------
	private AudioClip TowerDestroyed;
	public string TowerDestroyed_;
	[Range (0f, 1f)]public float TowerDestroyed_vol;
	
	/// <summary>
	/// Loads on first use and plays through PlayAudio.
	/// </summary>
	public void AU_TowerDestroyed ()
	{
		if ( TowerDestroyed == null)
		{
			TowerDestroyed = Resources.Load("Sound/" + TowerDestroyed_) as AudioClip;
		}
	
		PlayAudio(TowerDestroyed, TowerDestroyed_vol);
	}
	
	
	
	
	//---------------------[  New Tower Attachment  ]---------------------
	private AudioClip NewTowerAttachment;
	public string NewTowerAttachment_;
	[Range (0f, 1f)]public float NewTowerAttachment_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_NewTowerAttachment ()
	{
		if ( NewTowerAttachment == null)
		{
			NewTowerAttachment = Resources.Load("Sound/" + NewTowerAttachment_) as AudioClip;
		}
	
		PlayAudio(NewTowerAttachment, NewTowerAttachment_vol);
	}
	
	
	//---------------------[  Tower Upgrade  ]---------------------
	private AudioClip TowerUpgrade;
	public string TowerUpgrade_;
	[Range (0f, 1f)]public float TowerUpgrade_vol;
	
	/// <summary>
	/// Same lazy load; its volume is separate from the build entries.
	/// </summary>
	public void AU_TowerUpgrade ()
	{
		if ( TowerUpgrade == null)
		{
			TowerUpgrade = Resources.Load("Sound/" + TowerUpgrade_) as AudioClip;
		}
	
		PlayAudio(TowerUpgrade, TowerUpgrade_vol);
	}
	
	
	
	//---------------------[  Sell Tower  ]---------------------
	private AudioClip SellTower;
	public string SellTower_;
	[Range (0f, 1f)]public float SellTower_vol;
	
	/// <summary>
	/// Standard entry; nothing here stops a sound that is already playing.
	/// </summary>
	public void AU_SellTower ()
	{
		if ( SellTower == null)
		{
			SellTower = Resources.Load("Sound/" + SellTower_) as AudioClip;
		}
	
		PlayAudio(SellTower, SellTower_vol);
	}
	
	
	
	//---------------------[  Heroes Take Damage  ]--------------------
	private AudioClip UnitsTakeDamage;
	public string UnitsTakeDamage_;
	[Range (0f, 1f)]public float UnitsTakeDamage_vol;
	
	/// <summary>
	/// Shared damage cue for units. The named hero entries further down have their own damage
	/// clips.
	/// </summary>
	public void AU_UnitsTakeDamage ()
	{
		if ( UnitsTakeDamage == null)
		{
			UnitsTakeDamage = Resources.Load("Sound/" + UnitsTakeDamage_) as AudioClip;
		}
	
		PlayAudio(UnitsTakeDamage, UnitsTakeDamage_vol);
	}
	
	
	
	//---------------------[  Unit Destroyed  ]--------------------
	private AudioClip UnitsDestroyed;
	public string UnitsDestroyed_;
	[Range (0f, 1f)]public float UnitsDestroyed_vol;
	
	/// <summary>
	/// Cached one-shot, gated by the sound toggles.
	/// </summary>
	public void AU_UnitsDestroyed ()
	{
		if ( UnitsDestroyed == null)
		{
			UnitsDestroyed = Resources.Load("Sound/" + UnitsDestroyed_) as AudioClip;
		}
	
		PlayAudio(UnitsDestroyed, UnitsDestroyed_vol);
	}
	
	
	
	
	//-----------------------[  Dozer Move  ]---------------------------
	private AudioClip DozerMove;
	public string DozerMove_;
	[Range (0f, 1f)]public float DozerMove_vol;
	
	/// <summary>
	/// Movement loop on the given unit's _AudioLoop. Play loads the clip if needed; stop only halts
	/// that unit's player.
	/// </summary>
	public void AU_DozerMove (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( DozerMove == null)
				{
					DozerMove = Resources.Load("Sound/" + DozerMove_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(DozerMove, DozerMove_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	//-----------------------[  Dozer Melee_1  ]---------------------------
	private AudioClip DozerMelee_1;
	public string DozerMelee_1_;
	[Range (0f, 1f)]public float DozerMelee_1_vol;
	
	/// <summary>
	/// The four melee variants are separate entries with separate caches. The caller chooses which
	/// one to play, and each loads its asset on its own first call.
	/// </summary>
	public void AU_DozerMelee_1 ()
	{
		if ( DozerMelee_1 == null)
		{
			DozerMelee_1 = Resources.Load("Sound/" + DozerMelee_1_) as AudioClip;
		}
	
		PlayAudio(DozerMelee_1, DozerMelee_1_vol);
	}
	
	
	
	
	//-----------------------[  Dozer Melee_2  ]---------------------------
	private AudioClip DozerMelee_2;
	public string DozerMelee_2_;
	[Range (0f, 1f)]public float DozerMelee_2_vol;
	
	/// <summary>
	/// Second melee variant, independent of the others.
	/// </summary>
	public void AU_DozerMelee_2 ()
	{
		if ( DozerMelee_2 == null)
		{
			DozerMelee_2 = Resources.Load("Sound/" + DozerMelee_2_) as AudioClip;
		}
	
		PlayAudio(DozerMelee_2, DozerMelee_2_vol);
	}
	
	
	
	
	//-----------------------[  Dozer Melee_3  ]---------------------------
	private AudioClip DozerMelee_3;
	public string DozerMelee_3_;
	[Range (0f, 1f)]public float DozerMelee_3_vol;
	
	/// <summary>
	/// Third melee variant; same pattern.
	/// </summary>
	public void AU_DozerMelee_3 ()
	{
		if ( DozerMelee_3 == null)
		{
			DozerMelee_3 = Resources.Load("Sound/" + DozerMelee_3_) as AudioClip;
		}
	
		PlayAudio(DozerMelee_3, DozerMelee_3_vol);
	}
	
	
	
	
	//-----------------------[  Dozer Melee_4  ]---------------------------
	private AudioClip DozerMelee_4;
	public string DozerMelee_4_;
	[Range (0f, 1f)]public float DozerMelee_4_vol;
	
	/// <summary>
	/// Fourth melee variant; same pattern.
	/// </summary>
	public void AU_DozerMelee_4 ()
	{
		if ( DozerMelee_4 == null)
		{
			DozerMelee_4 = Resources.Load("Sound/" + DozerMelee_4_) as AudioClip;
		}
	
		PlayAudio(DozerMelee_4, DozerMelee_4_vol);
	}
	
	
	
	//-----------------------[  Dozer Range_1  ]---------------------------
	private AudioClip DozerRange_1;
	public string DozerRange_1_;
	[Range (0f, 1f)]public float DozerRange_1_vol;
	
	/// <summary>
	/// The three range variants follow the same per-variant caching as the melee ones.
	/// </summary>
	public void AU_DozerRange_1 ()
	{
		if ( DozerRange_1 == null)
		{
			DozerRange_1 = Resources.Load("Sound/" + DozerRange_1_) as AudioClip;
		}
	
		PlayAudio(DozerRange_1, DozerRange_1_vol);
	}
	
	
	
	
	//	--------------------------[  Dozer Range_2  ]---------------------------
	private AudioClip DozerRange_2;
	public string DozerRange_2_;
	[Range (0f, 1f)]public float DozerRange_2_vol;
	
	/// <summary>
	/// Second range variant.
	/// </summary>
	public void AU_DozerRange_2 ()
	{
		if ( DozerRange_2 == null)
		{
			DozerRange_2 = Resources.Load("Sound/" + DozerRange_2_) as AudioClip;
		}
	
		PlayAudio(DozerRange_2, DozerRange_2_vol);
	}
	
	
	
	
	//-----------------------[  Dozer Range_3  ]---------------------------
	private AudioClip DozerRange_3;
	public string DozerRange_3_;
	[Range (0f, 1f)]public float DozerRange_3_vol;
	
	/// <summary>
	/// Third range variant.
	/// </summary>
	public void AU_DozerRange_3 ()
	{
		if ( DozerRange_3 == null)
		{
			DozerRange_3 = Resources.Load("Sound/" + DozerRange_3_) as AudioClip;
		}
	
		PlayAudio(DozerRange_3, DozerRange_3_vol);
	}
	
	
	
	
	//-----------------------[   Dozer Take Damage   ]---------------------------
	private AudioClip DozerTakeDamage;
	public string DozerTakeDamage_;
	[Range (0f, 1f)]public float DozerTakeDamage_vol;
	
	/// <summary>
	/// Hero-specific damage cue, separate from AU_UnitsTakeDamage.
	/// </summary>
	public void AU_DozerTakeDamage ()
	{
		if ( DozerTakeDamage == null)
		{
			DozerTakeDamage = Resources.Load("Sound/" + DozerTakeDamage_) as AudioClip;
		}
	
		PlayAudio(DozerTakeDamage, DozerTakeDamage_vol);
	}
	
	
	
	//-----------------------[  Shakti Move  ]---------------------------
	private AudioClip ShaktiMove;
	public string ShaktiMove_;
	[Range (0f, 1f)]public float ShaktiMove_vol;
	
	/// <summary>
	/// Loop entry using the same guard, load-on-play and stop branch as the other Tower2DGroundUnit
	/// move entries.
	/// </summary>
	public void AU_ShaktiMove (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( ShaktiMove == null)
				{
					ShaktiMove = Resources.Load("Sound/" + ShaktiMove_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(ShaktiMove, ShaktiMove_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	//-----------------------[  Shakti Melee_1 ]---------------------------
	private AudioClip ShaktiMelee_1;
	public string ShaktiMelee_1_;
	[Range (0f, 1f)]public float ShaktiMelee_1_vol;
	
	/// <summary>
	/// The three melee variants each have their own cache, name and volume.
	/// </summary>
	public void AU_ShaktiMelee_1 ()
	{
		if ( ShaktiMelee_1 == null)
		{
			ShaktiMelee_1 = Resources.Load("Sound/" + ShaktiMelee_1_) as AudioClip;
		}
	
		PlayAudio(ShaktiMelee_1, ShaktiMelee_1_vol);
	}
	
	
	
	
	//-----------------------[  Shakti Melee_2 ]---------------------------
	private AudioClip ShaktiMelee_2;
	public string ShaktiMelee_2_;
	[Range (0f, 1f)]public float ShaktiMelee_2_vol;
	
	/// <summary>
	/// Second melee variant.
	/// </summary>
	public void AU_ShaktiMelee_2 ()
	{
		if ( ShaktiMelee_2 == null)
		{
			ShaktiMelee_2 = Resources.Load("Sound/" + ShaktiMelee_2_) as AudioClip;
		}
	
		PlayAudio(ShaktiMelee_2, ShaktiMelee_2_vol);
	}
	
	
	
	
	//-----------------------[  Shakti Melee_3 ]---------------------------
	private AudioClip ShaktiMelee_3;
	public string ShaktiMelee_3_;
	[Range (0f, 1f)]public float ShaktiMelee_3_vol;
	
	/// <summary>
	/// Third melee variant.
	/// </summary>
	public void AU_ShaktiMelee_3 ()
	{
		if ( ShaktiMelee_3 == null)
		{
			ShaktiMelee_3 = Resources.Load("Sound/" + ShaktiMelee_3_) as AudioClip;
		}
	
		PlayAudio(ShaktiMelee_3, ShaktiMelee_3_vol);
	}
	
	
	
	
	//-----------------------[  Shakti Short Range  ]---------------------------
	private AudioClip ShaktiShortRange;
	public string ShaktiShortRange_;
	[Range (0f, 1f)]public float ShaktiShortRange_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_ShaktiShortRange ()
	{
		if ( ShaktiShortRange == null)
		{
			ShaktiShortRange = Resources.Load("Sound/" + ShaktiShortRange_) as AudioClip;
		}
	
		PlayAudio(ShaktiShortRange, ShaktiShortRange_vol);
	}
	
	
	
	
	//----------------------[  Shakti Cannon  ]---------------------------
	private AudioClip ShaktiCannon;
	public string ShaktiCannon_;
	[Range (0f, 1f)]public float ShaktiCannon_vol;
	
	/// <summary>
	/// Same lazy load and gated play.
	/// </summary>
	public void AU_ShaktiCannon ()
	{
		if ( ShaktiCannon == null)
		{
			ShaktiCannon = Resources.Load("Sound/" + ShaktiCannon_) as AudioClip;
		}
	
		PlayAudio(ShaktiCannon, ShaktiCannon_vol);
	}
	
	
	
	//-----------------------[  Shakti Take Damage ]---------------------------
	private AudioClip ShaktiTakeDamage;
	public string ShaktiTakeDamage_;
	[Range (0f, 1f)]public float ShaktiTakeDamage_vol;
	
	/// <summary>
	/// Hero damage cue with its own volume.
	/// </summary>
	public void AU_ShaktiTakeDamage ()
	{
		if ( ShaktiTakeDamage == null)
		{
			ShaktiTakeDamage = Resources.Load("Sound/" + ShaktiTakeDamage_) as AudioClip;
		}
	
		PlayAudio(ShaktiTakeDamage, ShaktiTakeDamage_vol);
	}
	
	
	
	
	//---------------------[  Hawkeye Move  ]-----------------------------
	private AudioClip HawkeyeMove;
	public string HawkeyeMove_;
	[Range (0f, 1f)]public float HawkeyeMove_vol;
	
	/// <summary>
	/// Loop entry; stopping never triggers a load.
	/// </summary>
	public void AU_HawkeyeMove (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( HawkeyeMove == null)
				{
					HawkeyeMove = Resources.Load("Sound/" + HawkeyeMove_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(HawkeyeMove, HawkeyeMove_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	//---------------------[  Hawkeye Short Range ]-----------------------------
	private AudioClip HawkeyeShortRange;
	public string HawkeyeShortRange_;
	[Range (0f, 1f)]public float HawkeyeShortRange_vol;
	
	/// <summary>
	/// Short-range shot, cached separately from the long-range entry below.
	/// </summary>
	public void AU_HawkeyeShortRange ()
	{
		if ( HawkeyeShortRange == null)
		{
			HawkeyeShortRange = Resources.Load("Sound/" + HawkeyeShortRange_) as AudioClip;
		}
	
		PlayAudio(HawkeyeShortRange, HawkeyeShortRange_vol);
	}
	
	
	
	
	//------------------------[  Hawkwye Long Range  ]------------------------
	private AudioClip HawkwyeLongRange;
	public string HawkwyeLongRange_;
	[Range (0f, 1f)]public float HawkwyeLongRange_vol;
	
	/// <summary>
	/// Spelled differently from the other entries for this hero; the inspector values belong in
	/// HawkwyeLongRange_ and HawkwyeLongRange_vol.
	/// </summary>
	public void AU_HawkwyeLongRange ()
	{
		if ( HawkwyeLongRange == null)
		{
			HawkwyeLongRange = Resources.Load("Sound/" + HawkwyeLongRange_) as AudioClip;
		}
	
		PlayAudio(HawkwyeLongRange, HawkwyeLongRange_vol);
	}
	
	
	
	
	//------------------------[  Hawkeye Take Damage  ]------------------------
	private AudioClip HawkeyeTakeDamage;
	public string HawkeyeTakeDamage_;
	[Range (0f, 1f)]public float HawkeyeTakeDamage_vol;
	
	/// <summary>
	/// Standard cached damage cue.
	/// </summary>
	public void AU_HawkeyeTakeDamage ()
	{
		if ( HawkeyeTakeDamage == null)
		{
			HawkeyeTakeDamage = Resources.Load("Sound/" + HawkeyeTakeDamage_) as AudioClip;
		}
	
		PlayAudio(HawkeyeTakeDamage, HawkeyeTakeDamage_vol);
	}
	
	
	
	
	//------------------------[  Urana Move Short  ]------------------------
	private AudioClip UranaMoveShort;
	public string UranaMoveShort_;
	[Range (0f, 1f)]public float UranaMoveShort_vol;
	
	/// <summary>
	/// One of three movement loops for this hero. All three start and stop through the same unit's
	/// single _AudioLoop, so switching variants means another PlayLoopAudio call on that same
	/// player.
	/// </summary>
	public void AU_UranaMoveShort (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( UranaMoveShort == null)
				{
					UranaMoveShort = Resources.Load("Sound/" + UranaMoveShort_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(UranaMoveShort, UranaMoveShort_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	//---------------------[  Urana Move Long  ]------------------------
	private AudioClip UranaMoveLong;
	public string UranaMoveLong_;
	[Range (0f, 1f)]public float UranaMoveLong_vol;
	
	/// <summary>
	/// Second movement loop, with its own cached clip and volume.
	/// </summary>
	public void AU_UranaMoveLong (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( UranaMoveLong == null)
				{
					UranaMoveLong = Resources.Load("Sound/" + UranaMoveLong_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(UranaMoveLong, UranaMoveLong_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	//---------------------[  Urana Move For Aerius  ]------------------------
	private AudioClip UranaMoveForAerius;
	public string UranaMoveForAerius_;
	[Range (0f, 1f)]public float UranaMoveForAerius_vol;
	
	/// <summary>
	/// Third movement loop; same guard and branches.
	/// </summary>
	public void AU_UranaMoveForAerius (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( UranaMoveForAerius == null)
				{
					UranaMoveForAerius = Resources.Load("Sound/" + UranaMoveForAerius_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(UranaMoveForAerius, UranaMoveForAerius_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	//---------------------[  Urana Rocket  ]-----------------------
	private AudioClip UranaRocket;
	public string UranaRocket_;
	[Range (0f, 1f)]public float UranaRocket_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_UranaRocket ()
	{
		if ( UranaRocket == null)
		{
			UranaRocket = Resources.Load("Sound/" + UranaRocket_) as AudioClip;
		}
	
		PlayAudio(UranaRocket, UranaRocket_vol);
	}
	
	
	//--------------------------[  Urana Talk ]-------------------------
	private AudioClip UranaTalk;
	public string UranaTalk_;
	[Range (0f, 1f)]public float UranaTalk_vol;
	
	/// <summary>
	/// Same lazy load and PlayAudio gate.
	/// </summary>
	public void AU_UranaTalk ()
	{
		if ( UranaTalk == null)
		{
			UranaTalk = Resources.Load("Sound/" + UranaTalk_) as AudioClip;
		}
	
		PlayAudio(UranaTalk, UranaTalk_vol);
	}
	
	
	
	//-------------------------[  Urana Cannon  ]--------------------------
	private AudioClip UranaCannon;
	public string UranaCannon_;
	[Range (0f, 1f)]public float UranaCannon_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_UranaCannon ()
	{
		if ( UranaCannon == null)
		{
			UranaCannon = Resources.Load("Sound/" + UranaCannon_) as AudioClip;
		}
	
		PlayAudio(UranaCannon, UranaCannon_vol);
	}
	
	
	
	//---------------------[  Urana Take Damage  ]------------------------
	private AudioClip UranaTakeDamage;
	public string UranaTakeDamage_;
	[Range (0f, 1f)]public float UranaTakeDamage_vol;
	
	/// <summary>
	/// Hero damage cue with its own volume.
	/// </summary>
	public void AU_UranaTakeDamage ()
	{
		if ( UranaTakeDamage == null)
		{
			UranaTakeDamage = Resources.Load("Sound/" + UranaTakeDamage_) as AudioClip;
		}
	
		PlayAudio(UranaTakeDamage, UranaTakeDamage_vol);
	}
	
	
	
	
	//---------------------[  Knuckles Walk  ]------------------------
	private AudioClip Knuckles_walk;
	public string Knuckles_walk_;
	[Range (0f, 1f)]public float Knuckles_walk_vol;
	
	/// <summary>
	/// Takes a RigKnuckles2D instead of a Tower2DGroundUnit but follows the same loop pattern:
	/// no-op for a null or destroyed owner, load and loop on play, stop otherwise.
	/// </summary>
	public void AU_Knuckles_walk (bool _play, RigKnuckles2D _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( Knuckles_walk == null)
				{
					Knuckles_walk = Resources.Load("Sound/" + Knuckles_walk_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(Knuckles_walk, Knuckles_walk_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	//---------------------[Knuckles Talk  ]-----------------------
	private AudioClip KnucklesTalk;
	public string KnucklesTalk_;
	[Range (0f, 1f)]public float KnucklesTalk_vol;
	
	/// <summary>
	/// One-shot on the shared source, unaffected by whichever loop the same character is running.
	/// </summary>
	public void AU_KnucklesTalk ()
	{
		if ( KnucklesTalk == null)
		{
			KnucklesTalk = Resources.Load("Sound/" + KnucklesTalk_) as AudioClip;
		}
	
		PlayAudio(KnucklesTalk, KnucklesTalk_vol);
	}
	
	
	
	
	//---------------------[  Knuckles Charge Walk  ]--------------------
	private AudioClip Knuckles_chargeWalk;
	public string Knuckles_chargeWalk_;
	[Range (0f, 1f)]public float Knuckles_chargeWalk_vol;
	
	/// <summary>
	/// Second loop entry for the same owner type. It shares that owner's _AudioLoop with
	/// AU_Knuckles_walk, so starting one replaces the request sent by the other on that player.
	/// </summary>
	public void AU_Knuckles_chargeWalk (bool _play, RigKnuckles2D _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( Knuckles_chargeWalk == null)
				{
					Knuckles_chargeWalk = Resources.Load("Sound/" + Knuckles_chargeWalk_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(Knuckles_chargeWalk, Knuckles_chargeWalk_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	//---------------------[  Knuckles Melee Single Leg  ]---------------------
	private AudioClip Knuckles_mle_SingleLeg;
	public string Knuckles_mle_SingleLeg_;
	[Range (0f, 1f)]public float Knuckles_mle_SingleLeg_vol;
	
	/// <summary>
	/// Cached one-shot melee entry.
	/// </summary>
	public void AU_Knuckles_mle_SingleLeg ()
	{
		if ( Knuckles_mle_SingleLeg == null)
		{
			Knuckles_mle_SingleLeg = Resources.Load("Sound/" + Knuckles_mle_SingleLeg_) as AudioClip;
		}
	
		PlayAudio(Knuckles_mle_SingleLeg, Knuckles_mle_SingleLeg_vol);
	}
	
	
	
	
	//---------------------[  Knuckles Melee Double Leg  ]---------------------
	private AudioClip Knuckles_mle_DoubleLeg;
	public string Knuckles_mle_DoubleLeg_;
	[Range (0f, 1f)]public float Knuckles_mle_DoubleLeg_vol;
	
	/// <summary>
	/// Separate cache from the single-leg entry.
	/// </summary>
	public void AU_Knuckles_mle_DoubleLeg ()
	{
		if ( Knuckles_mle_DoubleLeg == null)
		{
			Knuckles_mle_DoubleLeg = Resources.Load("Sound/" + Knuckles_mle_DoubleLeg_) as AudioClip;
		}
	
		PlayAudio(Knuckles_mle_DoubleLeg, Knuckles_mle_DoubleLeg_vol);
	}
	
	
	
	
	//---------------------[  Knuckles Pummel Kick   ]---------------------
	private AudioClip Knuckles_Pummel_Kick;
	public string Knuckles_Pummel_Kick_;
	[Range (0f, 1f)]public float Knuckles_Pummel_Kick_vol;
	
	/// <summary>
	/// Standard entry; the tap variant further down has its own fields.
	/// </summary>
	public void AU_Knuckles_Pummel_Kick ()
	{
		if ( Knuckles_Pummel_Kick == null)
		{
			Knuckles_Pummel_Kick = Resources.Load("Sound/" + Knuckles_Pummel_Kick_) as AudioClip;
		}
	
		PlayAudio(Knuckles_Pummel_Kick, Knuckles_Pummel_Kick_vol);
	}
	
	
	
	
	//---------------------[  Knuckles Take Damage  ]---------------------
	private AudioClip KnucklesTakeDamage;
	public string KnucklesTakeDamage_;
	[Range (0f, 1f)]public float KnucklesTakeDamage_vol;
	
	/// <summary>
	/// Damage cue with its own volume.
	/// </summary>
	public void AU_KnucklesTakeDamage ()
	{
		if ( KnucklesTakeDamage == null)
		{
			KnucklesTakeDamage = Resources.Load("Sound/" + KnucklesTakeDamage_) as AudioClip;
		}
	
		PlayAudio(KnucklesTakeDamage, KnucklesTakeDamage_vol);
	}
	
	
	
	
	//---------------------[  Thraxis Move  ]--------------------------
	private AudioClip ThraxisMove;
	public string ThraxisMove_;
	[Range (0f, 1f)]public float ThraxisMove_vol;
	
	/// <summary>
	/// Loop entry following the shared move pattern.
	/// </summary>
	public void AU_ThraxisMove (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( ThraxisMove == null)
				{
					ThraxisMove = Resources.Load("Sound/" + ThraxisMove_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(ThraxisMove, ThraxisMove_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	
	//---------------------[  Thraxis Rocket  ]------------------------
	private AudioClip ThraxisRocket;
	public string ThraxisRocket_;
	[Range (0f, 1f)]public float ThraxisRocket_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_ThraxisRocket ()
	{
		if ( ThraxisRocket == null)
		{
			ThraxisRocket = Resources.Load("Sound/" + ThraxisRocket_) as AudioClip;
		}
	
		PlayAudio(ThraxisRocket, ThraxisRocket_vol);
	}
	
	
	
	
	//---------------------[  Thraxis Alien Lazer  ]------------------------
	private AudioClip ThraxisLaser;
	public string ThraxisLaser_;
	[Range (0f, 1f)]public float ThraxisLaser_vol;
	
	/// <summary>
	/// Same lazy load and gate.
	/// </summary>
	public void AU_ThraxisLaser ()
	{
		if ( ThraxisLaser == null)
		{
			ThraxisLaser = Resources.Load("Sound/" + ThraxisLaser_) as AudioClip;
		}
	
		PlayAudio(ThraxisLaser, ThraxisLaser_vol);
	}
	
	
	
	
	//---------------------[  Thraxis Canon  ]------------------------
	private AudioClip ThraxisCannon;
	public string ThraxisCannon_;
	/// <summary>
	/// The volume field for this entry carries an AudioClip prefix in its name; this is the
	/// inspector slider that controls the cannon's level.
	/// </summary>
	[Range (0f, 1f)]public float AudioClipThraxisCannon_vol;
	
	/// <summary>
	/// Loads ThraxisCannon on first use and plays it at AudioClipThraxisCannon_vol.
	/// </summary>
	public void AU_ThraxisCannon ()
	{
		if ( ThraxisCannon == null)
		{
			ThraxisCannon = Resources.Load("Sound/" + ThraxisCannon_) as AudioClip;
		}
	
		PlayAudio(ThraxisCannon, AudioClipThraxisCannon_vol);
	}
	
	
	
	
	//----------------------[  Thraxis Curly Rocket  ]------------------------
	private AudioClip ThraxisCurlyRocket;
	public string ThraxisCurlyRocket_;
	[Range (0f, 1f)]public float ThraxisCurlyRocket_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_ThraxisCurlyRocket ()
	{
		if ( ThraxisCurlyRocket == null)
		{
			ThraxisCurlyRocket = Resources.Load("Sound/" + ThraxisCurlyRocket_) as AudioClip;
		}
	
		PlayAudio(ThraxisCurlyRocket, ThraxisCurlyRocket_vol);
	}
	
	
	
	
	//----------------------[  Thraxis Take Damage  ]------------------------
	private AudioClip ThraxisTakeDamage;
	public string ThraxisTakeDamage_;
	[Range (0f, 1f)]public float ThraxisTakeDamage_vol;
	
	/// <summary>
	/// Damage cue with its own volume.
	/// </summary>
	public void AU_ThraxisTakeDamage ()
	{
		if ( ThraxisTakeDamage == null)
		{
			ThraxisTakeDamage = Resources.Load("Sound/" + ThraxisTakeDamage_) as AudioClip;
		}
	
		PlayAudio(ThraxisTakeDamage, ThraxisTakeDamage_vol);
	}
	
	
	
	
	//------------------------[  Rei Move  ]------------------------
	private AudioClip ReiMove;
	public string ReiMove_;
	[Range (0f, 1f)]public float ReiMove_vol;
	
	/// <summary>
	/// Loop entry; stopping only affects this unit.
	/// </summary>
	public void AU_ReiMove (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( ReiMove == null)
				{
					ReiMove = Resources.Load("Sound/" + ReiMove_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(ReiMove, ReiMove_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	//---------------------[  Rei Melee_1  ]------------------------
	private AudioClip ReiMele_1;
	public string ReiMele_1_;
	[Range (0f, 1f)]public float ReiMele_1_vol;
	
	/// <summary>
	/// The three melee variants each keep their own cache.
	/// </summary>
	public void AU_ReiMele_1 ()
	{
		if ( ReiMele_1 == null)
		{
			ReiMele_1 = Resources.Load("Sound/" + ReiMele_1_) as AudioClip;
		}
	
		PlayAudio(ReiMele_1, ReiMele_1_vol);
	}
	
	
	
	
	//---------------------[  Rei Melee_2  ]------------------------
	private AudioClip ReiMele_2;
	public string ReiMele_2_;
	[Range (0f, 1f)]public float ReiMele_2_vol;
	
	/// <summary>
	/// Second melee variant.
	/// </summary>
	public void AU_ReiMele_2 ()
	{
		if ( ReiMele_2 == null)
		{
			ReiMele_2 = Resources.Load("Sound/" + ReiMele_2_) as AudioClip;
		}
	
		PlayAudio(ReiMele_2, ReiMele_2_vol);
	}
	
	
	
	
	//---------------------[  Rei Melee_3  ]------------------------
	private AudioClip ReiMele_3;
	public string ReiMele_3_;
	[Range (0f, 1f)]public float ReiMele_3_vol;
	
	/// <summary>
	/// Third melee variant.
	/// </summary>
	public void AU_ReiMele_3 ()
	{
		if ( ReiMele_3 == null)
		{
			ReiMele_3 = Resources.Load("Sound/" + ReiMele_3_) as AudioClip;
		}
	
		PlayAudio(ReiMele_3, ReiMele_3_vol);
	}
	
	
	
	
	//----------------------[  Rei Shor Range  ]------------------
	private AudioClip ReiShortRange;
	public string ReiShortRange_;
	[Range (0f, 1f)]public float ReiShortRange_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_ReiShortRange ()
	{
		if ( ReiShortRange == null)
		{
			ReiShortRange = Resources.Load("Sound/" + ReiShortRange_) as AudioClip;
		}
	
		PlayAudio(ReiShortRange, ReiShortRange_vol);
	}
	
	
	
	//----------------------[  Rei Take Damage  ]-------------------------
	private AudioClip ReiTakeDamage;
	public string ReiTakeDamage_;
	[Range (0f, 1f)]public float ReiTakeDamage_vol;
	
	/// <summary>
	/// Damage cue.
	/// </summary>
	public void AU_ReiTakeDamage ()
	{
		if ( ReiTakeDamage == null)
		{
			ReiTakeDamage = Resources.Load("Sound/" + ReiTakeDamage_) as AudioClip;
		}
	
		PlayAudio(ReiTakeDamage, ReiTakeDamage_vol);
	}
	
	
	
	
	//-----------------------[  Nemesis Move ]-------------------
	private AudioClip NemesisMove;
	public string NemesisMove_;
	[Range (0f, 1f)]public float NemesisMove_vol;
	
	/// <summary>
	/// Loop entry following the shared move pattern.
	/// </summary>
	public void AU_NemesisMove (bool _play, Tower2DGroundUnit _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( NemesisMove == null)
				{
					NemesisMove = Resources.Load("Sound/" + NemesisMove_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(NemesisMove, NemesisMove_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	//-------------------[  Nemesis Multi Rocket  ]-----------------
	private AudioClip NemesisMultiRocket;
	public string NemesisMultiRocket_;
	[Range (0f, 1f)]public float NemesisMultiRocket_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_NemesisMultiRocket ()
	{
		if ( NemesisMultiRocket == null)
		{
			NemesisMultiRocket = Resources.Load("Sound/" + NemesisMultiRocket_) as AudioClip;
		}
	
		PlayAudio(NemesisMultiRocket, NemesisMultiRocket_vol);
	}
	
	
	
	
	
	//------------------[   Nemesis Beam  ]--------------------
	private AudioClip NemesisBeam;
	public string NemesisBeam_;
	[Range (0f, 1f)]public float NemesisBeam_vol;
	
	/// <summary>
	/// Same lazy load and gate.
	/// </summary>
	public void AU_NemesisBeam ()
	{
		if ( NemesisBeam == null)
		{
			NemesisBeam = Resources.Load("Sound/" + NemesisBeam_) as AudioClip;
		}
	
		PlayAudio(NemesisBeam, NemesisBeam_vol);
	}
	
	
	
	//-------------------[  Nemesis Chain  ]------------------------
	private AudioClip NemesisChain;
	public string NemesisChain_;
	[Range (0f, 1f)]public float NemesisChain_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_NemesisChain ()
	{
		if ( NemesisChain == null)
		{
			NemesisChain = Resources.Load("Sound/" + NemesisChain_) as AudioClip;
		}
	
		PlayAudio(NemesisChain, NemesisChain_vol);
	}
	
	
	
	
	//-------------------[  Nemesis Take Damage  ]------------------
	private AudioClip NemesisTakeDamage;
	public string NemesisTakeDamage_;
	[Range (0f, 1f)]public float NemesisTakeDamage_vol;
	
	/// <summary>
	/// Damage cue with its own volume.
	/// </summary>
	public void AU_NemesisTakeDamage ()
	{
		if ( NemesisTakeDamage == null)
		{
			NemesisTakeDamage = Resources.Load("Sound/" + NemesisTakeDamage_) as AudioClip;
		}
	
		PlayAudio(NemesisTakeDamage, NemesisTakeDamage_vol);
	}
	
	
	
	
	//---------------------[  Dozer Malveolence   ]-------------------
	private AudioClip Dozer_Malveolence;
	public string Dozer_Malveolence_;
	[Range (0f, 1f)]public float Dozer_Malveolence_vol;
	
	/// <summary>
	/// The name is spelled "Malveolence" here and "Malevolence" in the explosion entry below; the
	/// inspector fields follow each spelling.
	/// </summary>
	public void AU_Dozer_Malveolence ()
	{
		if ( Dozer_Malveolence == null)
		{
			Dozer_Malveolence = Resources.Load("Sound/" + Dozer_Malveolence_) as AudioClip;
		}
	
		PlayAudio(Dozer_Malveolence, Dozer_Malveolence_vol);
	}
	
	
	
	
	//---------------------[  Dozer Malveolence Explosion ]-------------------
	private AudioClip Dozer_MalevolenceExplosion;
	public string Dozer_MalevolenceExplosion_;
	[Range (0f, 1f)]public float Dozer_MalevolenceExplosion_vol;
	
	/// <summary>
	/// Separate clip for the explosion, played by a separate call.
	/// </summary>
	public void AU_Dozer_MalevolenceExplosion ()
	{
		if ( Dozer_MalevolenceExplosion == null)
		{
			Dozer_MalevolenceExplosion = Resources.Load("Sound/" + Dozer_MalevolenceExplosion_) as AudioClip;
		}
	
		PlayAudio(Dozer_MalevolenceExplosion, Dozer_MalevolenceExplosion_vol);
	}
	
	
	
	
	//--------------------[  Shakti Rainforce  ]----------------
	private AudioClip Shakti_Rainforce;
	public string Shakti_Rainforce_;
	[Range (0f, 1f)]public float Shakti_Rainforce_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_Shakti_Rainforce ()
	{
		if ( Shakti_Rainforce == null)
		{
			Shakti_Rainforce = Resources.Load("Sound/" + Shakti_Rainforce_) as AudioClip;
		}
	
		PlayAudio(Shakti_Rainforce, Shakti_Rainforce_vol);
	}
	
	
	
	
	//-------------------[  Hawkeye Momentum]--------------
	private AudioClip Hawkeye_Momentum;
	public string Hawkeye_Momentum_;
	[Range (0f, 1f)]public float Hawkeye_Momentum_vol;
	
	/// <summary>
	/// Cast and explosion are separate entries with separate caches.
	/// </summary>
	public void AU_Hawkeye_Momentum ()
	{
		if ( Hawkeye_Momentum == null)
		{
			Hawkeye_Momentum = Resources.Load("Sound/" + Hawkeye_Momentum_) as AudioClip;
		}
	
		PlayAudio(Hawkeye_Momentum, Hawkeye_Momentum_vol);
	}
	
	
	
	
	//----------------[  Hawkeye Momentum Explosion  ]----------------
	private AudioClip Hawkeye_MomentumExplosion;
	public string Hawkeye_MomentumExplosion_;
	[Range (0f, 1f)]public float Hawkeye_MomentumExplosion_vol;
	
	/// <summary>
	/// Explosion clip, loaded independently of the cast clip.
	/// </summary>
	public void AU_Hawkeye_MomentumExplosion ()
	{
		if ( Hawkeye_MomentumExplosion == null)
		{
			Hawkeye_MomentumExplosion = Resources.Load("Sound/" + Hawkeye_MomentumExplosion_) as AudioClip;
		}
	
		PlayAudio(Hawkeye_MomentumExplosion, Hawkeye_MomentumExplosion_vol);
	}
	
	
	
	
	//-----------------[   Urana Aerius  ]---------------
	private AudioClip Urana_Aerius;
	public string Urana_Aerius_;
	[Range (0f, 1f)]public float Urana_Aerius_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_Urana_Aerius ()
	{
		if ( Urana_Aerius == null)
		{
			Urana_Aerius = Resources.Load("Sound/" + Urana_Aerius_) as AudioClip;
		}
	
		PlayAudio(Urana_Aerius, Urana_Aerius_vol);
	}
	
	
	
	
	//--------------[  Urana Aerius Hit  ]-----------------
	private AudioClip Urana_Aerius_Hit;
	public string Urana_Aerius_Hit_;
	[Range (0f, 1f)]public float Urana_Aerius_Hit_vol;
	
	/// <summary>
	/// Hit clip, separate from the cast entry above.
	/// </summary>
	public void AU_Urana_Aerius_Hit ()
	{
		if ( Urana_Aerius_Hit == null)
		{
			Urana_Aerius_Hit = Resources.Load("Sound/" + Urana_Aerius_Hit_) as AudioClip;
		}
	
		PlayAudio(Urana_Aerius_Hit, Urana_Aerius_Hit_vol);
	}
	
	
	
	//-------------[  Knucles Pummel Tap  ]--------------------
	private AudioClip Knuckles_Pummel_Tap;
	public string Knuckles_Pummel_Tap_;
	[Range (0f, 1f)]public float Knuckles_Pummel_Tap_vol;
	
	/// <summary>
	/// Tap variant, independent of AU_Knuckles_Pummel_Kick.
	/// </summary>
	public void AU_Knuckles_Pummel_Tap ()
	{
		if ( Knuckles_Pummel_Tap == null)
		{
			Knuckles_Pummel_Tap = Resources.Load("Sound/" + Knuckles_Pummel_Tap_) as AudioClip;
		}
	
		PlayAudio(Knuckles_Pummel_Tap, Knuckles_Pummel_Tap_vol);
	}
	
	
	
	
	
	//---------------[  Thraxis Karma  ]---------------
	private AudioClip Thraxis_Karma;
	public string Thraxis_Karma_;
	[Range (0f, 1f)]public float Thraxis_Karma_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_Thraxis_Karma ()
	{
		if ( Thraxis_Karma == null)
		{
			Thraxis_Karma = Resources.Load("Sound/" + Thraxis_Karma_) as AudioClip;
		}
	
		PlayAudio(Thraxis_Karma, Thraxis_Karma_vol);
	}
	
	
	
	
	//------------------[ Nemesis FE  ]-------------------
	private AudioClip Nemesis_FE;
	public string Nemesis_FE_;
	[Range (0f, 1f)]public float Nemesis_FE_vol;
	
	/// <summary>
	/// Cached one-shot. Its explosion follows as a separate entry.
	/// </summary>
	public void AU_Nemesis_FE ()
	{
		if ( Nemesis_FE == null)
		{
			Nemesis_FE = Resources.Load("Sound/" + Nemesis_FE_) as AudioClip;
		}
	
		PlayAudio(Nemesis_FE, Nemesis_FE_vol);
	}
	
	
	
	//-----------------[  Nemesis FE Explosion  ]-------------------
	private AudioClip Nemesis_FE_Explosion;
	public string Nemesis_FE_Explosion_;
	[Range (0f, 1f)]public float Nemesis_FE_Explosion_vol;
	
	/// <summary>
	/// Explosion clip with its own cache and volume.
	/// </summary>
	public void AU_Nemesis_FE_Explosion ()
	{
		if ( Nemesis_FE_Explosion == null)
		{
			Nemesis_FE_Explosion = Resources.Load("Sound/" + Nemesis_FE_Explosion_) as AudioClip;
		}
	
		PlayAudio(Nemesis_FE_Explosion, Nemesis_FE_Explosion_vol);
	}
	
	
	
	
	
	//------------------[  Rei FE  ]-------------------
	private AudioClip Rei_FE;
	public string Rei_FE_;
	[Range (0f, 1f)]public float Rei_FE_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_Rei_FE ()
	{
		if ( Rei_FE == null)
		{
			Rei_FE = Resources.Load("Sound/" + Rei_FE_) as AudioClip;
		}
	
		PlayAudio(Rei_FE, Rei_FE_vol);
	}
	
	
	
	
	//-------------[  RigLevelUp  ]----------------
	private AudioClip RIGLevelUp;
	public string RIGLevelUp_;
	[Range (0f, 1f)]public float RIGLevelUp_vol;
	
	/// <summary>
	/// Cached one-shot gated by the sound toggles.
	/// </summary>
	public void AU_RIGLevelUp ()
	{
		if ( RIGLevelUp == null)
		{
			RIGLevelUp = Resources.Load("Sound/" + RIGLevelUp_) as AudioClip;
		}
	
		PlayAudio(RIGLevelUp, RIGLevelUp_vol);
	}
	
	
	
	//------------[  RIG_Destroyed  ]------------
	private AudioClip RIG_Destroyed;
	public string RIG_Destroyed_;
	[Range (0f, 1f)]public float RIG_Destroyed_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_RIG_Destroyed ()
	{
		if ( RIG_Destroyed == null)
		{
			RIG_Destroyed = Resources.Load("Sound/" + RIG_Destroyed_) as AudioClip;
		}
	
		PlayAudio(RIG_Destroyed, RIG_Destroyed_vol);
	}
	
	
	
	
	//------------------[ RIG_Respawn  ]--------------
	private AudioClip RIG_Respawn;
	public string RIG_Respawn_;
	[Range (0f, 1f)]public float RIG_Respawn_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_RIG_Respawn ()
	{
		if ( RIG_Respawn == null)
		{
			RIG_Respawn = Resources.Load("Sound/" + RIG_Respawn_) as AudioClip;
		}
	
		PlayAudio(RIG_Respawn, RIG_Respawn_vol);
	}
	
	
	//---------------[  MoveDestinationSelected  ]--------
	private AudioClip MoveDestinationSelected;
	public string MoveDestinationSelected_;
	[Range (0f, 1f)]public float MoveDestinationSelected_vol;
	
	/// <summary>
	/// Plays each time a destination is chosen, and each call adds a new overlapping one-shot.
	/// </summary>
	public void AU_MoveDestinationSelected ()
	{
		if ( MoveDestinationSelected == null)
		{
			MoveDestinationSelected = Resources.Load("Sound/" + MoveDestinationSelected_) as AudioClip;
		}
	
		PlayAudio(MoveDestinationSelected, MoveDestinationSelected_vol);
	}
	
	
	
	//-------------------[  NikaNiles_QIMantra  ]---------------
	private AudioClip NikaNiles_QIMantra;
	public string NikaNiles_QIMantra_;
	[Range (0f, 1f)]public float NikaNiles_QIMantra_vol;

	/// <summary>
	/// Standard cached one-shot; the name field must point at an asset under Resources/Sound.
	/// </summary>
	public void AU_NikaNiles_QIMantra ()
	{
		if ( NikaNiles_QIMantra == null)
		{
			NikaNiles_QIMantra = Resources.Load("Sound/" + NikaNiles_QIMantra_) as AudioClip;
		}
	
		PlayAudio(NikaNiles_QIMantra, NikaNiles_QIMantra_vol);
	}
	
	
	
	//-------------------[  ArkoSen_Recon  ]-------------------
	private AudioClip ArkoSen_Recon;
	public string ArkoSen_Recon_;
	[Range (0f, 1f)]public float ArkoSen_Recon_vol;
	
	/// <summary>
	/// Same lazy load and gate.
	/// </summary>
	public void AU_ArkoSen_Recon ()
	{
		if ( ArkoSen_Recon == null)
		{
			ArkoSen_Recon = Resources.Load("Sound/" + ArkoSen_Recon_) as AudioClip;
		}
	
		PlayAudio(ArkoSen_Recon, ArkoSen_Recon_vol);
	}
	
	
	
	//--------------[  CuffDecker_Audacity  ]---------------
	private AudioClip CuffDecker_Audacity;
	public string CuffDecker_Audacity_;
	[Range (0f, 1f)]public float CuffDecker_Audacity_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_CuffDecker_Audacity ()
	{
		if ( CuffDecker_Audacity == null)
		{
			CuffDecker_Audacity = Resources.Load("Sound/" + CuffDecker_Audacity_) as AudioClip;
		}
	
		PlayAudio(CuffDecker_Audacity, CuffDecker_Audacity_vol);
	}
	
	
	
	//------------[  MahaRhiko_Swarm  ]----------
	private AudioClip MahaRhiko_Swarm;
	public string MahaRhiko_Swarm_;
	[Range (0f, 1f)]public float MahaRhiko_Swarm_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_MahaRhiko_Swarm ()
	{
		if ( MahaRhiko_Swarm == null)
		{
			MahaRhiko_Swarm = Resources.Load("Sound/" + MahaRhiko_Swarm_) as AudioClip;
		}
	
		PlayAudio(MahaRhiko_Swarm, MahaRhiko_Swarm_vol);
	}
	
	
	
	
	//-----------[  Morbius_Impass  ]-----------
	private AudioClip Morbius_Impass;
	public string Morbius_Impass_;
	[Range (0f, 1f)]public float Morbius_Impass_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_Morbius_Impass ()
	{
		if ( Morbius_Impass == null)
		{
			Morbius_Impass = Resources.Load("Sound/" + Morbius_Impass_) as AudioClip;
		}
	
		PlayAudio(Morbius_Impass, Morbius_Impass_vol);
	}
	
	
	
	
	
	//---------[  SharaSen_Ruination  ]----------------
	private AudioClip SharaSen_Ruination;
	public string SharaSen_Ruination_;
	[Range (0f, 1f)]public float SharaSen_Ruination_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_SharaSen_Ruination ()
	{
		if ( SharaSen_Ruination == null)
		{
			SharaSen_Ruination = Resources.Load("Sound/" + SharaSen_Ruination_) as AudioClip;
		}
	
		PlayAudio(SharaSen_Ruination, SharaSen_Ruination_vol);
	}
	
	
	
	
	
	//------------------[  CassiusDecker_Collateral  ]-------------
	private AudioClip CassiusDecker_Collateral;
	public string CassiusDecker_Collateral_;
	[Range (0f, 1f)]public float CassiusDecker_Collateral_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_CassiusDecker_Collateral ()
	{
		if ( CassiusDecker_Collateral == null)
		{
			CassiusDecker_Collateral = Resources.Load("Sound/" + CassiusDecker_Collateral_) as AudioClip;
		}
	
		PlayAudio(CassiusDecker_Collateral, CassiusDecker_Collateral_vol);
	}
	
	
	
	
	//-------------[  Korishiya_Target  ]-------------------
	private AudioClip Korishiya_Target;
	public string Korishiya_Target_;
	[Range (0f, 1f)]public float Korishiya_Target_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_Korishiya_Target ()
	{
		if ( Korishiya_Target == null)
		{
			Korishiya_Target = Resources.Load("Sound/" + Korishiya_Target_) as AudioClip;
		}
	
		PlayAudio(Korishiya_Target, Korishiya_Target_vol);
	}
	
	
	
	//---------------------[ Hollowtalon_mle ]---------------
	private AudioClip Hollowtalon_mle;
	public string Hollowtalon_mle_;
	[Range (0f, 1f)]public float Hollowtalon_mle_vol;
	
	/// <summary>
	/// Attack clip for this creep, separate from the plain entry below.
	/// </summary>
	public void AU_Hollowtalon_mle ()
	{
		if ( Hollowtalon_mle == null)
		{
			Hollowtalon_mle = Resources.Load("Sound/" + Hollowtalon_mle_) as AudioClip;
		}
	
		PlayAudio(Hollowtalon_mle, Hollowtalon_mle_vol);
	}
	
	
	
	
	//--------------[  Hollowtalon  ]-----------------
	private AudioClip Hollowtalon;
	public string Hollowtalon_;
	[Range (0f, 1f)]public float Hollowtalon_vol;
	
	/// <summary>
	/// Creep's own clip, independent of its attack entry.
	/// </summary>
	public void AU_Hollowtalon ()
	{
		if ( Hollowtalon == null)
		{
			Hollowtalon = Resources.Load("Sound/" + Hollowtalon_) as AudioClip;
		}
	
		PlayAudio(Hollowtalon, Hollowtalon_vol);
	}
	
	
	
	
	
	//--------------[  Vilesnout_range  ]-----------------
	private AudioClip Vilesnout_range;
	public string Vilesnout_range_;
	[Range (0f, 1f)]public float Vilesnout_range_vol;
	
	/// <summary>
	/// Range attack clip with its own cache.
	/// </summary>
	public void AU_Vilesnout_range ()
	{
		if ( Vilesnout_range == null)
		{
			Vilesnout_range = Resources.Load("Sound/" + Vilesnout_range_) as AudioClip;
		}
	
		PlayAudio(Vilesnout_range, Vilesnout_range_vol);
	}
	
	
	
	//---------------------[  Vilesnout   ]-----------
	private AudioClip Vilesnout;
	public string Vilesnout_;
	[Range (0f, 1f)]public float Vilesnout_vol;
	
	/// <summary>
	/// Plain creep clip.
	/// </summary>
	public void AU_Vilesnout ()
	{
		if ( Vilesnout == null)
		{
			Vilesnout = Resources.Load("Sound/" + Vilesnout_) as AudioClip;
		}
	
		PlayAudio(Vilesnout, Vilesnout_vol);
	}
	
	
	
	
	//---------------------[ Ragefist_mle  ]-------------
	private AudioClip Ragefist_mle;
	public string Ragefist_mle_;
	[Range (0f, 1f)]public float Ragefist_mle_vol;
	
	/// <summary>
	/// Melee and range clips below are separate entries with separate caches.
	/// </summary>
	public void AU_Ragefist_mle ()
	{
		if ( Ragefist_mle == null)
		{
			Ragefist_mle = Resources.Load("Sound/" + Ragefist_mle_) as AudioClip;
		}
	
		PlayAudio(Ragefist_mle, Ragefist_mle_vol);
	}
	
	

	//-------------[  Ragefist_range  ]-----------------
	private AudioClip Ragefist_range;
	public string Ragefist_range_;
	[Range (0f, 1f)]public float Ragefist_range_vol;
	
	/// <summary>
	/// Range clip.
	/// </summary>
	public void AU_Ragefist_range ()
	{
		if ( Ragefist_range == null)
		{
			Ragefist_range = Resources.Load("Sound/" + Ragefist_range_) as AudioClip;
		}
	
		PlayAudio(Ragefist_range, Ragefist_range_vol);
	}
	
	
	
	
	//----------------------[ Ragefist  ]----------------------
	private AudioClip Ragefist;
	public string Ragefist_;
	[Range (0f, 1f)]public float Ragefist_vol;
	
	/// <summary>
	/// Plain creep clip.
	/// </summary>
	public void AU_Ragefist ()
	{
		if ( Ragefist == null)
		{
			Ragefist = Resources.Load("Sound/" + Ragefist_) as AudioClip;
		}
	
		PlayAudio(Ragefist, Ragefist_vol);
	}
	
	
	
	
	//------------------[ Trampler move  ]----------------
	private AudioClip Trampler_move;
	public string Trampler_move_;
	[Range (0f, 1f)]public float Trampler_move_vol;
	
	/// <summary>
	/// Loop entry taking a CreepAI2DEvasive; otherwise the same as the unit move loops. A null or
	/// destroyed creep makes the call a no-op.
	/// </summary>
	public void AU_Trampler_move (bool _play, CreepAI2DEvasive _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( Trampler_move == null)
				{
					Trampler_move = Resources.Load("Sound/" + Trampler_move_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(Trampler_move, Trampler_move_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	

	
	
	//-----------[  TramplerHeavy_move  ]--------------
	private AudioClip TramplerHeavy_move;
	public string TramplerHeavy_move_;
	[Range (0f, 1f)]public float TramplerHeavy_move_vol;
	
	/// <summary>
	/// Heavy variant of the creep movement loop, with its own cached clip and volume.
	/// </summary>
	public void AU_TramplerHeavy_move (bool _play, CreepAI2DEvasive _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( TramplerHeavy_move == null)
				{
					TramplerHeavy_move = Resources.Load("Sound/" + TramplerHeavy_move_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(TramplerHeavy_move, TramplerHeavy_move_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	//--------------[  Trampler  ]--------------------
	private AudioClip Trampler;
	public string Trampler_;
	[Range (0f, 1f)]public float Trampler_vol;
	
	/// <summary>
	/// Plain one-shot for this creep.
	/// </summary>
	public void AU_Trampler ()
	{
		if ( Trampler == null)
		{
			Trampler = Resources.Load("Sound/" + Trampler_) as AudioClip;
		}
	
		PlayAudio(Trampler, Trampler_vol);
	}
	
	
	
	
	//------------[  TramplerHeavy ]------------
	private AudioClip TramplerHeavy;
	public string TramplerHeavy_;
	[Range (0f, 1f)]public float TramplerHeavy_vol;
	
	/// <summary>
	/// Heavy variant, cached separately.
	/// </summary>
	public void AU_TramplerHeavy ()
	{
		if ( TramplerHeavy == null)
		{
			TramplerHeavy = Resources.Load("Sound/" + TramplerHeavy_) as AudioClip;
		}
	
		PlayAudio(TramplerHeavy, TramplerHeavy_vol);
	}
	
	
	
	
	//---------[  Hornfurr_range  ]-------------
	private AudioClip Hornfurr_range;
	public string Hornfurr_range_;
	[Range (0f, 1f)]public float Hornfurr_range_vol;
	
	/// <summary>
	/// Range clip.
	/// </summary>
	public void AU_Hornfurr_range ()
	{
		if ( Hornfurr_range == null)
		{
			Hornfurr_range = Resources.Load("Sound/" + Hornfurr_range_) as AudioClip;
		}
	
		PlayAudio(Hornfurr_range, Hornfurr_range_vol);
	}
	
	
	
	
	//---------[ Hornfurr  ]-------------
	private AudioClip Hornfurr;
	public string Hornfurr_;
	[Range (0f, 1f)]public float Hornfurr_vol;
	
	/// <summary>
	/// Plain creep clip.
	/// </summary>
	public void AU_Hornfurr ()
	{
		if ( Hornfurr == null)
		{
			Hornfurr = Resources.Load("Sound/" + Hornfurr_) as AudioClip;
		}
	
		PlayAudio(Hornfurr, Hornfurr_vol);
	}
	
	
	//---------[ Airstinger attack  ]---------------------
	private AudioClip Airstinger_attack;
	public string Airstinger_attack_;
	[Range (0f, 1f)]public float Airstinger_attack_vol;
	
	/// <summary>
	/// Attack clip, separate from the plain entry below.
	/// </summary>
	public void AU_Airstinger_attack ()
	{
		if ( Airstinger_attack == null)
		{
			Airstinger_attack = Resources.Load("Sound/" + Airstinger_attack_) as AudioClip;
		}
	
		PlayAudio(Airstinger_attack, Airstinger_attack_vol);
	}
	
	
	
	
	
	//--------[ Airstinger  ]------------------------
	private AudioClip Airstinger;
	public string Airstinger_;
	[Range (0f, 1f)]public float Airstinger_vol;
	
	/// <summary>
	/// Plain creep clip.
	/// </summary>
	public void AU_Airstinger ()
	{
		if ( Airstinger == null)
		{
			Airstinger = Resources.Load("Sound/" + Airstinger_) as AudioClip;
		}
	
		PlayAudio(Airstinger, Airstinger_vol);
	}
	
	
	
	
	
	//-------[ Firewind_flame  ]----------------------------
	private AudioClip Firewind_flame;
	public string Firewind_flame_;
	[Range (0f, 1f)]public float Firewind_flame_vol;
	
	/// <summary>
	/// Flame clip with its own cache.
	/// </summary>
	public void AU_Firewind_flame ()
	{
		if ( Firewind_flame == null)
		{
			Firewind_flame = Resources.Load("Sound/" + Firewind_flame_) as AudioClip;
		}
	
		PlayAudio(Firewind_flame, Firewind_flame_vol);
	}
	
	
	
	
	//------[ Firewind  ]-------------
	private AudioClip Firewind;
	public string Firewind_;
	[Range (0f, 1f)]public float Firewind_vol;
	
	/// <summary>
	/// Plain creep clip.
	/// </summary>
	public void AU_Firewind ()
	{
		if ( Firewind == null)
		{
			Firewind = Resources.Load("Sound/" + Firewind_) as AudioClip;
		}
	
		PlayAudio(Firewind, Firewind_vol);
	}
	
	
	
	//-------[  Zzipper_moving  ]------------
	private AudioClip Zzipper_moving;
	public string Zzipper_moving_;
	[Range (0f, 1f)]public float Zzipper_moving_vol;
	
	/// <summary>
	/// Loop entry taking a CreepAI2DFlyingEvasive, with the same guard and branches as the ground
	/// creep loops.
	/// </summary>
	public void AU_Zzipper_moving (bool _play, CreepAI2DFlyingEvasive _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( Zzipper_moving == null)
				{
					Zzipper_moving = Resources.Load("Sound/" + Zzipper_moving_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(Zzipper_moving, Zzipper_moving_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	//-------[  Zzipper  ]-------------
	private AudioClip Zzipper;
	public string Zzipper_;
	[Range (0f, 1f)]public float Zzipper_vol;
	
	/// <summary>
	/// Plain one-shot for this creep, independent of its movement loop.
	/// </summary>
	public void AU_Zzipper ()
	{
		if ( Zzipper == null)
		{
			Zzipper = Resources.Load("Sound/" + Zzipper_) as AudioClip;
		}
	
		PlayAudio(Zzipper, Zzipper_vol);
	}
	
	
	
	
	//--------------[ Goldtail_appear  ]-------------
	private AudioClip Goldtail_appear;
	public string Goldtail_appear_;
	[Range (0f, 1f)]public float Goldtail_appear_vol;
	
	/// <summary>
	/// Appear, attack and plain clips for this creep are three separate cached entries.
	/// </summary>
	public void AU_Goldtail_appear ()
	{
		if ( Goldtail_appear == null)
		{
			Goldtail_appear = Resources.Load("Sound/" + Goldtail_appear_) as AudioClip;
		}
	
		PlayAudio(Goldtail_appear, Goldtail_appear_vol);
	}
	
	
	
	
	//------------[Goldtail_attack   ]------------------------------
	private AudioClip Goldtail_attack;
	public string Goldtail_attack_;
	[Range (0f, 1f)]public float Goldtail_attack_vol;
	
	/// <summary>
	/// Attack clip.
	/// </summary>
	public void AU_Goldtail_attack ()
	{
		if ( Goldtail_attack == null)
		{
			Goldtail_attack = Resources.Load("Sound/" + Goldtail_attack_) as AudioClip;
		}
	
		PlayAudio(Goldtail_attack, Goldtail_attack_vol);
	}
	
	
	
	//------------[ Goldtail  ]-----------------
	private AudioClip Goldtail;
	public string Goldtail_;
	[Range (0f, 1f)]public float Goldtail_vol;
	
	/// <summary>
	/// Plain clip.
	/// </summary>
	public void AU_Goldtail ()
	{
		if ( Goldtail == null)
		{
			Goldtail = Resources.Load("Sound/" + Goldtail_) as AudioClip;
		}
	
		PlayAudio(Goldtail, Goldtail_vol);
	}
	
	
	
	
	//----------[ Rockfury_appear  ]----------------------------------
	private AudioClip Rockfury_appear;
	public string Rockfury_appear_;
	[Range (0f, 1f)]public float Rockfury_appear_vol;
	
	/// <summary>
	/// Appear, melee, range and plain clips for this creep are four separate cached entries.
	/// </summary>
	public void AU_Rockfury_appear ()
	{
		if ( Rockfury_appear == null)
		{
			Rockfury_appear = Resources.Load("Sound/" + Rockfury_appear_) as AudioClip;
		}
	
		PlayAudio(Rockfury_appear, Rockfury_appear_vol);
	}
	
	
	
	//----------[ Rockfury_mele  ]---------------------------
	private AudioClip Rockfury_mele;
	public string Rockfury_mele_;
	[Range (0f, 1f)]public float Rockfury_mele_vol;
	
	/// <summary>
	/// Melee clip.
	/// </summary>
	public void AU_Rockfury_mele ()
	{
		if ( Rockfury_mele == null)
		{
			Rockfury_mele = Resources.Load("Sound/" + Rockfury_mele_) as AudioClip;
		}
	
		PlayAudio(Rockfury_mele, Rockfury_mele_vol);
	}
	
	
	
	
	//---------------------[ Rockfury_range  ]-----------------------
	private AudioClip Rockfury_range;
	public string Rockfury_range_;
	[Range (0f, 1f)]public float Rockfury_range_vol;
	
	/// <summary>
	/// Range clip.
	/// </summary>
	public void AU_Rockfury_range ()
	{
		if ( Rockfury_range == null)
		{
			Rockfury_range = Resources.Load("Sound/" + Rockfury_range_) as AudioClip;
		}
	
		PlayAudio(Rockfury_range, Rockfury_range_vol);
	}
	
	
	
	
	
	//-------------[  Rockfury  ]----------------
	private AudioClip Rockfury;
	public string Rockfury_;
	[Range (0f, 1f)]public float Rockfury_vol;
	
	/// <summary>
	/// Plain clip.
	/// </summary>
	public void AU_Rockfury ()
	{
		if ( Rockfury == null)
		{
			Rockfury = Resources.Load("Sound/" + Rockfury_) as AudioClip;
		}
	
		PlayAudio(Rockfury, Rockfury_vol);
	}
	
	
	
	
	//------------------[ Clawcaller_summon  ]---------------------
	private AudioClip Clawcaller_summon;
	public string Clawcaller_summon_;
	[Range (0f, 1f)]public float Clawcaller_summon_vol;
	
	/// <summary>
	/// Summon clip, separate from the melee and plain entries below.
	/// </summary>
	public void AU_Clawcaller_summon ()
	{
		if ( Clawcaller_summon == null)
		{
			Clawcaller_summon = Resources.Load("Sound/" + Clawcaller_summon_) as AudioClip;
		}
	
		PlayAudio(Clawcaller_summon, Clawcaller_summon_vol);
	}
	
	
	//----------[  Clawcaller_mele  ]-------------------
	private AudioClip Clawcaller_mele;
	public string Clawcaller_mele_;
	[Range (0f, 1f)]public float Clawcaller_mele_vol;
	
	/// <summary>
	/// Melee clip.
	/// </summary>
	public void AU_Clawcaller_mele ()
	{
		if ( Clawcaller_mele == null)
		{
			Clawcaller_mele = Resources.Load("Sound/" + Clawcaller_mele_) as AudioClip;
		}
	
		PlayAudio(Clawcaller_mele, Clawcaller_mele_vol);
	}
	
	
	
	//---------[  Clawcaller  ]----------
	private AudioClip Clawcaller;
	public string Clawcaller_;
	[Range (0f, 1f)]public float Clawcaller_vol;
	
	/// <summary>
	/// Plain clip.
	/// </summary>
	public void AU_Clawcaller ()
	{
		if ( Clawcaller == null)
		{
			Clawcaller = Resources.Load("Sound/" + Clawcaller_) as AudioClip;
		}
	
		PlayAudio(Clawcaller, Clawcaller_vol);
	}
	
	
	
	//--------------[ Goldfin_heal  ]---------------
	private AudioClip Goldfin_heal;
	public string Goldfin_heal_;
	[Range (0f, 1f)]public float Goldfin_heal_vol;
	
	/// <summary>
	/// The heal, attack, tower lock and plain clips for this creep are separate cached entries.
	/// </summary>
	public void AU_Goldfin_heal ()
	{
		if ( Goldfin_heal == null)
		{
			Goldfin_heal = Resources.Load("Sound/" + Goldfin_heal_) as AudioClip;
		}
	
		PlayAudio(Goldfin_heal, Goldfin_heal_vol);
	}
	
	
	
	
	//---------[ Goldfin_attack  ]-------------
	private AudioClip Goldfin_attack;
	public string Goldfin_attack_;
	[Range (0f, 1f)]public float Goldfin_attack_vol;
	
	/// <summary>
	/// Attack clip.
	/// </summary>
	public void AU_Goldfin_attack ()
	{
		if ( Goldfin_attack == null)
		{
			Goldfin_attack = Resources.Load("Sound/" + Goldfin_attack_) as AudioClip;
		}
	
		PlayAudio(Goldfin_attack, Goldfin_attack_vol);
	}
	
	
	
	
	//---------[  Goldfin_TowerLock  ]-------------
	private AudioClip Goldfin_TowerLock;
	public string Goldfin_TowerLock_;
	[Range (0f, 1f)]public float Goldfin_TowerLock_vol;
	
	/// <summary>
	/// Tower lock clip.
	/// </summary>
	public void AU_Goldfin_TowerLock ()
	{
		if ( Goldfin_TowerLock == null)
		{
			Goldfin_TowerLock = Resources.Load("Sound/" + Goldfin_TowerLock_) as AudioClip;
		}
	
		PlayAudio(Goldfin_TowerLock, Goldfin_TowerLock_vol);
	}
	
	
	
	
	//-----------[Goldfin  ]----------
	private AudioClip Goldfin;
	public string Goldfin_;
	[Range (0f, 1f)]public float Goldfin_vol;
	
	/// <summary>
	/// Plain clip.
	/// </summary>
	public void AU_Goldfin ()
	{
		if ( Goldfin == null)
		{
			Goldfin = Resources.Load("Sound/" + Goldfin_) as AudioClip;
		}
	
		PlayAudio(Goldfin, Goldfin_vol);
	}
	
	
	
	
	//------------[ Darkstrike_mele  ]----------
	private AudioClip Darkstrike_mele;
	public string Darkstrike_mele_;
	[Range (0f, 1f)]public float Darkstrike_mele_vol;
	
	/// <summary>
	/// Melee clip, separate from the explode and plain entries.
	/// </summary>
	public void AU_Darkstrike_mele ()
	{
		if ( Darkstrike_mele == null)
		{
			Darkstrike_mele = Resources.Load("Sound/" + Darkstrike_mele_) as AudioClip;
		}
	
		PlayAudio(Darkstrike_mele, Darkstrike_mele_vol);
	}
	
	
	
	
	//---------[ Darkstrike_explode  ]-------------
	private AudioClip Darkstrike_explode;
	public string Darkstrike_explode_;
	[Range (0f, 1f)]public float Darkstrike_explode_vol;
	
	/// <summary>
	/// Explode clip.
	/// </summary>
	public void AU_Darkstrike_explode ()
	{
		if ( Darkstrike_explode == null)
		{
			Darkstrike_explode = Resources.Load("Sound/" + Darkstrike_explode_) as AudioClip;
		}
	
		PlayAudio(Darkstrike_explode, Darkstrike_explode_vol);
	}
	
	
	
	
	//----------[ Darkstrike  ]------------
	private AudioClip Darkstrike;
	public string Darkstrike_;
	[Range (0f, 1f)]public float Darkstrike_vol;
	
	/// <summary>
	/// Plain clip.
	/// </summary>
	public void AU_Darkstrike ()
	{
		if ( Darkstrike == null)
		{
			Darkstrike = Resources.Load("Sound/" + Darkstrike_) as AudioClip;
		}
	
		PlayAudio(Darkstrike, Darkstrike_vol);
	}
	
	
	
	
	
	//---------[  Boomhide_mele  ]------------
	private AudioClip Boomhide_mele;
	public string Boomhide_mele_;
	[Range (0f, 1f)]public float Boomhide_mele_vol;
	
	/// <summary>
	/// Melee clip, separate from the explode and plain entries.
	/// </summary>
	public void AU_Boomhide_mele ()
	{
		if ( Boomhide_mele == null)
		{
			Boomhide_mele = Resources.Load("Sound/" + Boomhide_mele_) as AudioClip;
		}
	
		PlayAudio(Boomhide_mele, Boomhide_mele_vol);
	}
	
	
	
	//------Boomhide_explode  ]--------------
	private AudioClip Boomhide_explode;
	public string Boomhide_explode_;
	[Range (0f, 1f)]public float Boomhide_explode_vol;
	
	/// <summary>
	/// Explode clip.
	/// </summary>
	public void AU_Boomhide_explode ()
	{
		if ( Boomhide_explode == null)
		{
			Boomhide_explode = Resources.Load("Sound/" + Boomhide_explode_) as AudioClip;
		}
	
		PlayAudio(Boomhide_explode, Boomhide_explode_vol);
	}
	
	
	
	
	//-------[Boomhide  ]-------------
	private AudioClip Boomhide;
	public string Boomhide_;
	[Range (0f, 1f)]public float Boomhide_vol;
	
	/// <summary>
	/// Plain clip.
	/// </summary>
	public void AU_Boomhide ()
	{
		if ( Boomhide == null)
		{
			Boomhide = Resources.Load("Sound/" + Boomhide_) as AudioClip;
		}
	
		PlayAudio(Boomhide, Boomhide_vol);
	}
	
	
	
	//----------[ HeavyClaw_mle  ]------------
	private AudioClip HeavyClaw_mle;
	public string HeavyClaw_mle_;
	[Range (0f, 1f)]public float HeavyClaw_mle_vol;
	
	/// <summary>
	/// Melee clip.
	/// </summary>
	public void AU_HeavyClaw_mle ()
	{
		if ( HeavyClaw_mle == null)
		{
			HeavyClaw_mle = Resources.Load("Sound/" + HeavyClaw_mle_) as AudioClip;
		}
	
		PlayAudio(HeavyClaw_mle, HeavyClaw_mle_vol);
	}
	
	
	
	
	
	//---------[  HeavyClaw  ]------------
	private AudioClip HeavyClaw;
	public string HeavyClaw_;
	[Range (0f, 1f)]public float HeavyClaw_vol;
	
	/// <summary>
	/// Plain clip.
	/// </summary>
	public void AU_HeavyClaw ()
	{
		if ( HeavyClaw == null)
		{
			HeavyClaw = Resources.Load("Sound/" + HeavyClaw_) as AudioClip;
		}
	
		PlayAudio(HeavyClaw, HeavyClaw_vol);
	}
	
	
	
	
	//--------[  CR_21  ]-------------
	private AudioClip CR_21;
	public string CR_21_;
	[Range (0f, 1f)]public float CR_21_vol;
	
	/// <summary>
	/// Plain one-shot, independent of the walk loop below.
	/// </summary>
	public void AU_CR_21 ()
	{
		if ( CR_21 == null)
		{
			CR_21 = Resources.Load("Sound/" + CR_21_) as AudioClip;
		}
	
		PlayAudio(CR_21, CR_21_vol);
	}
	
	
	
	//-----------[  CR_21_Walk  ]------------
	private AudioClip CR_21_Walk;
	public string CR_21_Walk_;
	[Range (0f, 1f)]public float CR_21_Walk_vol;
	
	/// <summary>
	/// Loop entry taking a CreepAI2DEvasive. It starts or stops the walk loop on that creep's own
	/// player.
	/// </summary>
	public void AU_CR_21_Walk (bool _play, CreepAI2DEvasive _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( CR_21_Walk == null)
				{
					CR_21_Walk = Resources.Load("Sound/" + CR_21_Walk_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(CR_21_Walk, CR_21_Walk_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	//-------------[ CR_21_HitIndicator  ]-------------
	private AudioClip CR_21_HitIndicator;
	public string CR_21_HitIndicator_;
	[Range (0f, 1f)]public float CR_21_HitIndicator_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_CR_21_HitIndicator ()
	{
		if ( CR_21_HitIndicator == null)
		{
			CR_21_HitIndicator = Resources.Load("Sound/" + CR_21_HitIndicator_) as AudioClip;
		}
	
		PlayAudio(CR_21_HitIndicator, CR_21_HitIndicator_vol);
	}
	
	
	
	
	//-------------[  CR_22_hide  ]-------------
	private AudioClip CR_22_hide;
	public string CR_22_hide_;
	[Range (0f, 1f)]public float CR_22_hide_vol;

	/// <summary>
	/// The hide, appear, mortar and slamp clips are four separate cached entries.
	/// </summary>
	public void AU_CR_22_hide ()
	{
		if ( CR_22_hide == null)
		{
			CR_22_hide = Resources.Load("Sound/" + CR_22_hide_) as AudioClip;
		}
	
		PlayAudio(CR_22_hide, CR_22_hide_vol);
	}
	
	
	
	
	//------------[  CR_22_appear  ]----------------
	private AudioClip CR_22_appear;
	public string CR_22_appear_;
	[Range (0f, 1f)]public float CR_22_appear_vol;
	
	/// <summary>
	/// Appear clip.
	/// </summary>
	public void AU_CR_22_appear ()
	{
		if ( CR_22_appear == null)
		{
			CR_22_appear = Resources.Load("Sound/" + CR_22_appear_) as AudioClip;
		}
	
		PlayAudio(CR_22_appear, CR_22_appear_vol);
	}
	
	
	
	
	//-------[ CR_22_mortar  ]-------------
	private AudioClip CR_22_mortar;
	public string CR_22_mortar_;
	[Range (0f, 1f)]public float CR_22_mortar_vol;
	
	/// <summary>
	/// Mortar clip.
	/// </summary>
	public void AU_CR_22_mortar ()
	{
		if ( CR_22_mortar == null)
		{
			CR_22_mortar = Resources.Load("Sound/" + CR_22_mortar_) as AudioClip;
		}
	
		PlayAudio(CR_22_mortar, CR_22_mortar_vol);
	}
	
	
	//---------[   CR_22_slamp  ]--------------------
	private AudioClip CR_22_slamp;
	public string CR_22_slamp_;
	[Range (0f, 1f)]public float CR_22_slamp_vol;
	
	/// <summary>
	/// Slamp clip.
	/// </summary>
	public void AU_CR_22_slamp ()
	{
		if ( CR_22_slamp == null)
		{
			CR_22_slamp = Resources.Load("Sound/" + CR_22_slamp_) as AudioClip;
		}
	
		PlayAudio(CR_22_slamp, CR_22_slamp_vol);
	}
	
	
	
	
	//-----[  CR_23  ]-----------
	private AudioClip CR_23;
	public string CR_23_;
	[Range (0f, 1f)]public float CR_23_vol;
	
	/// <summary>
	/// Plain clip, separate from the melee and lava pit entries.
	/// </summary>
	public void AU_CR_23 ()
	{
		if ( CR_23 == null)
		{
			CR_23 = Resources.Load("Sound/" + CR_23_) as AudioClip;
		}
	
		PlayAudio(CR_23, CR_23_vol);
	}
	
	
	
	//---------[  CR_23_melee_01  ]-------------
	private AudioClip CR_23_melee_01;
	public string CR_23_melee_01_;
	[Range (0f, 1f)]public float CR_23_melee_01_vol;
	
	/// <summary>
	/// First melee variant.
	/// </summary>
	public void AU_CR_23_melee_01 ()
	{
		if ( CR_23_melee_01 == null)
		{
			CR_23_melee_01 = Resources.Load("Sound/" + CR_23_melee_01_) as AudioClip;
		}
	
		PlayAudio(CR_23_melee_01, CR_23_melee_01_vol);
	}
	
	
	
	
	//-------[  CR_23_melee_02  ]--------------
	private AudioClip CR_23_melee_02;
	public string CR_23_melee_02_;
	[Range (0f, 1f)]public float CR_23_melee_02_vol;
	
	/// <summary>
	/// Second melee variant.
	/// </summary>
	public void AU_CR_23_melee_02 ()
	{
		if ( CR_23_melee_02 == null)
		{
			CR_23_melee_02 = Resources.Load("Sound/" + CR_23_melee_02_) as AudioClip;
		}
	
		PlayAudio(CR_23_melee_02, CR_23_melee_02_vol);
	}
	
	
	
	//-----------[ CR_23_lavaPit  ]----------
	private AudioClip CR_23_lavaPit;
	public string CR_23_lavaPit_;
	[Range (0f, 1f)]public float CR_23_lavaPit_vol;
	
	/// <summary>
	/// Lava pit clip.
	/// </summary>
	public void AU_CR_23_lavaPit ()
	{
		if ( CR_23_lavaPit == null)
		{
			CR_23_lavaPit = Resources.Load("Sound/" + CR_23_lavaPit_) as AudioClip;
		}
	
		PlayAudio(CR_23_lavaPit, CR_23_lavaPit_vol);
	}
	
	
	
	//----------------[ Boss ]--------------
	private AudioClip CR_BOSS;
	/// <summary>
	/// One volume shared by whichever name GetUniqueClipForBoss returns, so every boss variant
	/// plays at this level.
	/// </summary>
	[Range (0f, 1f)]public float CR_BOSS_vol;
	
	public int frequent_Hollowtalon = 4;
	public int frequent_Vilesnout = 4;
	public int frequent_Ragefist = 8;
	public int frequent_Hornfurr = 4;
	public int frequent_Airstinger = 4;
	public int frequent_Firewind = 4;
	public int frequent_Goldtail = 4;
	public int frequent_Rockfury = 8;
	public int frequent_Clawcaller = 4;
	public int frequent_Goldfin = 4;
	public int frequent_Darkstrike = 4;
	public int frequent_Boomhide = 4;
	public int frequent_HeavyClaw = 4;
	public int frequent_CR_23 = 4;
	public int frequent_CR_BOSS = 4;
	public int frequent_Sickleside = 12;
	public int frequent_Terrorcloud = 12;
	public int frequent_Bloodspine = 12;
	public int frequent_Phasewalker = 4;
	public int frequent_SB_04 = 12;
	
	/// <summary>
	/// Picks a random name from bossUniqueSounds on every call and loads it without checking the
	/// cache. CR_BOSS therefore holds only the clip from the most recent call. With an empty array
	/// nothing is loaded and nothing plays.
	/// </summary>
	public void AU_CR_BOSS ()
	{
		string uniqueSoundName = GetUniqueClipForBoss() ;
		if( uniqueSoundName != null )
		{
			// The result is written into the field even when the load fails. PlayAudio then
			// receives a null clip and plays nothing.
			CR_BOSS = Resources.Load("Sound/" + uniqueSoundName) as AudioClip;
		
			PlayAudio(CR_BOSS, CR_BOSS_vol);
		}
	}
	
	
	
	
	
	//--------------[   CR_BOSS_PathBurn_Unique  ]---------
	private AudioClip CR_BOSS_PathBurn_Unique;
	public string CR_BOSS_PathBurn_Unique_;
	[Range (0f, 1f)]public float CR_BOSS_PathBurn_Unique_vol;
	
	/// <summary>
	/// Standard cached one-shot, separate from the random boss entry and from AU_CR_BOSS_PathBurn.
	/// </summary>
	public void AU_CR_BOSS_PathBurn_Unique ()
	{
		if ( CR_BOSS_PathBurn_Unique == null)
		{
			CR_BOSS_PathBurn_Unique = Resources.Load("Sound/" + CR_BOSS_PathBurn_Unique_) as AudioClip;
		}
	
		PlayAudio(CR_BOSS_PathBurn_Unique, CR_BOSS_PathBurn_Unique_vol);
	}
	
	
	
	
	
	//-----------[  CR_BOSS_Lightning  ]-------------
	private AudioClip CR_BOSS_Lightning;
	public string CR_BOSS_Lightning_;
	[Range (0f, 1f)]public float CR_BOSS_Lightning_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_CR_BOSS_Lightning ()
	{
		if ( CR_BOSS_Lightning == null)
		{
			CR_BOSS_Lightning = Resources.Load("Sound/" + CR_BOSS_Lightning_) as AudioClip;
		}
	
		PlayAudio(CR_BOSS_Lightning, CR_BOSS_Lightning_vol);
	}
	
	
	
	//-------[  CR_BOSS_FireBall  ]-------------
	private AudioClip CR_BOSS_FireBall;
	public string CR_BOSS_FireBall_;
	[Range (0f, 1f)]public float CR_BOSS_FireBall_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_CR_BOSS_FireBall ()
	{
		if ( CR_BOSS_FireBall == null)
		{
			CR_BOSS_FireBall = Resources.Load("Sound/" + CR_BOSS_FireBall_) as AudioClip;
		}
	
		PlayAudio(CR_BOSS_FireBall, CR_BOSS_FireBall_vol);
	}
	
	
	//-------[  CR_BOSS_PathBurn  ]--------------
	private AudioClip CR_BOSS_PathBurn;
	public string CR_BOSS_PathBurn_;
	[Range (0f, 1f)]public float CR_BOSS_PathBurn_vol;
	
	/// <summary>
	/// Same pattern as the unique path burn entry, but with its own name and volume.
	/// </summary>
	public void AU_CR_BOSS_PathBurn ()
	{
		if ( CR_BOSS_PathBurn == null)
		{
			CR_BOSS_PathBurn = Resources.Load("Sound/" + CR_BOSS_PathBurn_) as AudioClip;
		}
	
		PlayAudio(CR_BOSS_PathBurn, CR_BOSS_PathBurn_vol);
	}
	
	
	
	
	//---------[  CR_BOSS_MuzzleFlash  ]-----------
	private AudioClip CR_BOSS_MuzzleFlash;
	public string CR_BOSS_MuzzleFlash_;
	[Range (0f, 1f)]public float CR_BOSS_MuzzleFlash_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_CR_BOSS_MuzzleFlash ()
	{
		if ( CR_BOSS_MuzzleFlash == null)
		{
			CR_BOSS_MuzzleFlash = Resources.Load("Sound/" + CR_BOSS_MuzzleFlash_) as AudioClip;
		}
	
		PlayAudio(CR_BOSS_MuzzleFlash, CR_BOSS_MuzzleFlash_vol);
	}
	
	
	
	
	
	
	/// <summary>
	/// Candidate resource names under Sound for AU_CR_BOSS. A name listed more than once is picked
	/// more often; for example, {"A","A","B"} gives A two chances in three.
	/// </summary>
	public string[] bossUniqueSounds;
	
	
	/// <summary>
	/// Returns a uniformly chosen entry from bossUniqueSounds, or null when the array is empty so
	/// that the caller skips playback.
	/// </summary>
	string GetUniqueClipForBoss ()
	{
		int count = bossUniqueSounds.Length;
		if ( count == 0 )
		{
			return null;
		}
		// The integer overload of Random.Range excludes its upper bound. With count 3 it yields 0,
		// 1 or 2, so the index is always within the array.
		int selectNum = Random.Range( 0, count );
		
		return bossUniqueSounds[selectNum];
	}
	
	
	
	
	//-------------[ CreepTakeDamage  ]------------
	private AudioClip CreepTakeDamage;
	public string CreepTakeDamage_;
	[Range (0f, 1f)]public float CreepTakeDamage_vol;
	
	/// <summary>
	/// Shared damage cue for creeps, with its own cache and volume.
	/// </summary>
	public void AU_CreepTakeDamage ()
	{
		if ( CreepTakeDamage == null)
		{
			CreepTakeDamage = Resources.Load("Sound/" + CreepTakeDamage_) as AudioClip;
		}
	
		PlayAudio(CreepTakeDamage, CreepTakeDamage_vol);
	}
	
	
	
	
	//----------[ CreepDestroyed  ]------------
	private AudioClip CreepDestroyed;
	public string CreepDestroyed_;
	[Range (0f, 1f)]public float CreepDestroyed_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_CreepDestroyed ()
	{
		if ( CreepDestroyed == null)
		{
			CreepDestroyed = Resources.Load("Sound/" + CreepDestroyed_) as AudioClip;
		}
	
		PlayAudio(CreepDestroyed, CreepDestroyed_vol);
	}
	
	
	
	//-------[  CreepFreeze  ]---------
	private AudioClip CreepFreeze;
	public string CreepFreeze_;
	[Range (0f, 1f)]public float CreepFreeze_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_CreepFreeze ()
	{
		if ( CreepFreeze == null)
		{
			CreepFreeze = Resources.Load("Sound/" + CreepFreeze_) as AudioClip;
		}
	
		PlayAudio(CreepFreeze, CreepFreeze_vol);
	}
	
	
	
	
	//-------[  Sickleside_MeleeLite  ]--------------
	private AudioClip Sickleside_MeleeLite;
	public string Sickleside_MeleeLite_;
	[Range (0f, 1f)]public float Sickleside_MeleeLite_vol;
	
	/// <summary>
	/// The light and heavy melee and ranged clips and the plain clip are separate cached entries.
	/// </summary>
	public void AU_Sickleside_MeleeLite ()
	{
		if ( Sickleside_MeleeLite == null)
		{
			Sickleside_MeleeLite = Resources.Load("Sound/" + Sickleside_MeleeLite_) as AudioClip;
		}
	
		PlayAudio(Sickleside_MeleeLite, Sickleside_MeleeLite_vol);
	}
	
	
	
	
	//--------[  Sickleside_MeleeHeavy  ]------------
	private AudioClip Sickleside_MeleeHeavy;
	public string Sickleside_MeleeHeavy_;
	[Range (0f, 1f)]public float Sickleside_MeleeHeavy_vol;
	
	/// <summary>
	/// Heavy melee clip.
	/// </summary>
	public void AU_Sickleside_MeleeHeavy ()
	{
		if ( Sickleside_MeleeHeavy == null)
		{
			Sickleside_MeleeHeavy = Resources.Load("Sound/" + Sickleside_MeleeHeavy_) as AudioClip;
		}
	
		PlayAudio(Sickleside_MeleeHeavy, Sickleside_MeleeHeavy_vol);
	}
	
	
	
	
	//--------[  Sickleside_RangedLite  ]------------
	private AudioClip Sickleside_RangedLite;
	public string Sickleside_RangedLite_;
	[Range (0f, 1f)]public float Sickleside_RangedLite_vol;
	
	/// <summary>
	/// Light ranged clip.
	/// </summary>
	public void AU_Sickleside_RangedLite ()
	{
		if ( Sickleside_RangedLite == null)
		{
			Sickleside_RangedLite = Resources.Load("Sound/" + Sickleside_RangedLite_) as AudioClip;
		}
	
		PlayAudio(Sickleside_RangedLite, Sickleside_RangedLite_vol);
	}
	
	
	
	
	//-----------[ Sickleside_RangedHeavy  ]------------
	private AudioClip Sickleside_RangedHeavy;
	public string Sickleside_RangedHeavy_;
	[Range (0f, 1f)]public float Sickleside_RangedHeavy_vol;
	
	/// <summary>
	/// Heavy ranged clip.
	/// </summary>
	public void AU_Sickleside_RangedHeavy ()
	{
		if ( Sickleside_RangedHeavy == null)
		{
			Sickleside_RangedHeavy = Resources.Load("Sound/" + Sickleside_RangedHeavy_) as AudioClip;
		}
	
		PlayAudio(Sickleside_RangedHeavy, Sickleside_RangedHeavy_vol);
	}
	
	
	
	
	
	//------------[ Sickleside  ]--------------
	private AudioClip Sickleside;
	public string Sickleside_;
	[Range (0f, 1f)]public float Sickleside_vol;
	
	/// <summary>
	/// Plain clip.
	/// </summary>
	public void AU_Sickleside ()
	{
		if ( Sickleside == null)
		{
			Sickleside = Resources.Load("Sound/" + Sickleside_) as AudioClip;
		}
	
		PlayAudio(Sickleside, Sickleside_vol);
	}
	
	
	
	
	
	//------------[  Terrorcloud_MeleeSpin  ]------------
	private AudioClip Terrorcloud_MeleeSpin;
	public string Terrorcloud_MeleeSpin_;
	[Range (0f, 1f)]public float Terrorcloud_MeleeSpin_vol;
	
	/// <summary>
	/// The spin, swipe, cone, spike and plain clips are separate cached entries.
	/// </summary>
	public void AU_Terrorcloud_MeleeSpin ()
	{
		if ( Terrorcloud_MeleeSpin == null)
		{
			Terrorcloud_MeleeSpin = Resources.Load("Sound/" + Terrorcloud_MeleeSpin_) as AudioClip;
		}
	
		PlayAudio(Terrorcloud_MeleeSpin, Terrorcloud_MeleeSpin_vol);
	}
	
	
	
	
	
	//------------[ Terrorcloud_MeleeSwipe  ]------------
	private AudioClip Terrorcloud_MeleeSwipe;
	public string Terrorcloud_MeleeSwipe_;
	[Range (0f, 1f)]public float Terrorcloud_MeleeSwipe_vol;
	
	/// <summary>
	/// Swipe clip.
	/// </summary>
	public void AU_Terrorcloud_MeleeSwipe ()
	{
		if ( Terrorcloud_MeleeSwipe == null)
		{
			Terrorcloud_MeleeSwipe = Resources.Load("Sound/" + Terrorcloud_MeleeSwipe_) as AudioClip;
		}
	
		PlayAudio(Terrorcloud_MeleeSwipe, Terrorcloud_MeleeSwipe_vol);
	}
	
	
	
	
	//-------[  Terrorcloud_ConeProjectiole   ]-------------
	private AudioClip Terrorcloud_ConeProjectiole;
	public string Terrorcloud_ConeProjectiole_;
	[Range (0f, 1f)]public float Terrorcloud_ConeProjectiole_vol;
	
	/// <summary>
	/// The name field keeps the spelling Terrorcloud_ConeProjectiole_, and the inspector value has
	/// to go there.
	/// </summary>
	public void AU_Terrorcloud_ConeProjectiole ()
	{
		if ( Terrorcloud_ConeProjectiole == null)
		{
			Terrorcloud_ConeProjectiole = Resources.Load("Sound/" + Terrorcloud_ConeProjectiole_) as AudioClip;
		}
	
		PlayAudio(Terrorcloud_ConeProjectiole, Terrorcloud_ConeProjectiole_vol);
	}
	
	
	
	//----------------[  Terrorcloud_Spike  ]-------------
	private AudioClip Terrorcloud_Spike;
	public string Terrorcloud_Spike_;
	[Range (0f, 1f)]public float Terrorcloud_Spike_vol;
	
	/// <summary>
	/// Spike clip.
	/// </summary>
	public void AU_Terrorcloud_Spike ()
	{
		if ( Terrorcloud_Spike == null)
		{
			Terrorcloud_Spike = Resources.Load("Sound/" + Terrorcloud_Spike_) as AudioClip;
		}
	
		PlayAudio(Terrorcloud_Spike, Terrorcloud_Spike_vol);
	}
	
	
	
	//----------------[ Terrorcloud  ]----------------
	private AudioClip Terrorcloud;
	public string Terrorcloud_;
	[Range (0f, 1f)]public float Terrorcloud_vol;
	
	/// <summary>
	/// Plain clip.
	/// </summary>
	public void AU_Terrorcloud ()
	{
		if ( Terrorcloud == null)
		{
			Terrorcloud = Resources.Load("Sound/" + Terrorcloud_) as AudioClip;
		}
	
		PlayAudio(Terrorcloud, Terrorcloud_vol);
	}
	
	
	
	
	//----------[  Bloodspine_MeleeTailSmash  ]------------
	private AudioClip Bloodspine_MeleeTailSmash;
	public string Bloodspine_MeleeTailSmash_;
	[Range (0f, 1f)]public float Bloodspine_MeleeTailSmash_vol;
	
	/// <summary>
	/// The seven Bloodspine entries each have their own cache, name and volume.
	/// </summary>
	public void AU_Bloodspine_MeleeTailSmash ()
	{
		if ( Bloodspine_MeleeTailSmash == null)
		{
			Bloodspine_MeleeTailSmash = Resources.Load("Sound/" + Bloodspine_MeleeTailSmash_) as AudioClip;
		}
	
		PlayAudio(Bloodspine_MeleeTailSmash, Bloodspine_MeleeTailSmash_vol);
	}
	
	
	
	//-----------[  Bloodspine_HeadButt  ]--------------
	private AudioClip Bloodspine_HeadButt;
	public string Bloodspine_HeadButt_;
	[Range (0f, 1f)]public float Bloodspine_HeadButt_vol;
	
	/// <summary>
	/// Head butt clip.
	/// </summary>
	public void AU_Bloodspine_HeadButt ()
	{
		if ( Bloodspine_HeadButt == null)
		{
			Bloodspine_HeadButt = Resources.Load("Sound/" + Bloodspine_HeadButt_) as AudioClip;
		}
	
		PlayAudio(Bloodspine_HeadButt, Bloodspine_HeadButt_vol);
	}
	
	
	
	
	//--------------[ Bloodspine_Spin  ]------------
	private AudioClip Bloodspine_Spin;
	public string Bloodspine_Spin_;
	[Range (0f, 1f)]public float Bloodspine_Spin_vol;
	
	/// <summary>
	/// Spin clip.
	/// </summary>
	public void AU_Bloodspine_Spin ()
	{
		if ( Bloodspine_Spin == null)
		{
			Bloodspine_Spin = Resources.Load("Sound/" + Bloodspine_Spin_) as AudioClip;
		}
	
		PlayAudio(Bloodspine_Spin, Bloodspine_Spin_vol);
	}
	
	
	
	//-----------[  Bloodspine_Teleport  ]---------
	private AudioClip Bloodspine_Teleport;
	public string Bloodspine_Teleport_;
	[Range (0f, 1f)]public float Bloodspine_Teleport_vol;
	
	/// <summary>
	/// Teleport clip.
	/// </summary>
	public void AU_Bloodspine_Teleport ()
	{
		if ( Bloodspine_Teleport == null)
		{
			Bloodspine_Teleport = Resources.Load("Sound/" + Bloodspine_Teleport_) as AudioClip;
		}
	
		PlayAudio(Bloodspine_Teleport, Bloodspine_Teleport_vol);
	}
	
	
	
	//-----------[  Bloodspine_RangedFlameMouth  ]------------
	private AudioClip Bloodspine_RangedFlameMouth;
	public string Bloodspine_RangedFlameMouth_;
	[Range (0f, 1f)]public float Bloodspine_RangedFlameMouth_vol;
	
	/// <summary>
	/// Flame mouth clip.
	/// </summary>
	public void AU_Bloodspine_RangedFlameMouth ()
	{
		if ( Bloodspine_RangedFlameMouth == null)
		{
			Bloodspine_RangedFlameMouth = Resources.Load("Sound/" + Bloodspine_RangedFlameMouth_) as AudioClip;
		}
	
		PlayAudio(Bloodspine_RangedFlameMouth, Bloodspine_RangedFlameMouth_vol);
	}
	
	
	
	//--------------[  Bloodspine_Popcorn  ]------------
	private AudioClip Bloodspine_Popcorn;
	public string Bloodspine_Popcorn_;
	[Range (0f, 1f)]public float Bloodspine_Popcorn_vol;
	
	/// <summary>
	/// Popcorn clip.
	/// </summary>
	public void AU_Bloodspine_Popcorn ()
	{
		if ( Bloodspine_Popcorn == null)
		{
			Bloodspine_Popcorn = Resources.Load("Sound/" + Bloodspine_Popcorn_) as AudioClip;
		}
	
		PlayAudio(Bloodspine_Popcorn, Bloodspine_Popcorn_vol);
	}
	
	
	
	
	//-----------[  Bloodspine  ]-------------
	private AudioClip Bloodspine;
	public string Bloodspine_;
	[Range (0f, 1f)]public float Bloodspine_vol;
	
	/// <summary>
	/// Plain clip.
	/// </summary>
	public void AU_Bloodspine ()
	{
		if ( Bloodspine == null)
		{
			Bloodspine = Resources.Load("Sound/" + Bloodspine_) as AudioClip;
		}
	
		PlayAudio(Bloodspine, Bloodspine_vol);
	}
	
	
	
	
	//-----------[  Phasewalker_teleport  ]---------------
	private AudioClip Phasewalker_teleport;
	public string Phasewalker_teleport_;
	[Range (0f, 1f)]public float Phasewalker_teleport_vol;
	
	/// <summary>
	/// The Phasewalker action clips are standard cached entries; only AU_Phasewalker picks its clip
	/// at random.
	/// </summary>
	public void AU_Phasewalker_teleport ()
	{
		if ( Phasewalker_teleport == null)
		{
			Phasewalker_teleport = Resources.Load("Sound/" + Phasewalker_teleport_) as AudioClip;
		}
	
		PlayAudio(Phasewalker_teleport, Phasewalker_teleport_vol);
	}
	
	
	
	
	//-------------[  Phasewalker_summon  ]----------------
	private AudioClip Phasewalker_summon;
	public string Phasewalker_summon_;
	[Range (0f, 1f)]public float Phasewalker_summon_vol;
	
	/// <summary>
	/// Summon clip.
	/// </summary>
	public void AU_Phasewalker_summon ()
	{
		if ( Phasewalker_summon == null)
		{
			Phasewalker_summon = Resources.Load("Sound/" + Phasewalker_summon_) as AudioClip;
		}
	
		PlayAudio(Phasewalker_summon, Phasewalker_summon_vol);
	}
	
	
	
	
	//------------------[  Phasewalker_canon  ]--------
	private AudioClip Phasewalker_canon;
	public string Phasewalker_canon_;
	[Range (0f, 1f)]public float Phasewalker_canon_vol;
	
	/// <summary>
	/// Cannon clip.
	/// </summary>
	public void AU_Phasewalker_canon ()
	{
		if ( Phasewalker_canon == null)
		{
			Phasewalker_canon = Resources.Load("Sound/" + Phasewalker_canon_) as AudioClip;
		}
	
		PlayAudio(Phasewalker_canon, Phasewalker_canon_vol);
	}
	
	
	
	
	//-----------------[  Phasewalker_tail  ]--------
	private AudioClip Phasewalker_tail;
	public string Phasewalker_tail_;
	[Range (0f, 1f)]public float Phasewalker_tail_vol;
	
	/// <summary>
	/// Tail clip.
	/// </summary>
	public void AU_Phasewalker_tail ()
	{
		if ( Phasewalker_tail == null)
		{
			Phasewalker_tail = Resources.Load("Sound/" + Phasewalker_tail_) as AudioClip;
		}
	
		PlayAudio(Phasewalker_tail, Phasewalker_tail_vol);
	}
	
	
	
	
	//---------------[  Phasewalker_lava  ]-----------
	private AudioClip Phasewalker_lava;
	public string Phasewalker_lava_;
	[Range (0f, 1f)]public float Phasewalker_lava_vol;
	
	/// <summary>
	/// Lava clip.
	/// </summary>
	public void AU_Phasewalker_lava ()
	{
		if ( Phasewalker_lava == null)
		{
			Phasewalker_lava = Resources.Load("Sound/" + Phasewalker_lava_) as AudioClip;
		}
	
		PlayAudio(Phasewalker_lava, Phasewalker_lava_vol);
	}
	
	
	
	
	//-------------[  PhasewalkerDestroyed  ]----------
	private AudioClip PhasewalkerDestroyed;
	public string PhasewalkerDestroyed_;
	[Range (0f, 1f)]public float PhasewalkerDestroyed_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_PhasewalkerDestroyed ()
	{
		if ( PhasewalkerDestroyed == null)
		{
			PhasewalkerDestroyed = Resources.Load("Sound/" + PhasewalkerDestroyed_) as AudioClip;
		}
	
		PlayAudio(PhasewalkerDestroyed, PhasewalkerDestroyed_vol);
	}
	
	
	
	
	//--------------[  Phasewalker  ]------------
	private AudioClip Phasewalker;
	[Range (0f, 1f)]public float Phasewalker_vol;
	
	/// <summary>
	/// Chooses a random name from PhasewalkerUniqueSounds and reloads it on each call, the same way
	/// as AU_CR_BOSS. The Phasewalker field keeps only the latest clip, and an empty array plays
	/// nothing.
	/// </summary>
	public void AU_Phasewalker ()
	{
		string uniqueSoundName = GetUniqueClip() ;
		if( uniqueSoundName != null )
		{
			Phasewalker = Resources.Load("Sound/" + uniqueSoundName) as AudioClip;
		
			PlayAudio(Phasewalker, Phasewalker_vol);
		}
	}
	
	
	/// <summary>
	/// Candidate names for AU_Phasewalker, used the same way as bossUniqueSounds. Duplicate entries
	/// raise a name's chance of being picked.
	/// </summary>
	public string[] PhasewalkerUniqueSounds;
	
	
	/// <summary>
	/// Same selection as GetUniqueClipForBoss, but over PhasewalkerUniqueSounds; Random.Range keeps
	/// the index between 0 and count - 1.
	/// </summary>
	string GetUniqueClip ()
	{
		int count = PhasewalkerUniqueSounds.Length;
		if ( count == 0 )
		{
			return null;
		}
		int selectNum = Random.Range( 0, count );
		
		return PhasewalkerUniqueSounds[selectNum];
	}
	
	/// <summary>
	/// Candidate names for AU_SB_04.
	/// </summary>
	public string[] SB_04_UniqueSounds;
	
	
	/// <summary>
	/// Returns a random entry of SB_04_UniqueSounds, or null for an empty array.
	/// </summary>
	string GetUniqueClip_SB_04 ()
	{
		int count = SB_04_UniqueSounds.Length;
		if ( count == 0 )
		{
			return null;
		}
		int selectNum = Random.Range( 0, count );
		
		return SB_04_UniqueSounds[selectNum];
	}
	
	//-------------[  SB_04  ]------------
	private AudioClip SB_04;
	[Range (0f, 1f)]public float SB_04_vol;
	
	/// <summary>
	/// Same random pick and reload on each call as the other random entries. The SB_04 field holds
	/// only the last clip loaded.
	/// </summary>
	public void AU_SB_04 ()
	{
		string uniqueSoundName = GetUniqueClip_SB_04() ;
		if( uniqueSoundName != null )
		{
			SB_04 = Resources.Load("Sound/" + uniqueSoundName) as AudioClip;
		
			PlayAudio(SB_04, SB_04_vol);
		}
	}
	
	
	//------------------[  SB_04_Chain  ]--------------
	private AudioClip SB_04_Chain;
	public string SB_04_Chain_;
	[Range (0f, 1f)]public float SB_04_Chain_vol;
	
	/// <summary>
	/// Standard cached one-shot, independent of the random SB_04 entry.
	/// </summary>
	public void AU_SB_04_Chain ()
	{
		if ( SB_04_Chain == null)
		{
			SB_04_Chain = Resources.Load("Sound/" + SB_04_Chain_) as AudioClip;
		}
	
		PlayAudio(SB_04_Chain, SB_04_Chain_vol);
	}
	
	
	
	
	//-----------[  SB_04_melee_01  ]-------------
	private AudioClip SB_04_melee_01;
	public string SB_04_melee_01_;
	[Range (0f, 1f)]public float SB_04_melee_01_vol;
	
	/// <summary>
	/// First melee variant.
	/// </summary>
	public void AU_SB_04_melee_01 ()
	{
		if ( SB_04_melee_01 == null)
		{
			SB_04_melee_01 = Resources.Load("Sound/" + SB_04_melee_01_) as AudioClip;
		}
	
		PlayAudio(SB_04_melee_01, SB_04_melee_01_vol);
	}
	
	
	
	
	//------------[  SB_04_melee_02  ]--------------
	private AudioClip SB_04_melee_02;
	public string SB_04_melee_02_;
	[Range (0f, 1f)]public float SB_04_melee_02_vol;
	
	/// <summary>
	/// Second melee variant.
	/// </summary>
	public void AU_SB_04_melee_02 ()
	{
		if ( SB_04_melee_02 == null)
		{
			SB_04_melee_02 = Resources.Load("Sound/" + SB_04_melee_02_) as AudioClip;
		}
	
		PlayAudio(SB_04_melee_02, SB_04_melee_02_vol);
	}
	
	
	
	
	//-------[  SubBossTakeDamage  ]------
	private AudioClip SubBossTakeDamage;
	public string SubBossTakeDamage_;
	[Range (0f, 1f)]public float SubBossTakeDamage_vol;
	
	/// <summary>
	/// Damage cue with its own volume.
	/// </summary>
	public void AU_SubBossTakeDamage ()
	{
		if ( SubBossTakeDamage == null)
		{
			SubBossTakeDamage = Resources.Load("Sound/" + SubBossTakeDamage_) as AudioClip;
		}
	
		PlayAudio(SubBossTakeDamage, SubBossTakeDamage_vol);
	}
	
	
	
	
	//-----------[[  SubBossDestroyed  ]---------
	private AudioClip SubBossDestroyed;
	public string SubBossDestroyed_;
	[Range (0f, 1f)]public float SubBossDestroyed_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_SubBossDestroyed ()
	{
		if ( SubBossDestroyed == null)
		{
			SubBossDestroyed = Resources.Load("Sound/" + SubBossDestroyed_) as AudioClip;
		}
	
		PlayAudio(SubBossDestroyed, SubBossDestroyed_vol);
	}
	
	
	
	
	//---------------[  EnemyBaseUpgrade  ]-------
	private AudioClip EnemyBaseUpgrade;
	public string EnemyBaseUpgrade_;
	[Range (0f, 1f)]public float EnemyBaseUpgrade_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_EnemyBaseUpgrade ()
	{
		if ( EnemyBaseUpgrade == null)
		{
			EnemyBaseUpgrade = Resources.Load("Sound/" + EnemyBaseUpgrade_) as AudioClip;
		}
	
		PlayAudio(EnemyBaseUpgrade, EnemyBaseUpgrade_vol);
	}
	
	
	
	
	
	
//	----------[  EnemyFlameThrowe  ]-----------
	private AudioClip EnemyFlameThrower;
	public string EnemyFlameThrower_;
	[Range (0f, 1f)]public float EnemyFlameThrower_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_EnemyFlameThrower ()
	{
		if ( EnemyFlameThrower == null)
		{
			EnemyFlameThrower = Resources.Load("Sound/" + EnemyFlameThrower_) as AudioClip;
		}
	
		PlayAudio(EnemyFlameThrower, EnemyFlameThrower_vol);
	}
	
	
	
	//----------[ EnemyRocket  ]--------------
	private AudioClip EnemyRocket;
	public string EnemyRocket_;
	[Range (0f, 1f)]public float EnemyRocket_vol;
	
	/// <summary>
	/// Standard entry.
	/// </summary>
	public void AU_EnemyRocket ()
	{
		if ( EnemyRocket == null)
		{
			EnemyRocket = Resources.Load("Sound/" + EnemyRocket_) as AudioClip;
		}
	
		PlayAudio(EnemyRocket, EnemyRocket_vol);
	}
	
	
	
	//----------[  EnemyMortar  ]----------------
	private AudioClip EnemyMortar;
	public string EnemyMortar_;
	[Range (0f, 1f)]public float EnemyMortar_vol;
	
	/// <summary>
	/// The plain, splitting and ground blast mortar clips are three separate cached entries.
	/// </summary>
	public void AU_EnemyMortar ()
	{
		if ( EnemyMortar == null)
		{
			EnemyMortar = Resources.Load("Sound/" + EnemyMortar_) as AudioClip;
		}
	
		PlayAudio(EnemyMortar, EnemyMortar_vol);
	}
	
	
	
	
	//----------[  EnemyMortarSpliting  ]---------
	private AudioClip EnemyMortarSpliting;
	public string EnemyMortarSpliting_;
	[Range (0f, 1f)]public float EnemyMortarSpliting_vol;
	
	/// <summary>
	/// Splitting clip.
	/// </summary>
	public void AU_EnemyMortarSpliting ()
	{
		if ( EnemyMortarSpliting == null)
		{
			EnemyMortarSpliting = Resources.Load("Sound/" + EnemyMortarSpliting_) as AudioClip;
		}
	
		PlayAudio(EnemyMortarSpliting, EnemyMortarSpliting_vol);
	}
	
	
	
	
	//--------------[  EnemyMortarGroundBlast  ]------
	private AudioClip EnemyMortarGroundBlast;
	public string EnemyMortarGroundBlast_;
	[Range (0f, 1f)]public float EnemyMortarGroundBlast_vol;
	
	/// <summary>
	/// Ground blast clip.
	/// </summary>
	public void AU_EnemyMortarGroundBlast ()
	{
		if ( EnemyMortarGroundBlast == null)
		{
			EnemyMortarGroundBlast = Resources.Load("Sound/" + EnemyMortarGroundBlast_) as AudioClip;
		}
	
		PlayAudio(EnemyMortarGroundBlast, EnemyMortarGroundBlast_vol);
	}
	
	
	
	//---------------[  EnemyTowerTakeDamage  ]----------
	private AudioClip EnemyTowerTakeDamage;
	public string EnemyTowerTakeDamage_;
	[Range (0f, 1f)]public float EnemyTowerTakeDamage_vol;
	
	/// <summary>
	/// Damage cue with its own volume.
	/// </summary>
	public void AU_EnemyTowerTakeDamage ()
	{
		if ( EnemyTowerTakeDamage == null)
		{
			EnemyTowerTakeDamage = Resources.Load("Sound/" + EnemyTowerTakeDamage_) as AudioClip;
		}
	
		PlayAudio(EnemyTowerTakeDamage, EnemyTowerTakeDamage_vol);
	}
	
	
	
	
	//------------[  EnemyEnemyTowerDestroyed  ]-------------
	private AudioClip EnemyTowerDestroyed;
	public string EnemyTowerDestroyed_;
	[Range (0f, 1f)]public float EnemyTowerDestroyed_vol;
	
	/// <summary>
	/// The method name repeats "Enemy", but it uses the EnemyTowerDestroyed fields, so the
	/// inspector values go in EnemyTowerDestroyed_ and EnemyTowerDestroyed_vol.
	/// </summary>
	public void AU_EnemyEnemyTowerDestroyed ()
	{
		if ( EnemyTowerDestroyed == null)
		{
			EnemyTowerDestroyed = Resources.Load("Sound/" + EnemyTowerDestroyed_) as AudioClip;
		}
	
		PlayAudio(EnemyTowerDestroyed, EnemyTowerDestroyed_vol);
	}
	
	
	
	
	//--------------[  LavaBurst  ]------------
	private AudioClip LavaBurst;
	public string LavaBurst_;
	[Range (0f, 1f)]public float LavaBurst_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_LavaBurst ()
	{
		if ( LavaBurst == null)
		{
			LavaBurst = Resources.Load("Sound/" + LavaBurst_) as AudioClip;
		}
	
		PlayAudio(LavaBurst, LavaBurst_vol);
	}
	
	
	
	
	
	//---------[  CyborgCannonReloaded  ]------------
	private AudioClip CyborgCannonReloaded;
	public string CyborgCannonReloaded_;
	[Range (0f, 1f)]public float CyborgCannonReloaded_vol;
	
	/// <summary>
	/// The reloaded and activated clips are separate cached entries.
	/// </summary>
	public void AU_CyborgCannonReloaded ()
	{
		if ( CyborgCannonReloaded == null)
		{
			CyborgCannonReloaded = Resources.Load("Sound/" + CyborgCannonReloaded_) as AudioClip;
		}
	
		PlayAudio(CyborgCannonReloaded, CyborgCannonReloaded_vol);
	}
	
	
	
	
	//---------[  CyborgCannonActivated  ]----------
	private AudioClip CyborgCannonActivated;
	public string CyborgCannonActivated_;
	[Range (0f, 1f)]public float CyborgCannonActivated_vol;
	
	/// <summary>
	/// Activated clip.
	/// </summary>
	public void AU_CyborgCannonActivated ()
	{
		if ( CyborgCannonActivated == null)
		{
			CyborgCannonActivated = Resources.Load("Sound/" + CyborgCannonActivated_) as AudioClip;
		}
	
		PlayAudio(CyborgCannonActivated, CyborgCannonActivated_vol);
	}
	
	
	
	
	//---------[  CyborgCannon_TowardsOneTarget  ]-----------
	private AudioClip CyborgCannonTowardsOneTarget;
	public string CyborgCannonTowardsOneTarget_;
	[Range (0f, 1f)]public float CyborgCannonTowardsOneTarget_vol;
	
	/// <summary>
	/// Loop entry taking a CyborgCannonAttackHandler, with the same null-owner guard and
	/// play-or-stop branch as the unit loops. Its mortar counterpart further down is a one-shot.
	/// </summary>
	public void AU_CyborgCannonTowardsOneTarget (bool _play, CyborgCannonAttackHandler _this)
	{
		if ( _this )
		{
			if ( _play )
			{
				if ( CyborgCannonTowardsOneTarget == null)
				{
					CyborgCannonTowardsOneTarget = Resources.Load("Sound/" + CyborgCannonTowardsOneTarget_) as AudioClip;
				}
				_this._AudioLoop.PlayLoopAudio(CyborgCannonTowardsOneTarget, CyborgCannonTowardsOneTarget_vol);
			}else{
				_this._AudioLoop.StopLoopAudio();
			}
		}
	}
	
	
	
	
	//----------[  CyborgMortarReloaded  ]----------
	private AudioClip CyborgMortarReloaded;
	public string CyborgMortarReloaded_;
	[Range (0f, 1f)]public float CyborgMortarReloaded_vol;
	
	/// <summary>
	/// The reloaded and activated clips are separate cached entries.
	/// </summary>
	public void AU_CyborgMortarReloaded ()
	{
		if ( CyborgMortarReloaded == null)
		{
			CyborgMortarReloaded = Resources.Load("Sound/" + CyborgMortarReloaded_) as AudioClip;
		}
	
		PlayAudio(CyborgMortarReloaded, CyborgMortarReloaded_vol);
	}
	
	
	
	
	//---------[  CyborgMortarActivated  ]---------
	private AudioClip CyborgMortarActivated;
	public string CyborgMortarActivated_;
	[Range (0f, 1f)]public float CyborgMortarActivated_vol;
	
	/// <summary>
	/// Activated clip.
	/// </summary>
	public void AU_CyborgMortarActivated ()
	{
		if ( CyborgMortarActivated == null)
		{
			CyborgMortarActivated = Resources.Load("Sound/" + CyborgMortarActivated_) as AudioClip;
		}
	
		PlayAudio(CyborgMortarActivated, CyborgMortarActivated_vol);
	}
	
	
	
	//------[  CyborgMortar_TowardsOneTarget  ]------
	private AudioClip CyborgMortarTowardsOneTarget;
	public string CyborgMortarTowardsOneTarget_;
	[Range (0f, 1f)]public float CyborgMortarTowardsOneTarget_vol;
	
	/// <summary>
	/// Plays once through PlayAudio rather than looping on an owner's _AudioLoop like the cannon
	/// version above.
	/// </summary>
	public void AU_CyborgMortarTowardsOneTarget ()
	{
		if ( CyborgMortarTowardsOneTarget == null)
		{
			CyborgMortarTowardsOneTarget = Resources.Load("Sound/" + CyborgMortarTowardsOneTarget_) as AudioClip;
		}
	
		PlayAudio(CyborgMortarTowardsOneTarget, CyborgMortarTowardsOneTarget_vol);
	}
	
	
	
	
	//----------------[  CyborgMortarBombSplit  ]--------------
	private AudioClip CyborgMortarBombSplit;
	public string CyborgMortarBombSplit_;
	[Range (0f, 1f)]public float CyborgMortarBombSplit_vol;
	
	/// <summary>
	/// Standard cached one-shot.
	/// </summary>
	public void AU_CyborgMortarBombSplit ()
	{
		if ( CyborgMortarBombSplit == null)
		{
			CyborgMortarBombSplit = Resources.Load("Sound/" + CyborgMortarBombSplit_) as AudioClip;
		}
	
		PlayAudio(CyborgMortarBombSplit, CyborgMortarBombSplit_vol);
	}
	
	
	
	
	
	/// <summary>
	/// Central gate for every one-shot entry. A clip is played only when soundOnOff is true, the
	/// clip exists, _Source exists and the stored SoundToggle is true. PlayOneShot mixes the clip
	/// with whatever is already sounding on the source, scaling it by _level on top of the source's
	/// own volume, so calls never cancel each other.
	/// </summary>
	private void PlayAudio(AudioClip _clip, float _level)
	{
		// Unity's truthiness makes a null or destroyed clip and a missing source fail here. The
		// ApplicationManager lookup below is reached only after all three checks pass.
		if ( soundOnOff && _clip && _Source)
		{
			// Reads the stored toggle at play time, so a change saved in the data manager silences
			// one-shots even if SoundOnOffHandler was never called.
			if( ApplicationManager.current.dataManager.SoundToggle)
			{
				_Source.PlayOneShot(_clip , _level);
			}
		}
	}

	/// <summary>
	/// Drops the references this component held to cached clips, the audio source and the music
	/// objects. An instance that takes over current starts with empty caches of its own and loads
	/// its clips again on first use.
	/// </summary>
	private void OnDestroy()
	{
		IncomingWave		= null;
		LostGame			= null;
		WinGame_Star_12		= null;
		WinGame_Star_3		= null;
		WinGame_OneTwoStar_music = null;
		WinGame_ThreeStar_music	= null;
		TowerBaseClcik		= null;
		TowerClicked		= null;
		PopUpNotification	= null;
		TowerHUDButtons		= null;
		SelectUnits			= null;
		OrderGroupMovement	= null;
		TowerHUDFlagButton	= null;
		AttackButtonsOnHUD	= null;
		BackgroundMusic		= null;
		CannonTowerBuild	= null;
		PulseCannon			= null;
		HeavyPulseCannon	= null;
		ProtoLase			= null;
		RocketBuild			= null;
		SplashRocket		= null;
		HeavySplashRocket	= null;
		MagmaSeeker			= null;
		MagmaSeekerHit		= null;
		NitroMortarBuild	= null;
		NitrusMortar		= null;
		HeavyNitrusMortar	= null;
		NitrusMortarHit		= null;
		ElectroMagneticVoid	= null;
		CommandCenterBuild	= null;
		TimeGate			= null;
		NitrusImpactDriveOnAir = null;
		NitrusImpactDrive	= null;
		NitrusPops			= null;
		NitrusCollected		= null;
		HealingDeploy_CC	= null;
		TimeGateDeploy_CC	= null;
		ImpactDriveDeploy_CC = null;
		WarFactoryBuild		= null;
		DeathScoutSelect	= null;
		DeathScoutMove		= null;
		DethScoutAttack		= null;
		ProtoSniperSelect	= null;
		ProtoSniperMove		= null;
		ProtoSniperAttack	= null;
		FortressBuild		= null;
		AirUnitSelect		= null;
		AirUnitsMove		= null;
		SwammerAttack		= null;
		GunShipSelect		= null;
		GunShipMove			= null;
		GunShipAttack		= null;
		GunShipAttackLongRange = null;
		TowerTakeDamage		= null;
		TowerDestroyed		= null;
		NewTowerAttachment	= null;
		TowerUpgrade		= null;
		SellTower			= null;
		UnitsTakeDamage		= null;
		UnitsDestroyed		= null;
		HawkeyeMove			= null;
		HawkeyeShortRange	= null;
		HawkwyeLongRange	= null;
		HawkeyeTakeDamage	= null;
		UranaMoveShort		= null;
		UranaTalk			= null;
		UranaMoveLong		= null;
		UranaMoveForAerius	= null;
		UranaRocket			= null;
		UranaCannon			= null;
		UranaTakeDamage		= null;
		ShaktiMove			= null;
		ShaktiMelee_1		= null;
		ShaktiMelee_2		= null;
		ShaktiMelee_3		= null;
		ShaktiShortRange	= null;
		ShaktiCannon		= null;
		ShaktiTakeDamage	= null;
		DozerMove			= null;
		DozerMelee_1		= null;
		DozerMelee_2		= null;
		DozerMelee_3		= null;
		DozerMelee_4		= null;
		DozerRange_1		= null;
		DozerRange_2		= null;
		DozerRange_3		= null;
		DozerTakeDamage		= null;
		ThraxisMove			= null;
		ThraxisRocket		= null;
		ThraxisLaser		= null;
		ThraxisCannon		= null;
		ThraxisCurlyRocket	= null;
		ThraxisTakeDamage	= null;
		Knuckles_walk		= null;
		KnucklesTalk		= null;
		Knuckles_chargeWalk	= null;
		Knuckles_mle_SingleLeg = null;
		Knuckles_mle_DoubleLeg = null;
		KnucklesTakeDamage	= null;
		ReiMove				= null;
		ReiMele_1			= null;
		ReiMele_2			= null;
		ReiMele_3			= null;
		ReiShortRange		= null;
		ReiTakeDamage		= null;
		NemesisMove			= null;
		NemesisMultiRocket	= null;
		NemesisBeam			= null;
		NemesisChain		= null;
		NemesisTakeDamage	= null;
		NemesisTakeDamage	= null;
		RIGLevelUp			= null;
		RIG_Destroyed		= null;
		RIG_Respawn			= null;
		MoveDestinationSelected = null;
		NikaNiles_QIMantra	= null;
		ArkoSen_Recon		= null;
		CuffDecker_Audacity	= null;
		MahaRhiko_Swarm		= null;
		Morbius_Impass		= null;
		SharaSen_Ruination	= null;
		CassiusDecker_Collateral = null;
		Korishiya_Target	= null;
		Dozer_Malveolence	= null;
		Dozer_MalevolenceExplosion = null;
		Shakti_Rainforce	= null;
		Hawkeye_Momentum	= null;
		Hawkeye_MomentumExplosion = null;
		Urana_Aerius		= null;
		Urana_Aerius_Hit	= null;
		Knuckles_Pummel_Tap	= null;
		Thraxis_Karma		= null;
		Hollowtalon_mle		= null;
		Hollowtalon			= null;
		Vilesnout_range		= null;
		Vilesnout			= null;
		Ragefist_mle		= null;
		Ragefist_range		= null;
		Ragefist			= null;
		Trampler_move		= null;
		TramplerHeavy_move	= null;
		Trampler			= null;
		TramplerHeavy		= null;
		Hornfurr_range		= null;
		Hornfurr			= null;
		Airstinger_attack	= null;
		Airstinger			= null;
		Firewind_flame		= null;
		Firewind			= null;
		Zzipper_moving		= null;
		Zzipper				= null;
		Goldtail_appear		= null;
		Goldtail_attack		= null;
		Goldtail			= null;
		Rockfury_appear		= null;
		Rockfury_mele		= null;
		Rockfury_range		= null;
		Rockfury			= null;
		Clawcaller_summon	= null;
		Clawcaller_mele		= null;
		Clawcaller			= null;
		Goldfin_heal		= null;
		Goldfin_attack		= null;
		Goldfin_TowerLock	= null;
		Goldfin				= null;
		Darkstrike_mele		= null;
		Darkstrike_explode	= null;
		Darkstrike			= null;
		Boomhide_mele		= null;
		Boomhide_explode	= null;
		Boomhide			= null;
		HeavyClaw_mle		= null;
		HeavyClaw			= null;
		CreepTakeDamage		= null;
		CreepDestroyed		= null;
		CreepFreeze			= null;
		Sickleside_MeleeLite= null;
		Sickleside_MeleeHeavy = null;
		Sickleside_RangedLite = null;
		Sickleside_RangedHeavy = null;
		Sickleside			= null;
		Terrorcloud_MeleeSpin	= null;
		Terrorcloud_MeleeSwipe	= null;
		Terrorcloud_ConeProjectiole	= null;
		Terrorcloud_Spike		= null;
		Terrorcloud			= null;
		Bloodspine_MeleeTailSmash = null;
		Bloodspine_HeadButt		= null;
		Bloodspine_Spin			= null;
		Bloodspine_Teleport 	= null;
		Bloodspine_RangedFlameMouth = null;
		Bloodspine_Popcorn		= null;
		Bloodspine				= null;
		Phasewalker_teleport	= null;
		Phasewalker_summon		= null;
		Phasewalker_canon		= null;
		Phasewalker_tail		= null;
		Phasewalker_lava		= null;
		PhasewalkerDestroyed	= null;
		Phasewalker				= null;
		CR_21					= null;
		CR_21_Walk				= null;
		CR_21_HitIndicator		= null;
		CR_22_hide				= null;
		CR_22_appear			= null;
		CR_22_mortar			= null;
		CR_22_slamp				= null;
		CR_23					= null;
		CR_23_melee_01			= null;
		CR_23_melee_02			= null;
		CR_23_lavaPit			= null;
		CR_BOSS					= null;
		CR_BOSS_Lightning		= null;
		CR_BOSS_FireBall		= null;
		CR_BOSS_PathBurn		= null;
		CR_BOSS_MuzzleFlash		= null;
		SubBossTakeDamage		= null;
		SubBossDestroyed		= null;
		EnemyBaseUpgrade		= null;
		EnemyFlameThrower		= null;
		EnemyRocket				= null;
		EnemyMortar				= null;
		EnemyMortarSpliting		= null;
		EnemyMortarGroundBlast	= null;
		EnemyTowerTakeDamage	= null;
		EnemyTowerDestroyed		= null;
		LavaBurst				= null;
		CyborgCannonReloaded	= null;
		CyborgCannonActivated	= null;
		CyborgCannonTowardsOneTarget = null;
		CyborgMortarReloaded	= null;
		CyborgMortarActivated	= null;
		CyborgMortarTowardsOneTarget = null;
		CyborgMortarBombSplit	= null;

		// Clears the source and music references along with the clip caches.
		_Source = null;
		_BGMLoop = null;
		LevelBGMPrefab = null;
		_LevelBGM = null;

		// Clears the static reference when it still points to this manager. After this, other
		// scripts must check AudioManager.current before calling into it.
		if ( current == this )
		{
			current = null;
		}

		// Start might not have run if the object is destroyed before its first frame, which would
		// leave the list null; the check avoids calling Clear on it.
		if( phasewalkerSoundList != null )
		{
			phasewalkerSoundList.Clear();
			phasewalkerSoundList = null;
		}
	}

}
