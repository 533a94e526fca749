/*
 * Runs the single sniper unit of a tower's special upgrade: it places the sniper's guard range,
 * spawns the sniper, loads its stats from per-level tables and respawns it after a countdown once
 * it is reported removed. SpawnSnipers is the entry point. Its first call loads stats, places the
 * range and spawns the sniper. Later calls reload stats and then either upgrade the living sniper
 * or spawn a replacement. SniperRemoved starts a wait that FixedUpdate counts down only while
 * command-center control is available, and upgradeCalledSniper lets an upgrade that already
 * replaced the sniper cancel that pending respawn.
 */
using UnityEngine;

public class HandleSnipers : MonoBehaviour {

	private TowerDataHolder TowerData;

	public GameObject SniperGuardRangePrefab;
	public GameObject SniperPrefab;
	private FactoryUnitInfo Info_Sniper;

	private FactoryUnitSniper2D SNIPER;
	/// <summary>
	/// Sniper_ID increments this before each use, so it never repeats while the counter only grows.
	/// </summary>
	private int sniper_int;		//ordering Sniper ID's
	
	private GuardRangeFactory2D SniperGuardRange;
	private Vector3 sniperSpawnPosition;
	private float sniperRespawnTime = 5f;
	private bool sniperSpawned;
	/// <summary>
	/// SniperRemoved sets this, and the countdown clears it when it reaches zero.
	/// </summary>
	private bool isWaitingForSinperSpawned;
	private bool upgradeCalledSniper;
	/// <summary>
	/// Seconds left before a respawn; it is reloaded when it runs out, so the next removal starts
	/// from a full delay.
	/// </summary>
	private float sniperSpawningTime;
	
	private float sniperGuardRangeRadious;

	private bool sniperActive;

	private Tower2DFixed parentTower;
	private string parentTowerID;
	private TowerBase2D towerBase2D;
	private int specialUpgradeNo;
	private bool interruptSpawn;
	private bool showSelection;

	void Awake() {

		TowerData = new TowerDataHolder();
		Info_Sniper = new FactoryUnitInfo();

		sniperActive = false;
		showSelection = false;
		interruptSpawn = false;
	}

	void SpawnSniper_ForFirstTime() {
			
		InitParameters_SNIPER();	
		Init_Sniper();
		sniperActive = true;
	}

	void OnDestroy() {

		SniperPrefab = null;

		TowerData = null;

		SniperGuardRangePrefab = null;
		Info_Sniper = null;

		SNIPER = null;

		SniperGuardRange = null;

		parentTower = null;
		towerBase2D = null;
	}
	
	void FixedUpdate() {
			
		HandleFixedUpdate_Sniper();
	}

	void HandleFixedUpdate_Sniper() {
		
		// The countdown runs only after the guard range has been placed and the first sniper
		// spawned.
		if (sniperSpawned) {

			if (isWaitingForSinperSpawned) {

				// The countdown pauses, rather than resets, while control is unavailable.
				if (GameManager2D.current.CommandCenterControlIsAvailable) {

					sniperSpawningTime -= Time.deltaTime;

					if (sniperSpawningTime <= 0) {

						if (!upgradeCalledSniper) {
							// Respawns appear at this object's position, not at
							// sniperSpawnPosition.
							SpawnSniper(gameObject.transform.position);
						}
						// Reading respawnTimeSNIPER applies the current reduction to the stored
						// respawn time without changing it.
						sniperSpawningTime = respawnTimeSNIPER;
						upgradeCalledSniper = false;
						isWaitingForSinperSpawned = false;
					}
				}
			}
		}
	}

	void Init_Sniper() {

		// This runs after InitParameters_SNIPER, which may already have spawned the first sniper
		// with an earlier ID, so later IDs count up from 112.
		sniper_int = 111;
		sniperSpawningTime = respawnTimeSNIPER;
		upgradeCalledSniper = false;
	}

	/// <summary>
	/// Each read advances the counter: tower ID "T3" with the counter at 111 gives "T3SNP_112".
	/// </summary>
	string Sniper_ID {
		get {
			sniper_int ++;
			return parentTowerID + "SNP_" + sniper_int.ToString();
		}
	}

	public GuardRangeFactory2D GetSniperGuardRange() {

		return SniperGuardRange;
	}

	/// <summary>
	/// Needs towerBase2D, parentTower and the radius to be set first, and the range must exist
	/// before SpawnSniper because the sniper registers itself with it.
	/// </summary>
	void Sniper_placeTheFlagForFirstTime() {
		
		sniperSpawnPosition = towerBase2D.GetUnitSpawnPosition();

		SniperGuardRange = ((GameObject)Instantiate(SniperGuardRangePrefab, sniperSpawnPosition, Quaternion.identity)).GetComponent<GuardRangeFactory2D>();
		SniperGuardRange.SetGuardRangeRadius(sniperGuardRangeRadious);
		SniperGuardRange.SetGuardsMovement(GuardRangeFactory2D.GuardRangersMovementType.Ground);
		SniperGuardRange.SetGuardingUnitBehaviour(GameManager2D.UnitAttackTargetMovementType.Ground);
		SniperGuardRange.SetAttachedTower(parentTower);

		SpawnSniper(sniperSpawnPosition);

		sniperSpawned = true;

		print("Sniper Guard Range : " + SniperGuardRange);
	}

	/// <summary>
	/// _specialUpgradeNo starts at 1, because every stats table is read at index _specialUpgradeNo
	/// - 1.
	/// </summary>
	public void SpawnSnipers(Tower2DFixed _parentTower, int _specialUpgradeNo, bool interruptSpawn) {

		towerBase2D = _parentTower.towerBase;
		parentTowerID = _parentTower.towerID;
		parentTower = _parentTower;
		specialUpgradeNo = _specialUpgradeNo; 
		this.interruptSpawn = interruptSpawn;

		// Marks the pending respawn as handled by this upgrade, so the countdown in FixedUpdate
		// will not spawn another sniper, unless the current sniper is dead and not replaced here.
		upgradeCalledSniper = true;

		// sniperActive is false only until the first call has gone through
		// SpawnSniper_ForFirstTime.
		if (sniperActive) {

			InitParameters_SNIPER();

			if (SNIPER != null) {
				
				if (SNIPER.IsAlive()) {		
					
					SniperGuardRange.UpgradeAllUnits(Info_Sniper, specialUpgradeNo, SNIPER);
				}
				else {

					// A dead sniper is not replaced here, so clearing the flag lets its pending
					// countdown respawn it.
					upgradeCalledSniper = false;
				}
			}
			else {

				// With no sniper object, a new one joins the existing range at the stored spawn
				// position.
				SpawnSniper(sniperSpawnPosition);
			}
		}
		else {

			SpawnSniper_ForFirstTime();
		}
	}

	/// <summary>
	/// Requires SniperGuardRange to exist; the sniper takes whatever Info_Sniper holds at this
	/// moment.
	/// </summary>
	void SpawnSniper(Vector3 spawnPosition) {

		SNIPER = ((GameObject)Instantiate(SniperPrefab, spawnPosition, Quaternion.identity)).GetComponent<FactoryUnitSniper2D>();
		SNIPER.InitFactoryUnit(Info_Sniper, Sniper_ID, specialUpgradeNo, false);
		SNIPER.AssignGuardRange(SniperGuardRange);
		SniperGuardRange.AddUnitToRange(SNIPER);

		if (showSelection) {

			SNIPER.ShowSelectionByTower(showSelection);
		}
	}

	void InitParameters_SNIPER() {

		Info_Sniper.movingSpeed = TowerData.SNIPER_movingSpeed[specialUpgradeNo - 1];
		Info_Sniper.healthBase = TowerData.SNIPER_healthBase[specialUpgradeNo - 1];
		Info_Sniper.maximumBearableCreepWeight = TowerData.SNIPER_maximumBearableCreepWeight[specialUpgradeNo - 1];
		Info_Sniper.shortRangeAttackDistance = TowerData.SNIPER_shortRangeAttackDistance[specialUpgradeNo - 1];
		Info_Sniper.longRangeDamageAmount = TowerData.SNIPER_longRangeDamageAmount[specialUpgradeNo - 1];
		Info_Sniper.longRangeAttackDistance = TowerData.SNIPER_longRangeAttackDistance[specialUpgradeNo - 1];
		Info_Sniper.longRangeAttackReloadTime = TowerData.SNIPER_longRangeAttackReloadTime[specialUpgradeNo - 1];
		
		sniperGuardRangeRadious = TowerData.SNIPER_guardRangeRadious[specialUpgradeNo - 1];

		sniperRespawnTime = TowerData.FACTORY_sniperRespawn[specialUpgradeNo - 1];

		// At special level 1, or on an interrupted restore, a new guard range is placed and a
		// sniper spawned; higher levels only refresh the stats.
		if (specialUpgradeNo == 1 || interruptSpawn) {

			Sniper_placeTheFlagForFirstTime();
		}
	}

	/// <summary>
	/// Returns the table's base health for the current level, not the living sniper's health.
	/// </summary>
	public float GetHealthAmount() {
		
		float health = 0f;
		health = Info_Sniper.healthBase;
		
		return health;		
	}

	public float GetTotalDamageAmount() {

		float totalDamageAmount = 0f;
		totalDamageAmount = Info_Sniper.longRangeDamageAmount;
		
		return totalDamageAmount;		
	}

	// Sniper removed
	public void SniperRemoved(string unitId) {

		// With no sniper object, any removal starts the wait; otherwise the wait starts only when
		// the removed ID matches the current sniper.
		if (SNIPER != null) {

			if (SNIPER.towerID == unitId) {

				isWaitingForSinperSpawned = true;
				upgradeCalledSniper = false;
			}
		}

		else {

			isWaitingForSinperSpawned = true;
			upgradeCalledSniper = false;
		}
	}

	public void SellTheSniper() {
		
		// Nothing is sold before the guard range has been placed.
		if (sniperSpawned) {
						
			if (SniperGuardRange != null) {

				SniperGuardRange.SellAllUnits();	
			}
		}

	}
	
	public void DestroyedByCreepAttack() {
		
		if (SniperGuardRange != null) {
			
			SniperGuardRange.BaseGotDestroyed();
		}
	}

	/// <summary>
	/// Example: 5 seconds with a 0.2 reduction reads as 4 on every read; values
	/// outside 0 to under 1 leave it unchanged.
	/// </summary>
	float respawnTimeSNIPER {
		get {

			float spawnReduceValue = COPassiveSkillManager2D.current.SpawnDelayPercentage();

			if (spawnReduceValue >= 0 && spawnReduceValue < 1) {

				return sniperRespawnTime - (sniperRespawnTime * spawnReduceValue);
			}

			return sniperRespawnTime;
		}
	}

	public void ShowSelection(bool _state) {

		// The state is kept so that snipers spawned later start with the same selection.
		showSelection = _state;

		// Unity's object test is false for a destroyed sniper as well as for null.
		if (SNIPER) {

			SNIPER.ShowSelectionByTower(_state);
		}
	}


}
