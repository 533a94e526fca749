/*
 * Runs one level scene as a Unity singleton. Awake publishes itself through the static current
 * field, builds the creep and tower registries and loads the map background. Start then picks the
 * mobile or normal HUD, seeds gold, hearts, nitrous and per-team experience from
 * ApplicationManager and DataManager, and clears ApplicationManager.StartLevel. Player taps arrive
 * through the UserClicked_* handlers, which either spend an armed action (a loaded CO or rig field
 * effect, a time gate or an impact drive) or change the current selection; ResetInterface is the
 * shared exit that disarms those flags and clears selections. StartWave does nothing until
 * StartLevel is set again; it fetches the WaveManager and stamps the start time that FixedUpdate's
 * CO-battle countdown reads. Hearts, enemy counts, the timer and base destruction lead to
 * GameModeNormal or GameMode_DestroyEnemyBaseBattle, which grade the result, pay nitrous bonuses,
 * write back achievement totals and experience, freeze time and save.
 */
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

/// <summary>
/// Most input handlers and event hooks are virtual, and several are empty here, so a scene-specific
/// subclass can override them while the registries, selection state and end-of-game logic stay
/// shared.
/// </summary>
public class GameManager2D : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and set to null at the end of OnDestroy. Other scripts reach the manager
    /// through it, and FlagDethScout and its siblings also route through it, so it is null before
    /// this scene's Awake and after the manager is destroyed.
    /// </summary>
    public static GameManager2D current;
    /// <summary>
    /// Static, so it outlives the scene instance; StartWave sets New, and the two end-of-game
    /// methods set Won or Lost.
    /// </summary>
    public static GameState Game_State;
    /// <summary>
    /// Creeps currently in play, keyed by creep ID. Its Count is compared against the per-level cap
    /// in CanCreepAddedToLevel, and both AddCreepToGame overloads need unique IDs because
    /// Dictionary.Add throws on a repeated key.
    /// </summary>
    protected Dictionary<string, CreepAI2DBase> creepsInPlay;
    /// <summary>
    /// For each tower ID, the summed weight of creeps locked onto that tower. An entry is created
    /// at 0 in TowerAddedToGame and removed in TowerRemovedFromGame, and CreepLockedOffTower never
    /// leaves it below 0.
    /// </summary>
    protected Dictionary<string, int> towerWeights;
    /// <summary>
    /// Towers keyed by the same IDs as towerWeights. New-creep broadcasts, the control-down sparks
    /// and the sell/destroy check for group movement all iterate its values.
    /// </summary>
    protected Dictionary<string, Tower2D> towersInPlay;
    /// <summary>
    /// Cyborg towers only receive the new-creep broadcast; a List allows the same tower to be added
    /// twice, and Remove takes out one occurrence per call.
    /// </summary>
    protected List<CyborgTowerBase> cyborgTowersInPlay;
    /// <summary>
    /// While true, UserClicked_GameUnits and UserClicked_Path ignore the tap. UserClicked_TowerBase
    /// skips its armed actions and falls through to the base's own click, and UserClicked_OnMap
    /// checks it only for the guard-range and rig branches.
    /// </summary>
    public bool HUDClicked = false;
    protected bool flagClickedByTowerUD = false; // flag indicates for ground units flag movement in game. if true, a GUI Object is clicked on Tower.
    protected bool unitsOrRigSelected = false;  // to check whether selection effect was applied on any units or rigs.
    /// <summary>
    /// Running total changed by signed deltas through UnitsCounting; Inform_TowerGetDestroyed
    /// subtracts 1 when a unit-producing tower goes down.
    /// </summary>
    public int unitsCount = 0;
    protected int enemyTowersCount = 0;
    /// <summary>
    /// Rig chosen by tapping a ground unit with a CO inside. ResetInterface unselects and clears
    /// it, and UserClicked_Path moves it only while moveRigByHUDClickOn is also true.
    /// </summary>
    protected RigBase2D currentlySelectedRig = null;
    public GameObject rigMoveToPositionIndicatorPrefab;
    /// <summary>
    /// -1 means no team is loaded. The Inform* effect methods skip their work while it is -1, and
    /// the field-effect calls pass it straight to TeamManager2D.
    /// </summary>
    protected int loadedTeamIndex = -1;
    /// <summary>
    /// ProcessRigEffectApplications treats 0 as the CO effect and 1 as the rig effect; any other
    /// value, including the initial -1, applies nothing and returns false.
    /// </summary>
    protected int loadedEffectIndex = -1;
    /// <summary>
    /// Start overwrites this default with the main camera's size before any zoom, and
    /// GetOriginalOtherSizeForLayering hands that first value out for later comparison.
    /// </summary>
    protected float originalOthoSize = 6.0f;

    /// <summary>
    /// GetCurrentHUDReferenceCamera returns one of these two cameras, chosen by the same
    /// isSmallDevice check that decides which HUD holder survives.
    /// </summary>
    public Camera hud_NormalCameraRef;
    public Camera hud_MobileCameraRef;
    /// <summary>
    /// Start and HandleHUD_visibility activate one holder and destroy the other, so after Start
    /// only the holder matching the device size still exists.
    /// </summary>
    public GameObject HUD_NormalHoder;
    public GameObject HUD_MobileHolder;
    public GameObject HUD_Controller;
    public GameObject HUD_ControllerMobile;

    /// <summary>
    /// Assigned in Start from whichever HUD controller is kept. Calls that can arrive before Start
    /// null-check it; the barrier, zoom and raycast helpers look the controller up directly
    /// instead.
    /// </summary>
    protected HUDUIController hudController = null;
    /// <summary>
    /// Stays null until StartWave finds a WaveManager on this GameObject, so until then
    /// GetCreepMakerByID returns null and InvokeFastForward does nothing.
    /// </summary>
    protected WaveManager waveManager = null;
    protected int coins = 0;
    protected int hearts = 0;
    /// <summary>
    /// Nitrous available in this level. ShowAvailableNitrus seeds it from the slot's saved value,
    /// and SetNitrousLevel adds signed deltas such as negative attack costs.
    /// </summary>
    protected int Nitrous = 0;
    /// <summary>
    /// Only deltas passed to SetNitrousLevel with fromCommandCenter true accumulate here; the
    /// end-of-game events report it as NitrusCollectedInLevel.
    /// </summary>
    protected int nitrousCollectedCount = 0;
    /// <summary>
    /// Countdown length in seconds for CO_BATTLE mode. A value of 0 or less disables the timer in
    /// FixedUpdate.
    /// </summary>
    public float GameMode_Time_Limit = 1800f;
    /// <summary>
    /// Passed to the HUD by the parameterless ShowNextWaveIndicator overload.
    /// </summary>
    public float InfiniteWaveGenerationDelay = 15f;
    /// <summary>
    /// Time.time when StartWave first ran after Start or after a finished game; FixedUpdate
    /// subtracts it to get the elapsed battle time.
    /// </summary>
    protected float gameStartTime = 0.0f;
    protected float elapsedTime = 0.0f;
    protected float AvailableTime = 0.0f;
    protected string AvailableTimeStr = string.Empty;
    /// <summary>
    /// True means the next StartWave should take a fresh start time. Start and both end-of-game
    /// methods set it true, and StartWave clears it after stamping.
    /// </summary>
    protected bool isGameTimerSet = false;
    protected int displaySeconds;
    protected int displayMinutes;
    protected int restSec;
    protected int ExperiencePoints = 0;
    /// <summary>
    /// One float per team index, sized to NumerOfTeamsAllowed in Start. SetExperiencePoints adds to
    /// it and resets it to 0 on level-up.
    /// </summary>
    protected float[] ExperiencePoints_PerTeams = null;
    /// <summary>
    /// Current experience level per team index; indices at or beyond
    /// ApplicationManager.ExperienceLevel.Length mean the team is maxed and gains nothing more.
    /// </summary>
    protected int[] ExperienceLevel_PerTeams = null;
    /// <summary>
    /// Guard range picked through a scout, sniper, swammer or ship flag. ResetInterface keeps it
    /// while flagClickedByTowerUD is true, so a guard range picked from the tower HUD survives one
    /// reset and the next path tap moves it.
    /// </summary>
    protected GuardRangeFactory2D currentlySelectedGuardRange = null;
    /// <summary>
    /// While true, the next tap on a tower, creep, base, path or open map applies the loaded team's
    /// effect at that point instead of selecting anything.
    /// </summary>
    public bool isFieldEffectActivated = false;
    public GameMode Game_Mode;
    public Towers towers_;

    /// <summary>
    /// Taken from hudController in Start; ClearTowerHUD and the camera-positioning helpers use it
    /// without a null check, so they need Start to have run.
    /// </summary>
    protected TowerHUD2D _TowerHud = null;
    protected TowerPlacementHandler2D _TowerPlacementHandler2D = null;
    /// <summary>
    /// Fixed tower whose selection highlight is shown. ResetInterface hides the highlight but keeps
    /// the reference, so a later reset hides the same tower again.
    /// </summary>
    protected Tower2DFixed currentlySelectedTower = null;
    /// <summary>
    /// Armed by FlagTimeGate and cleared by whichever tap consumes the attack, or by
    /// ResetInterface.
    /// </summary>
    protected bool readyForTimeGate;
    /// <summary>
    /// Armed by FlagImpactDrive; FlagTimeGate and FlagImpactDrive each clear the other, so at most
    /// one of the two is armed.
    /// </summary>
    protected bool readyForImpactDrive;
    protected bool canNitrusSpawn = false;
    /// <summary>
    /// Accumulated through the NumberOfCommandCenter setter, which adds rather than replaces.
    /// </summary>
    protected int commandCenterCount = 0;
    /// <summary>
    /// Null when no command centre is in the game. The attack handlers then skip the attack and its
    /// nitrus cost but still spawn the click indicator and disarm the flag.
    /// </summary>
    protected Towercontrol2D GameCommandCentre = null;
    protected TowerDataHolder TowerData;

    /// <summary>
    /// These three are filled from saved unlocks in GetCommandCenterAttacks. The code only sets
    /// them to true and never back to false, so they hold for the whole scene.
    /// </summary>
    protected bool control_HEALING_availability = false;
    protected bool control_TIMEGATE_availability = false;
    protected bool control_IMPACTDRIVE_availability = false;
    /// <summary>
    /// Spawned where a move or effect target is accepted; unitsMovementCross is spawned where a
    /// field-effect target is rejected and for some map taps.
    /// </summary>
    public GameObject unitsMovementFlag;
    public GameObject unitsMovementCross;
    public ShakeCamera _camera;

    /// <summary>
    /// Taken from the HUD controller in Start; ClearTowerHUD and
    /// EnableRaycastRestrictionForTowerHUD act on it only while its GameObject still exists.
    /// </summary>
    protected RestrictRaycast TowerHUDRaycastRestriction;
    protected NitrusCollectDestination NitrusDestination;
    public GameObject ImpactDriveFlag;

    /// <summary>
    /// Six false entries until Start's GetTowerAttachments replaces the whole array with the one
    /// from DataManager, so the length after Start is whatever that call returns.
    /// </summary>
    protected bool[] towerAttachmentAvailability = new bool[6];

    private List<CreepTargetIntermediateBase> listOfIntermediateTargets = new List<CreepTargetIntermediateBase>();

    /// <summary>
    /// Exposed through CanHitStartButton; the shown code only stores and returns it.
    /// </summary>
    protected bool canStartGame = false;
    /// <summary>
    /// Exposed through the virtual GetFirstBuildDone property so subclasses can track or override
    /// it.
    /// </summary>
    protected bool firstBuildDone = false;
    protected float objectCounTimer = 0;

    // Base battle variables.
    protected float gameDifficultyFactor = 0f;
    public BaseBattleManager BaseBattleMnger;
    /// <summary>
    /// Set when a rig is selected by tapping it, so the next path tap moves that rig.
    /// ResetInterface clears it, so each move needs a fresh tap on the rig.
    /// </summary>
    protected bool moveRigByHUDClickOn = false;
    public GameObject criticalAttackPrefab;
    public bool playSoundEveryTime = true;
    public Sprite[] newCreepSprites = null;
    /// <summary>
    /// At most one group type is active. Every Select* method unselects the previous type first,
    /// and ResetInterface returns it to Nothing.
    /// </summary>
    protected GroupMovementSelections groupMovementSeletedType = GroupMovementSelections.Nothing;
    /// <summary>
    /// True when Awake loads the image background (graphics major version below 3). The smaller
    /// creep caps in maxCreepCountForLevel_Mini then apply instead of maxCreepCountForLevel.
    /// </summary>
    protected bool deviceiPadMini = false;
    /// <summary>
    /// The three bonuses are zeroed in Start and filled at a win so the result screen can read them
    /// through NoLivesLostNitrusBonus, StarNitrusBonus and VaultNitrusBonus.
    /// </summary>
    protected int noLivesLostNitrusBonus = 0;
    protected int starNitrusBonus = 0;
    protected int vaultNitrusBonus = 0;

    /// <summary>
    /// Pooled icon that AttachBaseGotDestroyedIcon parents to each tower's controlDownIconPoint
    /// while no command centre exists.
    /// </summary>
    public GameObject baseGotDestroyedIconPrefab;

    //mobile changes
    int OpenGL_ES_Version = 0;

    /// <summary>
    /// Fetched in Start from this GameObject; zoom and camera-positioning calls use it without a
    /// null check.
    /// </summary>
    protected UserInputManager userInput;

    public int WaveDelayOnLevel = 20;
    public float GameDifficultyIncrementer = 0.1f;

    /// <summary>
    /// Indexed by ApplicationManager.CurrentLevel. Its 25 entries cover levels 0 to 24; for example
    /// level 3 reads 40.
    /// </summary>
    public static int[] AwardedNitrusPerLevel = { 10, 20, 30, 40, 50, 60, 100, 100, 100, 70, 80, 90, 100, 110, 120, 130, 125, 125, 125, 140, 150, 150, 130, 125, 125 };

	//  Scene units
    protected virtual void Awake()
    {
        // Registers the singleton in Awake so other objects can use current from their own Start,
        // then builds the empty registries and loads the map background before Start runs.
        current = this;
        creepsInPlay = new Dictionary<string, CreepAI2DBase>();
        towersInPlay = new Dictionary<string, Tower2D>();
        cyborgTowersInPlay = new List<CyborgTowerBase>();
        towerWeights = new Dictionary<string, int>();

        // -1 marks no loaded team or effect, so effect taps do nothing until the HUD loads both
        // indices.
        loadedTeamIndex = -1;
        loadedEffectIndex = -1;

        GameObject background;

        // Reads the single character at index 10 of the graphics device string as the major
        // version: "OpenGL ES 3.0" gives 3. Graphics versions 3 and above take the tile
        // background.
        OpenGL_ES_Version = int.Parse(SystemInfo.graphicsDeviceVersion.Substring(10, 1));
        if (OpenGL_ES_Version >= 3)
        {
            // The resource path combines LevelToMap's suffix; for example level 12 maps to "09"
            // and loads "Tiles/Map09_Tiles".
            background = Instantiate(Resources.Load("Tiles/Map" + LevelToMap() + "_Tiles")) as GameObject;
            deviceiPadMini = false;
            Debug.Log("Loading from Tiles : " + background.name);
        }
        else
        {
            // The image background follows the same naming, e.g. "Images/Map09_Image" for level
            // 12, and marks the device for the smaller creep caps.
            background = Instantiate(Resources.Load("Images/Map" + LevelToMap() + "_Image")) as GameObject;
            deviceiPadMini = true;
            Debug.Log("Loading from Image : " + background.name);

            // Scales the image background by the same factor in x and y and leaves z at 1.
            background.transform.localScale = new Vector3(2.0284f, 2.0284f, 1);
        }
    }

    /// <summary>
    /// Turns LevelInfo.LevelID into the map suffix used by Awake's resource paths. The mapping
    /// depends on whether the DLC is selected, and any ID matched by no branch leaves the suffix
    /// empty.
    /// </summary>
    private string LevelToMap()
    {
        string mapName = string.Empty;

        Debug.Log("LevelInfo.LevelID ::::: " + LevelInfo.LevelID);

        if (!ApplicationManager.IS_DLC1_SELECTED)
        {
            // Levels up to 6 use their own number padded to two digits, so level 4 gives "04".
            if (LevelInfo.LevelID <= 6)
                mapName = LevelInfo.LevelID.ToString("D2");
            else if (LevelInfo.LevelID >= 10 && LevelInfo.LevelID <= 16) // Map 07-13  for level 10-16
            {
                // Levels 10 to 16 shift down by three: level 10 gives "07" and level 16 gives
                // "13".
                int temp = LevelInfo.LevelID - 3;
                mapName = temp.ToString("D2");
            }
            else if (LevelInfo.LevelID == 20)     // Map 14 for level 20
                mapName = "14";
            else if (LevelInfo.LevelID == 21 || LevelInfo.LevelID == 22)     // Map 15 for level 21,22
                mapName = "15";
            else
            {
                // Bonus levels reuse a base map with a "Bonus" suffix; for example level 8 loads
                // map "04Bonus". IDs such as 23 and above reach no case here without the DLC flag.
                switch (LevelInfo.LevelID)
                {
                    case 7:
                        mapName = "02Bonus";
                        break;
                    case 8:
                        mapName = "04Bonus";
                        break;
                    case 9:
                        mapName = "05Bonus";
                        break;
                    case 17:
                        mapName = "08Bonus";
                        break;
                    case 18:
                        mapName = "09Bonus";
                        break;
                    case 19:
                        mapName = "12Bonus";
                        break;
                }
            }
        }
        else
        {
            // With the DLC selected only 23 to 25 are mapped, shifted down by seven: 23 gives
            // "16", 24 gives "17" and 25 gives "18".
            if (LevelInfo.LevelID > 22 && LevelInfo.LevelID <= 25) // Map 16 => for level 23
            {
                int temp = LevelInfo.LevelID - 7;
                mapName = temp.ToString("D2");
            }
        }

        return mapName;
    }

    /// <summary>
    /// Empties the registries and drops every reference so the destroyed scene holds nothing, then
    /// clears current last so the singleton does not outlive its object.
    /// </summary>
    protected virtual void OnDestroy()
    {
        // Clearing before nulling also empties the same dictionary objects handed out by
        // GetAllTowersInPlay and GetPlayingCreepsDictionary, so any caller still holding them sees
        // them empty.
        creepsInPlay.Clear();
        towersInPlay.Clear();
        cyborgTowersInPlay.Clear();
        towerWeights.Clear();

        creepsInPlay = null;
        towersInPlay = null;
        cyborgTowersInPlay = null;
        towerWeights = null;

        currentlySelectedRig = null;
        hudController = null;
        waveManager = null;
        currentlySelectedGuardRange = null;
        _TowerHud = null;
        _TowerPlacementHandler2D = null;
        currentlySelectedTower = null;
        GameCommandCentre = null;
        TowerData = null;
        listOfIntermediateTargets.Clear();
        listOfIntermediateTargets = null;
        rigMoveToPositionIndicatorPrefab = null;
        unitsMovementFlag = null;
        unitsMovementCross = null;
        _camera = null;
        TowerHUDRaycastRestriction = null;
        ImpactDriveFlag = null;
        NitrusDestination = null;

        if (listOfIntermediateTargets != null)
        {
            listOfIntermediateTargets.Clear();
            listOfIntermediateTargets = null;
        }

        BaseBattleMnger = null;
        criticalAttackPrefab = null;
        creepCounts = null;
        newCreepSprites = null;
        baseGotDestroyedIconPrefab = null;

        hud_NormalCameraRef = null;
        hud_MobileCameraRef = null;
        HUD_NormalHoder = null;
        HUD_MobileHolder = null;
        HUD_Controller = null;
        HUD_ControllerMobile = null;

        userInput = null;

        current = null;
    }

    protected virtual void Start()
    {
        // Zeroed per level so the result screen never shows bonuses paid in an earlier level.
        noLivesLostNitrusBonus = 0;
        starNitrusBonus = 0;
        vaultNitrusBonus = 0;

        // Captured before any zoom, so GetOriginalOtherSizeForLayering always reports the starting
        // size, while getCurrentOthoSize reads the live value.
        originalOthoSize = Camera.main.orthographicSize;

        // This logic handles the activation/deactivation of HUD based on Device resolution.

        if (ApplicationManager.current.isSmallDevice)
        {    // Mobile resolution handler

            // Only the mobile holder survives; destroying the normal holder leaves HUD_NormalHoder
            // and the normal controller pointing at a destroyed object.
            HUD_MobileHolder.SetActive(true);
            Destroy(HUD_NormalHoder);
            hudController = HUD_ControllerMobile.GetComponent<HUDUIController>();
        }
        else
        {   // Normal resolution handler

            HUD_NormalHoder.SetActive(true);
            Destroy(HUD_MobileHolder);
            hudController = HUD_Controller.GetComponent<HUDUIController>();
        }

        // Gold and hearts come from per-level tables indexed by CurrentLevel and overwrite
        // whatever the previous level left.
        ApplicationManager.Gold = ApplicationManager.LevelStartCoins[ApplicationManager.CurrentLevel];
        ApplicationManager.current.Hearts = ApplicationManager.LevelStartHearts[ApplicationManager.CurrentLevel];

        // Sets how many teams play this level; the experience arrays below are sized from it, so
        // it must be set before they are created.
        ApplicationManager.NumerOfTeamsAllowed = ApplicationManager.TeamsAllowedPerLevel[ApplicationManager.CurrentLevel];
        GameDifficultyFactor = 0;

        // Must come after hudController is chosen, because it pushes the starting nitrous straight
        // into the HUD.
        ShowAvailableNitrus();
        hudController.UpdateCoinsString(ApplicationManager.Gold);
        hudController.UpdateHeartsString(ApplicationManager.current.Hearts);

        // The tower HUD belongs to the chosen HUD controller, so it is taken only after the
        // device-size choice above.
        _TowerHud = hudController._TowerHUD2D;
        // Needs exactly one object tagged tag_TowerPlacementHandler with a
        // TowerPlacementHandler2D; every placement, upgrade, sell and demo call goes through it.
        _TowerPlacementHandler2D = GameObject.FindGameObjectWithTag("tag_TowerPlacementHandler").GetComponent<TowerPlacementHandler2D>();
        TowerData = new TowerDataHolder();
        GameCommandCentre = null;
        // Makes the next StartWave stamp a fresh start time for the CO-battle countdown.
        isGameTimerSet = true;
        flagClickedByTowerUD = false;
        nitrousCollectedCount = 0;

        // Loads saved unlocks, command-centre specials, tower upgrade levels and achievement
        // totals. GetAchievementCounters adds the saved totals onto fields that are still 0 at
        // this point.
        GetTowerAttachments();
        GetCommandCenterAttacks();
        GetTowerUpgradeNumbers();
        GetAchievementCounters();
		
		ExperiencePoints_PerTeams = new float[ApplicationManager.NumerOfTeamsAllowed];
		ExperienceLevel_PerTeams = new int[ApplicationManager.NumerOfTeamsAllowed];
        // The team array must have at least NumerOfTeamsAllowed entries, since the loop indexes it
        // by team slot.
        int[] teamArrray = ApplicationManager.current.dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);

		for (int i=0; i<ApplicationManager.NumerOfTeamsAllowed; i++)
        {
            ExperiencePoints_PerTeams[i] = ApplicationManager.current.dataManager.GetExperiencePoints(teamArrray[i]);

            ExperienceLevel_PerTeams[i] = ApplicationManager.current.dataManager.GetExperienceLevel(teamArrray[i]);

            // Clamps the shown maximum to the last table entry for maxed teams: with a 10-entry
            // table, a level of 10 shows entry 9 instead of reading past the end.
            int MaxEXP = (ExperienceLevel_PerTeams[i] < ApplicationManager.ExperienceLevel.Length)?ApplicationManager.ExperienceLevel[ExperienceLevel_PerTeams[i]]:ApplicationManager.ExperienceLevel[ApplicationManager.ExperienceLevel.Length-1];

            hudController.UpdateSkillValue(i, false, ExperiencePoints_PerTeams[i], MaxEXP, ExperienceLevel_PerTeams[i]);
		}
		
        TowerHUDRaycastRestriction = hudController.TowerHUDRaycastRestriction;
        NitrusDestination = hudController.NitrusDestination;

		// Clears the start flag, so FixedUpdate's timer and StartWave stay idle until StartLevel
		// is set true again.
		ApplicationManager.StartLevel = false;
        userInput = gameObject.GetComponent<UserInputManager>();
    }

    /// <summary>
    /// Runs the CO_BATTLE countdown on each physics step once the level has started, and ends the
    /// battle as a win when the time runs out.
    /// </summary>
    protected virtual void FixedUpdate()
    {
        if (ApplicationManager.StartLevel)
        {
            // The below section is used in Different gameplay modes :  
            // Mode 1 (Normal gameplay mode.)
            // Mode 2 (CO Battle - Either CO dies or Time limit quetches)
            // Mode 3 (Destroy Enemy base - If Commandcenter gets destroyed game is 'lost').

            if (Game_Mode == GameMode.CO_BATTLE && GameMode_Time_Limit > 0)
            {
                // Example: a 1800-second limit and 100.4 seconds elapsed leave 1699.6, rounded up
                // to 1700, which shows as 28 minutes and 20 seconds, "28:20".
                elapsedTime = Time.time - gameStartTime;
                AvailableTime = GameMode_Time_Limit;
                AvailableTime -= elapsedTime;
                restSec = Mathf.CeilToInt(AvailableTime);
                displaySeconds = restSec % 60;
                displayMinutes = restSec / 60;

                AvailableTimeStr = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);

                SetAvailableTime(AvailableTimeStr);

                // When the rounded remaining time reaches 0 or less the CO battle ends through
                // GameModeNormal(true), the winning path.
                if (restSec <= 0 && Game_Mode == GameMode.CO_BATTLE)
                {
                    GameModeNormal(true);
                }
            }
        }
    }

    /// <summary>
    /// Inserts extra waypoints into an A* path wherever a leg's direction falls outside a fixed
    /// diagonal band, so the walker is nudged along that band. The path's vectorPath list is edited
    /// in place.
    /// </summary>
    public static void ProcessPathfindingNodesToImprovePath(ref Path path)
    {
        int count = 1;
        Vector3 middleNode = Vector3.zero;
        Vector3 firstNode = Vector3.zero;
        Vector3 direction = Vector3.zero;
        Vector3 shiftnode;
        float radius = 0.8f;

        // Needs at least one node; the first node is the anchor the first leg is measured from.
        firstNode = path.vectorPath[0];

        // Count is re-read each pass because insertions lengthen the list while it is being
        // walked.
        while (count < path.vectorPath.Count)
        {
            middleNode = path.vectorPath[count];
            direction = Vector3.Normalize(middleNode - firstNode);
            // Rounds each direction component to one decimal and drops the sign. A leg along (2,1)
            // normalises to about (0.894, 0.447) and becomes X 0.9, Y 0.4; a flat leg (1,0) gives
            // X 1, Y 0.
            float X = Mathf.Abs(Mathf.Round(direction.x * 10) / 10);
            float Y = Mathf.Abs(Mathf.Round(direction.y * 10) / 10);

            // Legs with X in 0.8 to 1 and Y in 0.3 to 0.5 are kept as they are. Any other leg,
            // such as the flat (1,0) example, gets a shift node.
            if (!((X <= 1 && X >= 0.8f) && (Y <= 0.5f && Y >= 0.3f)))
            {
                if (count > 1)
                {
                    // Extends the previous leg 0.8 units beyond the anchor: with the node before
                    // it at (0,0) and the anchor at (1,0), the shift node is (1.8,0). It is
                    // inserted just before the current node.
                    shiftnode = firstNode + Vector3.Normalize(firstNode - path.vectorPath[count - 2]) * radius;
                    path.vectorPath.Insert(count, shiftnode);
                    firstNode = middleNode;
                    // Skips both the inserted node and the current node, which becomes the next
                    // anchor, so each insertion is measured from original nodes only.
                    count = count + 2;
                }
                else if (count == 1)
                {
                    // For the first leg there is no earlier node to extend, so one of four fixed
                    // diagonals is chosen from the signs of the first leg's direction.
                    Vector3 direction_second = Vector3.Normalize(path.vectorPath[1] - path.vectorPath[0]);
                    Vector3 directionToSet = Vector3.zero;

                    if (direction_second.x >= 0)
                    {
                        if (direction_second.y >= 0)
                        {
                            directionToSet.x = 0.9f;
                            directionToSet.y = 0.4f;
                        }
                        else
                        {
                            directionToSet.x = 0.9f;
                            directionToSet.y = -0.4f;
                        }
                    }
                    else
                    {
                        if (direction_second.y >= 0)
                        {
                            directionToSet.x = -0.9f;
                            directionToSet.y = 0.4f;
                        }
                        else
                        {
                            directionToSet.x = -0.9f;
                            directionToSet.y = -0.4f;
                        }
                    }

                    firstNode = path.vectorPath[1];
                    // Inserts a node 0.8 along the chosen diagonal from the start: a first leg
                    // heading right and down gets (0.9,-0.4)*0.8, an offset of (0.72,-0.32).
                    path.vectorPath.Insert(1, (path.vectorPath[0] + (directionToSet * radius)));
                    // The anchor was set to the original second node before the insert, and count
                    // jumps to 3, which after the insert is the original third node.
                    count = count + 2;
                }
                else
                {
                    firstNode = middleNode;
                    count++;
                }
            }
            else
            {
                firstNode = middleNode;
                count++;
            }
        }
    }

    /// <summary>
    /// Returns null both before StartWave has found a WaveManager and when the wave manager has no
    /// maker with that ID.
    /// </summary>
    public CreepMaker GetCreepMakerByID(int id)
    {
        if(waveManager != null)
        {
            CreepMaker cMaker = waveManager.GetCreepMakerByID(id);
            
            if(cMaker != null)
            {
                return cMaker;
            }
        }
        
        return null;
    }

    /// <summary>
    /// Unlike GetCreepMakerByID this reads waveManager directly, so it needs StartWave to have run.
    /// </summary>
    public CreepMaker GetRandomMaker()
    {
        return waveManager.GetRandomMaker();
    }

    /// <summary>
    /// This overload leaves creepCounts untouched, so creeps added with it must be removed with
    /// RemoveCreepTowerFromGame or another call that does not decrement a prefab count.
    /// </summary>
    public void AddCreepToGame(CreepAI2DBase creep, string id)
    {
        creepsInPlay.Add(id, creep);
    }

    /// <summary>
    /// Removing a TowerCreep lowers the current level's cap in the table for this device by one, so
    /// for the rest of this scene fewer creeps fit through CanCreepAddedToLevel. Every creep is
    /// then dropped by its ID; a missing ID is ignored by Dictionary.Remove.
    /// </summary>
    public void RemoveCreepTowerFromGame(CreepAI2DBase creep)
    {
        if (creep.GetCreepType() == CreepAI2DBase.CreepType.TowerCreep)
        {
            if (deviceiPadMini)
                maxCreepCountForLevel_Mini[ApplicationManager.CurrentLevel]--;
            else
                maxCreepCountForLevel[ApplicationManager.CurrentLevel]--;

        }
        creepsInPlay.Remove(creep.GetCreepID());
    }

    /// <summary>
    /// Pairs with RemoveCreepFromGame using the same prefabID; creepCounts has 25 slots, so
    /// prefabID must be 0 to 24.
    /// </summary>
    public void AddCreepToGame(CreepAI2DBase creep, string id, int prefabID)
    {
        creepCounts[prefabID]++;
        creepsInPlay.Add(id, creep);
    }

    public void RemoveCreepFromGame(CreepAI2DBase creep,int prefabID)
    {
        // Decrements the prefab count even if the creep ID was never registered, so add and remove
        // calls must stay paired per creep.
        creepCounts[prefabID]--;
        creepsInPlay.Remove(creep.GetCreepID());
    }

    // This is called by Death and YAM. Removed from CreepMaker.cs
    public bool CanCreepAddedToLevel()
    {
        // Compares creeps in play against the current level's cap for this device: at level 5 on
        // the normal table the cap is 20, so 19 creeps allow one more and 20 do not.
        if(deviceiPadMini)
            return (creepsInPlay.Count < maxCreepCountForLevel_Mini[ApplicationManager.CurrentLevel]);
        else
            return (creepsInPlay.Count < maxCreepCountForLevel[ApplicationManager.CurrentLevel]);
    }

    public int CreepCountByPrefabID(int prefabID)
    {
        // Counts only creeps registered through the prefabID overload.
        return creepCounts[prefabID];
    }

    public bool IsCreepInGameByCreepID(string creepID)
    {
        return creepsInPlay.ContainsKey(creepID);
    }

    // Used in TowerBase.cs under attachment area.
    public CreepAI2DBase GetCreepByID(string id)
    {
        // Returns null for unknown IDs instead of throwing, so callers can look up creeps that may
        // already have been removed.
        if(creepsInPlay.ContainsKey(id))
        {
            return creepsInPlay[id];
        }
        else
        {
            return null;
        }
    }

    // Information to inform when new creep enter scene. reevaluate or add to previously existing lists.
    public void DropInCreepEnterScene(CreepAI2DBase newCreep, UnitMovementType creepMovement)
    {
        // Every registered tower, then every cyborg tower, gets the new creep with its movement
        // type so each can re-evaluate its target lists.
        foreach (Tower2D t in towersInPlay.Values)
        {
            t.DropInCreepEnterScene(newCreep, creepMovement);
        }

        InformCyborgTowersToDropInCreepEnterScene(newCreep, creepMovement);
    }

    public void InformCyborgTowersToDropInCreepEnterScene(CreepAI2DBase newCreep, UnitMovementType creepMovement)
    {
        foreach (CyborgTowerBase tw in cyborgTowersInPlay)
        {
            tw.DropInCreepEnterScene(newCreep, creepMovement);
        }
    }

    // adding or removing cyborg towers from game
    public void CyborgTowerAddedToGame(CyborgTowerBase tw)
    {
        // No duplicate check is made; CyborgTowerRemovedFromGame removes one occurrence per call.
        cyborgTowersInPlay.Add(tw);
    }

    public void CyborgTowerRemovedFromGame(CyborgTowerBase tw)
    {
        cyborgTowersInPlay.Remove(tw);
    }

    // Adding or removing towers from game
    public void TowerAddedToGame(string towerID, Tower2D tw)
    {
        // Both dictionaries are keyed by the same ID, and a repeated ID throws from Dictionary.Add
        // before the tower is added to towersInPlay.
        towerWeights.Add(towerID, 0);
        towersInPlay.Add(towerID, tw);
    }

    public void TowerRemovedFromGame(string towerID)
    {
        // Removing an unknown ID is a no-op in both dictionaries.
        towerWeights.Remove(towerID);

        towersInPlay.Remove(towerID);
    }

    public Tower2D GetTowerByID(string id)
    {
        if(towersInPlay.ContainsKey(id))
        {
            return towersInPlay[id];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy: callers see later additions and removals, and
    /// anything they change affects this manager.
    /// </summary>
    public Dictionary<string, Tower2D> GetAllTowersInPlay()
    {
        return towersInPlay;
    }

    protected void ClearTowerWeightForMoving(string towerID)
    {
        // The indexer assignment also creates an entry if the ID was never registered, which gives
        // that ID a weight entry without a tower.
        towerWeights[towerID] = 0;
    }

    /// <summary>
    /// Adds the creep's weight to the tower's running load; IDs without an entry, such as removed
    /// towers, are ignored.
    /// </summary>
    public void CreepLockedOnToTower(string towerID, int creepWeight)
    {
        if(towerWeights.ContainsKey(towerID)) // towerWeights = Dictionary to handle no. of creeps currently attacking the tower.
        {
            towerWeights[towerID] += creepWeight;
        }
    }

    public void CreepLockedOffTower(string towerID, int creepWeight)
    {
        if(towerWeights.ContainsKey(towerID))
        {
            // Subtracts and then clamps at 0: a load of 2 with a creep of weight 3 leaving becomes
            // -1 and is reset to 0.
            towerWeights[towerID] -= creepWeight;

            if (towerWeights[towerID] < 0)
            {
                towerWeights[towerID] = 0;
            }
        }
    }

    /// <summary>
    /// A tower accepts another attacker while its current load is strictly below its bearable
    /// weight: a maximum of 3 with a load of 2 returns true, and a load of 3 returns false.
    /// Unregistered towers always return false.
    /// </summary>
    public bool CheckAttackWeightOfTowerToAttack(Tower2D tw)
    {
        if(towerWeights.ContainsKey(tw.towerID))
        {
            return (towerWeights[tw.towerID] < tw.GetMaximumBearableCreepWeight());
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// True only while at least one locked weight remains on a registered tower.
    /// </summary>
    public bool AnyCreepLockedOnToTower(string towerID)
    {
        if (towerWeights.ContainsKey(towerID))
        {
            return (towerWeights[towerID] > 0);
        }
        else
            return false;
    }

    // Utility functions.
    public static void CreateMark(Vector3 pos)
    {
        // Drops a small randomly coloured sphere at pos, tagged tag_Mark, as a visible marker; it
        // is not pooled, so each call adds a new object.
        GameObject g = GameObject.CreatePrimitive(PrimitiveType.Sphere);

        g.transform.localScale = new Vector3(0.3f, 0.3f, 1.0f);
        g.transform.position = pos;
        g.renderer.material.color = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), 1);
        g.gameObject.tag = "tag_Mark";
    }

    public static void CreateMarkWithName(Vector3 pos, string name)
    {
        GameObject g = GameObject.CreatePrimitive(PrimitiveType.Sphere);

        g.transform.localScale = new Vector3(0.3f, 0.3f, 1.0f);
        g.transform.position = pos;
        g.renderer.material.color = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), 1);
        // Appends the current Time.time to the name, so repeated markers for the same name stay
        // distinguishable in the hierarchy.
        g.name = name + ":" + Time.time;
        g.gameObject.tag = "tag_Mark";
    }

    public static float GetPlusOrMinus()
    {
        // The integer overload returns 9 to 999, 991 values, of which 491 are below 500, so -1
        // comes up about 49.5% of the time and +1 about 50.5%.
        if (Random.Range(9, 1000) < 500)
        {
            return -1.0f;
        }
        else
            return 1.0f;
    }

    // Damage factor for rig attacks.
    public float DamageFactorForARigCriticalAttack(Vector3 attackPosition, float cricalAttackDamageFactor, float criticalAttackProbability, int teamID)
    {
        // Scales the rig's base chance by the CO's normalised experience plus 0.01 and by the CO's
        // passive-skill influence. For example 50 * (0.01 + 0.5) * 1 gives a threshold of 25.5.
        float I_CriticalAttackProbability;
        I_CriticalAttackProbability = criticalAttackProbability * (0.01f + GetCOExperienceNormalized(teamID)) * COPassiveSkillManager2D.current.CriticalAttackProbabilityInfluenceByCO();
        
        // The integer roll is 0 to 99 and passes when it is at or below the threshold, so a 25.5
        // threshold passes on 0 to 25, 26 chances in 100, and even a threshold of 0 passes on a
        // roll of 0.
        if (Random.Range(0, 100) <= I_CriticalAttackProbability)
        {
            // The critical effect spawns 0.1 above the attack point; the two methods below use the
            // same offset.
            ObjectPoolManager.CreatePooled(criticalAttackPrefab, new Vector3(attackPosition.x, attackPosition.y + 0.1f, attackPosition.z), Quaternion.identity);

            // Records that achievement on the first critical hit only, as later calls find it
            // already set.
            if (!DataManager.current.IsAchivementExists("R1_Level_up_any_hero"))
            {
                DataManager.current.SetAchivement("R1_Level_up_any_hero");
            }

            // The caller multiplies its damage by this value; a miss returns 1, which leaves
            // damage unchanged.
            return cricalAttackDamageFactor;
        }
        else
        {
            return 1f;
        }
    }

	/// <summary>
	/// Damages the factor for A Rig Critical attack NOT random. This method is used for targetted attacks. This is not a probability event.
	/// </summary>
	/// <returns>The factor for a rig critical attack not random.</returns>
	/// <param name="attackPosition">Attack position.</param>
	/// <param name="cricalAttackDamageFactor">Cricaltack damage factor.</param>
    public float DamageFactorForARigCriticalAttackNotRandom(Vector3 attackPosition, float cricalAttackDamageFactor)
    {
        // Always shows the effect and returns the full critical factor, with no roll and no
        // achievement check.
        ObjectPoolManager.CreatePooled(criticalAttackPrefab, new Vector3(attackPosition.x, attackPosition.y + 0.1f, attackPosition.z), Quaternion.identity);

        return cricalAttackDamageFactor;
    }

    /// <summary>
    /// Spawns only the visual; the caller handles any damage change itself.
    /// </summary>
    public void ShowCriticalAttackEffect(Vector3 attackPosition)
    {
        ObjectPoolManager.CreatePooled(criticalAttackPrefab, new Vector3(attackPosition.x, attackPosition.y + 0.1f, attackPosition.z), Quaternion.identity);
    }

    // Get and set of Game's State. Accessed by many other scripts.
    public bool fieldEffectActivationStatus
    {
        set { isFieldEffectActivated = value; }
        get { return isFieldEffectActivated; }
    }

    public bool hudClickedStatus
    {
        set { HUDClicked = value; }
        get { return HUDClicked; }
    }
    // Get and set of Game's State.
    /// <summary>
    /// Takes the gameobject that user has used to interact with the gameworld in a screen PositionXY.// RAYCASTING CURRENTLY DONE FROM MAIN INSTANCE
    /// Position used to target the tower.
    /// GameObject is returned with the margin to identify game unit that user interacted with.
    /// </summary>
    /// <param name="obj">THE GAME UNIT THAT WAS TAPPED OR SCREEN POSITION [USED TO INTERACT WITH]</param>
    /// <param name="gUnit">out Game Unit instance is returned to handle the scene unit.</param>
    /// <returns>true - If the returning gameobject is to be associated with a new action</returns>
    /// <remarks>This is a basic handling mechanism to handle user interaction with game objects in this version.</remarks>
    public virtual bool UserClicked_GameUnits(GameObject obj, Vector3 position, ref Tower2D gUnit)
    {
        // Routes a tap on a tower or creep object. An armed action (field effect, impact drive or
        // time gate) is spent at the tap position first; otherwise the tap selects. Returns true
        // only when a ground unit is selected and handed back through gUnit.
        string gameElementTag = obj.tag;

        if (gameElementTag.Equals("tag_Tower") && !HUDClicked)
        {
            // Any armed action takes priority over selection, and after it fires the interface is
            // reset so no selection lingers.
            if (isFieldEffectActivated || readyForTimeGate || readyForImpactDrive)
            {
                HideUnitProperties();
                if (isFieldEffectActivated)
                {
                    Tower2D tw = obj.GetComponent<Tower2D>();

                    bool isWithinRange = false;

                    if (tw != null)
                    {
                        // A tapped tower counts as a valid in-range target only when it is a real
                        // ground unit, not a dummy tower.
                        isWithinRange = (tw.towerType == Tower2D.TowerType.GroundUnit && !tw.isDummyTower);
                    }
                    // On a tower the tapped object itself is passed as the effect target, and the
                    // move indicator appears whether or not the effect accepted it.
                    ProcessRigEffectApplications(loadedTeamIndex, loadedEffectIndex, position, obj.gameObject, isWithinRange);

                    ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
                }
                else if (readyForImpactDrive)
                {
                    // Without a command centre no attack fires and no nitrus is spent, but the
                    // indicator still appears and the flag is cleared below.
                    if (GameCommandCentre)
                    {
                        GameCommandCentre.ImpactDriveAttack(position);
                        // The cost is passed as a negative delta with fromCommandCenter false, so
                        // it lowers Nitrous and the saved value without touching the
                        // collected-in-level count.
                        SetNitrousLevel(-GameCommandCentre.GetImpactDriveNitrusCost, false);
                        hudController.CCImpactDriveAttackMaded();
                    }

                    // The impact-drive flag prefab appears only when that special is unlocked;
                    // otherwise the generic move indicator marks the spot.
                    if (control_IMPACTDRIVE_availability)
                    {
                        ObjectPoolManager.CreatePooled(ImpactDriveFlag, position, Quaternion.identity);
                    }
                    else
                    {
                        ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
                    }

                    readyForImpactDrive = false;
                }
                else if (readyForTimeGate)
                {
                    if (GameCommandCentre)
                    {
                        GameCommandCentre.TimeGateAttack(position);
                        SetNitrousLevel(-GameCommandCentre.GetTimeGateNitrusCost, false);
                        hudController.CCTimeGateAttackMaded();
                    }
                    ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
                    readyForTimeGate = false;
                }

                // Clears the selection marker before ResetInterface so no earlier selection is
                // treated as still active on the next tower tap.
                unitsOrRigSelected = false;
                ResetInterface();
            }
            else if (isFieldEffectActivated || (readyForTimeGate && control_HEALING_availability))
            {
                if (isFieldEffectActivated)
                {
                    Tower2D tw = obj.GetComponent<Tower2D>();

                    bool isWithinRange = false;

                    if (tw != null)
                    {
                        isWithinRange = (tw.towerType == Tower2D.TowerType.GroundUnit && !tw.isDummyTower);
                    }

                    if (ProcessRigEffectApplications(loadedTeamIndex, loadedEffectIndex, position, null, isWithinRange))
                    {
                        ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
                    }
                    else
                    {
                        ObjectPoolManager.CreatePooled(unitsMovementCross, position, Quaternion.identity);
                    }
                }
                else if (readyForTimeGate && control_HEALING_availability)
                {
                    if (GameCommandCentre && control_HEALING_availability)
                    {
                        GameCommandCentre.TimeGateAttack(position);
                        SetNitrousLevel(-GameCommandCentre.GetTimeGateNitrusCost, false);
                        hudController.CCTimeGateAttackMaded();
                    }
                    ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
                    readyForTimeGate = false;
                }
            }
            else
            {
                // No action armed, so the tap becomes a selection; the tower component is needed
                // here, so tag_Tower objects must carry a Tower2D.
                Tower2D tw = obj.GetComponent<Tower2D>();

                // Unit which is a scout, sniper, yam tower and a melee attacker. Ground Units
                if (tw.towerType == Tower2D.TowerType.GroundUnit && !tw.isDummyTower)
                {
                    ResetInterface();

                    if (tw.IsCOInside())
                    {
                        UserSelectedRigInScene(obj.GetComponent<RigBase2D>());
                        unitsOrRigSelected = true;
                    }
                    else
                    {
                        UserSelectedFactoryUnitInScene(obj.GetComponent<FactoryUnitBase2D>());
                        unitsOrRigSelected = true;
                    }

                    // Handing the tower back and returning true is the only way this method
                    // reports a new selection; moveRigByHUDClickOn is cleared here, so tapping a
                    // rig this way does not arm a path move.
                    gUnit = tw;
                    moveRigByHUDClickOn = false;
                    return true;
                }// Unit which is deceided to be fixed in a place. (Need not move like ship or a flying vehicle.)
                else if (tw.towerType == Tower2D.TowerType.Fixed && !unitsOrRigSelected)
                {
                    AudioManager.current.AU_TowerClicked();

                    ResetInterface();

                    Tower2DFixed fixedTower = (Tower2DFixed)tw;
                    fixedTower.StretchSpriteDuringOnClick();
                    hudController.ShowTowerInfo(fixedTower);
                    // The upgrade HUD and highlight appear only for towers that can attack creeps;
                    // other fixed towers get just the click animation and the info panel.
                    if (fixedTower.CanAttackCreeps())
                    {
                        currentlySelectedTower = obj.GetComponent<Tower2DFixed>();

                        int towerTypeNumber = currentlySelectedTower.towerTypeNumber;                   
                        int LevelNum = currentlySelectedTower.LevelNumber;
                        int SPNum = currentlySelectedTower.SpecialUpgradeNumber;
                        Vector3 towerPOS = currentlySelectedTower.transform.position;
                        Vector3 HudOffsetPosition = currentlySelectedTower.HUD_OffsetPosition;

                        // The upgrade HUD is placed from the tower's position plus its own HUD
                        // offset and is told the tower's type, level and special-upgrade number.
                        _TowerHud.UpgradeTowerLevels(towerPOS, HudOffsetPosition, towerTypeNumber, LevelNum, SPNum, currentlySelectedTower);
                        
                        currentlySelectedTower.ShowSelection(true);
                    }
                }

                // With a unit or rig still selected, a fixed-tower tap is treated as a path tap at
                // that position, so the selection moves there.
                if ((tw.towerType == Tower2D.TowerType.Fixed) && (unitsOrRigSelected == true))
                {
                    UserClicked_Path(position, obj);
                }
            }
        }
        else if (gameElementTag.Equals("tag_Creep") && !HUDClicked)
        {
            // A loaded field effect, or an armed time gate with healing unlocked, is spent on the
            // creep; the creep is passed as the target and a rejected target shows the cross
            // instead of the flag.
            if (isFieldEffectActivated || (readyForTimeGate && control_HEALING_availability))
            {
                if (isFieldEffectActivated)
                {
                    if (ProcessRigEffectApplications(loadedTeamIndex, loadedEffectIndex, position, obj, true))
                    {
                        ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
                    }
                    else
                    {
                        ObjectPoolManager.CreatePooled(unitsMovementCross, position, Quaternion.identity);
                    }
                }
                else if(readyForTimeGate)
                {
                    if (GameCommandCentre && control_HEALING_availability)
                    {
                        GameCommandCentre.TimeGateAttack(position);
                        SetNitrousLevel(-GameCommandCentre.GetTimeGateNitrusCost, false);
                        hudController.CCTimeGateAttackMaded();
                    }

                    ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
                    readyForTimeGate = false;
                }
            }
            else
            {
                // Otherwise the creep shows its info, and an armed impact drive, or a time gate
                // without healing unlocked, still fires at the tap afterwards.
                CreepAI2DBase creep = obj.GetComponent<CreepAI2DBase>();
                creep.OnClick();
                hudController.ShowCreepInfo(creep);

                if (readyForImpactDrive)
                {
                    if (GameCommandCentre)
                    {
                        GameCommandCentre.ImpactDriveAttack(position);
                        SetNitrousLevel(-GameCommandCentre.GetImpactDriveNitrusCost, false);
                        hudController.CCImpactDriveAttackMaded();
                    }

                    if (control_IMPACTDRIVE_availability)
                    {
                        ObjectPoolManager.CreatePooled(ImpactDriveFlag, position, Quaternion.identity);
                    }
                    else
                    {
                        ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
                    }

                    readyForImpactDrive = false;
                }

                if (readyForTimeGate)
                {
                    if(GameCommandCentre)
                    {
                        GameCommandCentre.TimeGateAttack(position);
                        SetNitrousLevel(-GameCommandCentre.GetTimeGateNitrusCost, false);
                        hudController.CCTimeGateAttackMaded();
                    }

                    ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
                    readyForTimeGate = false;
                }
            }
        }

        // Every path except ground-unit selection reports false, including taps on untagged
        // objects.
        return false;
    }

    /// <summary>
    /// The screen that was tapped is not on any game objects.
    /// If we have have to process any actions with it put that logic to this method.
    /// Could be an empty space to Play/Pause a game,
    /// Could be an location to move selectd ground unit to the tapped point.
    /// </summary>
    public virtual void UserClicked_OnMap(Vector3 _position)
    {
        // Handles a tap on empty map. It always clears the tower HUD first, then spends at most
        // one armed action in priority order (field effect, time gate, impact drive) or shows a
        // cross for a selected guard range or rig, and finally resets the interface.
        ClearTowerHUD();

        // Unit which is a scout, sniper, yam tower and a melee attacker. Ground Units
        if (isFieldEffectActivated)
        {
            // No target object and no in-range flag are passed, so whether open map is a valid
            // target is up to TeamManager2D's effect code.
            if (ProcessRigEffectApplications(loadedTeamIndex, loadedEffectIndex, _position, null, false))
            {
                ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, _position, Quaternion.identity);
            }
            else
            {
                ObjectPoolManager.CreatePooled(unitsMovementCross, _position, Quaternion.identity);
            }
        }
        else if (readyForTimeGate)
        {
            // From the map, the time gate fires and costs nitrus only with healing unlocked;
            // without it the indicator still appears and the flag is cleared.
            if (GameCommandCentre && control_HEALING_availability)
            {
                GameCommandCentre.TimeGateAttack(_position);
                SetNitrousLevel(-GameCommandCentre.GetTimeGateNitrusCost, false);
                hudController.CCTimeGateAttackMaded();
            }

            ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, _position, Quaternion.identity);
            readyForTimeGate = false;
        }
        else if (readyForImpactDrive)
        {
            if (GameCommandCentre)
            {
                GameCommandCentre.ImpactDriveAttack(_position);
                SetNitrousLevel(-GameCommandCentre.GetImpactDriveNitrusCost, false);
                hudController.CCImpactDriveAttackMaded();
            }

            if (control_IMPACTDRIVE_availability)
            {
                ObjectPoolManager.CreatePooled(ImpactDriveFlag, _position, Quaternion.identity);
            }
            else
            {
                ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, _position, Quaternion.identity);
            }

            readyForImpactDrive = false;
        }
       
        //Move Aroko Sen | GantryMover (OPTION1) => Unit Selected-Group leader, not a tower
        //This if statement must be before the (Factory units selected) group of if statements.
        else if (currentlySelectedGuardRange != null & !HUDClicked)
        {
            // A selected guard range or rig is not moved by a map tap; the cross just marks the
            // spot before ResetInterface drops the selection.
            ObjectPoolManager.CreatePooled(unitsMovementCross, _position, Quaternion.identity);
        }
        //Move Rig ...
        else if (currentlySelectedRig != null & !HUDClicked)
        {
            ObjectPoolManager.CreatePooled(unitsMovementCross, _position, Quaternion.identity);
        }

        unitsOrRigSelected = false;//For tutoial. Because the selection effect was blinking after deactive time of the tutorial arrow.
        // Reached after every branch, so any armed flag and selection is cleared even when nothing
        // fired.
        ResetInterface();
    }

    /// <summary>
    /// Tower base that we can build War towers were tapped. Although in these games the towers are built by the user, in oher kind of games we still can handle the scene interaction this way.
    /// </summary>
    /// <param name="_TowerBase"></param>
    public virtual void UserClicked_TowerBase(TowerBase2D _TowerBase)
    {
        // Tower-base taps first hide unit info and the tower HUD, then spend an armed action at
        // the base's centre. Only when nothing is armed, or the HUD was clicked, is the tap passed
        // to the base's own handler.
        HideUnitProperties();
        ClearTowerHUD();

        // Unit which is a scout, sniper, yam tower and a melee attacker. Ground Untisite
        if (isFieldEffectActivated && HUDClicked == false)
        {
            // The base centre, not the raw tap point, is used as the effect target position.
            if (ProcessRigEffectApplications(loadedTeamIndex, loadedEffectIndex, _TowerBase.CenterPosition, null, false))
            {
                ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, _TowerBase.CenterPosition, Quaternion.identity);
            }
            else
            {
                ObjectPoolManager.CreatePooled(unitsMovementCross, _TowerBase.CenterPosition, Quaternion.identity);
            }

            unitsOrRigSelected = false;//For tutoial. Because the selection effect was blinking after deactive time of the tutorial arrow.
            ResetInterface();
        }
        else if (readyForImpactDrive && flagClickedByTowerUD == false && HUDClicked == false)
        {
            // Impact drive is skipped while a guard range was picked from the tower HUD, so that
            // tap falls through to the base's own click instead.
            if (GameCommandCentre)
            {
                GameCommandCentre.ImpactDriveAttack(_TowerBase.CenterPosition);
                SetNitrousLevel(-GameCommandCentre.GetImpactDriveNitrusCost, false);
                hudController.CCImpactDriveAttackMaded();
            }

            if (control_IMPACTDRIVE_availability)
            {
                ObjectPoolManager.CreatePooled(ImpactDriveFlag, _TowerBase.CenterPosition, Quaternion.identity);
            }
            else
            {
                ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, _TowerBase.CenterPosition, Quaternion.identity);
            }

            readyForImpactDrive = false;

            unitsOrRigSelected = false;//For tutoial. Because the selection effect was blinking after deactive time of the tutorial arrow.

            ResetInterface();
        }
        else if (readyForTimeGate && HUDClicked == false)
        {
            // Unlike the map handler, the time gate here fires without checking the healing
            // unlock.
            if (GameCommandCentre)
            {
                GameCommandCentre.TimeGateAttack(_TowerBase.CenterPosition);
                SetNitrousLevel(-GameCommandCentre.GetTimeGateNitrusCost, false);
                hudController.CCTimeGateAttackMaded();
            }
            ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, _TowerBase.CenterPosition, Quaternion.identity);
            readyForTimeGate = false;

            unitsOrRigSelected = false;//For tutoial. Because the selection effect was blinking after deactive time of the tutorial arrow.
            ResetInterface();
        }
        else
        {
            // Reached when nothing is armed or HUDClicked is true; the base decides what its own
            // click does.
            _TowerBase.ClickedOnTowerBase();
        }
    }

    /// <summary>
    /// The screen that was tapped is on a Path. Path should be a reserved area for the creeps to travel.
    /// It is not allowed to build towers on paths in any circumstances.
    /// Currently handles the tap on path event to set Selected Ground Unit's movement destination to that point.
    /// </summary>
    /// <param name="position"> Position of the path that was tapped.</param>
    /// <param name="obj">the gameobject intance that we can use to interact with the path. Path is a MonoBehavior object.</param>
    public virtual void UserClicked_Path(Vector3 position, GameObject obj)
    {
        // Handles a tap on the creep path, which is also where UserClicked_GameUnits sends
        // fixed-tower taps while a unit is selected. Branches are tried in a fixed priority and
        // the interface is reset afterwards.
        HideUnitProperties();
        ClearTowerHUD();

        if (HUDClicked == false)
        {
            //Rig effect applied on path for target selection
            if (isFieldEffectActivated)
            {
                // On the path the effect's result is ignored and the move indicator always
                // appears, unlike the map and base handlers, which show a cross on rejection.
                ProcessRigEffectApplications(loadedTeamIndex, loadedEffectIndex, position, obj, true);
                ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
            }
            else if (currentlySelectedGuardRange != null && flagClickedByTowerUD == true) // Move Aroko Sen 1 (Individually), GantryMover 1 (Individually).
            {
                // Only a guard range picked through the tower HUD flag moves here; ResetInterface
                // kept it alive for exactly this tap.
                currentlySelectedGuardRange.MoveToNewPosition(position, true);
                ObjectPoolManager.CreatePooled(unitsMovementFlag, position, Quaternion.identity);
                AudioManager.current.AU_MoveDestinationSelected();
            }
            else if (readyForImpactDrive)
            {
                if (GameCommandCentre)
                {
                    GameCommandCentre.ImpactDriveAttack(position);
                    SetNitrousLevel(-GameCommandCentre.GetImpactDriveNitrusCost, false);
                    hudController.CCImpactDriveAttackMaded();
                }

                if (control_IMPACTDRIVE_availability)
                {
                    ObjectPoolManager.CreatePooled(ImpactDriveFlag, position, Quaternion.identity);
                }
                else
                {
                    ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
                }

                readyForImpactDrive = false;
            }
            else if (readyForTimeGate)
            {
                if (GameCommandCentre)
                {
                    GameCommandCentre.TimeGateAttack(position);
                    SetNitrousLevel(-GameCommandCentre.GetTimeGateNitrusCost, false);
                    hudController.CCTimeGateAttackMaded();
                }

                ObjectPoolManager.CreatePooled(rigMoveToPositionIndicatorPrefab, position, Quaternion.identity);
                readyForTimeGate = false;
            }
            else if (currentlySelectedRig != null && moveRigByHUDClickOn == true) // Move rigid UNIT by flag click. => a new visual effect and a sound effec t to spice up the game.
            {
                // Moves the rig picked by tapping it; the rig is released by the reset below, so
                // the next move needs another tap.
                currentlySelectedRig.MoveToLocationByUserInput(position, true);
                ObjectPoolManager.CreatePooled(unitsMovementFlag, position, Quaternion.identity);
                AudioManager.current.AU_MoveDestinationSelected();
            }
            else if (groupMovementSeletedType != GroupMovementSelections.Nothing)
            {
                // Reached when a group type is active and nothing above applied; the group order
                // goes to MoveSelectedUnitsToNewPosition.
                MoveSelectedUnitsToNewPosition(position);
            }

            unitsOrRigSelected = false;//For tutoial. Because the selection effect was blinking after deactive time of the tutorial arrow.
            ResetInterface();
        }
    }

    /// <summary>
    /// A selected rig takes precedence over a guard range, and a guard range moves here only when
    /// it was not picked by a tower HUD flag. The interface is reset either way.
    /// </summary>
    public virtual void MoveGroundUnitToNewPosition(Vector3 position)
    {
        //Move Rig ...
        if (currentlySelectedRig != null)
        {
            currentlySelectedRig.MoveToLocationByUserInput(position, true);
            AudioManager.current.AU_MoveDestinationSelected();
        } // Move Aroko Sen (Individually), GantryMover (Individually).
        else if (currentlySelectedGuardRange != null && flagClickedByTowerUD == false)
        {
            currentlySelectedGuardRange.MoveToNewPosition(position, true);//After group move, units must be always mobile but not fixed.
            AudioManager.current.AU_MoveDestinationSelected();
        }

        ResetInterface();
    }

    /// <summary>
    /// Forwards the tap to the nitrus pickup, which handles its own collection.
    /// </summary>
    public virtual void UserClicked_Nitrus(Nitrus2D _nitrus)
    {
        _nitrus.ClickByRayCast();
    }

    /// <summary>
    /// Empty here; subclasses can react to a nitrus pickup that reports its own click.
    /// </summary>
    public virtual void UserClickOnNitrusFromNitrus(Nitrus2D _nitrus)
    {

    }

    // Removing HUD and TowerHUD from game.
    public void ClearTowerHUD()
    {
        // Hides the bottom info panel, tells the tower HUD a click landed outside it and lifts the
        // raycast restriction, in that order.
        if (hudController != null)
        {
            hudController.StopShowingTowerInformationAtBottom();
        }

        _TowerHud.Handle_ClickOutSide();

        if (TowerHUDRaycastRestriction.gameObject)
        {
            TowerHUDRaycastRestriction.DisableRestriction();
        }
    }

    /// <summary>
    /// Adds a signed delta rather than setting the count.
    /// </summary>
    public virtual void UnitsCounting(int _count)
    {
        unitsCount = unitsCount + _count;
    }

    public int GetUnitsCount
    {
        get { return unitsCount; }
    }

    public Camera GetCurrentHUDReferenceCamera()
    {
        if (ApplicationManager.current.isSmallDevice)
        {
            return hud_MobileCameraRef;
        }
        else
        {
            return hud_NormalCameraRef;
        }
    }

    public float GetOriginalOtherSizeForLayering()
    {
        return originalOthoSize;
    }

    // Restrict raycasting to the HUD camera and the object which are instantiated on same area.
    public void DisableRaycastRestrictionsForTowerHUD()
    {
        // Falls back to looking up the HUD controller by device size when hudController has not
        // been assigned yet, so it also works before Start.
        if (hudController != null)
        {
            hudController.TowerHUDRaycastRestriction.DisableRestriction();
        }
        else
        {
            if (ApplicationManager.current.isSmallDevice)
            {
                GameObject HUD_CONTROLLER_MOBILE = HUD_ControllerMobile;
                HUDUIController temp = HUD_CONTROLLER_MOBILE.GetComponent<HUDUIController>();
                temp.TowerHUDRaycastRestriction.DisableRestriction();
            }
            else
            {
                GameObject HUD_CONTROLLER_NORMAL = HUD_Controller;
                HUDUIController temp = HUD_CONTROLLER_NORMAL.GetComponent<HUDUIController>();
                temp.TowerHUDRaycastRestriction.DisableRestriction();
            }
        }
    }

    /// <summary>
    /// state is passed through to the restriction unchanged; nothing happens once the restriction's
    /// GameObject is gone.
    /// </summary>
    public void EnableRaycastRestrictionForTowerHUD(Vector3 worldPosition, int state)
    {
        if (TowerHUDRaycastRestriction.gameObject)
        {
            TowerHUDRaycastRestriction.EnableRestriction(worldPosition, state);
        }
    }

    // Resetting the game interaction.
    public void ResetInterface()
    {        
        // The common exit for tap handling: clears any group selection, the rig-move arming, CO
        // selection, the selected rig and guard range, the tower highlight and both command-centre
        // flags. It calls into the HUD, so it needs hudController set.
        UnselectGroupMovementType();

        moveRigByHUDClickOn = false;//After assigning the click location, player cannot assign a new location by flag click without tap on unit.
        ResetCOSelection();

        // UnselectUnit runs before the reference is dropped so the rig can remove its own
        // selection effect.
        if (currentlySelectedRig != null)
        {
            currentlySelectedRig.UnselectUnit();
            currentlySelectedRig = null;
        }

        if (currentlySelectedGuardRange != null && flagClickedByTowerUD == false)//For group move selection, flagClickedByTowerUD == true. Don't remove it at this occasion.
        {
            currentlySelectedGuardRange.HideGroundEffectImmediately();
            currentlySelectedGuardRange.HideAssignedUnitsSelectedGroundEffect();
            currentlySelectedGuardRange = null;
        }

        // Hides the highlight but leaves currentlySelectedTower set.
        if (currentlySelectedTower)
        {
            currentlySelectedTower.ShowSelection(false);
        }

        // flagClickedByTowerUD is cleared last, after the guard-range check above has read it, so
        // a guard range picked from the tower HUD survives this reset once.
        readyForImpactDrive = false;
        readyForTimeGate = false;
        flagClickedByTowerUD = false;
    }

    // Process all rig effects and decide the logic for adjust the target affections.
    protected bool ProcessRigEffectApplications(int treamIdx, int effectIdx, Vector3 position, GameObject gObj, bool clickedOnPath)
    {
        // Returns true when TeamManager2D accepts the target, after marking the power-up used and
        // resetting the interface; a rejected target returns false and leaves the effect loaded
        // for another try.
        if (effectIdx == 0)//CO Effect Clicked
        {
            // The CO path switches the rig effect off before applying; the rig path below does not
            // switch the CO effect off.
            InformRigEffectDeactivated();
            bool validTarget = TeamManager2D.current.ApplyCOFieldEffect(treamIdx, position, gObj, clickedOnPath);
            if (validTarget)
            {
                // The HUD indicator is marked with loadedTeamIndex, not the treamIdx argument;
                // every caller in this class passes loadedTeamIndex for both.
                Used_CO_SpecialEffect(loadedTeamIndex);
                isFieldEffectActivated = false;
                ResetInterface();

                return true;
            }
            else
            {
                return false;
            }
        }
        else if (effectIdx == 1)//Rig Effect Clicked
        {
            bool validTarget = TeamManager2D.current.ApplyRigFieldEffect(treamIdx, position, gObj, clickedOnPath);
            if (validTarget)
            {
                Used_Rig_SpecialEffect(loadedTeamIndex);
                isFieldEffectActivated = false;
                ResetInterface();
                return true;
            }
            else
            {
                return false;
            }
        }

        // Effect indices other than 0 and 1, including -1, apply nothing.
        return false;
    }

    /// <summary>
    /// Used to inform the CO is actioned.
    /// </summary>
    public virtual void COEffectActivated()
    {
    }

    public virtual void COEffectDeActivated()
    {
    }

    /// <summary>
    /// Empty here; subclasses can react when nitrus comes on board.
    /// </summary>
    public virtual void NitrusOnBoard()
    {
    }

    /// <summary>
    /// Clears any group selection and switches the CO effect off first so only one effect is armed,
    /// then returns the rig's own answer; with no loaded team it returns false.
    /// </summary>
    public virtual bool InformRigEffectActivated()
    {
        UnselectGroupMovementType();
        if (loadedTeamIndex != -1)
        {
            InformCOEffectDeactivated();
            return TeamManager2D.current.GetGameRigByIndex(loadedTeamIndex).InformRigEffectActivated();
        }
        return false;
    }

    /// <summary>
    /// Skips teams without a rig object, so it can run after the rig has been removed.
    /// </summary>
    public virtual void InformRigEffectDeactivated()
    {
        if (loadedTeamIndex != -1)
        {
            if (TeamManager2D.current.GetGameRigByIndex(loadedTeamIndex) != null)
            {
                TeamManager2D.current.GetGameRigByIndex(loadedTeamIndex).InformRigEffectDeactivated();
            }
        }
    }

    /// <summary>
    /// Mirrors InformRigEffectActivated: the rig effect is switched off before the CO effect is
    /// switched on for the loaded team.
    /// </summary>
    public virtual void InformCOEffectActivated()
    {
        UnselectGroupMovementType();
        if (loadedTeamIndex != -1)
        {
            InformRigEffectDeactivated();
            TeamManager2D.current.InformCOEffectActivated(loadedTeamIndex);
        }
    }


    public virtual void InformCOEffectDeactivated()
    {
        if (loadedTeamIndex != -1)
        {
            TeamManager2D.current.InformCOEffectDeactivated(loadedTeamIndex);
        }
    }

    /// <summary>
    /// The HUD sets the team and effect index before a tap; both stay loaded until something sets
    /// them again.
    /// </summary>
    public int LoadedTeamIndex
    {
        get { return loadedTeamIndex; }
        set { loadedTeamIndex = value; }
    }

    public int LoadedEffectIndex
    {
        get { return loadedEffectIndex; }
        set { loadedEffectIndex = value; }
    }

    #region ----- General information collect

    /// Above Functions + Below Functions:
    /// (comments related to different types of attack:   
    /// Ground attacks a ground target (GA) - 
    /// Ground attacks an air target as well as grounded target (GAA),
    /// Air attacks an air target (AA),
    /// Air attacks a ground or an air target (AAA).

    public static bool CanIAttackThisUnitAskedByCreep(UnitAttackTargetMovementType whatICanAttackUnitMovement, UnitMovementType othersMovement, CreepAI2DBase.CreepAttackTargets unitsCreepCanAttack, Tower2D.TowerType towerType)
    {
        // First filters by the creep's target set: towers-only creeps reject ground units and
        // units-only creeps reject fixed towers. Then the target's movement type must match what
        // the attacker can hit.
        if (unitsCreepCanAttack == CreepAI2DBase.CreepAttackTargets.Towers)
        {
            if (towerType == Tower2D.TowerType.GroundUnit)
            {
                return false;
            }
        }
        else if (unitsCreepCanAttack == CreepAI2DBase.CreepAttackTargets.Units)
        {
            if (towerType == Tower2D.TowerType.Fixed)
            {
                return false;
            }
        }

        // Ground and stationary targets need a Ground or GroundAndAir attacker; a GroundAndAir
        // attacker can also hit Air targets in the branch below.
        if (othersMovement == UnitMovementType.Ground || othersMovement == UnitMovementType.NOTMoving)
        {
            return (whatICanAttackUnitMovement == UnitAttackTargetMovementType.Ground || whatICanAttackUnitMovement == UnitAttackTargetMovementType.GroundAndAir);
        }
        else if (othersMovement == UnitMovementType.Air || othersMovement == UnitMovementType.NOTMoving)
        {
            return (whatICanAttackUnitMovement == UnitAttackTargetMovementType.Air || whatICanAttackUnitMovement == UnitAttackTargetMovementType.GroundAndAir);
        }
        else
        {
            // Any other movement value, such as an unset 0, cannot be attacked; DontAttack
            // attackers fail every branch.
            return false;
        }
    }

    /// <summary>
    /// Same movement matching as the creep check, without the tower-or-unit filter.
    /// </summary>
    public static bool CanIAttackThisUnitAskedByTower(UnitAttackTargetMovementType whatICanAttack, UnitMovementType othersMovement)
    {
        if (othersMovement == UnitMovementType.Ground || othersMovement == UnitMovementType.NOTMoving)
        {
            return (whatICanAttack == UnitAttackTargetMovementType.Ground || whatICanAttack == UnitAttackTargetMovementType.GroundAndAir);
        }
        else if (othersMovement == UnitMovementType.Air || othersMovement == UnitMovementType.NOTMoving)
        {
            return (whatICanAttack == UnitAttackTargetMovementType.Air || whatICanAttack == UnitAttackTargetMovementType.GroundAndAir);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Melee reaches only ground and stationary targets; air targets always return false.
    /// </summary>
    public static bool CanIAttackThisUnitAskedByTowerForMelee(UnitAttackTargetMovementType whatICanAttack, UnitMovementType othersMovement)
    {
        if (othersMovement == UnitMovementType.Ground || othersMovement == UnitMovementType.NOTMoving)
        {
            return (whatICanAttack == UnitAttackTargetMovementType.Ground || whatICanAttack == UnitAttackTargetMovementType.GroundAndAir);
        }
        else
        {
            return false;
        }
    }

    public enum UsedWeapon
    {
        Melee,
        ShortRange,
        LongRange,
        Nitrus,
        RigFieldEffect
    }

    /// <summary>
    /// ResetInterface just cleared currentlySelectedRig, so the passed rig becomes the selection
    /// and moveRigByHUDClickOn is armed for the next path tap.
    /// </summary>
    public virtual void UserSelectedRigInScene(RigBase2D rig)
    {
        AudioManager.current.AU_SelectUnits();
        ResetInterface();

        if (currentlySelectedRig == null)
        {
            currentlySelectedRig = rig;
            rig.UserSelectedTower(false);
            hudController.ShowCORigSelection(rig.GetTeamID());
            moveRigByHUDClickOn = true;
        }
    }

    /// <summary>
    /// Forwards the rig to the HUD's team info panel with no selection change.
    /// </summary>
    public virtual void Show_CO_RIG_Info(RigBase2D rig)
    {
        hudController.ShowTeamInfo(rig);
    }

    public void ShowCOSelectionFrame(int teamID)
    {
        hudController.ShowCORigSelection(teamID);
    }


    /// <summary>
    /// Delegates the selection effect to the factory unit; no field here records it.
    /// </summary>
    public void UserSelectedFactoryUnitInScene(FactoryUnitBase2D factUnit)
    {
        factUnit.UserSelectedFactoryUnit();
    }

    /// <summary>
    /// ResetInterface runs before the flag is stored, because the reset clears flagClickedByTowerUD
    /// and would otherwise wipe the new value.
    /// </summary>
    public void UserSelectedGuardRangeInScene(GuardRangeFactory2D guardRange, bool byTowerHUDFlagClaicked)
    {
        ResetInterface();
        flagClickedByTowerUD = byTowerHUDFlagClaicked;
        currentlySelectedGuardRange = guardRange;

        //Unit's own three arrows <Area range (Outer)>
        guardRange.ShowGroundEffect();

        //Show one click on the unit(s) in the group selection 
        guardRange.ShowAssignedUnitsSelectedGroundEffect();

        //ArkoSen & GantMover summoner towers' outer boundaries
        if (guardRange.GetAttachedTower() != null)
        {
            // Highlights the summoning tower as well; a tower without Tower2DFixed leaves
            // currentlySelectedTower null and nothing highlighted.
            currentlySelectedTower = guardRange.GetAttachedTower().gameObject.GetComponent<Tower2DFixed>();
            if (currentlySelectedTower)
            {
                currentlySelectedTower.ShowSelection(true);
            }
        }
    }

    /// <summary>
    /// Ignored while a field effect is loaded so the info panel does not pop up during targeting.
    /// </summary>
    public void UserSelectedCreepInGame(CreepAI2DBase creep)
    {
        if (!isFieldEffectActivated)
        {
            string[] values = creep.GetCreepInfo.Split('|');
            //[0] = creepType
            //[1] = creepName
            //[2] = Health
            //[3] = damage
            //[4] = Reward

            if (values.Length == 5)
            {
                // Fields are passed in the order 0, 1, 2, 4, 3 to the name, health, damage, hearts
                // and shield parameters; any count other than five fields shows nothing.
                DisplayProperties(ApplicationManager.UnitProperyType.Creep, values[0], values[1], values[2], values[4], values[3]);
            }
        }
    }

    public void ResetSpecialEffectsNew()
    {
        hudController.ResetSpecialEffectsNew();
    }

    /// <summary>
    /// Switches both effect buttons of the loaded team off; with no loaded team both calls do
    /// nothing.
    /// </summary>
    public void InformResetEffectButtons()
    {
        InformRigEffectDeactivated();
        InformCOEffectDeactivated();
    }

    public void UpdateTeamStatus(int teamId, bool isAlive, float respawnTime)
    {
        hudController.UpdateTeamStatus(teamId, isAlive, respawnTime);
    }

    /*
     * START NITROUS BONUS +++++++++++++++++++++++++++++
     */

    public virtual void NitrusCollected() { }

    /// <summary>
    /// Starts the HUD indicator tween and the destination's rotation together.
    /// </summary>
    public virtual void StartTweeningNitrusIndicator()
    {
        hudController.StartTweenNitrusIndicator();

        NitrusDestination.PlayRotation();
    }

    /// <summary>
    /// Adds a signed delta, refreshes the HUD and passes the same delta to the data manager.
    /// Example: 40 on hand and a cost of 15 passed as -15 leaves 25 and sends -15. Nothing changes
    /// at all while hudController is null.
    /// </summary>
    public void SetNitrousLevel(int nitrous, bool fromCommandCenter = false)
    {
        if (hudController != null)
        {
            Nitrous += nitrous;

            // Only command-centre deltas count as collected; spending passes false, so costs never
            // lower the collected figure.
            if (fromCommandCenter)
                nitrousCollectedCount += nitrous;

            hudController.UpdateNitrousString(Nitrous);
            hudController.NitrusCollectedIntoGame(Nitrous);

            Debug.Log("Nitrus in game : " + Nitrous);

            ApplicationManager.current.dataManager.SetNitrous(nitrous);
        }
    }

    /// <summary>
    /// Replaces the in-level value with the slot's saved nitrous instead of adding to it.
    /// </summary>
    public void ShowAvailableNitrus()
    {
        Nitrous = ApplicationManager.current.dataManager.NitrousPerSlot;
        hudController.UpdateNitrousString(Nitrous);
        hudController.NitrusCollectedIntoGame(Nitrous);
    }

    public int NitrusCollectedInLevel
    {
        get
        {
            return nitrousCollectedCount;
        }
    }

    public int GetNitrusLevel()
    {
        return Nitrous;
    }

    /// <summary>
    /// Safe to call before Start; it does nothing until the HUD controller exists.
    /// </summary>
    public virtual void SetWaveString(int NumberOfWaves, int CurrentWave)
    {
        if (hudController != null)
        {
            hudController.UpdateWaveString(NumberOfWaves, CurrentWave);
        }
    }

    /// <summary>
    /// Adds a signed amount to the global gold, then refreshes both the coin text and the tower
    /// HUD's affordability.
    /// </summary>
    public void SetLevelCurrency(int amount)
    {
        ApplicationManager.Gold += amount;

        hudController.UpdateCoinsString(ApplicationManager.Gold);
        _TowerHud.Handle_SetAvailableCurrency();
    }

    /// <summary>
    /// Save experience points as a once only operation.
    /// </summary>
    public void SaveExperiencePointsOnExit()
    {
        // Writes back the in-level points for teams not yet maxed, in team-slot order; teams at
        // the maximum level are skipped.
        int[] teamArrray = ApplicationManager.current.dataManager.GetTeamArray(ApplicationManager.HERO_TYPE.CO);

        for (int i = 0; i < ApplicationManager.NumerOfTeamsAllowed; i++)
        {
            if (ExperienceLevel_PerTeams[i] < ApplicationManager.ExperienceLevel.Length)
            {
                // Save experience points when game is left in between.

                ApplicationManager.current.dataManager.SetExperiencePointsNew(teamArrray[i], ExperiencePoints_PerTeams[i]);
            }
        }
    }

    /// <summary>
    /// Adds a tenth of value to the team's points and levels the CO up when the table requirement
    /// is reached. Returns true on level-up; maxed teams gain nothing and return false.
    /// </summary>
    public bool SetExperiencePoints(int teamID, int coID, float value)
    {
        bool isRigLevelUp = false;

        if (ExperienceLevel_PerTeams[teamID] < ApplicationManager.ExperienceLevel.Length)
        {
            // Example: value 50 adds 5 points.
            value = value * 0.1f;
            ExperiencePoints_PerTeams[teamID] += value;
            int RequriedExperience = ApplicationManager.ExperienceLevel[ExperienceLevel_PerTeams[teamID]];

            // Example: a requirement of 100 with 98 points plus 5 reaches 103, so the level rises
            // by one and points restart at 0; the 3 extra points are not carried over.
            if (ExperiencePoints_PerTeams[teamID] >= RequriedExperience)
            {
                // Saved points are reset and the new level saved under the CO's ID, while the
                // in-memory arrays use the team index.
                ApplicationManager.current.dataManager.SetExperiencePointsNew(coID, 0);
                int newLevel = ExperienceLevel_PerTeams[teamID] + 1 ;
                ExperienceLevel_PerTeams[teamID] = newLevel;
                ApplicationManager.current.dataManager.SetExperienceLevel(coID, newLevel);
                TeamManager2D.current.UpdateCOExperienceNormalized(teamID);
                ExperiencePoints_PerTeams[teamID] = 0;
                isRigLevelUp = true;
                // Packs the new level, the current level and the slot's nitrous into one vector
                // for the level-up event.
                Vector3 CO_EP_ExperiencePointForUpdateRigLevel = new Vector3(newLevel, ApplicationManager.CurrentLevel, ApplicationManager.current.dataManager.NitrousPerSlot);
                GA.API.Design.NewEvent("CO_Skill_LEVEL", coID, CO_EP_ExperiencePointForUpdateRigLevel);
            }

            // The HUD receives the requirement of the level the points were added to, even on the
            // call that levels up.
            hudController.UpdateSkillValue(teamID, isRigLevelUp, ExperiencePoints_PerTeams[teamID], RequriedExperience, ExperienceLevel_PerTeams[teamID]);
        }

        return isRigLevelUp;
    }

    /// <summary>
    /// Supplies the experience term used in DamageFactorForARigCriticalAttack.
    /// </summary>
    public float GetCOExperienceNormalized(int teamID)
    {
        return TeamManager2D.current.GetCOExperienceNormalized(teamID);
    }

    public void UpdateRigHealth(int teamID, float currentHealth, float baseHealth)
    {
        hudController.UpdateRigHealth(teamID, currentHealth, baseHealth);
    }

    public void ResetCOSelection()
    {
        hudController.ResetCOSelection();
    }

    public void ResetCCSelection()
    {
        hudController.ResetCC_Buttons();
    }

    /// <summary>
    /// Reads saved values by CO ID, not the in-level arrays, so points earned this level are not
    /// included until saved.
    /// </summary>
    public float GetExperiencePoints(int COID)
    {
        return ApplicationManager.current.dataManager.GetExperiencePoints(COID);        
    }

    public int GetExperienceLevel(int COID)
    {
        return ApplicationManager.current.dataManager.GetExperienceLevel(COID);
    }

    public float GetEffectCooldownTime_CO(int teamID)
    {
        return TeamManager2D.current.GetCOMaxCoolDownTime(teamID);
    }

    public float GetEffectCooldownTime_RIG(int teamID)
    {
        return TeamManager2D.current.GetRIGMaxCoolDownTime(teamID);
    }

    /// <summary>
    /// Safe before Start; without a HUD controller the value is dropped.
    /// </summary>
    public void ShowNextWaveIndicator(float value)
    {
        if (hudController != null)
        {
            hudController.ShowNextWaveIndicator(value);
        }
    }

    public void ShowAvailableTime()
    {
        if (hudController != null)
        {
            hudController.ShowAvailableTime();
        }
    }

    public void SetAvailableTime(string val)
    {
        if (hudController != null)
        {
            hudController.SetAvailableTime(val);
        }
    }

    /// <summary>
    /// Virtual and null-checked so subclasses and early callers can use it freely.
    /// </summary>
    public virtual void SetFastForwardIndicator(float value)
    {
        if (hudController != null)
        {
            hudController.SetFastForward(value);
        }
    }

    public virtual void RemoveFastForwardIndicator()
    {
        if (hudController != null)
        {
            hudController.RemoveFastForwardIndicator();
        }
    }

    /// <summary>
    /// These six methods index the HUD's indicator array by team ID and need hudController set.
    /// </summary>
    public void Used_CO_SpecialEffect(int TeamID)
    {
        hudController.SPIndicators[TeamID].Use_CO_Powerup();
    }

    public void Used_Rig_SpecialEffect(int TeamID)
    {
        hudController.SPIndicators[TeamID].Use_RIG_Powerup();
    }

    public void Enable_CO_Powerup(int TeamID)
    {
        hudController.SPIndicators[TeamID].Enable_CO_Powerup();
    }

    public void Disable_CO_Powerup(int TeamID)
    {
        hudController.SPIndicators[TeamID].Disable_CO_Powerup();
    }

    public void Enable_Rig_Powerup(int TeamID)
    {
        hudController.SPIndicators[TeamID].Enable_Rig_Powerup();
    }

    public void Disable_Rig_Powerup(int TeamID)
    {
        hudController.SPIndicators[TeamID].Disable_Rig_Powerup();
    }

    /// <summary>
    /// Forwards every argument unchanged; the optional strings default to empty for unit types that
    /// lack those stats.
    /// </summary>
    public void DisplayProperties(ApplicationManager.UnitProperyType type, string name, string health, string damage, string hearts, string shield = "", string respawn = "", string rateOfFire = "", string distance = "", bool isCommandCenter = false, string _type = "")
    {
        hudController.DisplayProperties(type, name, health, damage, hearts, shield, respawn, rateOfFire, distance, isCommandCenter, _type);
    }

    public void DisplayCOPoperties(string name, string special, string passive)
    {
        hudController.DisplayCOPoperties(name, special, passive);
    }

    public void DisplayPropertiesAlt(string name, string damage, string rateOfFire, bool isCommandCenter = false)
    {
        hudController.DisplayPropertiesAlt(name, damage, rateOfFire, isCommandCenter);
    }

    public void DisplayPropertiesAlt1CommandCenter(string name, string damage, string type)
    {
        hudController.DisplayPropertiesAlt1CommandCenter(name, damage, type);
    }

    public void DisplayPropertiesAlt2CommandCenter(string name, string damage, string type)
    {
        hudController.DisplayPropertiesAlt2CommandCenter(name, damage, type);
    }

    public void HideUnitProperties()
    {
        hudController.HideUnitProperties();
    }

    /*
     * WAVE INFORMATION HANDLING +++++++++++++++++++++++++++++
     */

    public virtual void InvokeFastForward()
    {
        // Calls the next wave early and records that achievement the first time; before StartWave
        // finds a WaveManager it does nothing.
        if (waveManager != null)
        {
            waveManager.InvokeFastForward();

            if (!DataManager.current.IsAchivementExists("T_Call_a_wave_early"))
            {
                DataManager.current.SetAchivement("T_Call_a_wave_early");
            }
        }

    }

    /*
     * START CONSTRUCT TOWER +++++++++++++++++++++++++++++
     */
    public virtual void PlacingTower(Vector3 worldPosition, int towerNumber, TowerBase2D baseDetails)
    {
        // The five calls below forward placement, upgrades and selling to the placement handler
        // found in Start.
        _TowerPlacementHandler2D.constructTower(worldPosition, towerNumber, baseDetails);
    }

    public void UpgradingTower(Vector3 worldPosition, int towerNumber, int level, int specialUp, Tower2D currentTower)
    {
        _TowerPlacementHandler2D.UpgradingTower(worldPosition, towerNumber, level, specialUp, currentTower);
    }

    public void UpgradingSpecialTower(Vector3 worldPosition, int towerNumber, int level, int specialUp, Tower2D currentTower)
    {
        _TowerPlacementHandler2D.UpgradingSpecialTowers(worldPosition, towerNumber, level, specialUp, currentTower);
    }

    public void UpgradingCommandCenterControl(int controlLevel, Tower2D currentTower)
    {
        _TowerPlacementHandler2D.UpgradingCommandCenterControl(controlLevel, currentTower);
    }

    public virtual void SellTower(int towerNumber, int level, int specialUp, Tower2D currentTower, TowerBase2D baseDetails)
    {
        bool isUnitProducerTower = false;

        // Tower numbers 4 and 5 equal the values of Towers.TowerFactory and Towers.TowerFortress,
        // the unit-producing towers.
        if (towerNumber == 4 || towerNumber == 5)
        {
            isUnitProducerTower = true;
        }

        // The group-movement check runs before the handler sells the tower, while the tower is
        // still registered; it is excluded by ID in that check.
        ProcessTowerDestroyOrSellForGroupMovement(isUnitProducerTower, currentTower.gameObject.GetComponent<Tower2DFixed>());
        
        _TowerPlacementHandler2D.SellTheTower(towerNumber, level, specialUp, currentTower, baseDetails);
    }

    public void ShowDemo(int towerCat, int level, Vector3 worldPos)
    {
        _TowerPlacementHandler2D.ShowDemo(towerCat, level, worldPos);
    }

    public void DestroyDemo()
    {
        _TowerPlacementHandler2D.DestroyDemo();
    }

    /// <summary>
    /// Only tower categories 1 to 3 get an intermediate demo; other categories are ignored.
    /// </summary>
    public void ShowIntermediateDemo(int towerCat, int level, int specialUpNo, Vector3 WorldPos)
    {
        if (towerCat == 1 || towerCat == 2 || towerCat == 3)
        {
            _TowerPlacementHandler2D.IntermediateShowDemo(towerCat, level, specialUpNo, WorldPos);
        }
    }

    public void ShowAttachmentArea(int towerCategory, int specialUpgradeNumber, Vector3 worldPos)
    {
        _TowerPlacementHandler2D.ShowAttachmentArea(towerCategory, specialUpgradeNumber, worldPos);
    }

    public void DestroyAttachmentArea()
    {
        _TowerPlacementHandler2D.DestroyAttachmentArea();
    }

    public void DestroyAllDemos()
    {
        _TowerPlacementHandler2D.DestroyAllDemos();
    }

    /*
     * START FLAG DETH SCOUT TOWER +++++++++++++++++++++++++++++
     */

    public void FlagDethScout(Tower2D currentTower, bool byTowerHUDFlagClicked)
    {
        // Takes the scout guard range from the tower's TowerFactory2D, so the tower must carry
        // one; the three methods below do the same with their own guard ranges.
        GuardRangeFactory2D guardRange = currentTower.gameObject.GetComponent<TowerFactory2D>().GetScoutGuardRange();
        current.UserSelectedGuardRangeInScene(guardRange, byTowerHUDFlagClicked);
    }

    public void FlagSniper(Tower2D currentTower, bool byTowerHUDFlagClicked)
    {
        GuardRangeFactory2D guardRange = currentTower.gameObject.GetComponent<TowerFactory2D>().GetSniperGuardRange();
        current.UserSelectedGuardRangeInScene(guardRange, byTowerHUDFlagClicked);
    }

    public void FlagSwammer(Tower2D currentTower, bool byTowerHUDFlagClicked)
    {
        GuardRangeFactory2D guardRange = currentTower.gameObject.GetComponent<TowerFortress2D>().GetSwammerGuardRange();
        current.UserSelectedGuardRangeInScene(guardRange, byTowerHUDFlagClicked);
    }

    public void FlagShip(Tower2D currentTower, bool byTowerHUDFlagClicked)
    {
        GuardRangeFactory2D guardRange = currentTower.gameObject.GetComponent<TowerFortress2D>().GetShipGuardRange();
        current.UserSelectedGuardRangeInScene(guardRange, byTowerHUDFlagClicked);
    }

    /// <summary>
    /// Returns the live creep dictionary, so callers see creeps added and removed after the call.
    /// </summary>
    public Dictionary<string, CreepAI2DBase> GetPlayingCreepsDictionary
    {
        get { return creepsInPlay; }
    }

    /*
 * START FLAG TIME GATE ATTACK +++++++++++++++++++++++++++++
 */

    public void FlagTimeGate()
    {
        // ResetInterface already clears both flags; the explicit clears keep the time gate as the
        // only armed attack even if the reset changes.
        ResetInterface();
        readyForTimeGate = false;
        readyForImpactDrive = false;
        readyForTimeGate = true;
    }

    public void FlagImpactDrive()
    {
        ResetInterface();
        readyForTimeGate = false;
        readyForImpactDrive = false;
        readyForImpactDrive = true;
    }

    /// <summary>
    /// As with ShowIntermediateDemo, only categories 1 to 3 are shown; specialUp is not forwarded.
    /// </summary>
    public void ShowCurrentAreaDemo(int towerCat, int level, int specialUp, Vector3 worldPos)
    {
        if (towerCat == 1 || towerCat == 2 || towerCat == 3)
        {
            _TowerPlacementHandler2D.ShowCurrentAreaDemo(towerCat, level, worldPos);
        }
    }

    /// <summary>
    /// Virtual so subclasses can add their own cleanup to tower-HUD removal.
    /// </summary>
    public virtual void RemoveTowerHUDFromGame()
    {
        ClearTowerHUD();
    }

    public virtual void ResumeButtonPressed()
    {
    }

    public virtual void StartDragTutorialOnRig()
    {
    }

    /// <summary>
    /// In the shown code, NORMAL ends on enemy count or hearts; CO_BATTLE on the timer, hearts or
    /// command-centre loss; DESTROY_ENEMYBASE on the enemy base or the command centre.
    /// </summary>
    public enum GameMode
    {
        NORMAL, CO_BATTLE, DESTROY_ENEMYBASE
    }

    // Animation event IDs a rig's animations send to AnimationCompleted (RigUrana2D).
    public enum RigEffectQueueReturnValues
    {
        ANIM_Is_AttackCompleted, OTHR_AttackToIdle, ANIM_Is_UranaEffect, ANIM_Is_UranaEffectEnd, OTHR_UranaEffect
    }

    /// <summary>
    /// DontAttack matches no target in the CanIAttack* checks, and GroundAndAir matches both
    /// movement types.
    /// </summary>
    public enum UnitAttackTargetMovementType
    {
        DontAttack, Ground, Air, GroundAndAir
    }

    /// <summary>
    /// Starts at 1, so NOTMoving is 1, Ground 2 and Air 3; an uninitialised value of 0 matches none
    /// of them and the CanIAttack* checks return false for it.
    /// </summary>
    public enum UnitMovementType
    {
        NOTMoving = 1, Ground, Air
    }

    public enum GameState
    {
        New, Won, Lost
    }

    /// <summary>
    /// Nothing is the idle state and the value ResetInterface restores.
    /// </summary>
    public enum GroupMovementSelections
    {
        Nothing, GroundUnits, Rigs, FlyingUnits
    }

    /// <summary>
    /// Numbering starts at 1, so TowerFactory is 4 and TowerFortress 5, the numbers SellTower
    /// treats as unit producers, and the demo methods accept only the first three categories.
    /// </summary>
    public enum Towers
    {
        TowerCannon = 1,
        TowerRocket,
        TowerNitroBomb,
        TowerFactory, //4
        TowerFortress,
        TowerControl// 6
    }

    #endregion

    /*
     * START NUMBER OF COMMAND CENTERS +++++++++++++++++++++++++++++
     */
    #region //---- Control center related information collecting and spells-------
    public int NumberOfCommandCenter
    {
        // Assignment adds rather than replaces: setting 1 and then -1 brings the count back to 0.
        set
        {
            commandCenterCount += value;
        }
        get
        {
            return commandCenterCount;
        }
    }

    /// <summary>
    /// True while the running command-centre count is above 0.
    /// </summary>
    public bool CommandCenterControlIsAvailable
    {
        get
        {
            if (NumberOfCommandCenter > 0)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Each shake delegates to the ShakeCamera component assigned in the inspector.
    /// </summary>
    public void ShakeTheCamera()
    {
        _camera.TowerDestroyed_ShakeCamera();
    }

    public void ShakeTheCameraForDropInFlyer()
    {
        _camera.DropInFlyerEnter_ShakeCamera();
    }

    public void ShakeCamera_SmallShake()
    {
        _camera.SmallShakeCamera();
    }

    #region ////-----

    //Manual zoom in
    public void ManualZoomIn()
    {
        // Zoom calls go straight to UserInputManager, which Start fetches from this GameObject.
        userInput.ManualZoomIn();
    }
    public void ManualZoomOut()
    {
        userInput.ManualZoomOut();
    }

    /// <summary>
    /// Clears the tower HUD, updates group-movement buttons, lowers the unit count for unit
    /// producers and shakes the camera. In CO_BATTLE the tower's base is also hidden.
    /// </summary>
    public virtual void Inform_TowerGetDestroyed(bool unitsProducers, Tower2DFixed _Tower)
    {
        ClearTowerHUD();

        ProcessTowerDestroyOrSellForGroupMovement(unitsProducers, _Tower);

        if (unitsProducers)
        {
            UnitsCounting(-1);
        }

        ShakeTheCamera();

        if (Game_Mode == GameMode.CO_BATTLE)
        {
            _Tower.HideBaseFromGame();
        }
    }

    public virtual void InformHumanBaseDestroyed()
    {
    }

    public bool CanHitStartButton
    {
        set { canStartGame = value; }
        get { return canStartGame; }
    }

    /// <summary>
    /// Each special is switched on when its unlock is saved; locked specials keep their false
    /// default.
    /// </summary>
    protected virtual void GetCommandCenterAttacks()
    {
        if (DataManager.current.GetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.HEALING))
        {
            control_HEALING_availability = true;
        }

        if (DataManager.current.GetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.TIMEGATE))
        {
            control_TIMEGATE_availability = true;
        }

        if (DataManager.current.GetCommandCenter_SpecialAvailability(DataManager.COMMAND_CENTER_SPECIALS.IMPACTDRIVE))
        {
            control_IMPACTDRIVE_availability = true;
        }
    }

    public virtual bool Control_HEALING_available
    {
        get
        {
            return control_HEALING_availability;
        }
    }

    public virtual bool Control_TIMEGATE_available
    {
        get
        {
            return control_TIMEGATE_availability;
        }
    }

    public virtual bool Control_IMPACTDRIVE_available
    {
        get
        {
            return control_IMPACTDRIVE_availability;
        }
    }

    /// <summary>
    /// Replaces the six-entry default with the saved array, so TowerAttachmentsAvailability
    /// reflects save data after Start.
    /// </summary>
    protected void GetTowerAttachments()
    {
        towerAttachmentAvailability = DataManager.current.GetTowerAttachments();
    }

    public bool[] TowerAttachmentsAvailability
    {
        get
        {
            return towerAttachmentAvailability;
        }
    }

    /// <summary>
    /// Returns null here; subclasses can override it to supply a creep.
    /// </summary>
    public virtual CreepAI2DBase GetCreep()
    {
        return null;
    }

    #endregion //-----

    #endregion //-----

    #region ----- Tower upgrades and game flow

    /// <summary>
    /// Reads one saved upgrade level per tower type; the Armour, BuildTime and Cost properties
    /// below each return that same single value for their type.
    /// </summary>
    protected virtual void GetTowerUpgradeNumbers()
    {
        cannon_upgradeValue = DataManager.current.GetTowerUpgradeLevelOnType(DataManager.TOWER_TYPE.CANNON);
        rocket_upgradeValue = DataManager.current.GetTowerUpgradeLevelOnType(DataManager.TOWER_TYPE.ROCKET);
        nitro_upgradeValue = DataManager.current.GetTowerUpgradeLevelOnType(DataManager.TOWER_TYPE.NITRUS_CANNON);
        factory_upgradeValue = DataManager.current.GetTowerUpgradeLevelOnType(DataManager.TOWER_TYPE.WAR_FACTORY);
        fortress_upgradeValue = DataManager.current.GetTowerUpgradeLevelOnType(DataManager.TOWER_TYPE.AIR_FORTRESS);
        control_upgradeValue = DataManager.current.GetTowerUpgradeLevelOnType(DataManager.TOWER_TYPE.COMMAND_CENTER);
    }

    public int Cannon_Armour { get { return cannon_upgradeValue; } }
    public int Cannon_BuildTime { get { return cannon_upgradeValue; } }
    public int Cannon_Cost { get { return cannon_upgradeValue; } }

    public int Rocket_Armour { get { return rocket_upgradeValue; } }
    public int Rocket_BuildTime { get { return rocket_upgradeValue; } }
    public int Rocket_Cost { get { return rocket_upgradeValue; } }

    public int Nitro_Armour { get { return nitro_upgradeValue; } }
    public int Nitro_BuildTime { get { return nitro_upgradeValue; } }
    public int Nitro_Cost { get { return nitro_upgradeValue; } }

    public int Factory_Armour { get { return factory_upgradeValue; } }
    public int Factory_BuildTime { get { return factory_upgradeValue; } }
    public int Factory_Cost { get { return factory_upgradeValue; } }

    public int Fortress_Armour { get { return fortress_upgradeValue; } }
    public int Fortress_BuildTime { get { return fortress_upgradeValue; } }
    public int Fortress_Cost { get { return fortress_upgradeValue; } }

    public int Control_Armour { get { return control_upgradeValue; } }
    public int Control_BuildTime { get { return control_upgradeValue; } }
    public int Control_Cost { get { return control_upgradeValue; } }

    /// <summary>
    /// Stores and returns the flag only; nothing in this class reads it to block placement.
    /// </summary>
    public bool AllowedToPlaceTower
    {
        get { return allowedToPlaceTower; }
        set { allowedToPlaceTower = value; }
    }

    public virtual void PlayButtonClicked()
    {
    }

    public virtual void TimeGateAttackSelectedForTutorial()
    {
    }

    public virtual void TimeGateAttackCancelledForTutorial()
    {
    }

    public virtual void ShowNitrusByInterruption()
    {
    }

    /// <summary>
    /// Virtual so subclasses can attach logic to the first build.
    /// </summary>
    public virtual bool GetFirstBuildDone
    {
        get { return firstBuildDone; }
        set { firstBuildDone = value; }
    }

    /// <summary>
    /// Starts the level's waves; it does nothing unless ApplicationManager.StartLevel is true,
    /// which Start clears.
    /// </summary>
    public virtual void StartWave()
    {
        if (ApplicationManager.StartLevel)
        {
            // Stamps the start time only on the first call after Start or after a finished game,
            // so later calls do not restart the CO-battle countdown.
            if (isGameTimerSet)
            {
                gameStartTime = Time.time;
                isGameTimerSet = false;
            }

            Game_State = GameState.New;
            // The WaveManager must sit on this GameObject; without one no wave is generated, but
            // the state, timer display and rig notification still happen.
            waveManager = gameObject.GetComponent<WaveManager>();

            if (waveManager)
            {
                // Boss battles use the last entry of WaveData.waveStrings; other levels use the
                // current level as the wave index.
                if (ApplicationManager.isBossBattle)
                {
                    waveManager.GenerateWave(WaveData.waveStrings.Length - 1);
                }
                else
                {
                    waveManager.GenerateWave(ApplicationManager.CurrentLevel);
                }
            }

            if (Game_Mode == GameMode.CO_BATTLE)
            {
                ShowAvailableTime();
            }

            // Rigs are told the game has started on every call that passes the StartLevel check.
            TeamManager2D.current.InformRigsThatGameHasStarted();
        }
    }

    /// <summary>
    /// amount is a signed delta; boss battles ignore heart changes entirely.
    /// </summary>
    public void SetLevelHearts(int amount)
    {
        if (!ApplicationManager.isBossBattle)
        {
            ApplicationManager.current.Hearts += amount;

            // Clamps at 0 so the HUD never shows negative hearts.
            if (ApplicationManager.current.Hearts < 0)
            {
                ApplicationManager.current.Hearts = 0;
            }

            hudController.UpdateHeartsString(ApplicationManager.current.Hearts);

            // Reaching zero loses the game in NORMAL and CO_BATTLE; DESTROY_ENEMYBASE has no case
            // here and ends through its own calls.
            if (ApplicationManager.current.Hearts <= 0)
            {
                switch (Game_Mode)
                {
                    case GameMode.NORMAL:
                        GameModeNormal(false);
                        break;
                    case GameMode.CO_BATTLE:
                        GameModeNormal(false);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// count is a signed delta to the shared enemy count. In NORMAL mode the level is won once the
    /// count is 0 or less, but this check never ends level 21.
    /// </summary>
    public void SetEnemyCountForLevel(int count)
    {
        ApplicationManager.current.EnemyCountForLevel += count;

        if (ApplicationManager.current.EnemyCountForLevel <= 0 && Game_Mode == GameMode.NORMAL && ApplicationManager.CurrentLevel != 21)
        {
            GameModeNormal(true);
        }
    }

    /// <summary>
    /// Losing the command centre loses DESTROY_ENEMYBASE through its own result method and
    /// CO_BATTLE through GameModeNormal; in NORMAL mode it ends nothing here.
    /// </summary>
    public void CommandCenterDestroyed()
    {
        if (Game_Mode == GameMode.DESTROY_ENEMYBASE)
        {
            GameMode_DestroyEnemyBaseBattle(false);
        }
        else if (Game_Mode == GameMode.CO_BATTLE)
        {
            GameModeNormal(false);
        }
    }

    public bool CheckGameMode_DESTROY_ENEMYBASE()
    {
        if (Game_Mode == GameMode.DESTROY_ENEMYBASE)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Forwarded only in DESTROY_ENEMYBASE mode and only when a BaseBattleManager is assigned;
    /// InformEnemyTowerDestroyed follows the same rule.
    /// </summary>
    public void InformEnemyControlDown()
    {
        if (Game_Mode == GameMode.DESTROY_ENEMYBASE && BaseBattleMnger)
        {
            BaseBattleMnger.EnemyControlDestroyed();
        }
    }

    public void InformEnemyTowerDestroyed()
    {
        if (Game_Mode == GameMode.DESTROY_ENEMYBASE && BaseBattleMnger)
        {
            BaseBattleMnger.EnemyTowerDestroyed();
        }
    }

    public void EnemyBaseDestroyed()
    {
        if (Game_Mode == GameMode.DESTROY_ENEMYBASE)
        {
            GameMode_DestroyEnemyBaseBattle(true);
        }
    }

    /// <summary>
    /// Wins through GameModeNormal in any game mode.
    /// </summary>
    public void BigBossKilled_WonTheGame()
    {
        GameModeNormal(true);
    }

    /// <summary>
    /// Settles a base battle. Achievement totals and experience are written back and the save runs
    /// whether or not a result panel is already showing, while rewards, state change and time
    /// freeze happen only while NotShowingGameStatus is true.
    /// </summary>
    protected void GameMode_DestroyEnemyBaseBattle(bool isWon)
    {
        SetAchievementCounters();
        // Lets the next StartWave take a fresh start time.
        isGameTimerSet = true;
        int stars = 0;
        var data = ApplicationManager.current.dataManager;
        int level = ApplicationManager.CurrentLevel;

        SaveExperiencePointsOnExit();

        if (isWon && hudController.NotShowingGameStatus)
        {
            // The perfect-heart award is paid once per level: exactly 20 hearts and no earlier
            // award for this level. Otherwise the bonus is 0 and the in-level nitrous goes to
            // SetNitrusWhenWon.
            if (ApplicationManager.current.Hearts == 20 && !data.getNitrusAwardedFor20Herats(level))
            {
                SetGameAnalytics("NITROPIA_BATTLE_WON_", "4 STAR");
                Vector3 eventData = new Vector3(4, NitrusCollectedInLevel, data.NitrousPerSlot);
                GA.API.Design.NewEvent("NITROPIA_BATTLE_WON_" + level.ToString(), ApplicationManager.current.Hearts, eventData);
                // Example: at level 4 the award is 50.
                data.SetNitrous(AwardedNitrusPerLevel[level]);
                data.setNitrusAwardedFor20Herats(level, true);
                noLivesLostNitrusBonus = AwardedNitrusPerLevel[level];
            }
            else
            {
                noLivesLostNitrusBonus = 0;
                data.SetNitrusWhenWon(Nitrous);
            }

            // Hearts grade the stars: 19 or 20 give 3 (Gold), 14 to 18 give 2 (Silver), and
            // anything lower gives 1 (Bronse).
            if (ApplicationManager.current.Hearts >= 19)
            {
                stars = 3;
                SetGameAnalytics("NITROPIA_BATTLE_WON_", "3 STAR");
                Vector3 eventData = new Vector3(3, NitrusCollectedInLevel, data.NitrousPerSlot);
                GA.API.Design.NewEvent("NITROPIA_BATTLE_WON_" + level.ToString(), ApplicationManager.current.Hearts, eventData);
                hudController.SetMissionSuccessStar("Gold");
                AudioManager.current.AU_WinGame_ThreeStar_music();
            }
            else if (ApplicationManager.current.Hearts >= 14)
            {
                stars = 2;
                SetGameAnalytics("NITROPIA_BATTLE_WON_", "2 STAR");
                Vector3 eventData = new Vector3(2, NitrusCollectedInLevel, data.NitrousPerSlot);
                GA.API.Design.NewEvent("NITROPIA_BATTLE_WON_" + level.ToString(), ApplicationManager.current.Hearts, eventData);
                hudController.SetMissionSuccessStar("Silver");
                AudioManager.current.AU_WinGame_OneTwoStar_music();
            }
            else
            {
                stars = 1;
                SetGameAnalytics("NITROPIA_BATTLE_WON_", "1 STAR");
                Vector3 eventData = new Vector3(1, NitrusCollectedInLevel, data.NitrousPerSlot);
                GA.API.Design.NewEvent("NITROPIA_BATTLE_WON_" + level.ToString(), ApplicationManager.current.Hearts, eventData);
                hudController.SetMissionSuccessStar("Bronse");
                AudioManager.current.AU_WinGame_OneTwoStar_music();
            }

            // Only improvement is paid, 5 per new star: a level saved with 1 star and now won with
            // 3 pays 10 and stores 3; no improvement pays nothing and keeps the saved stars.
            int previousStars = data.GetStarsPerLevelOnSlot(level, true);
            if (previousStars < stars)
            {
                int starBonus = (stars - previousStars) * 5;
                data.SetNitrous(starBonus);
                data.SetStarsPerLevel(level, stars);
                starNitrusBonus = starBonus;
            }
            else
            {
                starNitrusBonus = 0;
            }

            // One nitrus per 1000 gold, rounded down: 3450 gold pays 3. Under 1000 gold nothing is
            // paid and the bonus stays at the 0 set in Start.
            int vaultBonus = Mathf.FloorToInt(ApplicationManager.Gold * 0.001f);
            if (vaultBonus > 0)
            {
                data.SetNitrous(vaultBonus);
                vaultNitrusBonus = vaultBonus;
            }

            Game_State = GameState.Won;
            hudController.ShowGameWon();

            // Points the slot at the next level and picks its cut scene: up to 6 keep the number,
            // 10 to 16 subtract 3, 19 and above subtract 6, while 7 to 9 and 17 to 18 leave the
            // cut scene unchanged. Winning level 12 gives next level 13 and cut scene 10.
            data.LastLevelPlayed_OnSlot = level + 1;
            if (data.LastLevelPlayed_OnSlot <= 6)
            {
                data.LastCutScenePlayed = data.LastLevelPlayed_OnSlot;
                data.isLastCutScenePlayed = false;
            }
            else if (data.LastLevelPlayed_OnSlot > 9 && data.LastLevelPlayed_OnSlot <= 16)
            {
                data.LastCutScenePlayed = data.LastLevelPlayed_OnSlot - 3;
                data.isLastCutScenePlayed = false;
            }
            else if (data.LastLevelPlayed_OnSlot >= 19)
            {
                data.LastCutScenePlayed = data.LastLevelPlayed_OnSlot - 6;
                data.isLastCutScenePlayed = false;
            }

            GA.API.Design.NewEvent("NITROPIA_BASE_BATTLE_WON", (float)previousStars, (float)level, (float)data.NitrousPerSlot);
            Debug.Log("YOU WON....DESTROY ENEMY BASE");
            // A time scale of 0 freezes gameplay while the result panel shows.
            Time.timeScale = 0f;
        }
        else if (hudController.NotShowingGameStatus)
        {
            // The lose branch plays the sound, shows the panel and freezes time but does not pass
            // the in-level nitrous to SetNitrusWhenWon, unlike GameModeNormal.
            AudioManager.current.AU_LostGame();
            Game_State = GameState.Lost;
            hudController.ShowGameLost();
            Time.timeScale = 0f;
            SetGameAnalytics("NITROPIA BATTLE LOST", string.Empty);
            Vector3 eventData = new Vector3(0, NitrusCollectedInLevel, data.NitrousPerSlot);
            GA.API.Design.NewEvent("NITROPIA_BATTLE_LOST_" + level.ToString(), ApplicationManager.current.Hearts, eventData);
        }

        // Saves on every call, including calls where neither branch ran.
        data.Save(false);
    }

    /// <summary>
    /// Settles NORMAL and CO_BATTLE games and boss kills, with the same write-back, grading and
    /// bonus rules as the base battle plus a dedicated branch for level 21.
    /// </summary>
    protected void GameModeNormal(bool isWon)
    {
        SetAchievementCounters();
        isGameTimerSet = true;
        int stars = 0;
        var data = ApplicationManager.current.dataManager;
        int level = ApplicationManager.CurrentLevel;

        SaveExperiencePointsOnExit();

        // A won level 21 outside boss battles is handled before the NotShowingGameStatus check, so
        // it runs even while a panel is showing. It always gives 3 stars and pays the once-only
        // award without the 20-heart condition.
        if (!ApplicationManager.isBossBattle && isWon && level == 21)
        {
            Game_State = GameState.Won;
            // Here the slot's last level is set to 21 itself, where other wins store the next
            // level.
            data.LastLevelPlayed_OnSlot = level;

            if (!data.getNitrusAwardedFor20Herats(level))
            {
                data.SetNitrous(AwardedNitrusPerLevel[level]);
                data.setNitrusAwardedFor20Herats(level, true);
                noLivesLostNitrusBonus = AwardedNitrusPerLevel[level];
            }
            else
            {
                noLivesLostNitrusBonus = 0;
            }

            stars = 3;
            // Stars for this branch are read and stored under level - 1, not the current level.
            int previousStars = data.GetStarsPerLevelOnSlot(level - 1, true);
            if (previousStars < stars)
            {
                int starBonus = (stars - previousStars) * 5;
                data.SetNitrous(starBonus);
                data.SetStarsPerLevel(level - 1, stars);
                starNitrusBonus = starBonus;
            }
            else
            {
                starNitrusBonus = 0;
            }

            int vaultBonus = Mathf.FloorToInt(ApplicationManager.Gold * 0.001f);
            if (vaultBonus > 0)
            {
                data.SetNitrous(vaultBonus);
                vaultNitrusBonus = vaultBonus;
            }

            Time.timeScale = 0f;
            Debug.Log("YOU WON..!! BIG BOSS DOWN....!!!");
            SetGameAnalytics("NITROPIA BATTLE WON", "4 STAR");
            Vector3 eventData = new Vector3(4, NitrusCollectedInLevel, data.NitrousPerSlot);
            GA.API.Design.NewEvent("NITROPIA_BATTLE_WON_" + level.ToString(), ApplicationManager.current.Hearts, eventData);
            hudController.ShowGameWon();
            hudController.SetMissionSuccessStar("Gold");
        }
        else if (isWon && hudController.NotShowingGameStatus)
        {
            if (ApplicationManager.current.Hearts == 20 && !data.getNitrusAwardedFor20Herats(level))
            {
                SetGameAnalytics("NITROPIA BATTLE WON", "4 STAR");
                Vector3 eventData = new Vector3(4, NitrusCollectedInLevel, data.NitrousPerSlot);
                GA.API.Design.NewEvent("NITROPIA_BATTLE_WON_" + level.ToString(), ApplicationManager.current.Hearts, eventData);
                data.SetNitrous(AwardedNitrusPerLevel[level]);
                data.setNitrusAwardedFor20Herats(level, true);
                noLivesLostNitrusBonus = AwardedNitrusPerLevel[level];
            }
            else
            {
                noLivesLostNitrusBonus = 0;
                data.SetNitrusWhenWon(Nitrous);
            }

            // Declared here so the star bonus stays 0 when no improvement is made.
            int starBonus = 0;

            if (ApplicationManager.current.Hearts >= 19)
            {
                stars = 3;
                SetGameAnalytics("NITROPIA BATTLE WON", "3 STAR");
                Vector3 eventData = new Vector3(3, NitrusCollectedInLevel, data.NitrousPerSlot);
                GA.API.Design.NewEvent("NITROPIA_BATTLE_WON_" + level.ToString(), ApplicationManager.current.Hearts, eventData);
                hudController.SetMissionSuccessStar("Gold");
                AudioManager.current.AU_WinGame_ThreeStar_music();
            }
            else if (ApplicationManager.current.Hearts >= 14)
            {
                stars = 2;
                SetGameAnalytics("NITROPIA BATTLE WON", "2 STAR");
                Vector3 eventData = new Vector3(2, NitrusCollectedInLevel, data.NitrousPerSlot);
                GA.API.Design.NewEvent("NITROPIA_BATTLE_WON_" + level.ToString(), ApplicationManager.current.Hearts, eventData);
                hudController.SetMissionSuccessStar("Silver");
                AudioManager.current.AU_WinGame_OneTwoStar_music();
            }
            else
            {
                stars = 1;
                SetGameAnalytics("NITROPIA BATTLE WON", "1 STAR");
                Vector3 eventData = new Vector3(1, NitrusCollectedInLevel, data.NitrousPerSlot);
                GA.API.Design.NewEvent("NITROPIA_BATTLE_WON_" + level.ToString(), ApplicationManager.current.Hearts, eventData);
                hudController.SetMissionSuccessStar("Bronse");
                AudioManager.current.AU_WinGame_OneTwoStar_music();
            }

            int previousStars = data.GetStarsPerLevelOnSlot(level, true);
            if (previousStars < stars)
            {
                starBonus = (stars - previousStars) * 5;
                data.SetNitrous(starBonus);
                data.SetStarsPerLevel(level, stars);
                starNitrusBonus = starBonus;
            }
            else
            {
                starNitrusBonus = 0;
            }

            int vaultBonus = Mathf.FloorToInt(ApplicationManager.Gold * 0.001f);
            if (vaultBonus > 0)
            {
                data.SetNitrous(vaultBonus);
                vaultNitrusBonus = vaultBonus;
            }

            Game_State = GameState.Won;
            hudController.ShowGameWon();

            // Same next-level and cut-scene mapping as the base battle.
            data.LastLevelPlayed_OnSlot = level + 1;
            if (data.LastLevelPlayed_OnSlot <= 6)
            {
                data.LastCutScenePlayed = data.LastLevelPlayed_OnSlot;
                data.isLastCutScenePlayed = false;
            }
            else if (data.LastLevelPlayed_OnSlot > 9 && data.LastLevelPlayed_OnSlot <= 16)
            {
                data.LastCutScenePlayed = data.LastLevelPlayed_OnSlot - 3;
                data.isLastCutScenePlayed = false;
            }
            else if (data.LastLevelPlayed_OnSlot >= 19)
            {
                data.LastCutScenePlayed = data.LastLevelPlayed_OnSlot - 6;
                data.isLastCutScenePlayed = false;
            }

            Time.timeScale = 0f;
            Debug.Log("YOU WON..!! HERE'S A BIG FAT DONUT....!!!");
        }
        else if (hudController.NotShowingGameStatus)
        {
            Debug.Log("YOU LOST..!!");
            // A loss also passes the in-level nitrous to SetNitrusWhenWon.
            data.SetNitrusWhenWon(Nitrous);
            Game_State = GameState.Lost;
            hudController.ShowGameLost();
            AudioManager.current.AU_LostGame();
            Time.timeScale = 0f;
            SetGameAnalytics("NITROPIA_BATTLE_LOST", string.Empty);
            Vector3 eventData = new Vector3(0, NitrusCollectedInLevel, data.NitrousPerSlot);
            GA.API.Design.NewEvent("NITROPIA_BATTLE_LOST_" + level.ToString(), ApplicationManager.current.Hearts, eventData);
        }

        // Saves on every call, as in the base battle.
        data.Save(false);
    }

    protected void SetGameAnalytics(string battleNameAndStatus, string stars)
    {
        // The first event name joins the status text, the star text, "_LEVEL" and the current
        // level number.
        GA.API.Design.NewEvent(battleNameAndStatus + stars + "_LEVEL" + ApplicationManager.CurrentLevel.ToString());

        string nitrusRange = string.Empty;
        int nitrus = ApplicationManager.current.dataManager.NitrousPerSlot;
        // Brackets for the second event, ascending; each bracket is named by its lower and
        // next-higher limit.
        int[] limits = { 1, 50, 100, 250, 500, 1000, 2500, 5000, 10000, 15000, 20000, 30000, 40000, 50000, 100000, 250000, 500000, 750000, 1000000, 5000000, 10000000 };

        // Scans from the top so the first limit the value reaches wins: 300 gives "MORE 250 LESS
        // 500", and 20000000 gives "MORE 10000000". Values below 1 match no limit and add no
        // bracket text.
        for (int i = limits.Length - 1; i >= 0; i--)
        {
            if (nitrus >= limits[i])
            {
                if (i == limits.Length - 1)
                    nitrusRange = "MORE " + limits[i];
                else
                    nitrusRange = "MORE " + limits[i] + " LESS " + limits[i + 1];
                break;
            }
        }

        string eventName = "NITRUS ON LEVEL " + ApplicationManager.CurrentLevel.ToString() + "_" + nitrusRange;
        GA.API.Design.NewEvent(eventName);
    }

    /// <summary>
    /// The three bonus properties report what the last win paid, for the result screen.
    /// </summary>
    public int NoLivesLostNitrusBonus
    {
        get { return noLivesLostNitrusBonus; }
    }

    public int StarNitrusBonus
    {
        get { return starNitrusBonus; }
    }

    public int VaultNitrusBonus
    {
        get { return vaultNitrusBonus; }
    }

    protected void GameModeCOBattle()
    {
    }

    /// <summary>
    /// towerCount is a signed delta. In DESTROY_ENEMYBASE, once the count reaches 0 or less the
    /// difficulty factor becomes 1; every later call at or below 0 sets it again.
    /// </summary>
    public void AddAndRemoveEnemyTowersCountToGame(int towerCount)
    {
        enemyTowersCount = enemyTowersCount + towerCount;

        if (Game_Mode == GameMode.DESTROY_ENEMYBASE && enemyTowersCount <= 0)
        {
            GameDifficultyFactor = 1f;
            ShowDifficultyFactor();
        }
    }

    /// <summary>
    /// Both wrappers arm an attack through FlagTimeGate or FlagImpactDrive, which also reset the
    /// interface.
    /// </summary>
    public void CCTimeGateAttack()
    {
        FlagTimeGate();
    }

    public void CCImpackDriveAttack()
    {
        FlagImpactDrive();
    }

    /// <summary>
    /// ResetInterface already clears both attack flags; the explicit clears keep either cancel safe
    /// if the reset changes. The impact-drive cancel below does the same.
    /// </summary>
    public void CCTimeGateAttackCancel()
    {
        ResetInterface();
        readyForImpactDrive = false;
        readyForTimeGate = false;
    }

    public void CCImpackDriveAttackCancel()
    {
        ResetInterface();
        readyForImpactDrive = false;
        readyForTimeGate = false;
    }

    #endregion

    #region ----- Game informations collecting 

    //Game difficulty handling -- Kinda used for Arena games
    public float GameDifficultyFactor
    {
        // Start sets it to 0, and the destroy-base tower count raises it to 1.
        get { return gameDifficultyFactor; }
        set { gameDifficultyFactor = value; }
    }

    // used to reduce tower cost
    public float TowerCostModificationFactor()
    {
        // Delegates to the CO passive skill manager, which must exist when this is called.
        return COPassiveSkillManager2D.current.TowerCostReducedPercentage();
    }

    /// <summary>
    /// Builds four points around the base in top, bottom, left, right order. A base at (3,1,0)
    /// gives (3,1.75), (3,-1), (1.75,1) and (4.25,1), and UserInputManager fits the camera to them.
    /// </summary>
    public void AdjustCameraPositionForTowerBaseClick_smallDevices(Vector3 basePosition)
    {
        Vector3[] BasePos = new Vector3[4];
        BasePos[0] = basePosition + new Vector3(0, 0.75f, 0); //Top
        BasePos[1] = basePosition + new Vector3(0, -2f, 0);    //Bottom
        BasePos[2] = basePosition + new Vector3(-1.25f, 0, 0); //Left
        BasePos[3] = basePosition + new Vector3(1.25f, 0, 0);  //Right

        userInput.CalculateCameraPositionForTowerBaseClick_smallDevices(BasePos);
    }

    /// <summary>
    /// Passes the tower HUD's four points; with no tower HUD the property gives null and that is
    /// passed on. The tower-click version below does the same.
    /// </summary>
    public void AdjustCameraPositionForTowerBaseClick()
    {
        userInput.CalculateCameraPositionForTowerBaseClick(towerHUDzoomHandlingPositionsTopBottomLeftRight);
    }

    public void AdjustCameraPositionForTowerClick() 
    { 
         userInput.CalculateCameraPositionForTowerClick(towerHUDzoomHandlingPositionsTopBottomLeftRight);
    }

    /// <summary>
    /// Live main-camera size, unlike GetOriginalOtherSizeForLayering, which keeps the size from
    /// Start.
    /// </summary>
    public float getCurrentOthoSize
    {
        get 
        {
            return Camera.main.orthographicSize;
        }
    }

    /// <summary>
    /// Null when no tower HUD was taken from the controller.
    /// </summary>
    public Vector3[] towerHUDzoomHandlingPositionsTopBottomLeftRight
    {
        get 
        {
            if (_TowerHud != null)
            {
                return _TowerHud.towerHUDzoomHandlingPositions;
            }
            else
            {
                return null;
            }
        }
    }
    #endregion //-----

    /// <summary>
    /// The command centre is stored before HideSparkOnTopOfAllTowers runs, because that method does
    /// nothing while no command centre is set. The two nitrus-cost arguments are not read here.
    /// </summary>
    public virtual void AddCommandCenterIntoGame(Towercontrol2D _CommandCenter, int TG_NitrusCost, int ID_NitrusCost)
    {
		if (_CommandCenter) 
        {
			GameCommandCentre = _CommandCenter;
			// The HUD is given the current nitrus so it can show which command-centre specials are
			// affordable.
			hudController.CommandCenterAddedOnGame (Nitrous, GameCommandCentre);

            SetControlDownWarning (false);
            HideSparkOnTopOfAllTowers();
		}
	}

	/// <summary>
	/// Empty hook; subclasses can react to a finished tower.
	/// </summary>
	public virtual void TowerConstructed(int towerCategory)
	{
		// Nothing here.
	}

	/// <summary>
	/// The reference is cleared before ShowSparkOnTopOfAllTowers, which acts only while no command
	/// centre is set; the interface and special-effect buttons are reset afterwards.
	/// </summary>
	public virtual void RemoveCommandCenterFromGame()
	{
		GameCommandCentre = null;
		hudController.CommandCenterRemovedFromGame ();

        SetControlDownWarning (true);
        ShowSparkOnTopOfAllTowers();

		ResetInterface ();

		ResetSpecialEffectsNew ();
	}

	/// <summary>
	/// While no command centre exists, attaches a pooled warning icon to each living fixed tower
	/// other than command centres and stores it on the tower so it can be returned later.
	/// </summary>
	public void ShowSparkOnTopOfAllTowers ()
	{
		if (GameCommandCentre == null) // First check if the CC is available
		{
            foreach (Tower2D t in towersInPlay.Values)
			{
				if (t.towerType == Tower2D.TowerType.Fixed)
				{
					Tower2DFixed fixedTower = t.GetComponent<Tower2DFixed>();
					if (fixedTower != null && fixedTower.IsAlive() && fixedTower.towerCategory != Towers.TowerControl) 
                    {
                        Debug.Log("fixedTower : " + fixedTower.controlDownIconPoint);
                        // Towers without an icon point get no icon and keep their previous
                        // controlDownIcon.
                        if (fixedTower.controlDownIconPoint != null)
						    fixedTower.controlDownIcon = AttachBaseGotDestroyedIcon (fixedTower.controlDownIconPoint);
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns each stored warning icon to the pool once a command centre exists; towers without an
	/// icon are skipped.
	/// </summary>
	public void HideSparkOnTopOfAllTowers ()
	{
		if (GameCommandCentre!=null) // Then hide the sparks on the towers to show the CC is available and properly placed.
		{				
			foreach (Tower2D t in towersInPlay.Values)
			{
				if (t.towerType == Tower2D.TowerType.Fixed) 
                {
					Tower2DFixed fixedTower = t.GetComponent<Tower2DFixed>();
					if (fixedTower != null && fixedTower.IsAlive() && fixedTower.towerCategory != Towers.TowerControl)
					{
						GameObject spark = fixedTower.controlDownIcon;
						if (spark != null) 
                        {
							ObjectPoolManager.DestroyPooled (spark);
                        }
					}
				}                
			}
		}
	}

	/// <summary>
	/// This is the handler for the sparks on towers which we use to indicate whether communcation link between CC and towers got cut-off.
	/// This function is also called during the pause based on whether there is any CCs on the HUD or not.
	/// </summary>
	/// <param name="state">If set to <c>true</c> state.</param>
	public virtual void SetControlDownWarning (bool state)
	{
		// Does nothing while no tower HUD is set; the pause and resume variants follow the same
		// rule.
		if (_TowerHud) 
		{
			_TowerHud.ControlWarningHandler (state);
		}
	}
	public virtual void SetControlDownWarningOnPause ()
	{
		if (_TowerHud) 
		{
			_TowerHud.ControlWarningHandlerOnPause ();
		}
	}
	public virtual void SetControlDownWarningOnResume ()
	{
		if (_TowerHud) 
		{
			_TowerHud.ControlWarningHandlerOnResume ();
		}
	}

    public bool CanSpawnNitrus
    {
        get { return canNitrusSpawn; }
        set { canNitrusSpawn = value; }
    }


    /// <summary>
    /// World position of the HUD's nitrus destination, read from its transform on each access.
    /// </summary>
    public Vector3 GetNitrousCountPosition
    {
        get { return NitrusDestination.gameObject.transform.position; }
    }

    /// <summary>
    /// Passes the current nitrus so the HUD can refresh its command-centre state.
    /// </summary>
    public void CommandCenrterUpdated()
    {
		hudController.CommandCenterUpdated (Nitrous);
    }

    /// <summary>
    /// Uses InfiniteWaveGenerationDelay, while the overload above takes the value from the caller.
    /// </summary>
    public void ShowNextWaveIndicator()
    {
        hudController.ShowNextWaveIndicator(InfiniteWaveGenerationDelay);
    }

    /// <summary>
    /// Empty here, though AddAndRemoveEnemyTowersCountToGame calls it; HideDifficultyFactor is
    /// empty too.
    /// </summary>
    public void ShowDifficultyFactor()
    {
		// Nothing now.
    }

    public void HideDifficultyFactor()
    {
		// Nothing now.
    }

    #region ---- Most commom facilities for the characters who need to be controlled ex: towers, rigs, CO recharge ------
    public GroupMovementSelections CurrentlySelectedGroupMovementType()
    {
        return groupMovementSeletedType;
    }

    /// <summary>
    /// Runs the unselect for whichever type is active, then always ends at Nothing, even when
    /// nothing was selected.
    /// </summary>
    protected virtual void UnselectGroupMovementType()
    {
        if (groupMovementSeletedType == GroupMovementSelections.GroundUnits)
        {
            UnSelectGroundUnits();
        }
        else if (groupMovementSeletedType == GroupMovementSelections.Rigs)
        {
            UnSelectRigs();
        }
        else if (groupMovementSeletedType == GroupMovementSelections.FlyingUnits)
        {
            UnSelectFlyingUnits();
        }

        groupMovementSeletedType = GroupMovementSelections.Nothing;
    }

    /// <summary>
    /// Pressing the active type again unselects it. Otherwise any other group type is dropped
    /// first, and ground units are selected only when the toggle finds a guard range; if none is
    /// found, the HUD button is reset.
    /// </summary>
    public virtual void SelectGroundUnits()
    {
        if (groupMovementSeletedType == GroupMovementSelections.GroundUnits)
        {
            UnselectGroupMovementType();
        }
        else
        {
            if (groupMovementSeletedType != GroupMovementSelections.Nothing)
            {
                UnselectGroupMovementType();
            }

            if (ToggleGroundUnitSelection(true))
            {
                groupMovementSeletedType = GroupMovementSelections.GroundUnits;
            }
            else
            {
                hudController.UnSelectGroundUnits();
            }
        }
    }

    /// <summary>
    /// Hides the ground effects, clears the type and resets the HUD button whatever the current
    /// type is.
    /// </summary>
    public virtual void UnSelectGroundUnits()
    {
        ToggleGroundUnitSelection(false);
        groupMovementSeletedType = GroupMovementSelections.Nothing;
        hudController.UnSelectGroundUnits();
    }

    /// <summary>
    /// Sends every ground guard range to the position without fixing it in place and switches its
    /// selection effect off. The flag is spawned once if any tagged guard range exists, even if
    /// none of them is ground.
    /// </summary>
    protected virtual void MoveGroundUnitsToNewPositionForGroupMove(Vector3 position)
    {
        GameObject[] gameObjs = GameObject.FindGameObjectsWithTag("tag_FactoryGuardRange");

        if (gameObjs.Length > 0)
        {
            for (int i = 0; i < gameObjs.Length; i++)
            {
                GuardRangeFactory2D guardRange = gameObjs[i].GetComponent<GuardRangeFactory2D>();

                //Move all ArkoSens to the position where the gant mover is clicked
                if (guardRange.GetGuardsMovement() == GuardRangeFactory2D.GuardRangersMovementType.Ground)
                {
                    guardRange.MoveToNewPosition(position, false);
                    guardRange.ArkoSenFieldEffectActivated(false);
                }
            }
            ObjectPoolManager.CreatePooled(unitsMovementFlag, position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Shows or hides the selection effect on ground guard ranges only. It returns true whenever
    /// any tag_FactoryGuardRange object exists, whatever its movement type.
    /// </summary>
    protected virtual bool ToggleGroundUnitSelection(bool showEffect)
    {
        bool hasGLeader = false;

        GameObject[] gameObjs = GameObject.FindGameObjectsWithTag("tag_FactoryGuardRange");

        if (gameObjs.Length > 0)
        {
            hasGLeader = true;
            for (int i = 0; i < gameObjs.Length; i++)
            {
                GuardRangeFactory2D guardRange = gameObjs[i].GetComponent<GuardRangeFactory2D>();

                //Arko Sen Leader. 
                if (guardRange.GetGuardsMovement() == GuardRangeFactory2D.GuardRangersMovementType.Ground)
                {
                    guardRange.ArkoSenFieldEffectActivated(showEffect);
                }
            }
        }

        return hasGLeader;
    }
    
    /// <summary>
    /// This is the method called when an factory tower is added to the game.
    /// </summary>
    public virtual void FactoryTowerAddedToTheGame()
    {
        // Lets the HUD show the ground group button once a factory tower exists;
        // FlyingFortressTowerAddedToTheGame does the same for the air button.
        hudController.DisplayGroundUnitGroupSelection();
    }

    //Mahar Ryers & MahaRhioryer
    public void SelectRigs()
    {
        // Same toggle rules as SelectGroundUnits, but the selection comes from TeamManager2D's
        // rigs.
        if (groupMovementSeletedType == GroupMovementSelections.Rigs)
        {
            UnselectGroupMovementType();
        }
        else
        {
            if (groupMovementSeletedType != GroupMovementSelections.Nothing)
            {
                UnselectGroupMovementType();
            }

            if (ToggleRigSelection(true))
            {
                groupMovementSeletedType = GroupMovementSelections.Rigs;
            }
            else
            {
                hudController.UnSelectRigs();
            }
        }

    }

    /// <summary>
    /// Deselects every rig, clears the type and resets the HUD rig button.
    /// </summary>
    public void UnSelectRigs()
    {
        ToggleRigSelection(false);
        groupMovementSeletedType = GroupMovementSelections.Nothing;
        hudController.UnSelectRigs();
    }

    /// <summary>
    /// TeamManager2D reports whether any rig could be selected; false leaves the type unset.
    /// </summary>
    protected bool ToggleRigSelection(bool showEffect)
    {
        return TeamManager2D.current.SelectAllRigsInGameForGroupMovement(showEffect);
    }

    /// <summary>
    /// Builds a small destination list from the A* graph node nearest the tap plus its connected
    /// nodes, so the rigs can spread across neighbouring positions.
    /// </summary>
    protected void MoveRigsToNewPositionForGroupMove(Vector3 position)
    {
        NNInfo nninfo = AstarPath.active.GetNearest(position);
        List<Node> connections = new List<Node>();
        List<Vector3> paths = new List<Vector3>();

        // If no node is found the list stays empty, and the empty list is still passed to
        // TeamManager2D.
        if (nninfo.node != null)
        {
            Node node = nninfo.node;
            paths.Add((Vector3)node.position);
            node.GetConnections(connections.Add);

            for (int i = 0; i < connections.Count; i++)
            {
                paths.Add((Vector3)connections[i].position);
            }
        }

        // Pads short lists to three entries by repeating the first: a lone node gives [p, p, p]
        // and a node with one neighbour gives [p, c, p].
        if (paths.Count == 1)
        {
            paths.Add(paths[0]);
            paths.Add(paths[0]);
        }
        else if (paths.Count == 2)
        {
            paths.Add(paths[0]);
        }

        TeamManager2D.current.MoveAllRigsToANewLocation(paths);
        ObjectPoolManager.CreatePooled(unitsMovementFlag, position, Quaternion.identity);
    }

    //Aki Rhytean & Aki Rhioriyan
    public void SelectFlyingUnits()
    {
        // Same toggle rules as SelectGroundUnits, applied to flying guard ranges.
        if (groupMovementSeletedType == GroupMovementSelections.FlyingUnits)
        {
            UnselectGroupMovementType();
        }
        else
        {
            if (groupMovementSeletedType != GroupMovementSelections.Nothing)
            {
                UnselectGroupMovementType();
            }

            if (ToggleFlyingUnitSelection(true))
            {
                groupMovementSeletedType = GroupMovementSelections.FlyingUnits;
            }
            else
            {
                hudController.UnSelectFlyingUnits();
            }
        }
    }

    /// <summary>
    /// Hides the flying effects, clears the type and resets the HUD flying button.
    /// </summary>
    public void UnSelectFlyingUnits()
    {
        ToggleFlyingUnitSelection(false);
        groupMovementSeletedType = GroupMovementSelections.Nothing;
        hudController.UnSelectFlyingUnits();
    }

    /// <summary>
    /// Shows or hides the effect on flying guard ranges only, and, like the ground toggle, returns
    /// true whenever any tagged guard range exists.
    /// </summary>
    protected bool ToggleFlyingUnitSelection(bool showEffect)
    {
        bool hasMyrs = false;

        GameObject[] gameObjs = GameObject.FindGameObjectsWithTag("tag_FactoryGuardRange");

        if (gameObjs.Length > 0)
        {
            hasMyrs = true;
            for (int i = 0; i < gameObjs.Length; i++)
            {
                GuardRangeFactory2D guardRange = gameObjs[i].GetComponent<GuardRangeFactory2D>();

                if (guardRange.GetGuardsMovement() == GuardRangeFactory2D.GuardRangersMovementType.Flying)
                {
                    guardRange.MahaRhikoFieldEffectActivated(showEffect);
                }
            }
        }

        return hasMyrs;
    }

    /// <summary>
    /// Sends every flying guard range to the position and switches its effect off; the flag appears
    /// once if any tagged guard range exists.
    /// </summary>
    protected void MoveFlyingUnitsToNewPositionForGroupMove(Vector3 position)
    {
        GameObject[] gameObjs = GameObject.FindGameObjectsWithTag("tag_FactoryGuardRange");

        if (gameObjs.Length > 0)
        {
            for (int i = 0; i < gameObjs.Length; i++)
            {
                GuardRangeFactory2D guardRange = gameObjs[i].GetComponent<GuardRangeFactory2D>();

                //Move all Myr units to the position where the gant mover is clicked
                if (guardRange.GetGuardsMovement() == GuardRangeFactory2D.GuardRangersMovementType.Flying)
                {
                    guardRange.MoveToNewPosition(position, false);
                    guardRange.MahaRhikoFieldEffectActivated(false);
                }
            }
            ObjectPoolManager.CreatePooled(unitsMovementFlag, position, Quaternion.identity);
        }
    }

    /// <summary>
    /// This is the method called when an flying fortress tower is added to the game.
    /// </summary>
    public virtual void FlyingFortressTowerAddedToTheGame()
    {
        hudController.DisplayAirUnitGroupSelection();
    }

    /// <summary>
    /// Move all selected units to new position. 
    /// </summary>
    /// <param name="position">World position where the selected units to be located.</param>
    protected virtual void MoveSelectedUnitsToNewPosition(Vector3 position)
    {
        // Plays the order sound, then dispatches to the mover of the active group type; with
        // Nothing only the sound plays.
        AudioManager.current.AU_OrderGroupMovement();

        if (groupMovementSeletedType == GroupMovementSelections.GroundUnits)
        {
            MoveGroundUnitsToNewPositionForGroupMove(position);
        }
        else if (groupMovementSeletedType == GroupMovementSelections.Rigs)
        {
            MoveRigsToNewPositionForGroupMove(position);
        }
        else if (groupMovementSeletedType == GroupMovementSelections.FlyingUnits)
        {
            MoveFlyingUnitsToNewPositionForGroupMove(position);
        }
    }

    /// <summary>
    /// When a unit-producing tower is sold or destroyed, checks whether another tower of the same
    /// category remains; if none does, the HUD's group button for that unit kind is disabled.
    /// </summary>
    protected virtual void ProcessTowerDestroyOrSellForGroupMovement(bool unitsProducers, Tower2DFixed _Tower)
    {
        // If we are selling an unit producer tower, we need hide the credit card and turn off the group movement buttons before the remain towers processing them.
        if (unitsProducers && _Tower != null)
        {
            string sellingTowerID = _Tower.towerID;
            bool isTowerHotSwappable = false;

            if (_Tower.towerCategory == Towers.TowerFactory)
            {
                foreach (Tower2D t in towersInPlay.Values)
                {
                    // Every other fixed tower is read through GetComponent<Tower2DFixed>, so each
                    // fixed tower in towersInPlay must carry that component.
                    if (t.towerType == Tower2D.TowerType.Fixed && t.towerID != sellingTowerID && t.GetComponent<Tower2DFixed>().towerCategory == Towers.TowerFactory)
                    {
                        isTowerHotSwappable = true;
                        break;
                    }
                }

                if (isTowerHotSwappable == false)
                {
                    hudController.DisableSelectGroundUnits();
                }
            }
            else if (_Tower.towerCategory == Towers.TowerFortress)
            {
                foreach (Tower2D t in towersInPlay.Values)
                {
                    if (t.towerType == Tower2D.TowerType.Fixed && t.towerID != sellingTowerID && t.GetComponent<Tower2DFixed>().towerCategory == Towers.TowerFortress)
                    {
                        isTowerHotSwappable = true;
                        break;
                    }
                }

                if (isTowerHotSwappable == false)
                {
                    hudController.DisableSelectFlyingUnits();
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Both nitrus helper properties report false when no DataManager instance exists.
    /// </summary>
    public bool isNitrusDoublerOn
    {
        get
        {
            if(DataManager.current)
            return DataManager.current.NitrusDoubler;
            else return false;
        }
    }

    public virtual bool isNitrusAutoCollectorOn
    {
        get 
        {
            if(DataManager.current)
            return DataManager.current.NitrusCollector;
            else return false;
        }
    }

    #region --- Rig ---

    /// <summary>
    /// Creep caps per level, indexed by CurrentLevel, 25 entries each: level 13 allows 24 creeps on
    /// the normal table and 20 on the mini table. RemoveCreepTowerFromGame lowers these values
    /// during play.
    /// </summary>
    protected int[] maxCreepCountForLevel = {15,15,17,15,17,20,15,15,17,15,15,15,15,24,15,15,15,15,15,22,24,15,12,12,10};
    protected int[] maxCreepCountForLevel_Mini = { 15, 15, 12, 10, 12, 15, 10, 10, 12, 10, 10, 10, 10, 20, 10, 10, 10, 10, 10, 20, 21, 10, 10, 10, 10 };

    /// <summary>
    /// Saved upgrade levels per tower type, filled by GetTowerUpgradeNumbers in Start.
    /// </summary>
    private int cannon_upgradeValue;
    private int rocket_upgradeValue;
    private int nitro_upgradeValue;
    private int factory_upgradeValue;
    private int fortress_upgradeValue;
    private int control_upgradeValue;

    // Current allowance to add towers.
    protected bool allowedToPlaceTower = false;

    /// <summary>
    /// Forwards to the HUD's team info panel, as Show_CO_RIG_Info does.
    /// </summary>
    public void ShowTeamInfo(RigBase2D selectedRig)
    {       
        hudController.ShowTeamInfo(selectedRig);  
    }
    #endregion

    #region ---- Achievements ------

    /// <summary>
    /// Kill totals for achievements: GetAchievementCounters seeds them from DataManager in Start,
    /// kills add to them in play, and SetAchievementCounters writes them back at game end.
    /// </summary>
    protected int creepsKilledBy_All_Towers;
    protected int creepsKilledBy_ProtoLaser;
    protected int creepsKilledBy_HeatSeaker;
    protected int creepsKilledBy_EMVoid;
    protected int creepsKilledBy_DeathScouts;
    protected int creepsKilledBy_Snipers;
    protected int creepsKilledBy_Swammers;
    protected int creepsKilledBy_Ships;
    protected int creepsKilledBy_ImpactDrive;
    protected int creepsKilledBy_Dozer;
    protected int creepsKilledBy_Hawkeye;
    protected int creepsKilledBy_Knuckles;
    protected int creepsKilledBy_Shakti;
    protected int creepsKilledBy_Thraxis;
    protected int creepsKilledBy_Urana;

    /// <summary>
    /// Thresholds fire only on exact equality: 99 plus 1 gives 100 and fires, but loading a saved
    /// 120 at once skips 100. A saved total that lands exactly on a threshold fires that call again
    /// while loading, and totals above 5001 are no longer checked.
    /// </summary>
    public void Set_creepsKilledBy_All_Towers(int count)
    {
        creepsKilledBy_All_Towers += count;

        if (creepsKilledBy_All_Towers <= 5001)
        {
            if (creepsKilledBy_All_Towers == 100)
                DataManager.current.SetAchivement("T_Total_Kills_100");
            else if (creepsKilledBy_All_Towers == 500)
                DataManager.current.SetAchivement("T_Total_Kills_500");
            else if (creepsKilledBy_All_Towers == 2000)
                DataManager.current.SetAchivement("T_Total_Kills_2000");
            else if (creepsKilledBy_All_Towers == 3500)
                DataManager.current.SetAchivement("T_Total_Kills_3500");
            else if (creepsKilledBy_All_Towers == 5000)
                DataManager.current.SetAchivement("T_Total_Kills_5000");
        }
    }

    /// <summary>
    /// Fed by causers whose first token is protoLaser, and at load by the saved total. It checks
    /// 100, 250, 500 and 1000 by exact match, and only while the total is at most 1001.
    /// </summary>
    public void Set_creepsKilledBy_ProtoLaser(int count)
    {
        creepsKilledBy_ProtoLaser += count;

        if (creepsKilledBy_ProtoLaser <= 1001)
        {
            if (creepsKilledBy_ProtoLaser == 100)
                DataManager.current.SetAchivement("T1_Killed_100_Creeps_from_PROTO_LASER");
            if (creepsKilledBy_ProtoLaser == 250)
                DataManager.current.SetAchivement("T1_Killed_250_Creeps_from_PROTO_LASER");
            if (creepsKilledBy_ProtoLaser == 500)
                DataManager.current.SetAchivement("T1_Killed_500_Creeps_from_PROTO_LASER");
            if (creepsKilledBy_ProtoLaser == 1000)
                DataManager.current.SetAchivement("T1_Killed_1000_Creeps_from_PROTO_LASER");
        }
    }

    /// <summary>
    /// Fed by causers whose first token is rocketSeaker; same exact-match thresholds and 1001
    /// window as ProtoLaser.
    /// </summary>
    public void Set_creepsKilledBy_HeatSeaker(int count)
    {
        creepsKilledBy_HeatSeaker += count;

        if (creepsKilledBy_HeatSeaker <= 1001)
        {
            if (creepsKilledBy_HeatSeaker == 100)
                DataManager.current.SetAchivement("T2_Killed_100_Creeps_from_HEAT_SEAKER");
            if (creepsKilledBy_HeatSeaker == 250)
                DataManager.current.SetAchivement("T2_Killed_250_Creeps_from_HEAT_SEAKER");
            if (creepsKilledBy_HeatSeaker == 500)
                DataManager.current.SetAchivement("T2_Killed_500_Creeps_from_HEAT_SEAKER");
            if (creepsKilledBy_HeatSeaker == 1000)
                DataManager.current.SetAchivement("T2_Killed_1000_Creeps_from_HEAT_SEAKER");
        }
    }

    /// <summary>
    /// Fed by the emVoid causer token.
    /// </summary>
    public void Set_creepsKilledBy_EMVoid(int count)
    {
        creepsKilledBy_EMVoid += count;

        if (creepsKilledBy_EMVoid <= 1001)
        {
            if (creepsKilledBy_EMVoid == 100)
                DataManager.current.SetAchivement("T3_Killed_100_Creeps_from_ELECTRO_MAGNETIC_VOID");
            if (creepsKilledBy_EMVoid == 250)
                DataManager.current.SetAchivement("T3_Killed_250_Creeps_from_ELECTRO_MAGNETIC_VOID");
            if (creepsKilledBy_EMVoid == 500)
                DataManager.current.SetAchivement("T3_Killed_500_Creeps_from_ELECTRO_MAGNETIC_VOID");
            if (creepsKilledBy_EMVoid == 1000)
                DataManager.current.SetAchivement("T3_Killed_1000_Creeps_from_ELECTRO_MAGNETIC_VOID");
        }
    }

    /// <summary>
    /// Fed by the DeathScout causer token.
    /// </summary>
    public void Set_creepsKilledBy_DeathScouts(int count)
    {
        creepsKilledBy_DeathScouts += count;

        if (creepsKilledBy_DeathScouts <= 1001)
        {
            if (creepsKilledBy_DeathScouts == 100)
                DataManager.current.SetAchivement("U1_Killed_100_Creeps_from_DEATH_SCOUTS");
            if (creepsKilledBy_DeathScouts == 250)
                DataManager.current.SetAchivement("U1_Killed_250_Creeps_from_DEATH_SCOUTS");
            if (creepsKilledBy_DeathScouts == 500)
                DataManager.current.SetAchivement("U1_Killed_500_Creeps_from_DEATH_SCOUTS");
            if (creepsKilledBy_DeathScouts == 1000)
                DataManager.current.SetAchivement("U1_Killed_1000_Creeps_from_DEATH_SCOUTS");
        }
    }

    /// <summary>
    /// Fed by the Sniper causer token.
    /// </summary>
    public void Set_creepsKilledBy_Snipers(int count)
    {
        creepsKilledBy_Snipers += count;

        if (creepsKilledBy_Snipers <= 1001)
        {
            if (creepsKilledBy_Snipers == 100)
                DataManager.current.SetAchivement("U2_Killed_100_Creeps_from_SNIPERS");
            if (creepsKilledBy_Snipers == 250)
                DataManager.current.SetAchivement("U2_Killed_250_Creeps_from_SNIPERS");
            if (creepsKilledBy_Snipers == 500)
                DataManager.current.SetAchivement("U2_Killed_500_Creeps_from_SNIPERS");
            if (creepsKilledBy_Snipers == 1000)
                DataManager.current.SetAchivement("U2_Killed_1000_Creeps_from_SNIPERS");
        }
    }

    /// <summary>
    /// Fed by the Swammer causer token.
    /// </summary>
    public void Set_creepsKilledBy_Swammers(int count)
    {
        creepsKilledBy_Swammers += count;

        if (creepsKilledBy_Swammers <= 1001)
        {
            if (creepsKilledBy_Swammers == 100)
                DataManager.current.SetAchivement("U3_Killed_100_Creeps_from_SWAMMERS");
            if (creepsKilledBy_Swammers == 250)
                DataManager.current.SetAchivement("U3_Killed_250_Creeps_from_SWAMMERS");
            if (creepsKilledBy_Swammers == 500)
                DataManager.current.SetAchivement("U3_Killed_500_Creeps_from_SWAMMERS");
            if (creepsKilledBy_Swammers == 1000)
                DataManager.current.SetAchivement("U3_Killed_1000_Creeps_from_SWAMMERS");
        }
    }

    /// <summary>
    /// Fed by the BattleShip causer token.
    /// </summary>
    public void Set_creepsKilledBy_Ships(int count)
    {
        creepsKilledBy_Ships += count;

        if (creepsKilledBy_Ships <= 1001)
        {
            if (creepsKilledBy_Ships == 100)
                DataManager.current.SetAchivement("U4_Killed_100_Creeps_from_GUN_SHIPS");
            if (creepsKilledBy_Ships == 250)
                DataManager.current.SetAchivement("U4_Killed_250_Creeps_from_GUN_SHIPS");
            if (creepsKilledBy_Ships == 500)
                DataManager.current.SetAchivement("U4_Killed_500_Creeps_from_GUN_SHIPS");
            if (creepsKilledBy_Ships == 1000)
                DataManager.current.SetAchivement("U4_Killed_1000_Creeps_from_GUN_SHIPS");
        }
    }

    /// <summary>
    /// Fed by the impactDrive causer token.
    /// </summary>
    public void Set_creepsKilledBy_ImpactDrive(int count)
    {
        creepsKilledBy_ImpactDrive += count;

        if (creepsKilledBy_ImpactDrive <= 1001)
        {
            if (creepsKilledBy_ImpactDrive == 100)
                DataManager.current.SetAchivement("T6_Killed_100_Creeps_from_IMPACT_DRIVE");
            if (creepsKilledBy_ImpactDrive == 250)
                DataManager.current.SetAchivement("T6_Killed_250_Creeps_from_IMPACT_DRIVE");
            if (creepsKilledBy_ImpactDrive == 500)
                DataManager.current.SetAchivement("T6_Killed_500_Creeps_from_IMPACT_DRIVE");
            if (creepsKilledBy_ImpactDrive == 1000)
                DataManager.current.SetAchivement("T6_Killed_1000_Creeps_from_IMPACT_DRIVE");
        }
    }

    /// <summary>
    /// Fed by the Dozer causer token; the rig counters below follow the same pattern with their own
    /// rig names.
    /// </summary>
    public void Set_creepsKilledBy_Dozer(int count)
    {
        creepsKilledBy_Dozer += count;

        if (creepsKilledBy_Dozer <= 1001)
        {
            if (creepsKilledBy_Dozer == 100)
                DataManager.current.SetAchivement("R1_Killed_100_Creeps_by_Rig_DOZER");
            if (creepsKilledBy_Dozer == 250)
                DataManager.current.SetAchivement("R1_Killed_250_Creeps_by_Rig_DOZER");
            if (creepsKilledBy_Dozer == 500)
                DataManager.current.SetAchivement("R1_Killed_500_Creeps_by_Rig_DOZER");
            if (creepsKilledBy_Dozer == 1000)
                DataManager.current.SetAchivement("R1_Killed_1000_Creeps_by_Rig_DOZER");
        }
    }

    public void Set_creepsKilledBy_Hawkeye(int count)
    {
        creepsKilledBy_Hawkeye += count;

        if (creepsKilledBy_Hawkeye <= 1001)
        {
            if (creepsKilledBy_Hawkeye == 100)
                DataManager.current.SetAchivement("R3_Killed_100_Creeps_by_Rig_HAWKEYE");
            if (creepsKilledBy_Hawkeye == 250)
                DataManager.current.SetAchivement("R3_Killed_250_Creeps_by_Rig_HAWKEYE");
            if (creepsKilledBy_Hawkeye == 500)
                DataManager.current.SetAchivement("R3_Killed_500_Creeps_by_Rig_HAWKEYE");
            if (creepsKilledBy_Hawkeye == 1000)
                DataManager.current.SetAchivement("R3_Killed_1000_Creeps_by_Rig_HAWKEYE");
        }
    }

    public void Set_creepsKilledBy_Knuckles(int count)
    {
        creepsKilledBy_Knuckles += count;

        if (creepsKilledBy_Knuckles <= 1001)
        {
            if (creepsKilledBy_Knuckles == 100)
                DataManager.current.SetAchivement("R5_Killed_100_Creeps_by_Rig_KNUCKLES");
            if (creepsKilledBy_Knuckles == 250)
                DataManager.current.SetAchivement("R5_Killed_250_Creeps_by_Rig_KNUCKLES");
            if (creepsKilledBy_Knuckles == 500)
                DataManager.current.SetAchivement("R5_Killed_500_Creeps_by_Rig_KNUCKLES");
            if (creepsKilledBy_Knuckles == 1000)
                DataManager.current.SetAchivement("R5_Killed_1000_Creeps_by_Rig_KNUCKLES");
        }
    }

    public void Set_creepsKilledBy_Shakti(int count)
    {
        creepsKilledBy_Shakti += count;

        if (creepsKilledBy_Shakti <= 1001)
        {
            if (creepsKilledBy_Shakti == 100)
                DataManager.current.SetAchivement("R2_Killed_100_Creeps_by_Rig_SHAKTHI");
            if (creepsKilledBy_Shakti == 250)
                DataManager.current.SetAchivement("R2_Killed_250_Creeps_by_Rig_SHAKTHI");
            if (creepsKilledBy_Shakti == 500)
                DataManager.current.SetAchivement("R2_Killed_500_Creeps_by_Rig_SHAKTHI");
            if (creepsKilledBy_Shakti == 1000)
                DataManager.current.SetAchivement("R2_Killed_1000_Creeps_by_Rig_SHAKTHI");
        }
    }

    public void Set_creepsKilledBy_Thraxis(int count)
    {
        creepsKilledBy_Thraxis += count;

        if (creepsKilledBy_Thraxis <= 1001)
        {
            if (creepsKilledBy_Thraxis == 100)
                DataManager.current.SetAchivement("R6_Killed_100_Creeps_by_Rig_THRAXIS");
            if (creepsKilledBy_Thraxis == 250)
                DataManager.current.SetAchivement("R6_Killed_250_Creeps_by_Rig_THRAXIS");
            if (creepsKilledBy_Thraxis == 500)
                DataManager.current.SetAchivement("R6_Killed_500_Creeps_by_Rig_THRAXIS");
            if (creepsKilledBy_Thraxis == 1000)
                DataManager.current.SetAchivement("R6_Killed_1000_Creeps_by_Rig_THRAXIS");
        }
    }

    public void Set_creepsKilledBy_Urana(int count)
    {
        creepsKilledBy_Urana += count;

        if (creepsKilledBy_Urana <= 1001)
        {
            if (creepsKilledBy_Urana == 100)
                DataManager.current.SetAchivement("R4_Killed_100_Creeps_by_Rig_URANA");
            if (creepsKilledBy_Urana == 250)
                DataManager.current.SetAchivement("R4_Killed_250_Creeps_by_Rig_URANA");
            if (creepsKilledBy_Urana == 500)
                DataManager.current.SetAchivement("R4_Killed_500_Creeps_by_Rig_URANA");
            if (creepsKilledBy_Urana == 1000)
                DataManager.current.SetAchivement("R4_Killed_1000_Creeps_by_Rig_URANA");
        }
    }

    /// <summary>
    /// Runs from Start while every counter is still 0, so each Set_ call sets the field to the
    /// saved total and runs the threshold checks on it.
    /// </summary>
    protected void GetAchievementCounters()
    {
        Set_creepsKilledBy_All_Towers(DataManager.current.creepsKilledBy_All_Towers);
        Set_creepsKilledBy_ProtoLaser(DataManager.current.creepsKilledBy_ProtoLaser);
        Set_creepsKilledBy_HeatSeaker(DataManager.current.creepsKilledBy_HeatSeaker);
        Set_creepsKilledBy_EMVoid(DataManager.current.creepsKilledBy_EMVoid);
        Set_creepsKilledBy_DeathScouts(DataManager.current.creepsKilledBy_DeathScouts);
        Set_creepsKilledBy_Snipers(DataManager.current.creepsKilledBy_Snipers);
        Set_creepsKilledBy_Swammers(DataManager.current.creepsKilledBy_Swammers);
        Set_creepsKilledBy_Ships(DataManager.current.creepsKilledBy_Ships);
        Set_creepsKilledBy_ImpactDrive(DataManager.current.creepsKilledBy_ImpactDrive);
        Set_creepsKilledBy_Dozer(DataManager.current.creepsKilledBy_Dozer);
        Set_creepsKilledBy_Hawkeye(DataManager.current.creepsKilledBy_Hawkeye);
        Set_creepsKilledBy_Knuckles(DataManager.current.creepsKilledBy_Knuckles);
        Set_creepsKilledBy_Shakti(DataManager.current.creepsKilledBy_Shakti);
        Set_creepsKilledBy_Thraxis(DataManager.current.creepsKilledBy_Thraxis);
        // Reads the saved Urana total from the DataManager field named creespKilledBy_Urana;
        // SetAchievementCounters writes back to the same field.
        Set_creepsKilledBy_Urana(DataManager.current.creespKilledBy_Urana);

    }

    /// <summary>
    /// Overwrites the saved totals with this session's running totals, which already include the
    /// loaded values.
    /// </summary>
    protected void SetAchievementCounters()
    {
       DataManager.current.creepsKilledBy_All_Towers = creepsKilledBy_All_Towers;
       DataManager.current.creepsKilledBy_ProtoLaser = creepsKilledBy_ProtoLaser;
       DataManager.current.creepsKilledBy_HeatSeaker = creepsKilledBy_HeatSeaker;
       DataManager.current.creepsKilledBy_EMVoid = creepsKilledBy_EMVoid;
       DataManager.current.creepsKilledBy_DeathScouts = creepsKilledBy_DeathScouts;
       DataManager.current.creepsKilledBy_Snipers = creepsKilledBy_Snipers;      
       DataManager.current.creepsKilledBy_Swammers = creepsKilledBy_Swammers;    
       DataManager.current.creepsKilledBy_Ships = creepsKilledBy_Ships;       
       DataManager.current.creepsKilledBy_ImpactDrive = creepsKilledBy_ImpactDrive; 
       DataManager.current.creepsKilledBy_Dozer = creepsKilledBy_Dozer;         
       DataManager.current.creepsKilledBy_Hawkeye = creepsKilledBy_Hawkeye;    
       DataManager.current.creepsKilledBy_Knuckles = creepsKilledBy_Knuckles;      
       DataManager.current.creepsKilledBy_Shakti = creepsKilledBy_Shakti;       
       DataManager.current.creepsKilledBy_Thraxis = creepsKilledBy_Thraxis;      
       DataManager.current.creespKilledBy_Urana = creepsKilledBy_Urana;
    }

    /// <summary>
    /// Credits a kill to the causer named in the first '|' token of causerID and checks boss
    /// achievements by creep type. A null causerID skips the kill credit, but the boss checks still
    /// run.
    /// </summary>
    public virtual void InformCreepKilled(string causerID, string creepID, int creepTypeID)
    {
        if (causerID != null)
        {
            // Example: a causerID of "Sniper|x" gives first token "Sniper".
            string[] strArr = causerID.Split('|'); 

            if (strArr[0] != null) 
            {
                // The overall total rises for any non-null causer, even one whose token matches
                // none of the names below.
                Set_creepsKilledBy_All_Towers(1);

                if (strArr[0] == "protoLaser")
                {
                    Set_creepsKilledBy_ProtoLaser(1);
                }
                else if (strArr[0] == "rocketSeaker")
                {
                    Set_creepsKilledBy_HeatSeaker(1);
                }
                else if (strArr[0] == "emVoid")
                {
                    Set_creepsKilledBy_EMVoid(1);
                }
                else if (strArr[0] == "impactDrive")
                {
                    Set_creepsKilledBy_ImpactDrive(1); 
                }
                else if (strArr[0] == "Dozer")
                {
                    Set_creepsKilledBy_Dozer(1);
                }
                else if (strArr[0] == "Hawkeye")
                {
                    Set_creepsKilledBy_Hawkeye(1);
                }
                else if (strArr[0] == "Knuckles")
                {
                    Set_creepsKilledBy_Knuckles(1);
                }
                else if (strArr[0] == "Shakti")
                {
                    Set_creepsKilledBy_Shakti(1);
                }
                else if (strArr[0] == "Thraxis")
                {
                    Set_creepsKilledBy_Thraxis(1);
                }
                else if (strArr[0] == "Urana")
                {
                    Set_creepsKilledBy_Urana(1);
                }
                else if (strArr[0] == "DeathScout")
                {
                    Set_creepsKilledBy_DeathScouts(1);
                }
                else if (strArr[0] == "Sniper")
                {
                    Set_creepsKilledBy_Snipers(1);
                }
                else if (strArr[0] == "Swammer")
                {
                    Set_creepsKilledBy_Swammers(1);
                }
                else if (strArr[0] == "BattleShip")
                {
                    Set_creepsKilledBy_Ships(1);
                }
            }
        }

        // Boss achievements depend only on the creep's prefab type, so they are recorded whoever
        // made the kill.
        if (creepTypeID == (int)CreepMaker.CreepPrefabs.SickleBoss) //Sub boss 1
        {
            DataManager.current.SetAchivement("SB01_Killed_Sub_Boss_SICKLESIDE");
        }
        else if (creepTypeID == (int)CreepMaker.CreepPrefabs.BigBossHound) //Sub boss 2
        {
            DataManager.current.SetAchivement("SB02_Killed_Sub_Boss_RRAKSIS");
        }
        else if (creepTypeID == (int)CreepMaker.CreepPrefabs.BigBossNano) //Sub boss 3
        {
            DataManager.current.SetAchivement("SB03_Killed_Sub_Boss_BLOODSPINE"); 
        }
        else if (creepTypeID == (int)CreepMaker.CreepPrefabs.BigBossGope) //Big boss
        {
            DataManager.current.SetAchivement("BOSS_Killed_Big_Boss_DEMIRAGE");
        }
    }

    /// <summary>
    /// Both tower-upgrade achievement hooks are empty here.
    /// </summary>
    public void Achievemtn_Inform_SpecialUpgradeOnTower(Towers towerCategory)
    {

    }

    public void Achievement_Inform_UpgradeTowerCompletly(Towers towerCategory)
    {
    }
    #endregion

    #region ---- NEW CREEP INFO BUTTONS [NEW INFORMATION] ----

    //------------- NEW CREEP INFO BUTTONS -------------
    public virtual void ShowNewCreepInfo(int creepID, int slotID)
	{        
        // Forwards the creep and slot IDs to the HUD's new-creep icon.
        hudController.ShowNewCreepInfoIcon(creepID, slotID);
	}

    #endregion

    #region ----- FOR BASE GOT DESTROYED ICONS

    /// <summary>
    /// Spawns the pooled icon at the attach point and parents it there so it follows the tower;
    /// returns null without spawning when no icon prefab is assigned.
    /// </summary>
    public GameObject AttachBaseGotDestroyedIcon(Transform attachPosition)
    {
        if (baseGotDestroyedIconPrefab != null)
        {
            GameObject temp = ObjectPoolManager.CreatePooled(baseGotDestroyedIconPrefab, attachPosition.position, Quaternion.identity);
            temp.transform.parent = attachPosition;
            return temp;
        }
        else
        {
            return null;
        }
    }
    #endregion

    /// <summary>
    /// Falls back to looking up the HUD controller by device size when hudController is not yet
    /// assigned, so it also works before Start; ZoomHandler and DisableAllHUD_Barriers use the same
    /// fallback.
    /// </summary>
    public void EnableAllHUD_Barriers()
    {
        if (hudController != null)
        {
            hudController.EnableAllHUD_Barriers();
            hudController._TowerHUD2D.EnableAllHUD_Barriers();
        }
        else
        {
            if (ApplicationManager.current.isSmallDevice)
            {
                HUD_ControllerMobile.GetComponent<HUDUIController>().EnableAllHUD_Barriers();
                HUD_ControllerMobile.GetComponent<HUDUIController>()._TowerHUD2D.EnableAllHUD_Barriers();
            }
            else
            {
                HUD_Controller.GetComponent<HUDUIController>().EnableAllHUD_Barriers();
                HUD_Controller.GetComponent<HUDUIController>()._TowerHUD2D.EnableAllHUD_Barriers();
            }
        }
    }

    public void ZoomHandler()
    {
        if (hudController != null)
        {
            hudController._TowerHUD2D.ZoomHandler();
        }
        else
        {
            if (ApplicationManager.current.isSmallDevice)
            {
                HUD_ControllerMobile.GetComponent<HUDUIController>()._TowerHUD2D.ZoomHandler();
            }
            else
            {
                HUD_Controller.GetComponent<HUDUIController>()._TowerHUD2D.ZoomHandler();
            }
        }     
    }

    /// <summary>
    /// Repeats Start's HUD choice: activates the holder for this device size, destroys the other
    /// and reassigns hudController.
    /// </summary>
    public void HandleHUD_visibility()
    {
        if (ApplicationManager.current.isSmallDevice)
        {    // Mobile resolution handler

            HUD_MobileHolder.SetActive(true);
            Destroy(HUD_NormalHoder);
            hudController = HUD_ControllerMobile.GetComponent<HUDUIController>();           
        }
        else
        {   // Normal resolution handler

            HUD_NormalHoder.SetActive(true);
            Destroy(HUD_MobileHolder);
            hudController = HUD_Controller.GetComponent<HUDUIController>();
        }
    }

    public void DisableAllHUD_Barriers()
    {
        if (hudController != null)
        {
            hudController.DisableAllHUD_Barriers();
            hudController._TowerHUD2D.DisableAllHUD_Barriers();
        }
        else
        {
            if (ApplicationManager.current.isSmallDevice)
            {
                HUD_ControllerMobile.GetComponent<HUDUIController>().DisableAllHUD_Barriers();
                HUD_ControllerMobile.GetComponent<HUDUIController>()._TowerHUD2D.DisableAllHUD_Barriers();
            }
            else
            {
                HUD_Controller.GetComponent<HUDUIController>().DisableAllHUD_Barriers();
                HUD_Controller.GetComponent<HUDUIController>()._TowerHUD2D.DisableAllHUD_Barriers();
            }
        }
    }

    #region ----- Creep Count and Information for new Spawn Creep Sprites
    /// <summary>
    /// Live creep count per prefab ID, 25 slots. The prefabID overload of AddCreepToGame and
    /// RemoveCreepFromGame adjust it, and CreepCountByPrefabID reads it.
    /// </summary>
    protected int[] creepCounts = new int[25];
    #endregion
}
