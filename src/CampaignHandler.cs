/*
 * Runs the campaign map screen. Start reads the player's progress from the shared data manager,
 * then unlocks map entries, plays each unlock cutscene once, enables the hub buttons, shows
 * tutorial hints, scrolls the panel toward the newest level and decides whether to offer a timed
 * promotion. LevelsCompleted is read once from LastLevelPlayed_OnSlot and chooses nearly every
 * branch. One-time animations are guarded by data-manager flags that are set as soon as the
 * animation starts, so each plays only on the first visit where its flag is still unset. Button
 * handlers write the chosen level into static ApplicationManager and LevelInfo fields, then load a
 * scene by name. Update handles the back key and the promotion countdown.
 */
using UnityEngine;
using System;
using System.Globalization;



public class CampaignHandler : MonoBehaviour {

	#region maps
	/// <summary>
	/// Map entries on the campaign panel. Start walks this array with i &lt; maps.Length and uses
	/// the same index into LevelHeaders, Level_Headers and LevelDescriptions, so those arrays must
	/// be at least this long.
	/// </summary>
	public CampaignMap[] maps;
	ApplicationManager _appManager;
	DataManager _dataManager;
	int currentLevel = 0;
	/// <summary>
	/// Copied from LastLevelPlayed_OnSlot in Start and 0 before that. The switch in Start handles
	/// values 0 to 21.
	/// </summary>
	int LevelsCompleted;
	#endregion

	#region gettersetters
	/// <summary>
	/// Returns 0 if called before Start has run.
	/// </summary>
	public int GetCompletedLevel(){
		return LevelsCompleted;
	}

	/// <summary>
	/// One-based level id set from outside through SetFocusedMap. StartLevel subtracts 1 to get the
	/// zero-based CurrentLevel.
	/// </summary>
	int FocusedMapID;
	public void SetFocusedMap(int id){
		FocusedMapID = id;
	}

	private bool _isMapUnlocked = false;
	/// <summary>
	/// Start resets this to false. StartLevel loads a level only while it is false.
	/// </summary>
	public bool isMapUnlocked {
		get {
			return _isMapUnlocked;
		}
		set {
			_isMapUnlocked = value;
		}
	}
	#endregion
	#region level info
	int MAX_MAP_COUNT = 21;
	#endregion
	
	#region Level headers

	
	public UILabel[] LevelHeaders;
	public UILabel[] LevelDescriptions;
	
	/// <summary>
	/// Indexed by map slot, not by level number. Slots 0–5 hold levels 1–6, slot 6 is a
	/// special-missions entry, slots 7–13 hold levels 7–13, slot 14 is another special-missions
	/// entry, and slots 15–16 hold levels 14–15. That is 17 entries, which caps maps.Length at 17.
	/// </summary>
	string[] Level_Headers = new string[]
	{
		"1. OUTSIDE THE GATES",
		"2. WINTER'S CLOAK",
		"3. SKIRMISH PASS",
		"4. THE FIRST STEP",
		"5. HORNET'S NEST ",
		"6. BITTER ENDS",
		
		"SPECIAL MISSIONS",
		
		"7. WINDING WAYS",
		"8. ALL ROADS LEAD HERE",
		"9. DIAMONDS IN THE ROUGH",
		"10. BACKRUN",
		"11. HORMONIUS RUIN",
		"12. DIVIDE & CONSEQUENCE",
		"13. CROSSING THE CRUCIBLE",
		
		"SPECIAL MISSIONS",
		
		"14. INFERNAL MALICE",
		"15. CHTHONIAN SYMPHONY",
	};
	
	/// <summary>
	/// Start does not read this array. It only shows or hides the LevelDescriptions labels.
	/// </summary>
	public string[] Level_Descriptions = new string[]
	{
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
		
		"LOREM IPSUM DOLOR SIT AMET, CONSECTETUR ADIPISCING ELIT. ID MIHI MAGNUM VIDETUR. LICET HIC RURSUS EA COMMEMORES, QUAE OPTIMIS VERBIS AB EPICURO DE LAUDE AMICITIAE DICTA SUNT. UT NEMO DUBITET, EORUM OMNIA OFFICIA QUO.",
	};
	
	#endregion
	
	#region Unity Callbacks
	
	/// <summary>
	/// On Android, Awake turns on immersive mode for OS version 4.4 or later and clears it for
	/// older versions. On every other platform it does nothing.
	/// </summary>
	void Awake()
	{
		string _operatingSystem = SystemInfo.operatingSystem;

		if( _operatingSystem.Contains( "Android OS" ) )
		{
			// "Android OS " is 11 characters, so this takes the three characters after it, e.g.
			// "Android OS 4.4.2 / API-19" gives "4.4". Only their leading digits and dots are
			// parsed, so "Android OS 9 / API-28" gives 9.
			_operatingSystem = _operatingSystem.Substring( 11, 3);
			// Counts leading digits and dots so any trailing space or slash is dropped before
			// parsing. For "Android OS 10 / API-29" the three characters are "10 ", which gives
			// len 2 and the value 10.
			int len = 0;
			while( len < _operatingSystem.Length && ( char.IsDigit( _operatingSystem[ len ] ) || _operatingSystem[ len ] == '.' ) )
				len++;
			// The invariant culture makes "4.4" parse with a dot whatever the device locale. If
			// the text starts with no digit, the substring is empty and float.Parse throws.
			float osVerion = float.Parse( _operatingSystem.Substring( 0, len ), CultureInfo.InvariantCulture );

			if( osVerion >= 4.4f )
			{
				ImmersiveMode.AddCurrentActivity();
			}
			else
			{
				ImmersiveMode.Clear();
			}
		}
	}

	/// <summary>
	/// Reuses a music object tagged tag_IntroMusic if one is already in the scene, and starts it
	/// only if it is not playing. A new copy of IntroductionMusic is created only when no tagged
	/// object exists.
	/// </summary>
	void StartIntroMusicPlayback()
	{
		if( GameObject.FindGameObjectWithTag( "tag_IntroMusic" ) )
		{
			AudioIntro _audioIntro;
			_audioIntro = GameObject.FindGameObjectWithTag( "tag_IntroMusic" ).GetComponent< AudioIntro >();
			if( !_audioIntro.IsIntroMusicPlaying )
			{
				_audioIntro.StartPlayIntroMusic();
			}
		}
		else
		{
			if( IntroductionMusic )
				Instantiate( IntroductionMusic.gameObject );
		}
	}

	/// <summary>
	/// Repeats the lock-screen logic from Start and refreshes the nitrous label. It reads
	/// _dataManager and LevelsCompleted, which Start assigns, so it must only be called after
	/// Start.
	/// </summary>
	public void SetGameLockStatus()
	{
		isGameUnlocked = ApplicationManager.current.dataManager.IsGameUnlocked;

		if( isGameUnlocked )
		{
			// The played flag is set before the Unlock trigger fires. Later calls therefore take
			// the else branch and simply hide the lock screen.
			if( !ApplicationManager.current.dataManager.IsGameUnlockAnimationPlayed )
			{
				ApplicationManager.current.dataManager.IsGameUnlockAnimationPlayed = true;

				Animator gameLockAnimator = GameLockScreen.GetComponent< Animator >();
				gameLockAnimator.SetTrigger( "Unlock" );
			}
			else
			{
				GameLockScreen.SetActive( false );
			}
		}
		else
		{
			// While the game is locked, the lock screen is shown only when exactly 3 levels are
			// complete. Any other count leaves its active state unchanged.
			if( LevelsCompleted == 3 )
			{
				GameLockScreen.SetActive( true );
			}
		}

		NitrusValue.text = _dataManager.NitrousPerSlot.ToString();
	}
	
	void Start()
	{
		StartIntroMusicPlayback();

		isMapUnlocked = false;
		_appManager = ApplicationManager.current;
		// Every later _dataManager read in this method and in SetGameLockStatus and
		// ConfirmPromotion depends on this assignment.
		_dataManager = _appManager.dataManager;
		
		LevelsCompleted = _dataManager.LastLevelPlayed_OnSlot;

		isGameUnlocked = ApplicationManager.current.dataManager.IsGameUnlocked;

		int LevelOpened = _dataManager.LastLevelOpened;
		
		
		#region TEsting
		NitrusValue.text = _dataManager.NitrousPerSlot.ToString();
		#endregion
		
		#region RigRoomBtnMsgBox
		// Both message boxes start hidden. The tutorial checks below switch them back on when they
		// apply.
		TowerUpgradeBtnMsgBox.SetActive( false );
		RigRoomBtnMsgBox.SetActive( false );
		#endregion
		
		#region Rig Room && CoUI Buttons
		// The rig and CO room buttons stay unclickable (collider off, locked sprite) until at
		// least one level is complete. The achievement call repeats on every visit after that.
		if( LevelsCompleted >= 1 )
		{
			BtnRigRoom.collider.enabled = true;
			BtnRigRoomBack.spriteName = "BTN_Rigroom_normal";
			BtnCORoom.collider.enabled = true;
			BtnCoRoomBack.spriteName = "BTN_COroom_normal";
			
			DataManager.current.SetAchivement ("T_Finished_First_Level");
		}
		else
		{
			BtnRigRoom.collider.enabled = false;
			BtnRigRoomBack.spriteName = "BTN_Rigroom_locked";
			BtnCORoom.collider.enabled = false;
			BtnCoRoomBack.spriteName = "BTN_COroom_locked";
		}

		
		// Tower upgrades unlock at three completed levels.
		if( LevelsCompleted >= 3 )
		{
			BtnTowerUpgrade.collider.enabled = true;
			BtnTowerUpgradeBack.spriteName = "BTN_Tower_normal";

		}
		else
		{
			BtnTowerUpgrade.collider.enabled = false;
			BtnTowerUpgradeBack.spriteName = "BTN_Tower_locked";
		}

		// Same unlock-animation and lock-screen rules as SetGameLockStatus.
		if( isGameUnlocked )
		{
			if( !ApplicationManager.current.dataManager.IsGameUnlockAnimationPlayed )
			{
				ApplicationManager.current.dataManager.IsGameUnlockAnimationPlayed = true;
				
				Animator gameLockAnimator = GameLockScreen.GetComponent< Animator >();
				gameLockAnimator.SetTrigger( "Unlock" );
			}
			else
			{
				GameLockScreen.SetActive( false );
			}
		}
		else
		{
			//for once, play the animation to indicate to the player that he just unlocked the free 
			//zone bit
			if( LevelsCompleted == 3 )
			{
				GameLockScreen.SetActive( true );
			}
		}
		#endregion
		
		#region Blinking shades
		// The indicator blinks after the first level until the rig room has been opened once on
		// this slot.
		if( LevelsCompleted >= 1 && !ApplicationManager.current.dataManager.is_Tute_RigRoomOpenedForFirstTimePerSlot )
		{
			RigRoomAvailableIndicator.gameObject.SetActive( true );
		}
		else
		{
			RigRoomAvailableIndicator.gameObject.SetActive( false );
		}
		
		// The CO-room indicator and the rig-room message box share this condition.
		if( LevelsCompleted >= 1 && !ApplicationManager.current.dataManager.is_Tute_CORoomOpenedForFirstTimePerSlot )
		{
			CORoomAvailableIndicator.gameObject.SetActive( true );
			
			RigRoomBtnMsgBox.SetActive( true );
			RigRoomMsg.text = "Arko Sen and Shakti \navailable.".ToUpper();
		}
		else
		{
			CORoomAvailableIndicator.gameObject.SetActive( false );
			RigRoomBtnMsgBox.SetActive( false );
		}
		
		// This check can overwrite the previous one. For example, with LevelsCompleted 2, the CO
		// room unopened and the second message not yet shown, the box stays visible but its text
		// changes to the later message. If neither branch applies, the box keeps whatever the
		// block above set.
		if( LevelsCompleted >= 2 && !ApplicationManager.current.dataManager.IS_Tute_CuffDeckerMsgShownFirstTime )
		{
			
			RigRoomBtnMsgBox.SetActive( true );
			RigRoomMsg.text = "Cuff Decker and Hawkeye \navailable.".ToUpper();
		}
		else if(  ApplicationManager.current.dataManager.is_Tute_CORoomOpenedForFirstTimePerSlot )
		{
			RigRoomBtnMsgBox.SetActive( false );
		}
		
		if( LevelsCompleted >= 3 && !ApplicationManager.current.dataManager.is_Tute_TowerUpgradesOpenedForFirstTimePerSlot )
		{
			TowerUpgradesAvailableIndicator.gameObject.SetActive( true );
			TowerUpgradeBtnMsgBox.SetActive( true );
			TowerMsg.text = "New tower upgrades \navailable.".ToUpper();
		}
		else
		{
			TowerUpgradeBtnMsgBox.SetActive( false );
			TowerUpgradesAvailableIndicator.gameObject.SetActive( false );
		}
		
		// With at least one level complete, the image shows while either room is still unopened.
		if( LevelsCompleted >= 1 )
		{
			if( !ApplicationManager.current.dataManager.is_Tute_CORoomOpenedForFirstTimePerSlot || !ApplicationManager.current.dataManager.is_Tute_RigRoomOpenedForFirstTimePerSlot )
			{
				FreeStuffImage.SetActive( true );
			}
			else
			{
				FreeStuffImage.SetActive( false );
			}
		}
		else
		{
			FreeStuffImage.SetActive( false );
		}
		
		// From three levels on, this check runs last and only the tower flag decides. For example,
		// LevelsCompleted 4 with both rooms opened but tower upgrades unopened shows the image.
		if( LevelsCompleted >= 3 )
		{
			if( ApplicationManager.current.dataManager.is_Tute_TowerUpgradesOpenedForFirstTimePerSlot )
			{
				FreeStuffImage.SetActive( false );
			}
			else
			{
				FreeStuffImage.SetActive( true );
			}
		}

		if( ApplicationManager.current.dataManager.IsAchievementReceived_PerSlot )
		{
			AchievementIndicator.gameObject.SetActive( true );
		}
		else
		{
			AchievementIndicator.gameObject.SetActive( false );
		}
		#endregion 
		
		#region Setting Stars
		// One star widget per completed level, so StarsAwardedForLevel needs at least
		// LevelsCompleted entries.
		for( int i = 0 ; i < LevelsCompleted ; i ++ )
		{
			StarsAwardedForLevel[ i ].SetAwardedStars( _dataManager.GetStarsPerLevelOnSlot( i, false ) );
		}
		#endregion
		
		#region Panel Initial Position
		// Moves the scroll panel left in steps of 600. Traced by count: 0 gives x 2, 3 gives
		// −1800, 6–8 give −3600, 9 gives −4200, 15 gives −7800, 16–18 give −8400, 19 gives −9000,
		// and 20 or more give −9600. If the panel has no SpringPanel, it stays where the scene
		// placed it.
		_springPanel  = ScrollPanel.GetComponent< SpringPanel >();
		if( _springPanel != null )
		{
			if( LevelsCompleted == 0 )
			{
				_springPanel.enabled = true;
				_springPanel.target = new Vector3( 2, 0, 0 );
			}
			else if( LevelsCompleted < 6 )
			{
				Debug.Log( " < 6 " + LevelsCompleted );
				_springPanel.enabled = true;
				_springPanel.target = new Vector3( LevelsCompleted * - 600.0f, 0 , 0 );
			}
			else if( LevelsCompleted == 6 || LevelsCompleted == 7 || LevelsCompleted == 8 )
			{
				Debug.Log( " = 6 " + LevelsCompleted );
				_springPanel.enabled = true;
				_springPanel.target = new Vector3( - 3600.0f, 0 , 0 );
			}
			else if( LevelsCompleted < 16 )
			{
				Debug.Log( " < 16 : " + LevelsCompleted );
				_springPanel.enabled = true;
				_springPanel.target = new Vector3( ( LevelsCompleted - 2 ) * - 600.0f, 0 , 0 );
			}
			else if( LevelsCompleted == 16 || LevelsCompleted == 17 || LevelsCompleted == 18 )
			{
				Debug.Log( " = 16 " + LevelsCompleted );
				_springPanel.enabled = true;
				_springPanel.target = new Vector3( - 8400.0f, 0 , 0 );
			}
			else if( LevelsCompleted < 20 )
			{
				Debug.Log( " <= 20 " + LevelsCompleted );
				_springPanel.enabled = true;
				_springPanel.target = new Vector3( ( LevelsCompleted - 4 ) * - 600.0f, 0 , 0 );
			}
			else if( LevelsCompleted >= 20 )
			{
				Debug.Log( " >= 20 " + LevelsCompleted );
				_springPanel.enabled = true;
				_springPanel.target = new Vector3( - 9600.0f, 0 , 0 );
			}
		}
		#endregion
		#region
		// Fills every header and hides every description. The switch below re-shows the
		// descriptions for the maps it unlocks.
		for( int i = 0 ; i < maps.Length ; i++ )
		{
			LevelHeaders[ i ].text = Level_Headers[ i ].ToUpper();
			LevelDescriptions[ i ].gameObject.SetActive( false );
		}
		#endregion
		
		// Counts outside 0–21 match no case, so the maps are left untouched and every description
		// stays hidden.
		switch( LevelsCompleted )
		{
			case 0:
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
				// Unlocks maps 0 through LevelsCompleted. Only the newest one animates, and only
				// while its flag is unset. With LevelsCompleted 2, maps 0 and 1 unlock quietly and
				// map 2 plays its cutscene on the first visit.
				for( int i = 0 ; i <= LevelsCompleted ; i ++ )
				{
					CutSceneHandler cutSceneHandler = cutScenes[ i ].GetComponent< CutSceneHandler >();
					
					if( i == LevelsCompleted && !ApplicationManager.current.dataManager.IsMapLockAnimationPlayed( LevelsCompleted ) )
					{
						maps[ i ].UnLock( i, true );
						
						ApplicationManager.current.dataManager.SetMapLockAnimationPlayed( LevelsCompleted, true );
						cutSceneHandler.PlayAnimation();
					}
					else
					{
						maps[ i ].UnLock( i, false );
						cutSceneHandler.RemoveLock();
					}
					
					LevelDescriptions[ i ].gameObject.SetActive( true );
				}
				break;
			case 6:
			case 7:
			case 8:
			case 9:
				// Maps 0–5 unlock quietly. Slots 6 and 7 then unlock together under the single
				// flag 6, with one cutscene at index 6.
				for( int i = 0 ; i <= 5 ; i ++ )
				{
					CutSceneHandler cutScene = cutScenes[ i ].GetComponent< CutSceneHandler >();
					maps[ i ].UnLock( i, false );
					LevelDescriptions[ i ].gameObject.SetActive( true );
					cutScene.RemoveLock();
				}
				
				LevelDescriptions[ 6 ].gameObject.SetActive( true );
				LevelDescriptions[ 7 ].gameObject.SetActive( true );
				
				CutSceneHandler cutScenesSpcl = cutScenes[ 6 ].GetComponent< CutSceneHandler >();
				
				if( !ApplicationManager.current.dataManager.IsMapLockAnimationPlayed( 6 ) )
				{
					maps[ 6 ].UnLock( 6, true );
					maps[ 7 ].UnLock( 7, true );
					
					ApplicationManager.current.dataManager.SetMapLockAnimationPlayed( 6, true );
					ApplicationManager.current.dataManager.SetMapLockAnimationPlayed( 7, true );
					cutScenesSpcl.PlayAnimation();
					
				}
				else
				{
					maps[ 6 ].UnLock( 6, false );
					maps[ 7 ].UnLock( 7, false );
					cutScenesSpcl.RemoveLock();
				}
				
				break;
			case 10:
			case 11:
			case 12:
			case 13:
			case 14:
			case 15:
				
				// Unlocks maps 0 through LevelsCompleted − 2, so 10 gives maps 0–8. Any map in
				// that range whose flag is unset animates, not just the newest. The last map in
				// the range never has its cutscene touched.
				for( int i = 0 ; i <= LevelsCompleted - 2 ; i++ )
				{
					if( !ApplicationManager.current.dataManager.IsMapLockAnimationPlayed( i ) )
					{
						if( i < LevelsCompleted - 2 )
						{
							CutSceneHandler cutScene = cutScenes[ i ].GetComponent< CutSceneHandler >();
							cutScene.PlayAnimation();
						}
						
						maps[ i ].UnLock( i, true );
						ApplicationManager.current.dataManager.SetMapLockAnimationPlayed( i, true );
					}
					else
					{
						if( i < LevelsCompleted - 2 )
						{
							CutSceneHandler cutScene = cutScenes[ i ].GetComponent< CutSceneHandler >();
							cutScene.RemoveLock();
						}
						
						maps[ i ].UnLock( i, false );
					}	
					
					LevelDescriptions[ i ].gameObject.SetActive( true );
				}
				break;
			case 16:
			case 17:
			case 18:
			case 19:
				// Maps 0–13 unlock quietly with their locks removed. Slots 14 and 15 then unlock
				// together under flag 14, driven by the cutscene at index 13.
				for( int i = 0 ; i <= 13 ; i ++ )
				{
					if( i <= 13 )
					{
						CutSceneHandler cutScene = cutScenes[ i ].GetComponent< CutSceneHandler >();
						
						cutScene.RemoveLock();
					}
					maps[ i ].UnLock( i, false );
					LevelDescriptions[ i ].gameObject.SetActive( true );
				}
				
				LevelDescriptions[ 14 ].gameObject.SetActive( true );
				LevelDescriptions[ 15 ].gameObject.SetActive( true );
				
				CutSceneHandler cutScenesSpclNew = cutScenes[ 13 ].GetComponent< CutSceneHandler >();
				
				if( !ApplicationManager.current.dataManager.IsMapLockAnimationPlayed( 14 ) )
				{
					maps[ 14 ].UnLock( 14, true );
					maps[ 15 ].UnLock( 15, true );
					
					ApplicationManager.current.dataManager.SetMapLockAnimationPlayed( 14, true );
					ApplicationManager.current.dataManager.SetMapLockAnimationPlayed( 15, true );
					cutScenesSpclNew.PlayAnimation();
					
				}
				else
				{
					maps[ 14 ].UnLock( 14, false );
					maps[ 15 ].UnLock( 15, false );
					cutScenesSpclNew.RemoveLock();
				}
				break;
			case 20:
				CutSceneHandler cuts =cutScenes[ 14 ].GetComponent< CutSceneHandler >(); 
				// Unlocks maps 0–16. Each map whose flag is unset triggers the same cutscene at
				// index 14 again, and cutscenes 0–13 lose their locks afterwards.
				for( int i = 0 ; i <= LevelsCompleted - 4; i++ )
				{
					
					if( !ApplicationManager.current.dataManager.IsMapLockAnimationPlayed( i ) )
					{
						maps[ i ].UnLock( i, true );
						ApplicationManager.current.dataManager.SetMapLockAnimationPlayed( i, true );
						cuts.PlayAnimation();
					}
					else
					{
						maps[ i ].UnLock( i, false );
						cuts.RemoveLock();
					}	
					
					LevelDescriptions[ i ].gameObject.SetActive( true );
				}
				
				for( int i = 0 ; i < 14 ; i ++ )
				{
					CutSceneHandler cutScene = cutScenes[ i ].GetComponent< CutSceneHandler >();
					
					cutScene.RemoveLock();
				}
				
				break;
			case 21:
				// Maps 0–16 unlock quietly and cutscenes 0–14 lose their locks. Flag 16 decides
				// whether the cutscene at index 15 plays once or just drops its lock.
				for( int i = 0 ; i < LevelsCompleted - 4; i++ )
				{
					maps[ i ].UnLock( i, false );
					LevelDescriptions[ i ].gameObject.SetActive( true );
				}
				
				for( int i = 0 ; i < 15 ; i ++ )
				{
					CutSceneHandler cutScene = cutScenes[ i ].GetComponent< CutSceneHandler >();
					
					cutScene.RemoveLock();
				}
				
				if( !ApplicationManager.current.dataManager.IsMapLockAnimationPlayed( 16 ) )
				{
					CutSceneHandler cutSceneddd = cutScenes[ 15 + 0 ].GetComponent< CutSceneHandler >();
					ApplicationManager.current.dataManager.SetMapLockAnimationPlayed( 16, true );
					cutSceneddd.PlayAnimation();
				}
				else
				{
					CutSceneHandler cutSceneddd = cutScenes[ 15 + 0].GetComponent< CutSceneHandler >();
					cutSceneddd.RemoveLock();
				}
				break;
		}
		
		
		// Called after the switch. It depends only on LevelsCompleted.
		SetupSpecialMissions();
		
		if( ApplicationManager.current.isSmallDevice )
		{
			// On small devices the button group is scaled by 1.4 and the free-stuff image moves 70
			// left. Each description is scaled by 1.25, and subtracting a negative y moves it up
			// by 10. Index 6 moves up 15 more, for 25 in total.
			scaleButtons.localScale *= 1.4f;
			
			FreeStuffImage.transform.localPosition -= new Vector3( 70, 0, 0 );
			
			for( int i = 0 ; i < LevelDescriptions.Length ; i++ )
			{
				LevelDescriptions[ i ].transform.localScale *= 1.25f;
				LevelDescriptions[ i ].lineWidth = 420;
				LevelDescriptions[ i ].transform.localPosition -= new Vector3( 0, - 10, 0 );
				if( i == 6 )
				{
					LevelDescriptions[ i ].transform.localPosition -= new Vector3( 0, - 15, 0 );
				}
			}
		}
		
		// Cleared on every visit. Each handler below sets only the LevelInfo flag for the scene it
		// loads.
		LevelInfo.isBack = false;
		LevelInfo.isCampaign = false;
		
		// Runs last, after the data manager has been read and the UI set up.
		ShowPromoOptions();
	}

	/// <summary>
	/// Days a promotion lasts, counted from PromotionStartTime. NEXT_PROMOTION_RUN_TIME is the
	/// number of days after PromotionEndTime before ShowPromoOptions may start a new one. With 1
	/// and 2, a promotion started at time T is offered until T + 1 day, hidden until T + 3 days,
	/// and then restarted.
	/// </summary>
	public int PRMOMOTION_RUN_TIME = 1;
	public int NEXT_PROMOTION_RUN_TIME = 2;
	void Update()
	{
		// Unity reports the Android back button as Escape.
		if( Input.GetKeyDown( KeyCode.Escape ) )
		{
			GoBack();
		}
		if( ApplicationManager.current.dataManager.IsPromotionStarting  )
		{
			int diffDate;
			DateTime nowTime = DateTime.Now;
			// CompareTo returns a positive number once local time passes start plus the run
			// length. This hides the offer button but leaves IsPromotionStarting set.
			diffDate = nowTime.CompareTo(ApplicationManager.current.dataManager.PromotionStartTime.AddDays( PRMOMOTION_RUN_TIME ) );
			if( diffDate > 0 )
			{
				OneTimeOfferButton.SetActive( false );
			}
			
			TimeSpan ts = ApplicationManager.current.dataManager.PromotionStartTime.AddDays( PRMOMOTION_RUN_TIME ).Subtract(System.DateTime.Now);
			// Minutes are not zero-padded, so 5 h 7 m 9 s shows as "5:7:09". ts.Days is not shown,
			// so a run longer than one day loses its whole days.
			string timeLeft = String.Format("{0:0}:{1:0}:{2:00}",  ts.Hours,  ts.Minutes, ts.Seconds);
			
			lblExpiresOn.text = timeLeft;
		}
	}
	
	#endregion
	/// <summary>
	/// All six special-mission buttons are disabled first, then re-enabled in groups of three: 7–9
	/// from six completed levels and 17–19 from sixteen. The BtnDisabled sprites are not touched
	/// here.
	/// </summary>
	void SetupSpecialMissions()
	{
		BtnLevel7.isEnabled = false;
		BtnLevel8.isEnabled = false;
		BtnLevel9.isEnabled = false;
		BtnLevel17.isEnabled = false;
		BtnLevel18.isEnabled = false;
		BtnLevel19.isEnabled = false;
		
		if( LevelsCompleted >= 6 )
		{
			BtnLevel7.isEnabled = true;
			BtnLevel8.isEnabled = true;
			BtnLevel9.isEnabled = true;		
		}
		if( LevelsCompleted >= 16 )
		{
			BtnLevel17.isEnabled = true;
			BtnLevel18.isEnabled = true;
			BtnLevel19.isEnabled = true;		
		}
	}
	
	#region HELPER FUNCTIONS
	
	protected void GoBack()
	{
		AudioManagerCampaign.current.AU_ButtonClick();
		Application.LoadLevel( "MainMenuUI" );
	}
	
	/// <summary>
	/// FocusedMapID is one-based. A value of 3 sets CurrentLevel and LastLevelOpened to 2 and reads
	/// TeamsAllowedPerLevel[2], while LevelInfo.LevelID keeps 3. LoadingUI then sees isInfoNeeded
	/// set.
	/// </summary>
	protected  void StartLevel()
	{
		if( !isMapUnlocked )
		{
			AudioManagerCampaign.current.AU_StartPlay();
			string LevelName = "Level_#" + FocusedMapID.ToString();
			ApplicationManager.CurrentLevel = FocusedMapID - 1 ;
			ApplicationManager.current.dataManager.LastLevelOpened = FocusedMapID - 1 ;
			
			ApplicationManager.NumerOfTeamsAllowed = ApplicationManager.TeamsAllowedPerLevel[ ApplicationManager.CurrentLevel ];
			
			LevelInfo.isBack = false;
			LevelInfo.isInfoNeeded = true;
			LevelInfo.LevelID = FocusedMapID;
			
			Application.LoadLevel( "LoadingUI" );
		}
		
	}
	
	protected void StartSpecialLevel( GameObject btn )
	{
		AudioManagerCampaign.current.AU_StartPlay();
		
		// Reads the two characters after "Play_Btn_", so "Play_Btn_07" gives 7. A name with fewer
		// than two characters after the prefix makes Substring throw, and non-digits make
		// int.Parse throw.
		int id = int.Parse(btn.name.Substring("Play_Btn_".Length, 2));
		
		string LevelName = "Level_#" + id.ToString();
		ApplicationManager.CurrentLevel = id - 1 ;
		ApplicationManager.current.dataManager.LastLevelOpened = id - 1 ;
		
		ApplicationManager.NumerOfTeamsAllowed = ApplicationManager.TeamsAllowedPerLevel[ ApplicationManager.CurrentLevel ];
		
		LevelInfo.isBack = false;
		LevelInfo.isInfoNeeded = true;
		LevelInfo.LevelID = id;
		
		Application.LoadLevel( "LoadingUI" );
	}

	
	/// <summary>
	/// Sets isCoUI so the loading scene can tell where to go next. GotoRigRoom does the same with
	/// isRigUI.
	/// </summary>
	protected  void GotoOfficersDen()
	{
		AudioManagerCampaign.current.AU_ButtonClick();
		LevelInfo.isBack = false;
		LevelInfo.isCoUI = true;
		
		Application.LoadLevel( "LoadingUI" );
	}
	
	protected  void GotoRigRoom()
	{
		AudioManagerCampaign.current.AU_ButtonClick();
		LevelInfo.isBack = false;
		LevelInfo.isRigUI = true;
		
		Application.LoadLevel( "LoadingUI" );
	}
	
	protected  void LoadTowerUpgrades()
	{
		AudioManagerCampaign.current.AU_ButtonClick();
		Application.LoadLevel( "UpgradeUI" );
	}
	protected  void GotoStore()
	{
		AudioManagerCampaign.current.AU_ButtonClick();
		Application.LoadLevel( "StoreUI" );
	}
	/// <summary>
	/// Opens the store only while the game is locked, and marks the visit as coming from the
	/// campaign. Otherwise the click only plays the sound.
	/// </summary>
	protected  void GotoStoreBuyGame()
	{
		AudioManagerCampaign.current.AU_ButtonClick();

		if( !ApplicationManager.current.dataManager.IsGameUnlocked )
		{
			ApplicationManager.current.isComingFromCampaign = true;
			Application.LoadLevel( "StoreUI" );
		}
	}
	
	protected void ShowAchievements()
	{
		AudioManagerCampaign.current.AU_ButtonClick();
		Application.LoadLevel( "AchievementsUI" );
	}
	
	
	
	/// <summary>
	/// Uses the whole button name as the one-based level id, so "12" sets CurrentLevel 11. It skips
	/// every lock check, and a non-numeric name throws.
	/// </summary>
	public void HackLevel( GameObject btn )
	{
		AudioManagerCampaign.current.AU_StartPlay();
		int id = int.Parse( btn.name );
		
		string LevelName = "Level_#" + btn.name;
		ApplicationManager.CurrentLevel = id - 1 ;
		ApplicationManager.current.dataManager.LastLevelOpened = id - 1 ;
		
		ApplicationManager.NumerOfTeamsAllowed = ApplicationManager.TeamsAllowedPerLevel[ ApplicationManager.CurrentLevel ];
		
		LevelInfo.isBack = false;
		LevelInfo.isInfoNeeded = true;
		LevelInfo.LevelID = id;
		
		Application.LoadLevel( "LoadingUI" );
	}
	
	/// <summary>
	/// Loads a scene named "CutScene" followed by the button name, so a button named "3" loads
	/// "CutScene3".
	/// </summary>
	public void HackCutscene( GameObject btn )
	{
		Application.LoadLevel( "CutScene" + btn.name );
	}
	#endregion
	
	public StarsAwarded[] StarsAwardedForLevel;
	
	#region Important References
	public GameObject ScrollPanel;
	public UISprite RigRoomAvailableIndicator,CORoomAvailableIndicator,TowerUpgradesAvailableIndicator, AchievementIndicator;
	private SpringPanel _springPanel;
	public UIImageButton BtnRigRoom,BtnCORoom,BtnTowerUpgrade;
	public UISprite BtnRigRoomBack,BtnCoRoomBack,BtnTowerUpgradeBack;
	public Transform scaleButtons;
	#endregion
	#region Animation and Music References
	public AudioIntro IntroductionMusic;
	
	public UIImageButton BtnLevel7;
	public UIImageButton BtnLevel8;
	public UIImageButton BtnLevel9;
	
	public UIImageButton BtnLevel17;
	public UIImageButton BtnLevel18;
	public UIImageButton BtnLevel19;
	
	public UISprite BtnDisabled7;
	public UISprite BtnDisabled8;
	public UISprite BtnDisabled9;
	
	public UISprite BtnDisabled17;
	public UISprite BtnDisabled18;
	public UISprite BtnDisabled19;
	
	public UILabel NitrusValue;
	/// <summary>
	/// Each entry needs a CutSceneHandler component. The switch in Start calls it directly on
	/// whatever GetComponent returns.
	/// </summary>
	public GameObject[] cutScenes;
	#endregion
	
	public GameObject GameLockScreen;
	/// <summary>
	/// Cached copy of the data manager's unlock flag, refreshed in Start and SetGameLockStatus.
	/// </summary>
	bool isGameUnlocked;
	
	public GameObject RigRoomBtnMsgBox;
	public GameObject TowerUpgradeBtnMsgBox;
	
	public UILabel RigRoomMsg,TowerMsg;
	
	public GameObject FreeStuffImage;
	
	
	#region Promotions
	public Animator PromoGroupAnimator;
	public GameObject OneTimeOfferScreen,OneTimeOfferButton;
	public UILabel lblExpiresOn;
	private float timeLeft = -1;
	public StoreGUIPromotion promotionStore;
	
	public void ShowPromoScreen()
	{
		OneTimeOfferScreen.SetActive( true );
		// Replaces any inspector-assigned animator with the one on the offer screen, and enables
		// it after the screen is activated.
		PromoGroupAnimator = OneTimeOfferScreen.GetComponent< Animator >();
		PromoGroupAnimator.enabled = true;
	}
	public void CancelPromotion()
	{
		OneTimeOfferScreen.SetActive( false );
	}
	
	/// <summary>
	/// Closes the offer screen before requesting the purchase. The nitrous label is then refreshed
	/// from the value held right after the request returns.
	/// </summary>
	public void ConfirmPromotion()
	{
		print( "++++++++++++++++++++ PurchaseFullGame start ++++++++++++++++++++++++++++++" );
		
		CancelPromotion();
		
		string productID = "com.ixnebex.nitropia.bronzepack";
		
		promotionStore.PurchaseProduct( productID );
		
		NitrusValue.text = _dataManager.NitrousPerSlot.ToString();
	}
	
	/// <summary>
	/// Decides the offer button's state. If the game is locked, no promotion is flagged and at
	/// least one level has been played, it starts a promotion now, and the popup also opens when
	/// exactly one level has been played. A flagged promotion still inside its run keeps the
	/// button. Because expiry never clears the flag, an expired promotion falls to the last branch.
	/// There it restarts only after the cool-down and only if the other conditions still hold;
	/// otherwise the button is hidden.
	/// </summary>
	public void ShowPromoOptions()
	{
		int diffStart, diffEnd;
		DateTime timeNow = DateTime.Now;
		// Computed before the branches because only the second branch uses it.
		diffStart = timeNow.CompareTo(ApplicationManager.current.dataManager.PromotionStartTime.AddDays( PRMOMOTION_RUN_TIME ) );
		
		if( !ApplicationManager.current.dataManager.IsGameUnlocked && !ApplicationManager.current.dataManager.IsPromotionStarting && ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot >= 1 )
		{
			if( ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot == 1 )
			{
				ShowPromoScreen();
			}
			ApplicationManager.current.dataManager.PromotionStartTime = DateTime.Now;
			ApplicationManager.current.dataManager.PromotionEndTime = ApplicationManager.current.dataManager.PromotionStartTime.AddDays(PRMOMOTION_RUN_TIME);
			ApplicationManager.current.dataManager.IsPromotionStarting = true;
			
			Debug.Log("Prmotion started " + ApplicationManager.current.dataManager.PromotionStartTime );
			
			OneTimeOfferButton.SetActive( true );
		}
		else if( !ApplicationManager.current.dataManager.IsGameUnlocked && ApplicationManager.current.dataManager.IsPromotionStarting && diffStart <= 0 )
		{
			Debug.Log("Prmotion is running " +  ApplicationManager.current.dataManager.PromotionStartTime );
			OneTimeOfferButton.SetActive( true );
		}
		else
		{
			DateTime timeNowEnd = DateTime.Now;
			diffEnd = timeNowEnd.CompareTo(ApplicationManager.current.dataManager.PromotionEndTime.AddDays( NEXT_PROMOTION_RUN_TIME ));
			
			print(" ++++++++++++++++++ comparedNext : " + diffEnd );
			if( !ApplicationManager.current.dataManager.IsGameUnlocked && diffEnd > 0 && ApplicationManager.current.dataManager.LastLevelPlayed_OnSlot >= 1 )
			{
				ApplicationManager.current.dataManager.PromotionStartTime = DateTime.Now;
				ApplicationManager.current.dataManager.PromotionEndTime = ApplicationManager.current.dataManager.PromotionStartTime.AddDays( PRMOMOTION_RUN_TIME );
				ApplicationManager.current.dataManager.IsPromotionStarting = true;
				
				OneTimeOfferButton.SetActive( true );
				Debug.Log("Prmotion RESTARTED " + ApplicationManager.current.dataManager.PromotionStartTime );
			}
			else
			{
				OneTimeOfferButton.SetActive( false );
				Debug.Log("Prmotion Stopped " + ApplicationManager.current.dataManager.PromotionStartTime );
			}
		}
	}
	
	/// <summary>
	/// Clears the running flag. On the next visit, a locked game with at least one level played
	/// therefore starts a fresh promotion through the first branch at once.
	/// </summary>
	public void finishPromotion()
	{
		ApplicationManager.current.dataManager.IsPromotionStarting = false;
		
		OneTimeOfferScreen.SetActive( false );
		OneTimeOfferButton.SetActive( false );
	}
	
	#endregion
	/// <summary>
	/// Drops the listed array and scene-object references when the component is destroyed. Value
	/// fields and the remaining references keep their contents.
	/// </summary>
	void OnDestroy()
	{
		maps = null;
		Level_Headers = null;
		LevelDescriptions = null;

		ScrollPanel = null;
		RigRoomAvailableIndicator = null;
		CORoomAvailableIndicator = null;
		TowerUpgradesAvailableIndicator = null;
		BtnRigRoom = null;
		BtnCORoom = null;
		BtnTowerUpgrade = null;
		BtnRigRoomBack = null;
		BtnCoRoomBack = null;
		BtnTowerUpgradeBack = null;
		StarsAwardedForLevel = null;
		IntroductionMusic = null;

		BtnLevel7 = null;
		BtnLevel8 = null;
		BtnLevel9 = null;

		BtnLevel17 = null;
		BtnLevel18 = null;
		BtnLevel19 = null;

		BtnDisabled7 = null;
		BtnDisabled8 = null;
		BtnDisabled9 = null;

		BtnDisabled17 = null;
		BtnDisabled18 = null;
		BtnDisabled19 = null;

		NitrusValue = null;
		Level_Descriptions = null;
		
		scaleButtons = null;
		
		PromoGroupAnimator = null;
		OneTimeOfferScreen = null;
		OneTimeOfferButton = null;
		lblExpiresOn = null;
		promotionStore = null;
	}
}
