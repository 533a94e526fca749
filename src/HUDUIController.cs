/*
 * Drives the in-level HUD. Start reads the team CO and rig choices to set up the per-team
 * indicators. After that, outside code calls in to refresh counters, show unit property panels and
 * update the command center's two attack buttons. Button handlers pause and resume by setting the
 * global Time.timeScale, run restart and quit through a two-press confirmation, and leave the
 * scene by loading LoadingUI after setting LevelInfo flags. The command center buttons form a
 * small state machine (Normal, Selected, Disabled, Waiting) whose Waiting countdown advances in
 * FixedUpdate. Start must run first, since it fills the static COs and Rigs arrays,
 * numTeamsAvailable and game_Manager that later handlers rely on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// <see cref="HUDUIController"/> class handles the HUD controling features
/// </summary>

public class HUDUIController : MonoBehaviour 
{
    static Dictionary<string, int> hi;
    
    // Serialized fields
    public GameObject SettingsGroup;
    public GameObject gameManager;
    public GameObject Btn_PauseDisable;
    public GameObject BattleMsgGroup;

    public GameObject PropertiesGroup;
    public GameObject CreepPropertGroup;
    public GameObject TowerPropertyGroup;
    public GameObject PlayerPropertyGroup;
    public GameObject TowerPropertyGroupCommandCenter;
    public GameObject AltPropertyGroup;
    public GameObject AltPropertyGroupCommandCenter;
    public GameObject FieldEffectPropertiesGroup;

    /// <summary>
    /// Both arrays are indexed by team. Start switches on the first numTeamsAvailable entries, and
    /// the barrier methods at the end toggle entries by team index.
    /// </summary>
    public GameObject[] TeamSpecialEffects;
    public GameObject[] ActiveCOs;

    /// <summary>
    /// Team index to CO id, and Rigs below is team index to rig id. Start fills them from the
    /// special-mission object or the saved team. Being static, they keep their values across scenes
    /// until the next Start assigns them again.
    /// </summary>
    static public int[] COs = null;
    static public int[] Rigs = null;

    static public string[] COSpriteNames = new string[] { "CO_01","CO_02","CO_03","CO_04", "CO_05","CO_06","CO_07","CO_08","CO_09","CO_10" };
    static public string[] COAnimNames = new string[] { "Sen", "Decker", "Niels" };
    /// <summary>
    /// Ten entries each, so wherever COs[i] indexes these tables the CO id must be in 0 to 9, or
    /// the lookup throws.
    /// </summary>
    static public string[] COEffectBackgroundSpriteName = new string[] { "CO_FE_01", "CO_FE_02", "CO_FE_03", "CO_FE_04", "CO_FE_05", "CO_FE_06", "CO_FE_07", "CO_FE_08", "CO_FE_09", "CO_FE_10" };
    static public string[] COEffectLockBackgroundSpriteName = new string[] { "CO_FE_LOC_01", "CO_FE_LOC_02", "CO_FE_LOC_03", "CO_FE_LOC_04", "CO_FE_LOC_05", "CO_FE_LOC_06", "CO_FE_LOC_07", "CO_FE_LOC_08", "CO_FE_LOC_09", "CO_FE_LOC_10" };
    static public string[] COEffectUsed = new string[] { "BTN_qimantra", "BTN_recon", "BTN_purview", "3", "4" };

    /// <summary>
    /// Ten entries each as well, indexed by Rigs[i], so a rig id must also be in 0 to 9.
    /// </summary>
    static public string[] RigEffectBackgroundSpriteName = new string[] { "RIG_FE_01", "RIG_FE_02", "RIG_FE_03", "RIG_FE_04", "RIG_FE_05", "RIG_FE_06", "RIG_FE_07", "RIG_FE_08", "RIG_FE_09", "RIG_FE_10" };
    static public string[] RigEffectLockBackgroundSpriteName = new string[] { "RIG_FE_LOC_01", "RIG_FE_LOC_02", "RIG_FE_LOC_03", "RIG_FE_LOC_04", "RIG_FE_LOC_05", "RIG_FE_LOC_06", "RIG_FE_LOC_07", "RIG_FE_LOC_08", "RIG_FE_LOC_09", "RIG_FE_LOC_10" };


    // FOR THE NEW HUD

    #region UI HUD ELEMENTS
    public UILabel waveString;
    public UILabel lblHearts;
    public UILabel lblCoins;
    public UILabel lblNitrous;
    
    public UILabel QuitConriMsg;
    public UILabel QuitMainLabel;

    public UILabel RestartConriMsg;
    public UILabel RestartMainLabel;

    public UILabel lblMusicToggle;
    public UILabel lblSoundToggle;

    public UISlider[] FastForward;

    public UIImageButton RestartButton;
    public UIImageButton QuitButton;
    public UIImageButton BattleButton;
    public UIImageButton[] COBtns;
    public UIImageButton[] RIGBtns;
    public UISprite BattleReady;

    /// <summary>
    /// Indexed by team id, so both arrays need at least numTeamsAvailable entries before Start
    /// walks them.
    /// </summary>
    public COHudIndicator[] SPIndicators;
    public COSkillController[] COSkillIndicators;
    
    public GameObject GameWonBtn;
    public GameObject GameLostBtn;

    public UICheckbox SoundToggle;
    public UICheckbox MusicToggle;
    public UISprite OptionsCloseBack;

    public UILabel lblEnemyBaseValnurableMsg;

    #endregion UI HUD ELEMENTS

    public NitrusCollectionTween NitrusIndicator;
    public GameObject NitrusAmountAnimator;

    /// <summary>
    /// Two-press confirmation flags. The first press of Restart or Quit sets its flag and relabels
    /// the button, and the second press acts. Pressing either one clears the other's flag.
    /// </summary>
    private bool isRestartConfirm;
    private bool isQuitConfirm;

    /// <summary>
    /// Set true by SetFastForward and never set back to false in this class. It decides which
    /// branch StartBattle takes.
    /// </summary>
    private bool isFastForwardSet;

    /// <summary>
    /// Time.time when the between-wave countdown began. StartBattle subtracts it from the current
    /// time to find how much of fastForwardDelay is left.
    /// </summary>
    private float currentTime;
    private float ratio;
    private float HealthRatio;

    /// <summary>
    /// Cached in Start from the gameManager object. The pause, fast-forward, nitrus and command
    /// center handlers all call through it.
    /// </summary>
    private GameManager2D game_Manager;
    /// <summary>
    /// Starts true. ShowGameWon and ShowGameLost set it false, and nothing in this class sets it
    /// back.
    /// </summary>
    public bool NotShowingGameStatus = true;

    private FastForwardCog[] fastForwardCogs;

    /// <summary>
    /// Lets the nitrus bonus sequence add its bonuses to lblNitrous only during the first pass.
    /// NitrusBonus4 clears it at the end of that pass.
    /// </summary>
    private bool isFirstBonus = true;

    //Properties Objects Script Access
    private PropertiesCreep creepProperty;
    private PropertiesPlayer playerProperty;
    private PropertiesTower towerProperty;
    private PropertiesCommandCenter towerPropertyCommandCenter;
    private PropertiesFieldEffect effectProperty;


    // FOR THE NEW HUD 
    // Reference images for Command Center
    private string button_1_normal;
    /// <summary>
    /// Sprite names for the two command center buttons. SetButtonStrings fills them and
    /// SetTimeGateButton and SetImpactDriveButton read them, so SetButtonStrings has to run before
    /// those two.
    /// </summary>
    private string button_1_disabled;
    private string button_2_normal;
    private string button_2_disabled;

    private int tg_NirusCost;
    private int id_NitrusCost;
    /// <summary>
    /// The *Base values hold each attack's full reload time from CommandCenter. The matching
    /// tg_/id_ReloadTime fields count down from them while a button is Waiting.
    /// </summary>
    private float tg_ReloadTime;
    private float tg_ReloadTimeBase;
    private float id_ReloadTime;
    private float id_ReloadTimeBase;

    /// <summary>
    /// Enum fields default to 0, so both buttons start as Normal until a command center is added
    /// and its costs are checked.
    /// </summary>
    private TimeGateButtonState TG_ButtonState;
    private ImpactDriveButtonState ID_ButtonState;

    public UISlider TimeGateSlider;
    public UISlider ImpactDriveSlider;

    public UISprite TimeGateSliderForground;
    public UISprite ImpactDriveSliderForground;

    /// <summary>
    /// Null whenever no command center is on the field. CommandCenterAddedOnGame sets it,
    /// CommandCenterRemovedFromGame clears it, and FixedUpdate skips the reload logic while it is
    /// null.
    /// </summary>
    Towercontrol2D CommandCenter;

    public UILabel TimeGateTitle;
    public UILabel ImpactDriveTitle;

    public UILabel lblAvailableTime;
    public UILabel TimeGateTitleSlider;
    public UILabel ImpactDriveTitleSlider;

    // FOR THE NEW HUD
    // Command Center Btns
    public GameObject CommandCenterAttack1;
    public GameObject CommandCenterAttack2;
    public UISprite CommandCenterTimeGateSprite;
    public UISprite CommandCenterImpactDriveSprite;
    public UISprite TimeGateBackground;
    public UISprite ImpactDriveBackground;
    public UILabel lblImpactDriveNitrusVal;
    public UILabel lblTimeGateNitrusValue;

    public NextWaveCountdownIndicator nextWaveIndicator;

    /// <summary>
    /// Normal is clickable and affordable. Selected has been clicked and waits for placement.
    /// Disabled is set whenever nitrus is below the cost. Waiting is the reload countdown after the
    /// attack was made.
    /// </summary>
    private enum TimeGateButtonState
    {
        Normal = 0,
        Selected = 1,
        Disabled = 2,
        Waiting = 3
    };

    /// <summary>
    /// Same four states as the time gate enum. The impact drive button moves between them through
    /// its own mirrored methods.
    /// </summary>
    private enum ImpactDriveButtonState
    {
        Normal = 0,
        Selected = 1,
        Disabled = 2,
        Waiting = 3    
    };

    /// <summary>
    /// Length in seconds of the current between-wave countdown, as passed to SetFastForward. It is
    /// zeroed in Start.
    /// </summary>
    private float fastForwardDelay;
    
    public GameObject PlayMsg;
    public GameObject NextWaveMsg;


    // Fast Forward Variables
    // Fast forwrd related variables
    public GameObject FastForwardCoinAward;
    public UILabel lblGoldCollectedWithFastForward;
    public UISprite FastForwardCoinAwardSprite;
    public TweenAlpha lblGoldCollectedAlpha;
    public TweenPosition lblGoldCollectedPosition;

    public UILabel MissionSuccessLivesNitusAward;
    public UILabel MissionSuccessVaultNitusAward;

    public UISprite GrpSelect_Land;
    public UISprite GrpSelect_Air;
    public UISprite GrpSelect_Rigs;
    public GameObject MissionSuccessStars;
    public UISprite MissionFailStars;
    /// <summary>
    /// How many teams the per-team loops cover. It comes from ApplicationManager in a normal
    /// mission and from the special-mission list length otherwise.
    /// </summary>
    private int numTeamsAvailable;

    /// <summary>
    /// This method called once when the object is initialized by Unity engine.
    /// </summary>
    void Start () {
        // New Creep Information On Bottom
        newCreepSpriteRenderer.sprite = Resources.Load<Sprite>("Creep02_F_03");


        // Disable the HUD Clicked variable. Claiming that HUD has been clicked... 
        // disables the manual control of units.. Just a flag added to disable unit 
        // control while the CO / RIG attacks are selected.
        GameManager2D.current.hudClickedStatus = false;


        // Set the background of the battle message on the UI
        BattleReady.spriteName = "BOX_Rside_active";
        // The battle button starts in its highlighted "select" look. StartBattle and
        // RemoveFastForwardIndicator later switch it to BTN_play.
        BattleButton.target.spriteName = "BTN_play_select";
        BattleButton.normalSprite = "BTN_play_select";


        
        // StartBattle's first-press branch is the only place here that sets this back to true.
        ApplicationManager.StartLevel = false;
        Btn_PauseDisable.SetActive(true);

        //Get the Game Manager
        game_Manager = gameManager.GetComponent<GameManager2D>();

        //Set the Time Scale
        Time.timeScale = 1.0f;

        //Fast forward
        fastForwardDelay = 0;

        //Battle Button
        PlayMsg.SetActive(true);
        // The time scale is forced back to 1 and fastForwardDelay is cleared just above, because
        // time scale is global and ShowSettings leaves it at 0. The wave messages start in the
        // pre-battle state, PlayMsg on and NextWaveMsg off, until SetFastForward swaps them.
        NextWaveMsg.SetActive(false);

        // Default team count. The special-mission branch below replaces it with the length of that
        // mission's CO list.
        numTeamsAvailable = ApplicationManager.NumerOfTeamsAllowed;

        // Load the Selected CO/RIG from Player Data
        if ((GameObject.FindGameObjectWithTag("tag_SpecialMissionRIgCOList")) != null) // Meaning Special Mission
        {
            // Get the Special Rig and CO info from Game Object 
            SpecialMissionRigCOList specialData = GameObject.FindGameObjectWithTag("tag_SpecialMissionRIgCOList").GetComponent<SpecialMissionRigCOList>();
            // A special mission is detected only by an object tagged tag_SpecialMissionRIgCOList
            // existing in the scene. Its rigList must be at least as long as its coList, because
            // the loop below indexes both with the same i.
            COs = specialData.coList;
            Rigs = specialData.rigList;
            numTeamsAvailable = specialData.coList.Length;
        }
        else // Normal Mission
        {
            // In a normal mission the team arrays come from the data manager. The count stays at
            // ApplicationManager.NumerOfTeamsAllowed, so both arrays must have at least that many
            // entries.
            COs = ApplicationManager.current.dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);
            Rigs = ApplicationManager.current.dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.RIGG);
        }

        // Per-team setup. It shows the team's widgets, fills the health bar, and puts the CO and
        // rig effect buttons in their clickable look with the faces picked by that team's ids.
        for (int i = 0; i < numTeamsAvailable; i++)
        {
            TeamSpecialEffects[i].SetActive(true);
            ActiveCOs[i].SetActive(true);

            // Init Health and Skill Bar
            COSkillIndicators[i].HealthMeter.sliderValue = 1.0f;

            // Init COBtn
            SPIndicators[i].COBtnBackground.spriteName = "clickBG";
            // The CO id selects the face sprite. For example, COs[0] == 3 gives the fourth name in
            // COEffectBackgroundSpriteName.
            SPIndicators[i].COEffectFace.spriteName = COEffectBackgroundSpriteName[COs[i]];
            SPIndicators[i].COEffectFace.color = new Color(1,1,1,1);

            // Init RIG Btn
            SPIndicators[i].RigBtnBackground.spriteName = "clickBG_RIG";
            SPIndicators[i].RigEffectFace.spriteName = RigEffectBackgroundSpriteName[Rigs[i]];
            SPIndicators[i].RigEffectFace.color = new Color(1, 1, 1, 1);

            // Init COBG
            SPIndicators[i].COBackground.spriteName = "lockedBG";
            // Init RIGBG
            SPIndicators[i].RigBackground.spriteName = "lockedBG";

            // Cooldown lengths come from TeamManager2D.current, so that manager must already exist
            // when this Start runs.
            SPIndicators[i].SetEffectCooldownTime_CO( GetEffectCooldownTime_CO(i));
            SPIndicators[i].SetEffectCooldownTime_RIG( GetEffectCooldownTime_RIG(i));

            //config Names from info
            SPIndicators[i].SetCOEffectName( COinfo.CO_Attrs[COs[i], 1].ToUpper());
            // The CO label takes column 1 of that CO's row in COinfo.CO_Attrs. The rig label takes
            // column 2 of the rig's row in CO_RIGinfo.Rig_Attrs. Both are uppercased.
            SPIndicators[i].SetRigEffectName( CO_RIGinfo.Rig_Attrs[Rigs[i], 2].ToUpper());
        }

     	// The property panel scripts are cached once here. The Display* methods call them without
     	// checking, so each group object must carry its component.
     	creepProperty = CreepPropertGroup.GetComponent<PropertiesCreep>();
        playerProperty = PlayerPropertyGroup.GetComponent<PropertiesPlayer>();
        towerProperty = TowerPropertyGroup.GetComponent<PropertiesTower>();
        towerPropertyCommandCenter = TowerPropertyGroupCommandCenter.GetComponent<PropertiesCommandCenter>();
        effectProperty = FieldEffectPropertiesGroup.GetComponent<PropertiesFieldEffect>();

        // Set the Sound Toggle
        SoundToggle.isChecked = ApplicationManager.current.dataManager.SoundToggle;

        // Set the Music Toggle
        MusicToggle.isChecked = ApplicationManager.current.dataManager.MusicToggle;

        // Play the background music
        if (BackgroundMusic.current){
        // Music starts only when a BackgroundMusic instance exists, and is then switched on or off
        // to match the saved music toggle just applied to the checkbox.
        BackgroundMusic.current.PlayBackgroundMusic(BackgroundMusic.AUDIO_BACKGROUND_FILES.START_MENUS);
        BackgroundMusic.current.SetupAudio(MusicToggle.isChecked);
        }

        // Set the Start state ot the Command Center TimeGate and Impact Drive Button State
        StartState_TimeGate_ImpactDrive();


        //initialize info for HUD position control
        InitParameters_HUD();
    }

    /// <summary>
    /// Unity does not call FixedUpdate while Time.timeScale is 0, so the command center reload
    /// countdowns stop while the settings menu has the game paused.
    /// </summary>
    void FixedUpdate()
    {
        // Fixed Update Logic for the Command Center Buttons
        FixedUpdate_TimeGate_ImpactDrive();
    }


    /// <summary>
    /// Update the Health Indicator on the HUD
    /// teamId				TeamID
    /// currentHealth		Current Health of the Rig
    /// baseHealth			Max Health of the Rig
    /// </summary>
    public void UpdateRigHealth(int teamID, float currentHealth, float baseHealth)
    {
        // The health bar gets the fraction of max health. With baseHealth 200 and currentHealth
        // 50, the ratio is 0.005 and the slider shows 0.25.
        HealthRatio = 1/baseHealth; ;
        COSkillIndicators[teamID].HealthMeter.sliderValue = currentHealth*HealthRatio;
    }

  

    /// <summary>
    /// Forwards the experience and level data to the indicator for that team.
    /// </summary>
    public void UpdateSkillValue(int teamID,bool isLevelChanged,float experienceAmount, float maxExperienceAmount, int currentlevel)
    {
        COSkillIndicators[teamID].UpdateSkillValue(isLevelChanged, experienceAmount, maxExperienceAmount, currentlevel);
    }

    /// <summary>
    /// Used by Start to give each team's CO and rig buttons their full cooldown length.
    /// </summary>
    public float GetEffectCooldownTime_CO(int teamID)
    {
        return TeamManager2D.current.GetCOMaxCoolDownTime(teamID);
    }

    public float GetEffectCooldownTime_RIG(int teamID)
    {
        return TeamManager2D.current.GetRIGMaxCoolDownTime(teamID);
    }

    /// <summary>
    /// This method updates the alternative tower properties values.
    /// </summary>
    public void DisplayPropertiesAlt(string name,string damage, string rateOfFire, bool isCommandCenter = false)
    {
        //set new values
        towerProperty.SetPropertiesAlt(name,damage,rateOfFire, isCommandCenter);
    }

    /// <summary>
    /// Menu 1 of the Alt Command Center Groups
    /// </summary>
    public void DisplayPropertiesAlt1CommandCenter(string name, string damage, string type)
    {
        // Passes the first alternative command center entry straight to the cached command center
        // panel. The method below does the same for the second entry.
        towerPropertyCommandCenter.SetPropertiesAlt1(name, damage, type);
    }

    /// <summary>
    /// Alt Menu 2 Method for the command center
    /// </summary>
    public void DisplayPropertiesAlt2CommandCenter(string name, string damage, string type)
    {
        towerPropertyCommandCenter.SetPropertiesAlt2(name, damage, type);
    }


    /// <summary>
    /// Show the Alt Field Properties
    /// </summary>
    public void DisplayFieldEffect(string effectName, string effectDesc)
    {
        //turn off other property groups
        CreepPropertGroup.SetActive(false);       //turn off creep group
        PlayerPropertyGroup.SetActive(false);     //turn off player group
        TowerPropertyGroup.SetActive(false);      //turn off Tower Property group
        TowerPropertyGroupCommandCenter.SetActive(false); //turn off CC group
        AltPropertyGroup.SetActive(false);        //turn off alt group
        AltPropertyGroupCommandCenter.SetActive(false);        //turn off alt group
        // Every other property panel is switched off first, so only the field effect panel is
        // visible.
        FieldEffectPropertiesGroup.SetActive(true);

        //start timer to hide group
        StartCoroutine(HideProperties(FieldEffectPropertiesGroup));

        // A 4-second hide timer for the field effect panel was started just above. The parent
        // PropertiesGroup gets no timer here and stays active after the child hides.
        effectProperty.SetDescription(effectName, effectDesc);

        PropertiesGroup.SetActive(true);

    }

    /// <summary>
    /// This method Sets the properties objects based on the type.
    /// Bring the selected properties object to the top and updates is value.
    /// </summary>
    public void DisplayProperties( ApplicationManager.UnitProperyType type, string name,string health,string damage,string hearts="",string shield="",string respawn="",string rateOfFire="",string distance="",bool isCommandCenter=false,string _type="")
    {
        //turn off other property groups
        CreepPropertGroup.SetActive(false);       //turn off creep group
        PlayerPropertyGroup.SetActive(false);     //turn off player group
        TowerPropertyGroup.SetActive(false);      //turn off Tower Property group

        TowerPropertyGroupCommandCenter.SetActive(false); //turn off CC group

        AltPropertyGroup.SetActive(false);        //turn off alt group
        FieldEffectPropertiesGroup.SetActive(false);        //turn off _fieldEffect group
        AltPropertyGroupCommandCenter.SetActive(false);        //turn off alt group

        // The parent group is shown and given its own 4-second hide timer. Whichever child the
        // switch turns on gets a matching timer.
        PropertiesGroup.SetActive(true);

        //start timer to hide group
        StartCoroutine(HideProperties(PropertiesGroup));

        // A type that matches no case, or Tower handled elsewhere, leaves only the empty parent
        // group showing until its timer hides it.
        switch (type)
        {
            // Creep panels show shield and hearts. The respawn, rate-of-fire and distance
            // arguments are ignored for this type.
            case ApplicationManager.UnitProperyType.Creep:
                CreepPropertGroup.SetActive(true);      //turn on creep goup
                //start timer to hide group
                StartCoroutine(HideProperties(CreepPropertGroup));


                //update text
                creepProperty.SetProperties(name, health, damage, shield, hearts);
                break;

            case ApplicationManager.UnitProperyType.Tower:
                // Command center towers get their own panel filled with _type. Other towers use
                // the turret panel filled with rateOfFire.
                if (isCommandCenter)
                {
                    TowerPropertyGroupCommandCenter.SetActive(true);    //tun on CC group

                    //start timer to hide group
                    StartCoroutine(HideProperties(TowerPropertyGroupCommandCenter));

                    //update text
                    towerPropertyCommandCenter.SetProperties(name, health, damage, _type);
                }
                else
                {
                    TowerPropertyGroup.SetActive(true);     //tun on turret group

                    //start timer to hide group
                    StartCoroutine(HideProperties(TowerPropertyGroup));

                    //update text
                    towerProperty.SetProperties(name, health, damage, rateOfFire);
                }
                break;

            // Player panels show shield and respawn.
            case ApplicationManager.UnitProperyType.Player:
                PlayerPropertyGroup.SetActive(true);    //turn on player group
                //start timer to hide group
                StartCoroutine(HideProperties(PlayerPropertyGroup));


                //update text
                playerProperty.SetProperties(name, health, damage, shield, respawn);
                break;
        }
    }

    /// <summary>
    /// timer to hide properties after x seconds
    /// </summary>
    IEnumerator HideProperties(GameObject property)
    {
        //start a timer to hide the properties
        yield return new WaitForSeconds(4f);
        // WaitForSeconds runs on scaled time, so the timer stops while the game is paused. Each
        // call starts its own timer: a panel shown at 0 s and again at 3 s is hidden by the first
        // timer at 4 s.
        property.SetActive(false);

    }

    /// <summary>
    /// timer to hide alt properties after x seconds
    /// </summary>
    IEnumerator HidePropertiesAlt(GameObject property)
    {
        //start a timer to hide the properties
        yield return new WaitForSeconds(4f);
        property.SetActive(false);

    }

    /// <summary>
    /// Updates the text items in co properties
    /// </summary>
    public void DisplayCOPoperties(string name, string special, string passive)
    {
        playerProperty.SetCOProperties(name, special, passive);
    }

    /// <summary>
    /// Sets all properties groups visibilty to false
    /// </summary>
    public void HideUnitProperties()
    {
        // Only the parent is hidden. The child panels keep their active state and reappear as they
        // were if the parent is shown again.
        PropertiesGroup.SetActive(false);
    }

    /// <summary>
    /// This method pause the game plays
    /// </summary>
    protected void GamePause()
    {
        // Zero time scale freezes scaled time, FixedUpdate and the 4-second hide timers. The pause
        // blocker object is shown at the same time.
        Time.timeScale = 0f;
        Btn_PauseDisable.SetActive(true);
    }

    /// <summary>
    /// This method UnPause the game plays
    /// </summary>
    protected void UnPause()
    {
        // Restores normal speed and hides the pause blocker. This is the reverse of GamePause.
        Time.timeScale = 1f;
        Btn_PauseDisable.SetActive(false);
    }


    #region HUD ANIMATION
    // Variables for animating the HUD
    public GameObject RightGroup;
    Vector3 rightGroupInitial;
    Vector3 rightGroupFinal;
    TweenPosition rightGroupTween;

    public GameObject LeftGroup;
    Vector3 leftGroupInitial;
    Vector3 leftGroupFinal;
    TweenPosition leftGroupTween;

    public RestrictRaycast TowerHUDRaycastRestriction;

    public NitrusCollectDestination NitrusDestination;
    void InitParameters_HUD()
    {
        // Both side groups start pushed off their resting point: right by +20 on x and left by
        // -30. SetSetting_HUD later slides them back to zero.
        if (RightGroup)
        {
            rightGroupInitial = Vector3.zero;
            // With rightGroupInitial at zero this gives (20, 0, 0).
            rightGroupFinal =  new Vector3(rightGroupInitial.x + 20.0f, rightGroupInitial.y, rightGroupInitial.z);
            RightGroup.transform.localPosition = rightGroupFinal;
            rightGroupTween = RightGroup.GetComponent<TweenPosition>();
            // The tween is disabled so it does not play on load. SetSetting_HUD enables it when
            // the settings menu opens.
            rightGroupTween.enabled = false;
    
        }


        if (LeftGroup)
        {
         	leftGroupInitial = Vector3.zero;
            // With leftGroupInitial at zero this gives (-30, 0, 0).
            leftGroupFinal = new Vector3(leftGroupInitial.x -30.0f, leftGroupInitial.y, leftGroupInitial.z);
            LeftGroup.transform.localPosition = leftGroupFinal;
            leftGroupTween = LeftGroup.GetComponent<TweenPosition>();
            leftGroupTween.enabled = false;
        }   	 		  
    }

    /// <summary>
    /// Set HUDS forward.
    /// </summary>
    public void SetSetting_HUD()
    {
        // Slides each group from its offset position back to zero. Without InitParameters_HUD
        // having run, the cached tween fields would be null.
        if (RightGroup)
        {
            rightGroupTween.enabled = true;
            rightGroupTween.from = rightGroupFinal;
            rightGroupTween.to = rightGroupInitial;
            // Reset rewinds the tween, so the slide replays from the start each time the menu
            // opens, not just the first time.
            rightGroupTween.Reset();
            rightGroupTween.Play(true);
        }
    

            
        if (LeftGroup)
        {
            leftGroupTween.enabled = true;
            leftGroupTween.from = leftGroupFinal;
            leftGroupTween.to = leftGroupInitial;
            leftGroupTween.Reset();
            leftGroupTween.Play(true);
        }
    }

    #endregion ENF OF HUD ANIMATION


    /// <summary>
    /// Activate the settings group when Pause button is pressed
    /// </summary>
    protected void ShowSettings(GameObject obj)
    {
        // Opens the settings or game-over menu. It sets the game state, saves experience, freezes
        // time and hides the tower HUD before the menu is shown.
        AudioManager.current.AU_AttackButtonsOnHUD();
        
        // The only way to tell the game-over path from a normal pause is the name of the object
        // passed in, which must be exactly GameOver_Grp.
        if(obj != null && obj.name == "GameOver_Grp")
        {
            GameManager2D.Game_State = GameManager2D.GameState.Lost;
        }
        else
        {
            GameManager2D.Game_State = GameManager2D.GameState.New;
        }
        
        // Blocks manual unit control while the menu is up. HideSettings clears it again.
        GameManager2D.current.hudClickedStatus = true;

        // Try to save the experience points of the current Level.. This allows the user to see 
        // progress even if they leave level in the middle..
        // This call saves the player Data.. yes.. you did it right.. it saves the player data..
        GameManager2D.current.SaveExperiencePointsOnExit();

        // Stop the Game
        Time.timeScale = 0f;
        // Turn off Remaining HUD Elements
        game_Manager.RemoveTowerHUDFromGame();


        //Fix the Attack Buttons
        NGUITools.SetActive(GameLostBtn.gameObject, false);
        GameLostBtn.gameObject.SetActive(false);
        // Both result buttons are hidden before the menu appears, so the menu never shows over a
        // won or lost banner.
        GameWonBtn.gameObject.SetActive(false);
        
        //make the setting page visible
        SettingsGroup.SetActive(true);
        
        // Set the Positions With animation
        SetSetting_HUD();

        // On the game-over path the OptionsCloseBack sprite is hidden and the pause blocker's
        // collider is switched off. On a normal pause both are on.
        if(GameManager2D.Game_State == GameManager2D.GameState.Lost || GameManager2D.Game_State == GameManager2D.GameState.Won){
          NGUITools.SetActive(OptionsCloseBack.gameObject, false);
          Btn_PauseDisable.collider.enabled = false;
        }
        else{
          NGUITools.SetActive(OptionsCloseBack.gameObject, true);
          Btn_PauseDisable.collider.enabled = true;
        }

        // Set the Sound Toggle
        lblSoundToggle.text = (ApplicationManager.current.dataManager.SoundToggle == true) ? "ON" : "OFF";

        // Set the Musinc Toggle
        lblMusicToggle.text = (ApplicationManager.current.dataManager.MusicToggle == true) ? "ON" : "OFF";

        
        // Every opening of the menu starts with plain Restart and Quit labels. The control-down
        // warning is paused right after, and HideSettings reschedules it, so the two must be
        // called as a pair.
        isQuitConfirm = false;
        SetQuitStatus();
        isRestartConfirm = false;
        SetRestartStatus();


        // Pause the Control DOWNWARNING sound that was earlier scheduled
        game_Manager.SetControlDownWarningOnPause();
    }


    /// <summary>
    /// Hide the settings group when Resume button is pressed
    /// </summary>
    protected void HideSettings()
    {
        // Reverses ShowSettings: it clears the HUD click flag, restores time, resets both
        // confirmations, hides the menu, then tells the game manager to resume and reschedule the
        // warning.
        AudioManager.current.AU_AttackButtonsOnHUD();
        GameManager2D.current.hudClickedStatus = false;
        // Enable Game Time
        Time.timeScale = 1.0f;

        //fix confirm buttons
        isQuitConfirm = false;
        SetQuitStatus();

        isRestartConfirm = false;
        SetRestartStatus();

        // Diable the Settings Page
        SettingsGroup.SetActive(false);
        // Resets the Screen..
        GameManager2D.current.ResumeButtonPressed();

        // ReScedule the Control is down warning
        game_Manager.SetControlDownWarningOnResume();
    }
    
    /// <summary>
    /// Restart the level when Restart button is pressed.
    /// </summary>
    protected void Settings_RestartLevel()
    {
        
        // First press asks for confirmation and second press reloads. Any press also clears a
        // pending quit confirmation.
        AudioManager.current.AU_AttackButtonsOnHUD();
        isQuitConfirm = false;
        SetQuitStatus();
        if (isRestartConfirm)
        {
            // The time scale is restored before the scene change, because it is global and would
            // otherwise still be 0 in the loaded scene.
            Time.timeScale = 1;       
#region hacky level to open another mission 22 for co battle
                    // When the current scene is named Level_#22, CurrentLevel and
                    // LevelInfo.LevelID are set to 20 and 21 before reloading. RestartLevel does
                    // the same.
                    if (Application.loadedLevelName == "Level_#22")// for co battle
                    {
                        ApplicationManager.CurrentLevel = 20;
                        LevelInfo.LevelID = 21;
                
                    }
#endregion
                    // Every scene change in this class goes through the LoadingUI scene. The
                    // static LevelInfo and ApplicationManager fields set just before are what
                    // differ between restart, quit and store.
                    Application.LoadLevel("LoadingUI");


            
        }
        else
        {
            //ask him if he is sure first
            isRestartConfirm = true;
            // Only the first press ends here. Nothing reloads until the method is called again
            // while isRestartConfirm is true.
            SetRestartStatus();
        }
       
    }

    /// <summary>
    /// Clears both pending confirmations, the same way ShowSettings and HideSettings do.
    /// </summary>
    protected void OnActivate()
    {
        //fix confirm buttons
        isQuitConfirm = false;
        SetQuitStatus();
        isRestartConfirm = false;
        SetRestartStatus();
    }

    /// <summary>
    /// Goes to the Map page when Quit button is pressed.
    /// </summary>
    protected void Settings_QuitLevel()
    {
        
        // Works like Settings_RestartLevel: a pending restart confirmation is dropped, and only a
        // second quit press leaves.
        AudioManager.current.AU_AttackButtonsOnHUD();

        isRestartConfirm = false;
        SetRestartStatus();
        if (isQuitConfirm)
        {
            Time.timeScale = 1;
            // Before leaving, LevelInfo.isBack is set and the player's nitrus data is saved.
            LevelInfo.isBack = true;
            ApplicationManager.current.dataManager.SavePlayerDataNitrus(true);
            Application.LoadLevel("LoadingUI");
        }
        else
        {
            isQuitConfirm = true;
        
            SetQuitStatus();
        }
    }
    
    ///Changes the properties on quit button
    void SetQuitStatus(){
        // Relabels the quit button for its current step. The confirm step uses the _select sprite
        // and the plain step uses BTN_quit. Both share the same pressed sprite.
        if(isQuitConfirm){
            QuitMainLabel.text = "ARE YOU SURE?".ToUpper();
            QuitConriMsg.text = "State of current level will not be saved.".ToUpper();
            
            // Set the buttons 
            QuitButton.target.spriteName = "BTN_quit_select";   
            QuitButton.normalSprite = "BTN_quit_select";
            QuitButton.pressedSprite = "BTN_quit_click";   
        
        }else{
            QuitMainLabel.text = "QUIT".ToUpper();
            QuitConriMsg.text = "Return to campaign map.".ToUpper();
            // Set the buttons 
            QuitButton.target.spriteName = "BTN_quit";   
            QuitButton.normalSprite = "BTN_quit";
            QuitButton.pressedSprite = "BTN_quit_click";   
        
        }
        
    }
     ///Changes the properties on restart button
    void SetRestartStatus(){
        // Same two-step relabelling for the restart button.
        if(isRestartConfirm){
            RestartMainLabel.text = "ARE YOU SURE?".ToUpper();
            RestartConriMsg.text = "Current progress in this level will be lost.".ToUpper();
          // Set the buttons 
            RestartButton.target.spriteName = "BTN_restart_select";   
            RestartButton.normalSprite = "BTN_restart_select";
            RestartButton.pressedSprite = "BTN_restart_click";   
        }else{
            RestartMainLabel.text = "RESTART".ToUpper();
            RestartConriMsg.text = "Restart current level.".ToUpper();
            // Set the buttons 
            RestartButton.target.spriteName = "BTN_restart";   
            RestartButton.normalSprite = "BTN_restart";
            RestartButton.pressedSprite = "BTN_restart_click";   
        }
    }

    public void UpdateWaveString(int total, int current)
    {
        // Only these three modes change the label. Any other mode leaves the previous text.
        if (GameManager2D.current.Game_Mode == GameManager2D.GameMode.NORMAL){
        
            if (ApplicationManager.current.isSmallDevice){
                // D2 pads to two digits, and the bracketed hex values are colour tags. For current
                // 3 and total 12 this reads 03/12 with the total in grey. Larger devices put the
                // total on a second line.
                waveString.text = "[FFFFFF]" + current.ToString("D2") + "/[909090]" + total.ToString("D2");
            }else{
                waveString.text = "[FFFFFF]" + current.ToString("D2")+ "\n[909090]" + total.ToString("D2");
            }
        }
        else if (GameManager2D.current.Game_Mode == GameManager2D.GameMode.DESTROY_ENEMYBASE || GameManager2D.current.Game_Mode == GameManager2D.GameMode.CO_BATTLE)
        {
            // Wave counts do not apply in these two modes, so an infinity sign is shown instead.
            waveString.text = '∞'.ToString();
        }
    }
    
    /// <summary>
    /// This method updates the nitrous variable on HUD
    /// </summary>
    public void UpdateNitrousString(int nitrous)
    {
        // The nitrous label also serves as a number store: NitrusBonus2 to 4 parse it back with
        // int.Parse, so it must hold a plain integer when they run.
        lblNitrous.text = nitrous.ToString();
    }

    /// <summary>
    /// This method updates the Coins variable on HUD
    /// </summary>
    public void UpdateCoinsString(int coins)
    {
        lblCoins.text = coins.ToString();
    }
    
    /// <summary>
    /// This method updates the hearts variable on HUD
    /// </summary>
    public void UpdateHeartsString(int hearts)
    {
        lblHearts.text = hearts.ToString();
    }

    /// <summary>
    /// Start the wave if its not started. If its started then apply the fast forward to remaining time.
    /// </summary>
    protected void StartBattle()
    {
        // The first press starts the level. Once SetFastForward has ever run, every later press
        // takes this branch, which ends the between-wave countdown early and pays coins for the
        // unused seconds.
        if (isFastForwardSet)
        {
            Debug.Log(" Is this after the first time ?");
            SetFastForwardStatus(false);
            PlayMsg.SetActive(false);
            NextWaveMsg.SetActive(false);
            game_Manager.InvokeFastForward();

            ShowNextWaveIndicator(0);
            Debug.Log(" ++++++++++++++++++++ Fast Forward ");
            // Remaining countdown, cut to whole seconds. With SetFastForward(30) at Time.time 100
            // and this press at 112.4, it gives (int)17.6 = 17, shown as +17.
            var time = (int)(fastForwardDelay - (Time.time - currentTime));
            Debug.Log(fastForwardDelay + "++++++++++++++++++++++++++++++++ " + time);
            // When the countdown has already run out, the result is 0 or negative, and no coins or
            // popup are given.
            if (time > 0)
            {
                FastForwardCoinAward.SetActive(true);
                FastForwardCoinAwardSprite.gameObject.SetActive(true);
                lblGoldCollectedWithFastForward.gameObject.SetActive(true);
                lblGoldCollectedAlpha.Reset();
                lblGoldCollectedPosition.Reset();
                lblGoldCollectedWithFastForward.text = "+" + time;
                lblGoldCollectedAlpha.Play(true);
                lblGoldCollectedPosition.Play(true);
               
                // Each remaining second is worth one unit of level currency, passed straight to
                // the game manager.
                game_Manager.SetLevelCurrency(time);
               
            }
            
            AudioManager.current.AU_IncomingWaveFsatForward();
        }
        else
        {
            Debug.Log(" Is this the first time ?");
            PlayMsg.SetActive(false);
            NextWaveMsg.SetActive(false);

            // Marks the level as running and switches the battle button and message box to their
            // normal look before the first wave is started.
            ApplicationManager.StartLevel = true;

            BattleButton.normalSprite = "BTN_play";
            BattleButton.target.spriteName = "BTN_play";
            BattleButton.gameObject.SetActive(true);
            BattleMsgGroup.SetActive(true);
            BattleReady.spriteName = "BOX_Rside";

            game_Manager.StartWave();
            AudioManager.current.AU_IncomingWave();
        }
        
        // Both branches end by clearing the countdown indicator and disabling the battle button
        // until SetFastForward offers it again.
        RemoveFastForwardIndicator();
        GameManager2D.current.PlayButtonClicked();
    }

    public void hideFastForwardCoinAward()
    {
        // Hides the popup shown by StartBattle and rewinds its tweens, so the next award plays
        // from the start.
        FastForwardCoinAward.SetActive(false);
        FastForwardCoinAwardSprite.gameObject.SetActive(false);
        lblGoldCollectedAlpha.Reset();
        lblGoldCollectedPosition.Reset();
        lblGoldCollectedWithFastForward.gameObject.SetActive(false);
        
    }

    public void ShowNextWaveIndicator(float value)
    {
        // The countdown widget is used only in DESTROY_ENEMYBASE mode. In other modes the call
        // does nothing.
        if (GameManager2D.current.Game_Mode == GameManager2D.GameMode.DESTROY_ENEMYBASE)
        {
            nextWaveIndicator.ActivateTimer((int)value, Time.time);
        }
    }

    public void ShowDifficultyFactor()
    {
        if (GameManager2D.current.Game_Mode == GameManager2D.GameMode.DESTROY_ENEMYBASE)
        {
            nextWaveIndicator.ShowDifficultyFactor();
        }
    }

    public void HideDifficultyFactor()
    {
        if (GameManager2D.current.Game_Mode == GameManager2D.GameMode.DESTROY_ENEMYBASE)
        {
            nextWaveIndicator.HideDifficultyFactor();
        }
    }

    public void ShowAvailableTime()
    {
        // Only shows the label. The text comes separately from SetAvailableTime.
        lblAvailableTime.gameObject.SetActive(true);
    }

    public void SetAvailableTime(string str)
    {
        lblAvailableTime.text = str;
    }


    /// <summary>
    /// Fast forward the game speed.
    /// </summary>
    public void SetFastForward(float value)
    {
        // Starts a between-wave countdown of value seconds. It records when and how long, swaps
        // PlayMsg for NextWaveMsg, clears any old coin popup, and re-enables the battle button so
        // the player can skip ahead.
        Debug.Log("Prepare Next Wave" + value);
        PlayMsg.SetActive(false);
        NextWaveMsg.SetActive(true);
        
        ratio = 1.0f / value;
        // From here on, StartBattle takes its fast-forward branch.
        isFastForwardSet = true;
        ShowNextWaveIndicator(value);
        
        // StartBattle compares against this timestamp, so it must be set in the same call as
        // fastForwardDelay.
        currentTime = Time.time;
        fastForwardDelay = value;
        
        lblGoldCollectedAlpha.Reset();
        lblGoldCollectedPosition.Reset();

        lblGoldCollectedWithFastForward.text = string.Empty;

        lblGoldCollectedWithFastForward.gameObject.SetActive(false);

        BattleButton.target.spriteName = "BTN_play_select";
        BattleButton.normalSprite = "BTN_play_select";
        BattleButton.gameObject.SetActive(true);
        BattleButton.isEnabled = true;

        BattleReady.spriteName = "BOX_Rside_active";
        BattleMsgGroup.SetActive(true);
    }

    private void SetFastForwardStatus(bool Enable)
    {
    }

    /// <summary>
    /// Get the Instant Wave
    /// </summary>
    /// 
    protected void FastForwadClicked()
    {
        // A shorter skip than StartBattle's: it restores the normal battle button look and
        // triggers the fast forward, without a coin award or message changes.
        SetFastForwardStatus(false);
        BattleButton.normalSprite = "BTN_play";
        BattleButton.gameObject.SetActive(true);
        BattleReady.spriteName = "BOX_Rside";
        game_Manager.InvokeFastForward();
    }

    /// <summary>
    /// Destroy the fast forward indicator
    /// </summary>
    public void RemoveFastForwardIndicator()
    {
        // A timer of 0 clears the countdown display. Unlike ShowNextWaveIndicator, this runs in
        // every game mode.
        nextWaveIndicator.ActivateTimer(0, Time.time);

        BattleButton.normalSprite = "BTN_play";
        // The battle button stays disabled until SetFastForward enables it again for the next
        // countdown.
        BattleButton.isEnabled = false;
        BattleReady.spriteName = "BOX_Rside";

        SetFastForwardStatus(false);
    }

    public void ResetCOSelection()
    {
        // Hides the active marker and selection border for every team in numTeamsAvailable.
        for (int i = 0; i < numTeamsAvailable; i++)
        {
            NGUITools.SetActive(COSkillIndicators[i].COActive.gameObject, false);
            COSkillIndicators[i].COSelectionBorder.SetActive(false);
        }
    }

    public void ResetSpecialEffects(int TeamID, ApplicationManager.HERO_TYPE type)
    {
        // Any exception in the loop, such as an index past SPIndicators or COs, is caught and only
        // its stack trace is logged. Teams after the failing one are left untouched.
        try
        {
            for (int i = 0; i < numTeamsAvailable; i++)
            {
                //get a working instance of the content
                COHudIndicator _TEMP = SPIndicators[i];

                // Every team's label box first goes back to its plain sprite, whatever its
                // selection.
                SPIndicators[i].ActiveTeam.spriteName = "BOX_Team_text";
                //if another non-selected team has been chosen
                if (_TEMP.TeamID != TeamID)
                {
                    //deselect both
                    _TEMP.isCOActivated = false;
                    // Teams other than TeamID lose both selections, and their CO face is restored.
                    // Their rig face sprite is not changed here.
                    _TEMP.isRigActivated = false;

                    SPIndicators[i].COBtnBackground.spriteName = "clickBG";
                    SPIndicators[i].COEffectFace.spriteName = COEffectBackgroundSpriteName[COs[i]];
                    SPIndicators[i].COEffectFace.color = new Color(1, 1, 1, 1);
                }
                //if this team is selected
                else if (type == ApplicationManager.HERO_TYPE.RIGG)     //rig selected
                {
                    // On the chosen team only the button of the given type is reset. A rig reset
                    // leaves that team's CO selection as it was, and a CO reset leaves its rig
                    // selection.
                    SPIndicators[i].RigBtnBackground.spriteName = "clickBG_RIG";
                    SPIndicators[i].RigEffectFace.color = new Color(1, 1, 1, 1);

                    //deactivate rigbtn
                    _TEMP.isRigActivated = false;
                }
                else            //co selected
                {
                    _TEMP.isCOActivated = false;
                    SPIndicators[i].COBtnBackground.spriteName = "clickBG";
                    SPIndicators[i].COEffectFace.color = new Color(1, 1, 1, 1);
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("Exception : " + e.StackTrace);
        }
    }

    public void UpdateTeamStatus(int teamId, bool isAlive, float responTime)
    {
        // isAlive is stored on the team's indicator, where ResetSpecialEffectsNew reads it to grey
        // out the faces of dead teams.
        COSkillIndicators[teamId].UpdateCOStatus(isAlive, responTime);
        SPIndicators[teamId].isAlive = isAlive;
    }

    /// <summary>
    /// Used to Set Interaction
    /// </summary>
    public void ResetSpecialEffects()
    {
        // Clears both selections for every team and restores button backgrounds and face sprites.
        // Face colours are not touched here, unlike in ResetSpecialEffectsNew.
        for (int i = 0; i < numTeamsAvailable; i++)
        {
            COHudIndicator _TEMP = SPIndicators[i];
            
            _TEMP.isCOActivated = false;
            _TEMP.isRigActivated = false;

            SPIndicators[i].COBtnBackground.spriteName = "clickBG";
            SPIndicators[i].COEffectFace.spriteName = COEffectBackgroundSpriteName[COs[i]];
            SPIndicators[i].RigBtnBackground.spriteName = "clickBG_RIG";
            SPIndicators[i].RigEffectFace.spriteName = RigEffectBackgroundSpriteName[Rigs[i]];
        }

        return;
    }
    
    
    public void ResetSpecialEffectsNew()
    {
        // Reset the COMMAND CENTER BUTTONS
        ResetCC_Buttons();


        // Runs after the command center buttons lose any Selected state. Each team's CO and rig
        // buttons go back to their unselected sprites.
        for (int i = 0; i < numTeamsAvailable; i++)
        {
            COHudIndicator _TEMP = SPIndicators[i];

            _TEMP.isCOActivated = false;
            _TEMP.isRigActivated = false;

            _TEMP.COBtnBackground.spriteName = "clickBG";
            _TEMP.RigBtnBackground.spriteName = "clickBG_RIG";

            _TEMP.COEffectFace.spriteName = COEffectBackgroundSpriteName[COs[i]];
            _TEMP.RigEffectFace.spriteName = RigEffectBackgroundSpriteName[Rigs[i]];
            
            // A live team's faces get full colour. A dead team's faces are tinted black with full
            // alpha.
            if(SPIndicators[i].isAlive)
			{
                _TEMP.COEffectFace.color = new Color(1,1,1,1);
                _TEMP.RigEffectFace.color = new Color(1, 1, 1, 1);
			}
			else
			{
                _TEMP.COEffectFace.color = new Color(0, 0, 0, 1);
                _TEMP.RigEffectFace.color = new Color(0, 0, 0, 1);
			}
            
            // The flag is cleared inside the loop, so with zero teams it stays as it was. After
            // the loop the game manager is told the effect buttons were reset.
            GameManager2D.current.fieldEffectActivationStatus = false;
        }
        
        
        // Send the messga
        GameManager2D.current.InformResetEffectButtons();
        return;
    }

    public void ShowGameWon()
    {
        // Shows the win button and both award labels, and marks that a game result is now on
        // screen.
        GameWonBtn.gameObject.SetActive(true);
        NGUITools.SetActive(GameWonBtn.gameObject, true);

        MissionSuccessLivesNitusAward.gameObject.SetActive(true);
        MissionSuccessVaultNitusAward.gameObject.SetActive(true);
        NotShowingGameStatus = false;
    }

    protected void HandleGameWon()
    {
        // CurrentLevel 21 is the only level that checks the game state. A win there sets
        // LevelInfo.isBigBoss, and every other case sets LevelInfo.isBack, before LoadingUI loads.
        AudioManager.current.AU_ReplayStoreContinueButtons();
            //Get the Nitrus in this mode
            if (ApplicationManager.CurrentLevel == 21)
            {

                if (GameManager2D.Game_State == GameManager2D.GameState.Won)
			    {
                    LevelInfo.isBigBoss = true;    
			    }
			    else
			    {
                    LevelInfo.isBack = true;	
			    }
		         
            }
            else
            {
                LevelInfo.isBack = true;
            }
            
            Application.LoadLevel("LoadingUI");
    }

    /// <summary>
    /// Used when all lives goes to zero.
    /// </summary>
    public void ShowGameLost()
    {
        // Shows only the lost button. The award labels stay as they are, unlike in ShowGameWon.
        NGUITools.SetActive(GameLostBtn.gameObject, true);
        NotShowingGameStatus = false;
    }
    
    public void ShowCORigSelection(int teamID)
    {
        COSkillIndicators[teamID].ShowCORigSelection();
    }

    public void HideCORigSelection()
    {
        // This loop counts to ApplicationManager.NumerOfTeamsAllowed, not numTeamsAvailable.
        // COSkillIndicators therefore needs that many entries even in a special mission with fewer
        // teams.
        for (int i = 0; i < ApplicationManager.NumerOfTeamsAllowed; ++i)
        {
            COSkillIndicators[i].HideCORigSelection();
        }
    }

    protected void SetMusicToggle()
    {
        // Acts only when the checkbox differs from the saved value, so repeated calls with the
        // same state do nothing. The new value is written back to the data manager first.
        if (ApplicationManager.current.dataManager.MusicToggle != MusicToggle.isChecked){
            // Change it and save it
            ApplicationManager.current.dataManager.MusicToggle = MusicToggle.isChecked;
            // Print the result for debug..
            Debug.Log("Music Toggle : " + ApplicationManager.current.dataManager.MusicToggle);
            // Modify the UI label
            lblMusicToggle.text = MusicToggle.isChecked ? "ON" : "OFF";
            
            // The gameplay track is restarted at volume 0.2 on every change. The AudioManager call
            // below then receives the on or off state.
            if(BackgroundMusic.current){
                // Play the background music
                BackgroundMusic.current.PlayBackgroundMusic(BackgroundMusic.AUDIO_BACKGROUND_FILES.GAME_PLAY1);
                BackgroundMusic.current.SetVolumeLevel(0.2f);
            }

            if(AudioManager.current){
                AudioManager.current.MusicOnOffHandler(MusicToggle.isChecked);
            }
        }
    }

    protected void SetSoundToggle()
    {
        // Same pattern as SetMusicToggle but for sound effects, with no background track restart.
        if (ApplicationManager.current.dataManager.SoundToggle != SoundToggle.isChecked){
            // Change it and save it
            ApplicationManager.current.dataManager.SoundToggle = SoundToggle.isChecked;
            // Print the result for debug..
            Debug.Log("Sound Toggle : " + ApplicationManager.current.dataManager.SoundToggle);
            // Modify the UI label
            lblSoundToggle.text = SoundToggle.isChecked ? "ON" : "OFF";

            if(AudioManager.current){
                AudioManager.current.SoundOnOffHandler(SoundToggle.isChecked);
            }
        }
    }
    
    public void CommandCenterAddedOnGame(int availableNitrus, Towercontrol2D _CommandCenter)
    {
        // Stores the command center and shows both attack buttons. SetButtonStrings runs before
        // the state checks so the sprite names exist when the buttons are drawn.
        CommandCenter = _CommandCenter;

        // Make the buttons Active
        NGUITools.SetActive(CommandCenterAttack1, true);
        NGUITools.SetActive(CommandCenterAttack2, true);

        // Set the button strings accordingly
        SetButtonStrings();

        if (CommandCenter != null)
        {
            // A button is Disabled when availableNitrus is below its cost. Equal counts as
            // affordable: a cost of 5 with 5 nitrus gives Normal.
            if (availableNitrus < CommandCenter.GetTimeGateNitrusCost)
                TG_ButtonState = TimeGateButtonState.Disabled;
            else
                TG_ButtonState = TimeGateButtonState.Normal;

            if (availableNitrus < CommandCenter.GetImpactDriveNitrusCost)
                ID_ButtonState = ImpactDriveButtonState.Disabled;
            else
                ID_ButtonState = ImpactDriveButtonState.Normal;

            // Both the live counter and the full length start at the command center's reload time.
            // FixedUpdate counts the live one down and uses the full one for the slider ratio.
            tg_ReloadTime = tg_ReloadTimeBase = CommandCenter.TimeGateReloadTime;
            id_ReloadTime = id_ReloadTimeBase = CommandCenter.ImpactDriveReloadTime;

            // Set the buttons 
            SetImpactDriveButton();
            SetTimeGateButton();
        }
        
    }

    public void NitrusCollectedIntoGame(int availableNitrus)
    {
        // A Waiting button is left alone while it reloads. A Disabled button is promoted to Normal
        // once the cost is met. The cost check reads CommandCenter, so a command center must be
        // present whenever a button is Disabled.
        if(TG_ButtonState != TimeGateButtonState.Waiting)
        {
            if(TG_ButtonState == TimeGateButtonState.Disabled && availableNitrus >= CommandCenter.GetTimeGateNitrusCost)
                TG_ButtonState = TimeGateButtonState.Normal;

            SetTimeGateButton();
        }
        
        if(ID_ButtonState != ImpactDriveButtonState.Waiting)
        {
            if(ID_ButtonState == ImpactDriveButtonState.Disabled && availableNitrus >= CommandCenter.GetImpactDriveNitrusCost)
                ID_ButtonState = ImpactDriveButtonState.Normal;

            SetImpactDriveButton();
        }
    }

    public void CommandCenterRemovedFromGame()
    {
        // The sliders are filled, and the buttons and sliders hidden, before the reference is
        // dropped. FixedUpdate then stops processing reloads.
        TimeGateSlider.sliderValue = 1;
        ImpactDriveSlider.sliderValue = 1;

        NGUITools.SetActive(CommandCenterAttack1, false);
        NGUITools.SetActive(CommandCenterAttack2, false);

        NGUITools.SetActive(TimeGateSlider.gameObject, false);
        NGUITools.SetActive(ImpactDriveSlider.gameObject, false);
        
        CommandCenter = null;
    }

    void FixedUpdate_TimeGate_ImpactDrive()
    {
        /*** For the FIXED UPDATE OF THE COMMAND CENTER'S BUTTONS ***/
        if (CommandCenter!= null)
        {
            // Each physics step takes fixedDeltaTime off the remaining time. The slider fills as 1
            // minus remaining over full: with a 10 s reload and 7.5 s left it shows 0.25.
            if (TG_ButtonState == TimeGateButtonState.Waiting)
            {
                tg_ReloadTime -= Time.fixedDeltaTime;

                TimeGateSlider.sliderValue = 1 - (tg_ReloadTime / tg_ReloadTimeBase);

                // The reload ends on the step where the time drops below zero, for example 0.01 to
                // -0.01. The slider is hidden and the attack button shown again.
                if (tg_ReloadTime < 0)
                {
                    // Enable the commandCenter Attack Button back
                    NGUITools.SetActive(TimeGateSlider.gameObject, false);
                    NGUITools.SetActive(CommandCenterAttack1, true);

                    // After reloading, the button comes back as Normal or Disabled depending on
                    // the current nitrus level against the cost, read from the game manager.
                    if (game_Manager.GetNitrusLevel() < CommandCenter.GetTimeGateNitrusCost)
                    {
                        TG_ButtonState = TimeGateButtonState.Disabled;
                    }
                    else
                    {
                        TG_ButtonState = TimeGateButtonState.Normal;
                    }

                    SetTimeGateButton();

                    // The counter is refilled so the next Waiting period starts from the full
                    // time.
                    tg_ReloadTime = tg_ReloadTimeBase;
                }

            }

            // The impact drive reload uses the same countdown, slider formula and end-of-reload
            // check as the time gate.
            if (ID_ButtonState == ImpactDriveButtonState.Waiting)
            {
                id_ReloadTime -= Time.fixedDeltaTime;

                ImpactDriveSlider.sliderValue = 1 - (id_ReloadTime / id_ReloadTimeBase);

                if (id_ReloadTime < 0)
                {
                    // Enable the commandCenter Attack Button back
                    NGUITools.SetActive(ImpactDriveSlider.gameObject, false);
                    NGUITools.SetActive(CommandCenterAttack2, true);

                    if (game_Manager.GetNitrusLevel() < CommandCenter.GetImpactDriveNitrusCost)
                    {
                        ID_ButtonState = ImpactDriveButtonState.Disabled;
                    }
                    else
                    {
                        ID_ButtonState = ImpactDriveButtonState.Normal;
                    }

                    SetImpactDriveButton();

                    id_ReloadTime = id_ReloadTimeBase;
                }

            }
        }
    }

    void StartState_TimeGate_ImpactDrive()
    {
        // Both sliders start full at level start. CCTimeGateAttackMaded and
        // CCImpactDriveAttackMaded also set them to 1 before a reload begins.
        TimeGateSlider.sliderValue = 1;
        ImpactDriveSlider.sliderValue = 1;
    }

    protected void CCTimeGateAttack()
    {
        // Only one command center attack can be selected at a time, so a selected impact drive is
        // cancelled first.
        if (ID_ButtonState == ImpactDriveButtonState.Selected)
        {
            ID_ButtonState = ImpactDriveButtonState.Normal;
            game_Manager.CCImpackDriveAttackCancel();
            SetImpactDriveButton();
        }

        // A second click on a selected time gate cancels it. A Normal button becomes Selected.
        // Disabled and Waiting buttons do not change, but the tower HUD is still cleared and the
        // click sound played.
        if (TG_ButtonState == TimeGateButtonState.Selected)
        {
            TG_ButtonState = TimeGateButtonState.Normal;
            game_Manager.CCTimeGateAttackCancel();
            SetTimeGateButton();
        }
        else if(TG_ButtonState == TimeGateButtonState.Normal)
        {
            // The reset runs before the state becomes Selected. Its ResetCC_Buttons call would
            // otherwise turn the new selection straight back to Normal.
            ResetSpecialEffectsNew();

			TG_ButtonState = TimeGateButtonState.Selected;
			game_Manager.CCTimeGateAttack();
			SetTimeGateButton();
        }
        
            game_Manager.ClearTowerHUD();
            AudioManager.current.AU_AttackButtonsOnHUD();
    }

    protected void CCImpackDriveAttack()
    {
        // Mirror of CCTimeGateAttack for the impact drive. Cancelling either button here also
        // reports TimeGateAttackCancelledForTutorial, and selecting the impact drive reports
        // TimeGateAttackSelectedForTutorial.
        if(TG_ButtonState == TimeGateButtonState.Selected)
        {
            TG_ButtonState = TimeGateButtonState.Normal;
            game_Manager.CCTimeGateAttackCancel();
            GameManager2D.current.TimeGateAttackCancelledForTutorial();
            SetTimeGateButton();
        }

        if(ID_ButtonState == ImpactDriveButtonState.Selected)
        {
            ID_ButtonState = ImpactDriveButtonState.Normal;
            game_Manager.CCImpackDriveAttackCancel();
            GameManager2D.current.TimeGateAttackCancelledForTutorial();
            SetImpactDriveButton();
        }
        else if(ID_ButtonState == ImpactDriveButtonState.Normal)
		{
			ResetSpecialEffectsNew();

			ID_ButtonState = ImpactDriveButtonState.Selected;
			game_Manager.CCImpackDriveAttack();
			GameManager2D.current.TimeGateAttackSelectedForTutorial();
			SetImpactDriveButton();
		}

            game_Manager.ClearTowerHUD();
            AudioManager.current.AU_AttackButtonsOnHUD();
    }

    void SetTimeGateButton()
    {
        // Sets collider, sprite and background from the state. Disabled and Waiting switch the
        // collider off so clicks are ignored. Selected keeps it on so a second click can cancel.
        if(TG_ButtonState == TimeGateButtonState.Disabled)
        {
            CommandCenterTimeGateSprite.collider.enabled = false;
            CommandCenterTimeGateSprite.spriteName = button_1_disabled;
            TimeGateBackground.spriteName = "BTN_Bgr_Locked";
        }

        // Waiting also gives the slider's foreground the locked sprite, since the slider replaces
        // the button during the reload.
        if(TG_ButtonState == TimeGateButtonState.Waiting)
        {
            CommandCenterTimeGateSprite.collider.enabled = false;
            CommandCenterTimeGateSprite.spriteName = button_1_disabled;
            TimeGateBackground.spriteName = "BTN_Bgr_Locked";
            TimeGateSliderForground.spriteName = button_1_disabled;
        }

        if(TG_ButtonState == TimeGateButtonState.Normal)
        {
            CommandCenterTimeGateSprite.collider.enabled = true;
            CommandCenterTimeGateSprite.spriteName = button_1_normal;
            TimeGateBackground.spriteName = "BTN_Bgr_Normal";
        }

        // Selected reuses the locked icon but on the selected background, so it looks different
        // from both Normal and Disabled.
        if(TG_ButtonState == TimeGateButtonState.Selected)
        {
            CommandCenterTimeGateSprite.collider.enabled = true;
            CommandCenterTimeGateSprite.spriteName = button_1_disabled;
            TimeGateBackground.spriteName = "BTN_Bgr_Selected";
        }

        // The cost label is refreshed only while a command center exists. Otherwise it keeps its
        // last text.
        if (CommandCenter != null)
        {
            lblTimeGateNitrusValue.text = CommandCenter.GetTimeGateNitrusCost.ToString();
        }
        
    }

    void SetImpactDriveButton()
    {
        // Same state-to-look mapping as SetTimeGateButton, using the second button's sprites and
        // labels.
        if (ID_ButtonState == ImpactDriveButtonState.Disabled)
        {
            CommandCenterImpactDriveSprite.collider.enabled = false;
            CommandCenterImpactDriveSprite.spriteName = button_2_disabled;
            ImpactDriveBackground.spriteName = "BTN_Bgr_Locked";
        }

        if (ID_ButtonState == ImpactDriveButtonState.Waiting)
        {
            CommandCenterImpactDriveSprite.collider.enabled = false;
            CommandCenterImpactDriveSprite.spriteName = button_2_disabled;
            ImpactDriveBackground.spriteName = "BTN_Bgr_Locked";
            ImpactDriveSliderForground.spriteName = button_2_disabled;
        }

        if (ID_ButtonState == ImpactDriveButtonState.Normal)
        {
            CommandCenterImpactDriveSprite.collider.enabled = true;
            CommandCenterImpactDriveSprite.spriteName = button_2_normal;
            ImpactDriveBackground.spriteName = "BTN_Bgr_Normal";
        }

        if (ID_ButtonState == ImpactDriveButtonState.Selected)
        {
            CommandCenterImpactDriveSprite.collider.enabled = true;
            CommandCenterImpactDriveSprite.spriteName = button_2_disabled;
            ImpactDriveBackground.spriteName = "BTN_Bgr_Selected";
        }

        if (CommandCenter != null)
        {
            lblImpactDriveNitrusVal.text = CommandCenter.GetImpactDriveNitrusCost.ToString();
        }
        
    }

    public void CCTimeGateAttackMaded()
    {
        // Called once the time gate attack has been made. The button enters Waiting, is swapped
        // for a full slider that FixedUpdate drains, and is redrawn locked.
        TG_ButtonState = TimeGateButtonState.Waiting;
        TimeGateSlider.sliderValue = 1;
        NGUITools.SetActive(CommandCenterAttack1, false);
        NGUITools.SetActive(TimeGateSlider.gameObject, true);
        SetTimeGateButton();

        // Unless it is reloading, the impact drive button is re-checked against the current
        // nitrus. This also clears any Selected state it had.
        if(ID_ButtonState != ImpactDriveButtonState.Waiting)
        {
            if (game_Manager.GetNitrusLevel() >= CommandCenter.GetImpactDriveNitrusCost)
            {
                ID_ButtonState = ImpactDriveButtonState.Normal;
            }
            else
            {
                ID_ButtonState = ImpactDriveButtonState.Disabled;
            }

            SetImpactDriveButton();
        }


        // The deploy sound follows the same healing check that SetButtonStrings uses to label this
        // button.
        if (GameManager2D.current.Control_HEALING_available)
        {
            AudioManager.current.AU_HealingDeploy_CC();
        }
        else
        {
            AudioManager.current.AU_TimeGateDeploy_CC();
        }
    }

    public void CCImpactDriveAttackMaded()
    {
        // Mirror of CCTimeGateAttackMaded for the impact drive. The time gate sound plays when
        // impact drive is not available, matching the TIME GATE label SetButtonStrings gives this
        // button then.
        ID_ButtonState = ImpactDriveButtonState.Waiting;
        ImpactDriveSlider.sliderValue = 1;
        NGUITools.SetActive(CommandCenterAttack2, false);
        NGUITools.SetActive(ImpactDriveSlider.gameObject, true);
        SetImpactDriveButton();

        if(TG_ButtonState != TimeGateButtonState.Waiting)
        {
            if (game_Manager.GetNitrusLevel() >= CommandCenter.GetTimeGateNitrusCost)
            {
                TG_ButtonState = TimeGateButtonState.Normal;
            }
            else
            {
                TG_ButtonState = TimeGateButtonState.Disabled;
            }

            SetTimeGateButton();
        }

        if (GameManager2D.current.Control_IMPACTDRIVE_available)
        {
            AudioManager.current.AU_ImpactDriveDeploy_CC();
        }
        else
        {
            AudioManager.current.AU_TimeGateDeploy_CC();
        }
    }

    public void CommandCenterUpdated(int availableNitrus)
    {
        
            // Make the buttons Active
            NGUITools.SetActive(CommandCenterAttack1, true);
            NGUITools.SetActive(CommandCenterAttack2, true);

            if (availableNitrus < CommandCenter.GetTimeGateNitrusCost)
                TG_ButtonState = TimeGateButtonState.Disabled;
            else
                TG_ButtonState = TimeGateButtonState.Normal;

            if (availableNitrus < CommandCenter.GetImpactDriveNitrusCost)
                ID_ButtonState = ImpactDriveButtonState.Disabled;
            else
                ID_ButtonState = ImpactDriveButtonState.Normal;

            // Both counters restart at full, so a reload in progress when this is called is
            // dropped rather than resumed.
            tg_ReloadTime = tg_ReloadTimeBase = CommandCenter.TimeGateReloadTime;
            id_ReloadTime = id_ReloadTimeBase = CommandCenter.ImpactDriveReloadTime;

            // Set the buttons 
            SetImpactDriveButton();
            SetTimeGateButton();

            TimeGateSlider.sliderValue = 1;
            ImpactDriveSlider.sliderValue = 1;

            NGUITools.SetActive(TimeGateSlider.gameObject, false);
            NGUITools.SetActive(ImpactDriveSlider.gameObject, false);
        
    }

    void SetButtonStrings()
    {
        // Button 1 shows the repair sprites and title when healing is available, and the freeze
        // sprites and TIME GATE title otherwise.
        if (GameManager2D.current.Control_HEALING_available)
        {
            button_1_normal = "BTN_Heal";
            button_1_disabled = "BTN_Heal_locked";
            TimeGateTitle.text = "REPAIR";
            TimeGateTitleSlider.text = "REPAIR";
        }
        else
        {
            button_1_normal = "BTN_CommandCenter_L2_Freeze";
            button_1_disabled = "BTN_CommandCenter_L2_Freeze_Locked";
            TimeGateTitle.text = "TIME GATE";
            TimeGateTitleSlider.text = "TIME GATE";
        }

        // Button 2 shows IMPACT DRIVE when it is available. Otherwise it falls back to the same
        // freeze sprites and TIME GATE title as button 1.
        if(GameManager2D.current.Control_IMPACTDRIVE_available)
        {
            button_2_normal = "BTN_CommandCenter_L2_NitrusHail";
            button_2_disabled = "BTN_CommandCenter_L2_NitrusHail_Locked";
            ImpactDriveTitle.text = "IMPACT DRIVE";
            ImpactDriveTitleSlider.text = "IMPACT DRIVE";
        }
        else
        {
            button_2_normal = "BTN_CommandCenter_L2_Freeze";
            button_2_disabled = "BTN_CommandCenter_L2_Freeze_Locked";
            ImpactDriveTitle.text = "TIME GATE";
            ImpactDriveTitleSlider.text = "TIME GATE";
        }
    }

    public void ResetCC_Buttons()
    {
        // Only a Selected button is touched. Normal, Disabled and Waiting buttons keep their state
        // and look.
        if (ID_ButtonState == ImpactDriveButtonState.Selected)
        {
            ID_ButtonState = ImpactDriveButtonState.Normal;
            SetImpactDriveButton();
        }

        if (TG_ButtonState == TimeGateButtonState.Selected)
        {
            TG_ButtonState = TimeGateButtonState.Normal;
            SetTimeGateButton();
        }
    }

    public void StartTweenNitrusIndicator()
    {
        // The popup shows +1 per collection, or +2 while the nitrus doubler is on.
        int value_ = 1;
        if (GameManager2D.current.isNitrusDoublerOn)
        {
            value_ = value_ * 2;
        }
        // Both tweens are rewound before playing, so rapid collections restart the popup rather
        // than stack it.
        NitrusAmountAnimator.GetComponent<UILabel>().text = "+" + value_;
        NitrusAmountAnimator.GetComponent<TweenPosition>().Reset();
        NitrusAmountAnimator.GetComponent<TweenAlpha>().Reset();
        NitrusAmountAnimator.GetComponent<TweenPosition>().Play(true);
        NitrusAmountAnimator.GetComponent<TweenAlpha>().Play(true);

        NitrusIndicator.StartTweening();
    }

    public void SelectGroundUnits()
    {
        // selectLandHidden starts true, so this does nothing until DisplayGroundUnitGroupSelection
        // has revealed the button.
        if (!selectLandHidden)
        {
            GrpSelect_Land.spriteName = "GrpSelect_Land_selected";
            GameManager2D.current.SelectGroundUnits();
            AudioManager.current.AU_SelectUnits();
        }
    }

    public void UnSelectGroundUnits()
    {
        if (!selectLandHidden)
        {
            // Returns the land button to its normal sprite only while it is revealed. A locked
            // button keeps its locked sprite.
            GrpSelect_Land.spriteName = "GrpSelect_Land_normal";
        }
    }

    public void SelectFlyingUnits()
    {
        if (!selectAirHidden)
        {
            GrpSelect_Air.spriteName = "GrpSelect_Air_selected";
            GameManager2D.current.SelectFlyingUnits();
            AudioManager.current.AU_SelectUnits();
        }
    }

    public void UnSelectFlyingUnits()
    {
        if (!selectAirHidden)
        {
            GrpSelect_Air.spriteName = "GrpSelect_Air_normal";
        }
    }

    public void SelectRigs()
    {
        // The rigs button has no hidden flag and always selects.
        GrpSelect_Rigs.spriteName = "GrpSelect_Rigs_selected";
        GameManager2D.current.SelectRigs();
        AudioManager.current.AU_SelectUnits();
    }

    public void UnSelectRigs()
    {
        GrpSelect_Rigs.spriteName = "GrpSelect_Rigs_normal";
    }

    /// <summary>
    /// Both group buttons start hidden. The Display* methods reveal them and the DisableSelect*
    /// methods hide and lock them again.
    /// </summary>
    bool selectLandHidden = true;
    bool selectAirHidden = true;

    public void DisplayGroundUnitGroupSelection()
    {
        if (selectLandHidden)
        {
            // Only the first reveal changes the sprite. Later calls while revealed leave a
            // selected sprite in place.
            selectLandHidden = false;
            GrpSelect_Land.spriteName = "GrpSelect_Land_normal";
        }
    }

    public void DisplayAirUnitGroupSelection()
    {
        if (selectAirHidden)
        {
            selectAirHidden = false;
            GrpSelect_Air.spriteName = "GrpSelect_Air_normal";
        }
    }

    public void DisableSelectGroundUnits()
    {
        // Locking sets the flag first, so the select and unselect methods ignore this button until
        // it is revealed again.
        selectLandHidden = true;
        GrpSelect_Land.spriteName = "GrpSelect_Land_locked";
    }

    public void DisableSelectFlyingUnits()
    {
        selectAirHidden = true;
        GrpSelect_Air.spriteName = "GrpSelect_Air_locked";
    }

    public void SetMissionSuccessStar(string awardedStar)
    {
        // The star controller must be on MissionSuccessStars. Only the three exact strings in the
        // cases below play an animation, and any other value does nothing.
        StarAnimContoller star_anim = MissionSuccessStars.GetComponent<StarAnimContoller>();
        switch (awardedStar)
        {           
            case "Bronse":
                star_anim.playBronzeAnim();
                break;
            case "Silver":
                star_anim.playSilverAnim();
                break;
            case "Gold":
                star_anim.playGoldAnim();
                break;
        }
    }

    public void SetMissionFailStar(string awardedStar)
    {
        // The argument is used directly as the sprite name.
        MissionFailStars.spriteName = awardedStar;
    }

    public void OpenStore()
    {
        AudioManager.current.AU_ReplayStoreContinueButtons();
        // Like the other exits, this sets a static LevelInfo flag and then loads LoadingUI.
        LevelInfo.isStore = true;
        Application.LoadLevel("LoadingUI");
    }

    public void RestartLevel()
    {
        AudioManager.current.AU_ReplayStoreContinueButtons();

        // Same Level_#22 handling as Settings_RestartLevel, but with no confirmation step.
        if (Application.loadedLevelName == "Level_#22")// for co battle
        {
            ApplicationManager.CurrentLevel = 20;
            LevelInfo.LevelID = 21;

        }
        Application.LoadLevel("LoadingUI");
    }

    public void NitrusBonus1()
    {
        // The first of four steps. NitrusBonus1 to 4 each write one line and point the label
        // tween's finish callback at the next step, and step 4 points back to step 1, so the lines
        // loop.
        string plus = game_Manager.NitrusCollectedInLevel > 0 ? "+" : string.Empty;
        MissionSuccessLivesNitusAward.text = "NITRUS COLLECTED IN GAME : " + plus + game_Manager.NitrusCollectedInLevel + " NITRUS";
        Debug.Log(MissionSuccessLivesNitusAward.text);

        MissionSuccessVaultNitusAward.gameObject.SetActive(true);
        MissionSuccessVaultNitusAward.text = string.Empty;

        TweenAlpha ta0 = MissionSuccessLivesNitusAward.GetComponent<TweenAlpha>();
        TweenAlpha ta1 = MissionSuccessVaultNitusAward.GetComponent<TweenAlpha>();
        // callWhenFinished holds a method name, so the NitrusBonus methods must keep their exact
        // names for the chain to continue.
        ta0.callWhenFinished = "NitrusBonus2";
        ta0.Reset();

        ta1.Reset();
        // Only the second label's tween is restarted here. The first label's tween is rewound.
        ta1.Play(true);
    }

    public void NitrusBonus2()
    {
        string plus = game_Manager.NoLivesLostNitrusBonus > 0 ? "+" : string.Empty;
        MissionSuccessLivesNitusAward.text = "NO LIVES LOST BONUS : " + plus + game_Manager.NoLivesLostNitrusBonus + " NITRUS";
        Debug.Log(MissionSuccessLivesNitusAward.text);

        
        // On the first pass this bonus is added to the number shown in lblNitrous. For example, 40
        // plus a bonus of 10 shows 50.
        if (isFirstBonus)
        {
            int nitrus = int.Parse(lblNitrous.text);
            nitrus += game_Manager.NoLivesLostNitrusBonus;
            lblNitrous.text = nitrus.ToString();
        }

        MissionSuccessVaultNitusAward.gameObject.SetActive(true);
        // The second label carries the rule behind the bonus shown in the first label.
        MissionSuccessVaultNitusAward.text = "FINISH WITH 20 HEARTS (1 TIME AWARD)";

        TweenAlpha ta0 = MissionSuccessLivesNitusAward.GetComponent<TweenAlpha>();
        TweenAlpha ta1 = MissionSuccessVaultNitusAward.GetComponent<TweenAlpha>();
        ta0.callWhenFinished = "NitrusBonus3";
        ta0.Reset();

        ta1.Reset();
        ta1.Play(true);
    }

    public void NitrusBonus3()
    {
        string plus = game_Manager.StarNitrusBonus > 0 ? "+" : string.Empty;
        MissionSuccessLivesNitusAward.text = "STARS BONUS : " + plus + game_Manager.StarNitrusBonus  + " NITRUS";
        Debug.Log(MissionSuccessLivesNitusAward.text);

        
        if (isFirstBonus)
        {
            int nitrus = int.Parse(lblNitrous.text);
            nitrus += game_Manager.StarNitrusBonus;
            lblNitrous.text = nitrus.ToString();
        }

        MissionSuccessVaultNitusAward.gameObject.SetActive(true);
        MissionSuccessVaultNitusAward.text = "5 NITRUS PER STAR (1 TIME AWARD)";
        

        TweenAlpha ta0 = MissionSuccessLivesNitusAward.GetComponent<TweenAlpha>();
        TweenAlpha ta1 = MissionSuccessVaultNitusAward.GetComponent<TweenAlpha>();
        // Continues the chain to the vault step. On the first pass the star bonus has just been
        // added to the shown total as well.
        ta0.callWhenFinished = "NitrusBonus4";
        ta0.Reset();

        ta1.Reset();
        ta1.Play(true);
    }

    public void NitrusBonus4()
    {
        string plus = game_Manager.VaultNitrusBonus > 0 ? "+" : string.Empty;
        MissionSuccessLivesNitusAward.text = "VAULT BONUS  : " + plus +  game_Manager.VaultNitrusBonus + " NITRUS";
        Debug.Log(MissionSuccessLivesNitusAward.text);

        
        if (isFirstBonus)
        {
            int nitrus = int.Parse(lblNitrous.text);
            nitrus += game_Manager.VaultNitrusBonus;
            lblNitrous.text = nitrus.ToString();
            // Clearing the flag here stops later passes from adding to the nitrus label again. For
            // example, 40 becomes 50, then 65, then 68 once, and stays at 68.
            isFirstBonus = false;
        }

        MissionSuccessVaultNitusAward.gameObject.SetActive(true);
        MissionSuccessVaultNitusAward.text = "1 NITRUS PER 1000 COINS";        

        TweenAlpha ta0 = MissionSuccessLivesNitusAward.GetComponent<TweenAlpha>();
        TweenAlpha ta1 = MissionSuccessVaultNitusAward.GetComponent<TweenAlpha>();

        // Closing the loop: when this label's tween finishes, NitrusBonus1 runs again.
        ta0.callWhenFinished = "NitrusBonus1";
        ta0.Reset();

        ta1.Reset();
        ta1.Play(true);
    }

    void OnDestroy()
    {
        // Drops the component's references when it is destroyed. Static fields such as COs and
        // Rigs are not touched and keep their values.
        SettingsGroup = null;
        gameManager = null;
        Btn_PauseDisable = null;
        BattleMsgGroup = null;
        PropertiesGroup = null;
        CreepPropertGroup = null;
        TowerPropertyGroup = null;
        PlayerPropertyGroup = null;
        TowerPropertyGroupCommandCenter = null;
        AltPropertyGroup = null;
        AltPropertyGroupCommandCenter = null;
        FieldEffectPropertiesGroup = null;
        TeamSpecialEffects = null;
        ActiveCOs = null;
        waveString = null;
        lblHearts = null;
        lblCoins = null;
        lblNitrous = null;
        QuitConriMsg = null;
        QuitMainLabel = null;
        RestartConriMsg = null;
        RestartMainLabel = null;
        lblMusicToggle = null;
        lblSoundToggle = null;
        FastForward = null;
        RestartButton = null;
        QuitButton = null;
        BattleButton = null;
        COBtns = null;
        RIGBtns = null;
        BattleReady = null;
        SPIndicators = null;
        COSkillIndicators = null;
        GameWonBtn = null;
        GameLostBtn = null;
        SoundToggle = null;
        MusicToggle = null;
        OptionsCloseBack = null;
        lblEnemyBaseValnurableMsg = null;
        NitrusIndicator = null;
        NitrusAmountAnimator = null;
        game_Manager = null;
        fastForwardCogs = null;
        creepProperty = null;
        playerProperty = null;
        towerProperty = null;
        towerPropertyCommandCenter = null;
        effectProperty = null;
        button_1_normal = null;
        button_1_disabled = null;
        button_2_normal = null;
        button_2_disabled = null;
        RightGroup = null;
        rightGroupTween = null;
        LeftGroup = null;
        leftGroupTween = null;
        
        TimeGateSlider = null;
        ImpactDriveSlider = null;
        TimeGateSliderForground = null;
        ImpactDriveSliderForground = null;
        CommandCenter = null;
        TimeGateTitle = null;
        ImpactDriveTitle = null;
        lblAvailableTime = null;
        TimeGateTitleSlider = null;
        ImpactDriveTitleSlider = null;

        CommandCenterAttack1 = null;
        CommandCenterAttack2 = null;
        CommandCenterTimeGateSprite = null;
        CommandCenterImpactDriveSprite = null;
        TimeGateBackground = null;
        ImpactDriveBackground = null;
        lblImpactDriveNitrusVal = null;
        lblTimeGateNitrusValue = null;
        
        nextWaveIndicator = null;

        NextWaveMsg = null;
        lblGoldCollectedWithFastForward = null;
        FastForwardCoinAward = null;
        FastForwardCoinAwardSprite = null;
        lblGoldCollectedAlpha = null;
        lblGoldCollectedPosition = null;
        MissionSuccessLivesNitusAward = null;
        MissionSuccessVaultNitusAward = null;
        GrpSelect_Land = null;
        GrpSelect_Air = null;
        GrpSelect_Rigs = null;
        MissionSuccessStars = null;
        MissionFailStars = null;


        newCreepSpriteRenderer = null;
        newCreepInfoIcons = null;
        TowerHUDRaycastRestriction = null;
        NitrusDestination  = null;
        _TowerHUD2D = null;
    }



    // NEW CREEP INFO ICON
    public SpriteRenderer newCreepSpriteRenderer;
    /// <summary>
    /// Next free slot in newCreepInfoIcons. It only increases, so callers must not ask for more
    /// icons than the array holds.
    /// </summary>
    public int newCreepIconIdx = 0;
    int newCreepInfoIDX = -1;


    public void ShowNewCreepInfoIcon(int creepID, int slotID)
    {
        // The slot's NewCreepInfo receives the creep id before the icon is shown, and a popup
        // sound marks each new icon.
        NewCreepInfo creepInf = newCreepInfoIcons[newCreepIconIdx].GetComponent<NewCreepInfo>();
        creepInf.NewCreepID = creepID;
        newCreepInfoIcons[newCreepIconIdx].SetActive(true);
        newCreepIconIdx++;
        AudioManager.current.AU_PopUpNotification();
    }

    public GameObject[] newCreepInfoIcons;


    public GameUnitInfoHandler unitsInfoHandler;

    public TowerHUD2D _TowerHUD2D;

    public void StopShowingTowerInformationAtBottom()
    {
        // Each info method does nothing when no unitsInfoHandler is assigned.
        if (unitsInfoHandler!= null)
        {
            unitsInfoHandler.StopShowingInformation();
        }
    }

    public void ShowTowerInfo(Tower2DFixed selectedTower)
    {
        if (unitsInfoHandler != null)
        {
            // Any information already showing is stopped before the new selection is passed on, so
            // only one unit's details are shown at a time.
            unitsInfoHandler.StopShowingInformation();
            unitsInfoHandler.TowerSelected(selectedTower);
        }
    }

    public void ShowTeamInfo(RigBase2D selectedRig)
    {
        if (unitsInfoHandler != null)
        {
            unitsInfoHandler.StopShowingInformation();
            unitsInfoHandler.TeamSelected(selectedRig);
        }
    }

    public void ShowCreepInfo(CreepAI2DBase selectedCreep)
    {
        if (unitsInfoHandler != null)
        {
            unitsInfoHandler.StopShowingInformation();
            unitsInfoHandler.CreepSelected(selectedCreep);
        }
    }

    #region HUD BARRIER CODE BLOCK
    public void EnableAllHUD_Barriers()
    {
        // Activates the team widgets for indices below the allowed team count. With 2 teams
        // allowed, indices 0 and 1 are switched on and index 2 is skipped.
        var no_of_teams_allowed = ApplicationManager.NumerOfTeamsAllowed;

        for (int i = 0; i < 3; ++i)
        {
            // The upper bound of 3 is fixed, so at most three team slots are handled no matter how
            // many entries the arrays have.
            if(i >= no_of_teams_allowed)
                continue;

            if (!TeamSpecialEffects[i].activeSelf)
            {
                TeamSpecialEffects[i].SetActive(true);
            }

            if (!ActiveCOs[i].activeSelf)
            {
                ActiveCOs[i].SetActive(true);
            }
        }
    }

    public void DisableAllHUD_Barriers()
    {
        var no_of_teams_allowed = ApplicationManager.NumerOfTeamsAllowed;

        // Walks slots 3, 2, 1 and deactivates those above the allowed count. With 1 team allowed,
        // array indices 2 and 1 are switched off, so both arrays need three entries whenever fewer
        // than three teams are allowed.
        for (int i = 3; i > 0 ; --i)
        {
            if(i <= no_of_teams_allowed)
                continue;

            if (TeamSpecialEffects[i - 1].activeSelf)
            {
                TeamSpecialEffects[i - 1].SetActive(false);
            }

            if (ActiveCOs[i - 1].activeSelf)
            {
                ActiveCOs[i - 1].SetActive(false);
            }
        }
    }
    #endregion HUD BARRIER CODE BLOCK


}
