/*
 * Fortress tower that fields up to three swarmers from one shared guard range and hands its
 * battleship to a HandleShip component. UnitsProducer_Initialize, or UnlockLevelsByInterruption
 * for a preset state, performs either first-time setup (stats, guard-range placement, two
 * swarmers) or an upgrade that refreshes or refills slots; a third swarmer joins from level 4.
 * Removal reports arriving through FactoryUnitRemovedFromGame queue the matching slot, and
 * FixedUpdate runs each slot's respawn timer independently. Per-slot upgradeCalled flags stop an
 * upgrade and an expiring timer from both filling the same slot.
 */
using UnityEngine;

public partial class TowerFortress2D : Tower2DFixed { 

    public HandleShip Ship;

    private FactoryUnitInfo Info_Swammers;

    public GameObject SwammerGuardRangePrefab;
    public GameObject SwammerPrefab;

    private GuardRangeFactory2D SwammerGuardRange;
    private FactoryUnitSwarmer2D SWAMMER_one;
    private FactoryUnitSwarmer2D SWAMMER_two;
    private FactoryUnitSwarmer2D SWAMMER_three;

    private int swammer_One_int;
    private int swammer_Two_int;
    private int swammer_Three_int;

    private Vector3 swammerSpawnPosition;
    private float swammerGuardRangeRadious;

    /// <summary>
    /// This default only applies until Init_scoutsParameters reloads it from the per-level respawn
    /// table.
    /// </summary>
    private float swammerRespawnTime = 5.0f;

    /// <summary>
    /// Set once an upgrade reaches level 4; slot three is queued for respawn only after this is
    /// true.
    /// </summary>
    private bool thirdSwammerSpawned;

    /// <summary>
    /// True after first placement. It gates the respawn loop and decides whether a main upgrade
    /// does first-time setup or an upgrade of existing units.
    /// </summary>
    private bool twoSwammersSpawned;
    private bool isWaitingSwammer_one_Spawn;
    private bool isWaitingSwammer_two_Spawn;
    private bool isWaitingSwammer_three_Spawn;

    private bool towerEffectAdded;

    /// <summary>
    /// Each flag is set when an upgrade has just refilled its slot, so that slot's pending timer
    /// skips its own spawn on expiry.
    /// </summary>
    private bool upgradeCalledSwammer_one;
    private bool upgradeCalledSwammer_two;
    private bool upgradeCalledSwammer_three;

    private float swammer_one_SpawningTime;
    private float swammer_two_SpawningTime;
    private float swammer_three_SpawningTime;

    protected bool showSelection;
    public GameObject AttachmentSprite_L4;
    public GameObject AttachmentSprite_L6;
    public GameObject AttachmentSprite_Ship;

    protected override void Awake()
    {
        base.Awake();
        // Allocated before any stat load, because Init_scoutsParameters writes into it.
        Info_Swammers = new FactoryUnitInfo();
    }


    protected override void Start()
    {
        // Both values are assigned before base.Start runs, so anything there that uses them sees
        // the current game settings.
        BuildTimeLevel = GameManager2D.current.Fortress_BuildTime;
        ArmourLevel = GameManager2D.current.Fortress_Armour;
        base.Start();
        // On level 21 an interrupted start (startInterrupted, as UnlockLevelsByInterruption sets
        // it) keeps the flags and sprites that call set up. Every other case starts with a pending
        // main upgrade and the attachment sprites hidden.
        if (ApplicationManager.CurrentLevel != 21)
        {
            callForMainUpgrade = true;
            showSelection = false;
            AttachmentSprite_L4.SetActive(false);
            AttachmentSprite_L6.SetActive(false);
            AttachmentSprite_Ship.SetActive(false);
        }
        else
        {
            if (ApplicationManager.CurrentLevel == 21 && !startInterrupted)
            {
                callForMainUpgrade = true;
                showSelection = false;
                AttachmentSprite_L4.SetActive(false);
                AttachmentSprite_L6.SetActive(false);
                AttachmentSprite_Ship.SetActive(false);
            }
        }
        GameManager2D.current.FlyingFortressTowerAddedToTheGame();
    }


    /// <summary>
    /// Replaces the base FixedUpdate; HandleFixedUpdate_Scouts calls base.FixedUpdate itself before
    /// running the swarmer timers.
    /// </summary>
    protected override void FixedUpdate()
    {
        HandleFixedUpdate_Scouts();
    }


    public override void OnDestroy()
    {
        Ship = null;
        Info_Swammers = null;
        SwammerGuardRangePrefab = null;
        SwammerPrefab = null;
        SwammerGuardRange = null;
        SWAMMER_one = null;
        SWAMMER_two = null;
        SWAMMER_three = null;
        AttachmentSprite_L4 = null;
        AttachmentSprite_L6 = null;
        AttachmentSprite_Ship = null;

       base.OnDestroy();
    }


    //----------------------------------------------------------------------------------------------------------

    void HandleFixedUpdate_Scouts()
    {

         base.FixedUpdate();


        // Nothing counts down before first placement. Each slot follows the same pattern: it
        // counts down only while waiting and while control is available. On expiry it spawns
        // unless an upgrade already refilled the slot, then rearms the timer and clears both
        // flags.
        if (twoSwammersSpawned)
        {
            if (isWaitingSwammer_one_Spawn && GameManager2D.current.CommandCenterControlIsAvailable)
            {
                swammer_one_SpawningTime -= Time.deltaTime;
                if (swammer_one_SpawningTime <= 0)
                {
                    if (!upgradeCalledSwammer_one)
                    {
                        SpawnSwammer_one(gameObject.transform.position);
                    }
                    // Rearmed with the current skill-adjusted time, e.g. a 6 s base with a 0.5
                    // skill value gives 3 s.
                    swammer_one_SpawningTime = respawnTimeSWAMMER;
                    isWaitingSwammer_one_Spawn = false;
                    upgradeCalledSwammer_one = false;
                }
            }

            if (isWaitingSwammer_two_Spawn && GameManager2D.current.CommandCenterControlIsAvailable)
            {
                swammer_two_SpawningTime -= Time.deltaTime;
                if (swammer_two_SpawningTime <= 0)
                {
                    if (!upgradeCalledSwammer_two)
                    {
                        SpawnSwammer_two(gameObject.transform.position);
                    }
                    swammer_two_SpawningTime = respawnTimeSWAMMER;
                    isWaitingSwammer_two_Spawn = false;
                    upgradeCalledSwammer_two = false;
                }
            }

            if (isWaitingSwammer_three_Spawn && GameManager2D.current.CommandCenterControlIsAvailable)
            {
                swammer_three_SpawningTime -= Time.deltaTime;
                if (swammer_three_SpawningTime <= 0)
                {
                    if (!upgradeCalledSwammer_three)
                    {
                        // Timer respawns pass isFirstTime false, unlike the level-4 upgrade spawn.
                        SpawnSwammer_three(gameObject.transform.position, false);
                    }
                    swammer_three_SpawningTime = respawnTimeSWAMMER;
                    isWaitingSwammer_three_Spawn = false;
                    upgradeCalledSwammer_three = false;
                }
            }
        }
    }


    //----------------------------------------------------------------------------------------------------------

    void Init_Scout()
    {
        // Separate counters per slot; each ID read increments first, so the first IDs end in 2,
        // 1001 and 10001.
        swammer_One_int = 1;
        swammer_Two_int = 1000;
        swammer_Three_int = 10000;

        // Timers start full. This needs swammerRespawnTime already loaded, which is why
        // InitParameters_SCOUTS runs before Init_Scout.
        swammer_one_SpawningTime = swammer_two_SpawningTime = swammer_three_SpawningTime = respawnTimeSWAMMER;

        upgradeCalledSwammer_one = upgradeCalledSwammer_two = upgradeCalledSwammer_three = false;
        // Placement comes last because it uses the loaded radius and the counters just reset.
        Scout_placeTheFlagForFirstTime();
    }

    //----------------------------------------------------------------------------------------------------------

    string Swammer_One_ID { get { swammer_One_int++; return towerID + "SW1" + swammer_One_int.ToString(); } }
    string Swammer_Two_ID { get { swammer_Two_int++; return towerID + "SW2" + swammer_Two_int.ToString(); } }
    string Swammer_Three_ID { get { swammer_Three_int++; return towerID + "SW1" + swammer_Three_int.ToString(); } }

    public GuardRangeFactory2D GetSwammerGuardRange() { return SwammerGuardRange; }

    //----------------------------------------------------------------------------------------------------------

    public GuardRangeFactory2D GetShipGuardRange() { return Ship.GetShipGuardRange(); }

    //---------------------------------------------------------------------------

    void Scout_placeTheFlagForFirstTime()
    {
       
        //choosing first spawning position of scouts
        swammerSpawnPosition = towerBase.GetUnitSpawnPosition();

        //Instantiate tower Swammer guard range
        SwammerGuardRange = ((GameObject)Instantiate(SwammerGuardRangePrefab, swammerSpawnPosition, Quaternion.identity)).GetComponent<GuardRangeFactory2D>();

        //Init tower Swammer guard range
        SwammerGuardRange.SetGuardRangeRadius(swammerGuardRangeRadious);
        SwammerGuardRange.SetGuardsMovement(GuardRangeFactory2D.GuardRangersMovementType.Flying);
        SwammerGuardRange.SetGuardingUnitBehaviour(GameManager2D.UnitAttackTargetMovementType.GroundAndAir);
        SwammerGuardRange.SetAttachedTower(this);

        //Instantiate and spawn two swammers on the first time
        SpawnSwammer_one(gameObject.transform.position);
        SpawnSwammer_two(gameObject.transform.position);
        // From here on the respawn loop runs, and later main upgrades go through
        // SpawnUpgradedScouts.
        twoSwammersSpawned = true;
    }

    //---------------------------------------------------------------------------

    public void SpawnUpgradedScouts()
    {
        // A slot that this upgrade refills is flagged, so a respawn timer that expires after this
        // upgrade skips its spawn and no slot gets a duplicate.
        upgradeCalledSwammer_one = upgradeCalledSwammer_one || SWAMMER_one == null;
        upgradeCalledSwammer_two = upgradeCalledSwammer_two || SWAMMER_two == null;
        upgradeCalledSwammer_three = upgradeCalledSwammer_three || (SWAMMER_three == null && levelNo >= 4);

        // Stats are refreshed before any spawn or in-place upgrade below, so both use the new
        // level's values.
        InitParameters_SCOUTS();
        
        // For each slot: a living unit is upgraded in place through the guard range; a dead but
        // still referenced unit is left to its respawn timer; a null slot is spawned now at the
        // tower's position.
        if (SWAMMER_one != null)
        {
            if (SWAMMER_one.IsAlive())
            {
                SwammerGuardRange.UpgradeAllUnits(Info_Swammers, levelNo, SWAMMER_one);
            }
        }
        else
        {
            SpawnSwammer_one(gameObject.transform.position);
        }

        if (SWAMMER_two != null)
        {
            if (SWAMMER_two.IsAlive())
            {
                SwammerGuardRange.UpgradeAllUnits(Info_Swammers, levelNo, SWAMMER_two);
            }
        }
        else
        {
            SpawnSwammer_two(gameObject.transform.position);
        }

        if (SWAMMER_three != null)
        {
            // Slot three also requires level 4. Setting thirdSwammerSpawned here is what lets
            // SwammerRemoved queue its respawns.
            if (SWAMMER_three.IsAlive() && levelNo >= 4)
            {
                thirdSwammerSpawned = true;
                SwammerGuardRange.UpgradeAllUnits(Info_Swammers, levelNo, SWAMMER_three);
            }
        }
        else
        {
            if (levelNo >= 4)
            {
                thirdSwammerSpawned = true;
                // Passes isFirstTime true, unlike timer-driven respawns.
                SpawnSwammer_three(gameObject.transform.position, true);
            }
        }
    }

    private void SpawnSwammer_one(Vector3 spawnPosition)
    {
        // The prefab must carry FactoryUnitSwarmer2D. Registering with SwammerGuardRange requires
        // that first placement has already created the range.
        SWAMMER_one = ((GameObject)Instantiate(SwammerPrefab, spawnPosition, Quaternion.identity)).GetComponent<FactoryUnitSwarmer2D>();
        SWAMMER_one.InitFactoryUnit(Info_Swammers, Swammer_One_ID, levelNo, false);
        SWAMMER_one.AssignGuardRange(SwammerGuardRange);
        SwammerGuardRange.AddUnitToRange(SWAMMER_one);
        // A new unit picks up the current selection highlight.
        if (showSelection)
        {
            SWAMMER_one.ShowSelectionByTower(showSelection);
        }
    }

    private void SpawnSwammer_two(Vector3 spawnPosition)
    {
        SWAMMER_two = ((GameObject)Instantiate(SwammerPrefab, spawnPosition, Quaternion.identity)).GetComponent<FactoryUnitSwarmer2D>();
        SWAMMER_two.InitFactoryUnit(Info_Swammers, Swammer_Two_ID, levelNo, false);
        SWAMMER_two.AssignGuardRange(SwammerGuardRange);
        SwammerGuardRange.AddUnitToRange(SWAMMER_two);
        if (showSelection)
        {
            SWAMMER_two.ShowSelectionByTower(showSelection);
        }
    }

    private void SpawnSwammer_three(Vector3 spawnPosition, bool isFirstTime)
    {
        SWAMMER_three = ((GameObject)Instantiate(SwammerPrefab, spawnPosition, Quaternion.identity)).GetComponent<FactoryUnitSwarmer2D>();
        SWAMMER_three.InitFactoryUnit(Info_Swammers, Swammer_Three_ID, levelNo, isFirstTime);
        SWAMMER_three.AssignGuardRange(SwammerGuardRange);
        SwammerGuardRange.AddUnitToRange(SWAMMER_three);
        if (showSelection)
        {
            SWAMMER_three.ShowSelectionByTower(showSelection);
        }
    }

    public void InitParameters_SCOUTS()
    {
        // The health array holds 11 entries per level, offset by armour level; e.g. level 3 with
        // armour 2 reads (3 - 1) × 11 + 2 = 24.
        towerBaseHealth = hz.FORTRESS_health[(levelNo - 1) * 11 + GameManager2D.current.Fortress_Armour];
        Init_scoutsParameters();
    }

    void Init_scoutsParameters()
    {
        // Each swarmer stat reads index levelNo - 1, so levelNo must be 1 or more; level 1 reads
        // element 0.
        Info_Swammers.movingSpeed = hz.SWAMMER_movingSpeed[levelNo - 1];
        Info_Swammers.healthBase = hz.SWAMMER_healthBase[levelNo - 1];
        Info_Swammers.maximumBearableCreepWeight = hz.SWAMMER_maximumBearableCreepWeight[levelNo - 1];
        Info_Swammers.shortRangeDamageAmount = hz.SWAMMER_shortRangeDamageAmount[levelNo - 1];
        Info_Swammers.shortRangeAttackDistance = hz.SWAMMER_shortRangeAttackDistance[levelNo - 1];
        Info_Swammers.shortRangeAreaOfEffect = hz.SWAMMER_shortRangeAreaOfEffect[levelNo - 1];
        Info_Swammers.shortRangeAttackDuration = hz.SWAMMER_shortRangeAttackDuration[levelNo - 1];
        Info_Swammers.shortRangeAttackReloadTime = hz.SWAMMER_shortRangeAttackReloadTime[levelNo - 1];

        swammerGuardRangeRadious = hz.FORTRESS_guardRangeRadius[levelNo - 1];
        swammerRespawnTime = hz.FORTRESS_swammerRepsawn[levelNo - 1];

        // The achievement call runs on every stat refresh while the level is 6, not just once.
        if (levelNo == 6)
        {
            DataManager.current.SetAchivement("T5_Upgrade_AIR_FORTRESS_Completely_In_Game");
        }
    }

    public override void CanAttackTheTower(bool state)
    {
        base.CanAttackTheTower(state);
        // Shows the attachment sprite for exactly level 4, exactly level 6, or special upgrade 1,
        // and flashes the main attachment at any level from 1.
        if (state)
        {
            if (levelNo == 4)
            {
                AttachmentSprite_L4.SetActive(true);
            }
            if (levelNo == 6)
            {
                AttachmentSprite_L6.SetActive(true);
            }
            if (specialUpgradeNo == 1)
            {
                AttachmentSprite_Ship.SetActive(true);
            }
            if (levelNo >= 1)
            {
                AttachFlashEffect(mainAttachmentSprite);
            }
        }
    }

    public override void InitMainUpgradeParameters()
    {
        base.InitMainUpgradeParameters();       
    }

    /// <summary>
    /// Matches the removed ID against each slot, and queues any slot whose reference compares equal
    /// to null regardless of the ID; Unity's comparison treats destroyed units as null. Slot three
    /// is considered only once thirdSwammerSpawned is set. Queuing clears the slot's upgrade flag
    /// so its timer will spawn.
    /// </summary>
    void SwammerRemoved(string unitId)
    {
        if (SWAMMER_one != null)
        {
            if (SWAMMER_one.towerID == unitId)
            {
                isWaitingSwammer_one_Spawn = true;
                upgradeCalledSwammer_one = false;
            }
        }
        else
        {
            isWaitingSwammer_one_Spawn = true;
            upgradeCalledSwammer_one = false;
        }

        if (SWAMMER_two != null)
        {
            if (SWAMMER_two.towerID == unitId)
            {
                isWaitingSwammer_two_Spawn = true;
                upgradeCalledSwammer_two = false;
            }
        }
        else
        {
            isWaitingSwammer_two_Spawn = true;
            upgradeCalledSwammer_two = false;
        }

        if (thirdSwammerSpawned && (SWAMMER_three != null) && SWAMMER_three.towerID == unitId)
        {
            isWaitingSwammer_three_Spawn = true;
            upgradeCalledSwammer_three = false;
        }

        if (thirdSwammerSpawned && (SWAMMER_three == null))
        {
            isWaitingSwammer_three_Spawn = true;
            upgradeCalledSwammer_three = false;
        }
    }

    /// <summary>
    /// Routes removals by category: swarmers to the slot logic here, battleships to HandleShip;
    /// other categories are ignored.
    /// </summary>
    public override void FactoryUnitRemovedFromGame(string unitId, FactoryUnitBase2D.FactoryUnitCategory _category)
    {
        if (_category == FactoryUnitBase2D.FactoryUnitCategory.Swarmer)
        {
            SwammerRemoved(unitId);
        }
        else if (_category == FactoryUnitBase2D.FactoryUnitCategory.BattleShip)
        {
            Ship.ShipRemoved(unitId);
        }
    }

    void SellUnits()
    {
        SwammerGuardRange.SellAllUnits();
        // Ship units are sold only when the special-upgrade object is active.
        if (SpecialUpgradeTower.activeSelf)
        {
            Ship.SellTheShip();
        }
    }

    public override void SellTower()
    {
        // Units are sold before the base class tears the tower down.
        SellUnits();
        base.SellTower();
    }

    protected override void DestroyTower()
    {
        base.DestroyTower();
    }

    public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
    {
        // A tower with isAlive false ignores further damage, so the death sequence below runs only
        // once.
        if (isAlive)
        {
            towerHealth -= damageAmount;
            UpdateTowerFixedHealthBar();
            AudioManager.current.AU_TowerTakeDamage();

            // Burn follows the remaining health fraction, e.g. 150 of 600 passes 0.25.
            TowerBurn.StartBurn(towerHealth / towerBaseHealth);

            // Death order: explosion and HUD shutdown, game-manager notice, release of the swarmer
            // and ship ranges, base collider re-enabled, isAlive cleared, removal report, then
            // destruction.
            if (towerHealth <= 0)
            {
                SetExplosion();
                StopShowingInformation_On_HUD();

                GameManager2D.current.Inform_TowerGetDestroyed(true, this);
                DestroyedByCreepAttack();

                towerBase.EnableCollider();
                isAlive = false;
                GameManager2D.current.TowerRemovedFromGame(towerID);
                AudioManager.current.AU_TowerDestroyed();
                DestroyTower();
            }
        }
    }

    public void DestroyedByCreepAttack()
    {

        // SwammerGuardRange exists only after first placement, so this call relies on it having
        // happened.
        SwammerGuardRange.BaseGotDestroyed();

        // The ship range is released only while the special-upgrade object is active and a
        // HandleShip is assigned.
        if (SpecialUpgradeTower.activeSelf && Ship != null)
        {
            Ship.DestroyedByCreepAttack();
        }

    }

    /// <summary>
    /// Consumes each pending flag once. The main upgrade performs first-time setup or an upgrade.
    /// The special upgrade passes interruptSpawn false, so HandleShip places its guard range only
    /// at special upgrade 1.
    /// </summary>
    public override void UnitsProducer_Initialize()
    {
        // Requera to spawn main tower
        if (callForMainUpgrade)
        {
            if (!twoSwammersSpawned)
            {
                InitParameters_SCOUTS();
                Init_Scout();
            }
            else
            {
                SpawnUpgradedScouts();
            }
            callForMainUpgrade = false;
        }

        if (callForSpecialUpgrade)
        {
            Ship.SpawnShips(this, specialUpgradeNo, false);
            callForSpecialUpgrade = false;
        }
   
    }

    /// <summary>
    /// Jumps the tower straight to given main and special levels and health. It repeats the
    /// producer logic of UnitsProducer_Initialize inline, but with interruptSpawn true so the ship
    /// is placed at any special level. It then shows the sprites for every threshold reached and
    /// restores health.
    /// </summary>
    public override void UnlockLevelsByInterruption(int newLevelNo, int newSpecialUpgradeNo, int controlTowerLevelNo, float newHealth, float originalHealth)
    {
        // Lets Start on level 21 skip its reset of flags and sprites.
        startInterrupted = true;
        levelNo = newLevelNo;
        BuildTimeLevel = GameManager2D.current.Fortress_BuildTime;
        ArmourLevel = GameManager2D.current.Fortress_Armour;
        callForMainUpgrade = true;

        showSelection = false;
        AttachmentSprite_L4.SetActive(false);
        AttachmentSprite_L6.SetActive(false);
        AttachmentSprite_Ship.SetActive(false);

        if (levelIndicator)
        {
            levelIndicator.SwitchMainUpgradeOnInterruption(newLevelNo);
        }

        callForMainUpgrade = true;

        // A special level below 1 leaves specialUpgradeNo and the ship untouched.
        if (newSpecialUpgradeNo >= 1)
        {
            specialUpgradeNo = newSpecialUpgradeNo;

            if (SpecialUpgradeTower)
            {
                SpecialUpgradeTower.SetActive(true);
            }


            if (levelIndicator)
            {
                levelIndicator.SwitchSpecialUpgradeOnInterruption(specialUpgradeNo);
            }
            callForSpecialUpgrade = true;
        }


        // Requera to spawn main tower
        if (callForMainUpgrade)
        {
            if (!twoSwammersSpawned)
            {
                InitParameters_SCOUTS();
                Init_Scout();
            }
            else
            {
                SpawnUpgradedScouts();
            }
            callForMainUpgrade = false;
        }

        if (callForSpecialUpgrade)
        {
            //First time allowed to manipulate special upgrades.
            Ship.SpawnShips(this, specialUpgradeNo, true);
            callForSpecialUpgrade = false;
        }

        // These are thresholds rather than exact matches, so a jump to level 6 shows both the
        // level-4 and level-6 sprites.
        if (levelNo >= 4)
        {
            AttachmentSprite_L4.SetActive(true);
        }
        if (levelNo >= 6)
        {
            AttachmentSprite_L6.SetActive(true);
        }
        if (specialUpgradeNo >= 1)
        {
            AttachmentSprite_Ship.SetActive(true);
        }

        if (levelNo >= 1)
        {
            AttachFlashEffect(mainAttachmentSprite);
        }

        this.newHealth = newHealth;
        this.originalHealth = originalHealth;

        TowerSpawnAnim = null;
        // The bar is built with originalHealth as its full value, replacing the table health
        // loaded earlier, and the current health then becomes newHealth; e.g. 500 then 300.
        towerHealth = towerBaseHealth = originalHealth;
        InitHealthBar();
        towerHealth = newHealth;
        healthBar.UpdateHealthBar(newHealth);

    }

    public override string GetTowerInfo()
    {
        // Index levelNo - 1, so level 1 reads the first description.
        return TowerDescriptions2D.FlyingFortressInfo[levelNo - 1];
    }

    public override string GetTowerInfoAlt()
    {
        // Index specialUpgradeNo - 1, so this needs a special upgrade of at least 1.
        return TowerDescriptions2D.FlyingFortressAltInfo[specialUpgradeNo - 1];
    }

    //---------------------------------------------------FROM scouts--------------------------

    private float respawnTimeSWAMMER
    {
        get
        {
            // Same rule as the ship's timer: only a fraction in [0, 1) shortens the time, e.g. 10
            // s with 0.2 gives 8 s.
            float mediatorPassiveSkillItemPctValue = COPassiveSkillManager2D.current.SpawnDelayPercentage();
            float reducedRespawnTime = swammerRespawnTime;
            if (mediatorPassiveSkillItemPctValue >= 0 && mediatorPassiveSkillItemPctValue < 1)
            {
                reducedRespawnTime = swammerRespawnTime - swammerRespawnTime * mediatorPassiveSkillItemPctValue;
            }
            return reducedRespawnTime;
        }
    }


    //---------------- Handles  visual -----------------------

    public override void ShowSelection(bool _state)
    {
        // Stored so that units spawned later also pick up the highlight.
        showSelection = _state;

        if (levelIndicator)
        {
            levelIndicator.ShowSelection(_state);
        }

        if (SWAMMER_one)
        {
            SWAMMER_one.ShowSelectionByTower(_state);
        }

        if (SWAMMER_two)
        {
            SWAMMER_two.ShowSelectionByTower(_state);
        }
        if (SWAMMER_three)
        {
            SWAMMER_three.ShowSelectionByTower(_state);
        }

        Ship.ShowSelection(_state);
    }

    //------------------------------- Gun ship -----------------------------

    protected float GetGunShipHealthAmount()
    {
        float gunShipTempHealtAmount = 0;

        // Returns 0 when there is no special upgrade or no HandleShip.
        if (specialUpgradeNo >= 1 && Ship != null)
        {
            gunShipTempHealtAmount = Ship.GetGunShipHealthAmount();
        }
        return gunShipTempHealtAmount;
    }

    protected float GetGunShipTotalDamageAmount()
    {
        float gunShipTempDamageAmount = 0;

        // Returns 0 when there is no special upgrade or no HandleShip.
        if (specialUpgradeNo >= 1 && Ship != null)
        {
            gunShipTempDamageAmount =Ship.GetGunShipTotalDamageAmount();
        }
        return gunShipTempDamageAmount;
    }


    //------------------------------------ Inform to HUD controllers -------------------------------------------

    protected override void Inform_Informations_To_HUD()
    {
        // The swarmer damage figure is twice one unit's damage divided by its reload time, e.g. 2
        // × (10 / 2) = 10.0. Respawn time shown is the base value, before any skill reduction.
        if (informationHandler != null)
        {
            // SWAMMMER

            informationHandler.ShowInformation_FACTORY_FORTRESS(
                    // Section 0 info
                    "FLYING FORTRESS",
                    "/" + towerBaseHealth.ToString("0"),

                    // Section 1 info
                    swammerRespawnTime.ToString("0.0"),

                    // Section 2 info
                    "SWARMER",
                    Info_Swammers.healthBase.ToString("0.0"),
                    (2 * (Info_Swammers.shortRangeDamageAmount / Info_Swammers.shortRangeAttackReloadTime)).ToString("0.0"),

                    // Section 3 info

                    (specialUpgradeNo >= 1),
                    "GUNSHIP",
                    GetGunShipHealthAmount().ToString("0"),
                    GetGunShipTotalDamageAmount().ToString("0.0")
                   );

            Inform_CurrentHealth_To_HUD();
        }
    }

    protected override void Inform_CurrentHealth_To_HUD()
    {
        if (informationHandler != null)
        {
            // Rounded to whole HP; Mathf.Round sends halves to the even integer, e.g. 12.5 becomes
            // 12.
            int towerHP = (int)Mathf.Round(towerHealth);
            informationHandler.ShowCurrentHealth_FACTORY_FORTRESS(towerHP.ToString("0"));
        }
    }
}
