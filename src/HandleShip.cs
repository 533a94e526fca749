/*
 * Runs one battleship unit for a parent Tower2DFixed. The entry point is SpawnShips, which stores
 * the tower's identity and upgrade number. It then either does first-time setup or reloads stats
 * from TowerDataHolder arrays indexed by specialUpgradeNo - 1 and upgrades or replaces the ship.
 * Each spawned ship is registered with a shared guard range and gets an incrementing ID. After
 * ShipRemoved reports a loss, FixedUpdate counts down a respawn timer, shortened by a
 * passive-skill percentage, and spawns a replacement at this object's position.
 */
using UnityEngine;

public class HandleShip : MonoBehaviour {

    public TowerDataHolder TowerData;

    public GameObject ShipGuardRangePrefab;
    public GameObject ShipPrefab;

    private FactoryUnitInfo Info_Ship;

    private FactoryUnitBattleShip2D SHIP;
    private int ship_int;

    private GuardRangeFactory2D ShipGuardRange;
    private Vector3 shipSpawnPosition;

    /// <summary>
    /// This default only applies until InitParameters_SHIP overwrites it from FORTRESS_shipRespawn.
    /// </summary>
    private float shipRespawnTime = 5.0f;

    private bool shipSpawned;
    private bool isWaitingForShipSpawned;
    /// <summary>
    /// SpawnShips sets this flag, and if it is still set when the respawn timer expires, the timed
    /// spawn is skipped so an upgrade and the timer do not both produce a ship. ShipRemoved, timer
    /// expiry and a dead ship during an upgrade all clear it.
    /// </summary>
    private bool upgradeCalledShip;

    private float shipSpawningTime;

    private float shipGuardRangeRadious;

    private bool shipActive;
    private Tower2DFixed parentTower;
    private string parentTowerID;
    private TowerBase2D towerBase2D;

    private int specialUpgradeNo;
    private bool showSelection;
    private bool interruptSpawn;

    /// <summary>
    /// Allocates the holders before any SpawnShips call, because InitParameters_SHIP reads
    /// TowerData and writes into Info_Ship.
    /// </summary>
    void Awake()
    {
        TowerData = new TowerDataHolder();
        Info_Ship = new FactoryUnitInfo();
        shipActive = false;
        showSelection = false;
        interruptSpawn = false;
    }

    // Use this for initialization
    void Start () {
	
	}


 //---------------------------------------------------Fortress--------------------------
       void SpawnShip_ForFirstTime()
    {
        // InitParameters_SHIP runs first: at upgrade 1, or on an interrupted start, it places the
        // guard range and spawns the first ship. Init_Ship then arms the timer and clears the
        // upgrade flag that SpawnShips set.
        InitParameters_SHIP();
        Init_Ship();
        shipActive = true;
    }

    void OnDestroy()
    {
        TowerData = null;

        ShipGuardRangePrefab = null;
        ShipPrefab = null;
        Info_Ship = null;

        SHIP = null;

        ShipGuardRange = null;
      
        parentTower = null;

        towerBase2D = null;

    }

    //----------------------------------------------------------------------------------------------------------

    void FixedUpdate()
    {
        HandleFixedUpdate_Ship();
    }

    void HandleFixedUpdate_Ship()
    {
        // The countdown runs only after first placement, while a removal is pending and
        // command-center control is available; otherwise the timer holds its value.
        if (shipSpawned && isWaitingForShipSpawned && GameManager2D.current.CommandCenterControlIsAvailable)
        {
            shipSpawningTime -= Time.deltaTime;
            if (shipSpawningTime <= 0)
            {
                // If an upgrade already replaced the ship since its removal, no second ship is
                // spawned, but the timer and flags are still reset.
                if (!upgradeCalledShip)
                {
                    SpawnShip(this.gameObject.transform.position);
                }
                // Rearms with the current skill-adjusted time, ready for the next removal.
                shipSpawningTime = respawnTimeSHIP;
                upgradeCalledShip = false;
                isWaitingForShipSpawned = false;
            }
        }
    }


    //----------------------------------------------------------------------------------------------------------

    void Init_Ship()
    {
        // Starting value for Ship_ID; each read of Ship_ID increments the counter before building
        // the string, so the next ID ends in 112.
        ship_int = 111;
        shipSpawningTime = respawnTimeSHIP;
        upgradeCalledShip = false;
    }

    //----------------------------------------------------------------------------------------------------------

    string Ship_ID { get { ship_int++; return parentTowerID + "SHIP" + ship_int.ToString(); } }

    public GuardRangeFactory2D GetShipGuardRange() { return ShipGuardRange; }

    //---------------------------------------------------------------------------


    void Ship_placeTheFlagForFirstTime()
    {

        //choosing first spawning position of ship
        shipSpawnPosition = towerBase2D.GetUnitSpawnPosition();
        //Instantiate ship guard range
        ShipGuardRange = ((GameObject)Instantiate(ShipGuardRangePrefab, shipSpawnPosition, Quaternion.identity)).GetComponent<GuardRangeFactory2D>();

        //Init ship guard range
        ShipGuardRange.SetGuardRangeRadius(shipGuardRangeRadious);
        ShipGuardRange.SetGuardsMovement(GuardRangeFactory2D.GuardRangersMovementType.Flying);
        ShipGuardRange.SetGuardingUnitBehaviour(GameManager2D.UnitAttackTargetMovementType.GroundAndAir);
        ShipGuardRange.SetAttachedTower(parentTower);

        //Instantiate and spawn the ship on the first time
        SpawnShip(shipSpawnPosition);
        // Placement is complete from here on; the respawn countdown and SellTheShip act only once
        // this is true.
        shipSpawned = true;
    }

    //---------------------------------------------------------------------------

    public void SpawnShips(Tower2DFixed _parentTower, int _specialUpgradeNo, bool interruptSpawn)
    {

        towerBase2D = _parentTower.towerBase;
        parentTowerID = _parentTower.towerID;
        parentTower = _parentTower;
        specialUpgradeNo = _specialUpgradeNo;
        this.interruptSpawn = interruptSpawn;

        // Marks this call as an upgrade so that a respawn timer expiring later does not add a
        // duplicate. The flag is cleared below when the existing ship is dead, because then the
        // timer must still replace it.
        upgradeCalledShip = true;
        if (shipActive)
        {
            InitParameters_SHIP();
            // There are three cases: a living ship is upgraded in place through the guard range; a
            // dead but still referenced ship is left to the respawn timer; a null reference means
            // a ship is spawned at the stored spawn position.
            if (SHIP != null)
            {
                if (SHIP.IsAlive())
                {
                    ShipGuardRange.UpgradeAllUnits(Info_Ship, specialUpgradeNo, SHIP);
                    
                }
                else
                {
                    upgradeCalledShip = false;
                }
            }
            else
            {
                SpawnShip(shipSpawnPosition);
            }
        }
        else
        {
            // Call when instantiation
            SpawnShip_ForFirstTime();
        }

    }

    private void SpawnShip(Vector3 spawnPosition)
    {
        // The prefab must carry FactoryUnitBattleShip2D. The ship and ShipGuardRange are linked
        // both ways, so the guard range must already exist.
        SHIP = ((GameObject)Instantiate(ShipPrefab, spawnPosition, Quaternion.identity)).GetComponent<FactoryUnitBattleShip2D>();
        SHIP.InitFactoryUnit(Info_Ship, Ship_ID, specialUpgradeNo, false); // Gun ship not firstTime
        SHIP.AssignGuardRange(ShipGuardRange);
        ShipGuardRange.AddUnitToRange(SHIP);
        if (showSelection)
        {
            // A new ship picks up the current selection highlight.
            SHIP.ShowSelectionByTower(showSelection);
        }
    }

    private void InitParameters_SHIP()
    {
        // Every stat array is indexed by specialUpgradeNo - 1, so the upgrade number must be at
        // least 1 and within the array lengths; e.g. upgrade 2 reads element 1.
        Info_Ship.movingSpeed = TowerData.SHIP_movingSpeed[specialUpgradeNo - 1];
        Info_Ship.healthBase = TowerData.SHIP_healthBase[specialUpgradeNo - 1];
        Info_Ship.maximumBearableCreepWeight = TowerData.SHIP_maximumBearableCreepWeight[specialUpgradeNo - 1];
        Info_Ship.shortRangeDamageAmount = TowerData.SHIP_shortRangeDamageAmount[specialUpgradeNo - 1];
        Info_Ship.shortRangeAttackDistance = TowerData.SHIP_shortRangeAttackDistance[specialUpgradeNo - 1];
        Info_Ship.longRangeDamageAmount = TowerData.SHIP_longRangeDamageAmount[specialUpgradeNo - 1];
        Info_Ship.longRangeAttackDistance = TowerData.SHIP_longRangeAttackDistance[specialUpgradeNo - 1];
        Info_Ship.longRangeAttackReloadTime = TowerData.SHIP_longRangeAttackReloadTime[specialUpgradeNo - 1];
        shipGuardRangeRadious = TowerData.SHIP_guardRangeRadious[specialUpgradeNo - 1];
        shipRespawnTime = TowerData.FORTRESS_shipRespawn[specialUpgradeNo - 1];
    
        // The radius and respawn time are loaded above before placement uses them. Placement (a
        // new guard range plus the first ship) happens at upgrade 1 or on an interrupted start;
        // other calls reuse the existing range.
        if ((specialUpgradeNo == 1) || interruptSpawn)
        {
            Ship_placeTheFlagForFirstTime();
        }

    }

    // Information Control
    public float GetGunShipHealthAmount()
    {
        float gunShipTempHealtAmount = 0;
        gunShipTempHealtAmount = Info_Ship.healthBase;
        return gunShipTempHealtAmount;
    }


    public float GetGunShipTotalDamageAmount()
    {
        float gunShipTempDamageAmount = 0;
        // Adds the short- and long-range damage amounts from the current stats; reload time is not
        // factored in.
        gunShipTempDamageAmount = Info_Ship.shortRangeDamageAmount + Info_Ship.longRangeDamageAmount;
        return gunShipTempDamageAmount;
    }

    /// <summary>
    /// Starts the respawn countdown when the removed ID matches the current ship, or whenever no
    /// ship reference is held. It also clears upgradeCalledShip so the expiring timer really
    /// spawns.
    /// </summary>
    public void ShipRemoved(string unitId)
    {
        if (SHIP != null)
        {
            if (SHIP.towerID == unitId)
            {
                isWaitingForShipSpawned = true;
                upgradeCalledShip = false;
            }
        }
        else
        {
            isWaitingForShipSpawned = true;
            upgradeCalledShip = false;
        }
    }

    //---------------------------------------------------------------------------
    //----------------------------------------------------------------------------------

    public void SellTheShip()
    {
        // ShipGuardRange exists only after first placement, hence the check.
        if (shipSpawned)
        {
            ShipGuardRange.SellAllUnits();
        }
    }

    public void DestroyedByCreepAttack()
    {
        ShipGuardRange.BaseGotDestroyed();
    }

    private float respawnTimeSHIP
    {
        get
        {
            // The skill value is treated as a fraction and applies only within [0, 1). E.g. with a
            // base of 8 s, 0.25 gives 8 - 2 = 6 s, while 1, 1.5 or -0.1 leave 8 s.
            float mediatorPassiveSkillItemPctValue = COPassiveSkillManager2D.current.SpawnDelayPercentage();
            float reducedRespawnTime = shipRespawnTime;
            if (mediatorPassiveSkillItemPctValue >= 0 && mediatorPassiveSkillItemPctValue < 1)
            {
                reducedRespawnTime = shipRespawnTime - shipRespawnTime * mediatorPassiveSkillItemPctValue;
            }
            return reducedRespawnTime;
        }
    }

    public void ShowSelection(bool _state)
    {
        showSelection = _state;

        // Unity's object truthiness is false for a destroyed ship as well as for null.
        if (SHIP)
        {
            SHIP.ShowSelectionByTower(_state);
        }
    }
}
