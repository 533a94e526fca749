/*
 * Drives a tower that fields up to three scout units sharing one guard range, and hands its sniper
 * special upgrade to a HandleSnipers component. UnitsProducer_Initialize consumes the
 * callForMainUpgrade and callForSpecialUpgrade flags. UnlockLevelsByInterruption consumes them too
 * when it restores a tower straight to given levels. The first main upgrade loads the scout stats
 * and places the range with two scouts. Later upgrades refresh the stats, then upgrade or replace
 * each scout and add a third from level 4. Removal reports start per-slot respawn countdowns that
 * FixedUpdate runs, or go to the sniper handler. Selling, destruction and selection reach every
 * unit.
 */
using UnityEngine;

public class TowerFactory2D : Tower2DFixed {

	public HandleSnipers Sniper;

	private FactoryUnitInfo Info_Scouts;
	public GameObject ScoutGuardRangePrefab;
	public GameObject ScoutPrefab;

	private GuardRangeFactory2D ScoutGuardRange;
	/// <summary>
	/// Three fixed slots. A slot left null counts as empty and is refilled by the next upgrade or
	/// countdown.
	/// </summary>
	private FactoryUnitDeathScout2D SCOUT_one, SCOUT_two, SCOUT_three;
	/// <summary>
	/// Starting at 1, 1000 and 10000 keeps each slot's numbering in its own range, so IDs from
	/// different slots do not collide at ordinary counts.
	/// </summary>
	private int scout_One_int, scout_Two_int, scout_Three_int;		//ordering Scout_One, Scout_Two & Scout_Three ID's
	private Vector3 scoutSpawnPosition;
	private float scoutRespawnTime = 5f;
	private float scoutGuardRangeRadious;
	/// <summary>
	/// twoScoutsSpawned chooses between the first-time and upgrade paths and enables the
	/// countdowns. thirdScoutSpawned makes ScoutRemoved track slot three.
	/// </summary>
	private bool thirdScoutSpawned, twoScoutsSpawned;
	private bool isWaitingScout_one_Spawn, isWaitingScout_two_Spawn, isWaitingScout_three_Spawn;
	private bool towerEffectAdded;
	/// <summary>
	/// Set per slot when an upgrade has already refilled it, so the countdown ends without spawning
	/// a second scout.
	/// </summary>
	private bool upgradeCalledScout_one, upgradeCalledScout_two, upgradeCalledScout_three;
	private float scout_one_SpawningTime, scout_two_SpawningTime, scout_three_SpawningTime;

	/// <summary>
	/// Remembered so that scouts spawned later start with the current selection state.
	/// </summary>
	protected bool showSelection;

	public GameObject AttachmentSprite_L4;
	public GameObject AttachmentSprite_L6;
	public GameObject AttachmentSprite_Sniper;

	// Awake
	protected override void Awake () {
	
		base.Awake();

		Info_Scouts = new FactoryUnitInfo();
	}

	// Start
	protected override void Start () {

		BuildTimeLevel = GameManager2D.current.Factory_BuildTime;
		ArmourLevel = GameManager2D.current.Factory_Armour;
		
		base.Start();
		
		// On level 21, a tower already restored through UnlockLevelsByInterruption keeps its
		// upgrade flag and attachment sprites; in every other case both are reset here.
		if (ApplicationManager.CurrentLevel != 21) {
			
			callForMainUpgrade = true;
			showSelection = false;
			
			AttachmentSprite_L4.SetActive(false);
			AttachmentSprite_L6.SetActive(false);
			AttachmentSprite_Sniper.SetActive(false);
		}
		else if (ApplicationManager.CurrentLevel == 21 && !startInterrupted) {
			
			callForMainUpgrade = true;
			showSelection = false;
			
			AttachmentSprite_L4.SetActive(false);
			AttachmentSprite_L6.SetActive(false);
			AttachmentSprite_Sniper.SetActive(false);
		}

		GameManager2D.current.FactoryTowerAddedToTheGame();
	}

	// FixedUpdate
	protected override void FixedUpdate () {

		base.FixedUpdate();
		
		HandleFixedUpdate_Scouts();
	}

	/// <summary>
	/// Each slot counts down on its own, and only for slots that ScoutRemoved marked as waiting.
	/// </summary>
	void HandleFixedUpdate_Scouts() {

		if (twoScoutsSpawned) {

			if (isWaitingScout_one_Spawn) {
								
				if (GameManager2D.current.CommandCenterControlIsAvailable) {

					scout_one_SpawningTime -= Time.deltaTime;
					
					if (scout_one_SpawningTime <= 0) {
						
						if (!upgradeCalledScout_one) {
							SpawnScout_one(gameObject.transform.position);
						}
						// respawnTimeSCOUT applies the passive reduction to the base respawn time
						// on each read.
						scout_one_SpawningTime = respawnTimeSCOUT;
						isWaitingScout_one_Spawn = false;
						upgradeCalledScout_one = false;
					}
				}
			}
			if (isWaitingScout_two_Spawn) {	
				
				if (GameManager2D.current.CommandCenterControlIsAvailable) {

					scout_two_SpawningTime -= Time.deltaTime;
					if (scout_two_SpawningTime <= 0) {

						if (!upgradeCalledScout_two) {
							SpawnScout_two(gameObject.transform.position);
						}
						scout_two_SpawningTime = respawnTimeSCOUT;
						isWaitingScout_two_Spawn = false;
						upgradeCalledScout_two = false;
					}	
				}
			}
			if (isWaitingScout_three_Spawn) {
				
				if (GameManager2D.current.CommandCenterControlIsAvailable) {

					scout_three_SpawningTime -= Time.deltaTime;
					
					if (scout_three_SpawningTime <= 0) {
						
						if (!upgradeCalledScout_three) {
							// Respawned third scouts pass false for isFirstTime; only the upgrade
							// path passes true.
							SpawnScout_three(gameObject.transform.position, false);
						}
						scout_three_SpawningTime = respawnTimeSCOUT;
						isWaitingScout_three_Spawn = false;
						upgradeCalledScout_three = false;
					}	
				}
			}
		}
	}

	/// <summary>
	/// InitParameters_SCOUTS must run first, because placing the range reads the radius and the new
	/// scouts read Info_Scouts.
	/// </summary>
	void Init_Scout() {

		scout_One_int = 1;
		scout_Two_int = 1000;
		scout_Three_int = 10000;

		// All three timers start at the reduced respawn time, so the first removal waits a full
		// delay.
		scout_one_SpawningTime = scout_two_SpawningTime = scout_three_SpawningTime = respawnTimeSCOUT;
		upgradeCalledScout_one = upgradeCalledScout_two = upgradeCalledScout_three = false;
		Scout_placeTheFlagForFirstTime();
	}

	// OnDestroy
	public override void OnDestroy() {

		Sniper = null;

		Info_Scouts = null;
		ScoutGuardRangePrefab = null;
		ScoutPrefab = null;
		
		ScoutGuardRange = null;

		SCOUT_one = SCOUT_two = SCOUT_three = null;
		
		AttachmentSprite_L4 = null;
		AttachmentSprite_L6 = null;
		AttachmentSprite_Sniper = null;
		
		base.OnDestroy();
	}

	/// <summary>
	/// Tower ID "F" yields "FS12" for the first scout-one spawn; slots two and three start at
	/// "FS21001" and "FS310001".
	/// </summary>
	string Scout_One_ID {
		get {
			scout_One_int ++;
			return towerID + "S1" + scout_One_int.ToString();
		}
	}

	string Scout_Two_ID {
		get {
			scout_Two_int ++;
			return towerID + "S2" + scout_Two_int.ToString();
		}
	}

	string Scout_Three_ID {
		get {
			scout_Three_int ++;
			return towerID + "S3" + scout_Three_int.ToString();
		}
	}

	public GuardRangeFactory2D GetScoutGuardRange () {

		return ScoutGuardRange;
	}

	/// <summary>
	/// Returns whatever the sniper handler holds, which is null until it has placed its range.
	/// </summary>
	public GuardRangeFactory2D GetSniperGuardRange () {
		
		return Sniper.GetSniperGuardRange();
	}

	/// <summary>
	/// The range sits at the base's unit spawn point, but both scouts start at the tower's own
	/// position. A third scout comes only from SpawnUpgradedScouts.
	/// </summary>
	void Scout_placeTheFlagForFirstTime() {
		
		scoutSpawnPosition = towerBase.GetUnitSpawnPosition();

		ScoutGuardRange = ((GameObject)Instantiate(ScoutGuardRangePrefab, scoutSpawnPosition, Quaternion.identity)).GetComponent<GuardRangeFactory2D>();
		ScoutGuardRange.SetGuardRangeRadius(scoutGuardRangeRadious);
		ScoutGuardRange.SetGuardsMovement(GuardRangeFactory2D.GuardRangersMovementType.Ground);
		ScoutGuardRange.SetGuardingUnitBehaviour(GameManager2D.UnitAttackTargetMovementType.Ground);
		ScoutGuardRange.SetAttachedTower(this);

		SpawnScout_one(gameObject.transform.position);
		SpawnScout_two(gameObject.transform.position);

		twoScoutsSpawned = true;
	}

	/// <summary>
	/// Flagging each slot this upgrade refills makes its pending countdown finish without spawning
	/// a duplicate of the scout replaced here.
	/// </summary>
	public void SpawnUpgradedScouts() {
		
		upgradeCalledScout_one = upgradeCalledScout_one || SCOUT_one == null;
		upgradeCalledScout_two = upgradeCalledScout_two || SCOUT_two == null;
		// Slot three counts as a slot to fill only from level 4.
		upgradeCalledScout_three = upgradeCalledScout_three || (SCOUT_three == null && levelNo >= 4);

		// Stats are reloaded before any scout is upgraded or spawned, so both paths use the new
		// level's values.
		InitParameters_SCOUTS();

		if (SCOUT_one != null) {
			
			if (SCOUT_one.IsAlive()) {		
				
				// A scout that exists but is not alive is left alone, and its own countdown
				// replaces it.
				ScoutGuardRange.UpgradeAllUnits(Info_Scouts, levelNo, SCOUT_one as FactoryUnitBase2D);
			}
		}
		else {
						
			SpawnScout_one(gameObject.transform.position);
		}
		
		if (SCOUT_two != null) {
						
			if (SCOUT_two.IsAlive()) {
				
				ScoutGuardRange.UpgradeAllUnits(Info_Scouts, levelNo, SCOUT_two as FactoryUnitBase2D);
			}
		}
		else {
						
			SpawnScout_two(gameObject.transform.position);
		}

		if (SCOUT_three != null) {
			
			if (SCOUT_three.IsAlive()) {		
				
				// Below level 4, an existing third scout is not upgraded.
				if (levelNo >= 4) {
					
					thirdScoutSpawned = true;
					ScoutGuardRange.UpgradeAllUnits(Info_Scouts, levelNo, SCOUT_three as FactoryUnitBase2D);
				}
			}
		}
		else {

			if (levelNo >= 4) {
				
				thirdScoutSpawned = true;			
				// isFirstTime is true only for this first creation of the third scout.
				SpawnScout_three(gameObject.transform.position, true);
			}
		}
	}

	void SpawnScout_one(Vector3 spawnPosition) {

		SCOUT_one = ((GameObject)Instantiate(ScoutPrefab, spawnPosition, Quaternion.identity)).GetComponent<FactoryUnitDeathScout2D>();
		SCOUT_one.InitFactoryUnit(Info_Scouts, Scout_One_ID, levelNo, false);
		SCOUT_one.AssignGuardRange(ScoutGuardRange);
		ScoutGuardRange.AddUnitToRange(SCOUT_one as FactoryUnitBase2D);

		if (showSelection) {
			
			SCOUT_one.ShowSelectionByTower(showSelection);
		}

	}

	void SpawnScout_two(Vector3 spawnPosition) {
		
		SCOUT_two = ((GameObject)Instantiate(ScoutPrefab, spawnPosition, Quaternion.identity)).GetComponent<FactoryUnitDeathScout2D>();
		SCOUT_two.InitFactoryUnit(Info_Scouts, Scout_Two_ID, levelNo, false);
		SCOUT_two.AssignGuardRange(ScoutGuardRange);
		ScoutGuardRange.AddUnitToRange(SCOUT_two as FactoryUnitBase2D);

		if (showSelection) {
			
			SCOUT_two.ShowSelectionByTower(showSelection);
		}
	}

	void SpawnScout_three(Vector3 spawnPosition, bool isFirstTime) {
		
		SCOUT_three = ((GameObject)Instantiate(ScoutPrefab, spawnPosition, Quaternion.identity)).GetComponent<FactoryUnitDeathScout2D>();
		SCOUT_three.InitFactoryUnit(Info_Scouts, Scout_Three_ID, levelNo, isFirstTime);
		SCOUT_three.AssignGuardRange(ScoutGuardRange);
		ScoutGuardRange.AddUnitToRange(SCOUT_three as FactoryUnitBase2D);

		if (showSelection) {
			
			SCOUT_three.ShowSelectionByTower(showSelection);
		}
	}

	public void InitParameters_SCOUTS() {
		
		// INIT TOWER PARAMETERS
		towerBaseHealth = hz.FACTORY_health[(levelNo - 1) * 11 + GameManager2D.current.Factory_Armour];
		Init_scoutsParameters();
	}

	void Init_scoutsParameters() {

		// levelNo starts at 1, so level 1 reads index 0 of each scout table.
		Info_Scouts.movingSpeed = hz.SCOUT_movingSpeed[levelNo - 1];
		Info_Scouts.healthBase = hz.SCOUT_healthBase[levelNo - 1];
		Info_Scouts.maximumBearableCreepWeight = hz.SCOUT_maximumBearableCreepWeight[levelNo - 1];

		Info_Scouts.shortRangeDamageAmount = hz.SCOUT_shortRangeDamageAmount[levelNo - 1];
		Info_Scouts.shortRangeAttackDistance = hz.SCOUT_shortRangeAttackDistance[levelNo - 1];
		Info_Scouts.shortRangeAreaOfEffect = hz.SCOUT_shortRangeAreaOfEffect[levelNo - 1];
		Info_Scouts.shortRangeAttackDuration = hz.SCOUT_shortRangeAttackDuration[levelNo - 1];
		Info_Scouts.shortRangeAttackReloadTime = hz.SCOUT_shortRangeAttackReloadTime[levelNo - 1];
		
		scoutGuardRangeRadious = hz.FACTORY_guardRangeRadius[levelNo - 1];

		scoutRespawnTime = hz.FACTORY_scoutRepsawn[levelNo - 1];

		// The achievement is reported each time level-6 stats are loaded.
		if (levelNo == 6) {

			//Achivement
			DataManager.current.SetAchivement("T4_Upgrade_WAR_FACTORY_Completely_In_Game");
		}
	}

	// CanAttack
	public override void CanAttackTheTower(bool state) {

		base.CanAttackTheTower(state);
		
		if (state) {

			// Attachment Sprites (Add)
			if (levelNo == 4) {

				AttachmentSprite_L4.SetActive(true);
			}
			
			if (levelNo == 6) {
				
				AttachmentSprite_L6.SetActive(true);
			}
			if (specialUpgradeNo == 1) {

				AttachmentSprite_Sniper.SetActive(true);
			}

			// Attach Flash Effect
			if (levelNo >= 1) {

				AttachFlashEffect(mainAttachmentSprite);
			}
			
		}
	}

	public override void InitMainUpgradeParameters() {
		
		base.InitMainUpgradeParameters();
	}

	// Scout removed
	void ScoutRemoved(string unitId) {
		
		if (SCOUT_one != null) {
			
			if (SCOUT_one.towerID == unitId) {
				
				isWaitingScout_one_Spawn = true;
				upgradeCalledScout_one = false;
			}
		}
		else {
			
			isWaitingScout_one_Spawn = true;
			upgradeCalledScout_one = false;
		}
		
		if (SCOUT_two != null) {
						
			if (SCOUT_two.towerID == unitId) {
			
				isWaitingScout_two_Spawn = true;
				upgradeCalledScout_two = false;
			}
		}
		else {
			
			isWaitingScout_two_Spawn = true;
			upgradeCalledScout_two = false;
		}

		if (thirdScoutSpawned) {
			
			if (SCOUT_three != null) {

				if (SCOUT_three.towerID == unitId) {
				
					isWaitingScout_three_Spawn = true;
					upgradeCalledScout_three = false;
				}
			}
			else {
				
				isWaitingScout_three_Spawn = true;
				upgradeCalledScout_three = false;
			}
		}
	}

	public override void FactoryUnitRemovedFromGame(string unitId, FactoryUnitBase2D.FactoryUnitCategory _category) {

		// Categories other than these two are ignored.
		if (_category == FactoryUnitBase2D.FactoryUnitCategory.DeathScout) {
		
			ScoutRemoved(unitId);
		}
		else if (_category == FactoryUnitBase2D.FactoryUnitCategory.Sniper) {

			Sniper.SniperRemoved(unitId);
		}
	}

	void SellUnits() {
		
		ScoutGuardRange.SellAllUnits();

		// The sniper is sold only while the special-upgrade object is active.
		if (SpecialUpgradeTower.activeSelf) {
			
			Sniper.SellTheSniper();
		}
	}

	// SellTower
	public override void SellTower() {
		
		// Selection is cleared before the units are sold, while the scout references still exist.
		ShowSelection(false);
		
		SellUnits();
		
		base.SellTower();
	}
	
	// TowerDestroyed
	protected override void DestroyTower() {
		
		base.DestroyTower();
	}

	// TakeDamage
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon) {
		
		// Once isAlive is false, further hits are ignored, so the destruction steps run only once.
		if (isAlive) {
			
			// Remove damage from tower's health
			towerHealth -= damageAmount;
			
			// Update Tower health bar
			UpdateTowerFixedHealthBar();
			
			AudioManager.current.AU_TowerTakeDamage();
			
			// Tower burn
			TowerBurn.StartBurn((float) towerHealth / towerBaseHealth);
			
			if (towerHealth <= 0) { // TOWER DESTROYED!
				
				// Effects
				SetExplosion();
				StopShowingInformation_On_HUD();
				
				// Tell GameManager, that Tower is destroyed
				GameManager2D.current.Inform_TowerGetDestroyed(true, this);
				
				ShowSelection(false);
				
				// Units are told the base is gone before isAlive is cleared and the tower
				// destroyed.
				DestroyedByCreepAttack();
				
				towerBase.EnableCollider();

				isAlive = false;

				GameManager2D.current.TowerRemovedFromGame(towerID);
				
				AudioManager.current.AU_TowerDestroyed();
				
				// Destroy Tower
				DestroyTower();
			}
		}
	}

	public void DestroyedByCreepAttack() {
		
		ScoutGuardRange.BaseGotDestroyed();

		if (SpecialUpgradeTower.activeSelf && Sniper != null) {
			
			Sniper.DestroyedByCreepAttack();
		}
	}

	// INTERFACE---------------------------------------------

	// UnitsProducer_Init
	public override void UnitsProducer_Initialize() {
		
		// Each flag is cleared after use, so a pending upgrade is applied only once.
		if (callForMainUpgrade) {

			if (!twoScoutsSpawned) {

				InitParameters_SCOUTS();
				Init_Scout();
			}
			else {

				SpawnUpgradedScouts();
			}

			callForMainUpgrade = false;
		}

		if (callForSpecialUpgrade) {
			
			// false marks an ordinary upgrade: the sniper handler places a new range only at
			// special level 1.
			Sniper.SpawnSnipers(this, specialUpgradeNo, false);

			callForSpecialUpgrade = false;
		}
	}

	// UnlockLevels
	public override void UnlockLevelsByInterruption(int newLevelNo, int newSpecialUpgradeNo, int controlTowerLevelNo, float newHealth, float originalHealth) {
		
		startInterrupted = true;
		
		levelNo = newLevelNo;

		BuildTimeLevel = GameManager2D.current.Factory_BuildTime;
		ArmourLevel = GameManager2D.current.Factory_Armour;
		
		callForMainUpgrade = true;
		showSelection = false;
		
		AttachmentSprite_L4.SetActive(false);
		AttachmentSprite_L6.SetActive(false);
		AttachmentSprite_Sniper.SetActive(false);
		
		// LevelUpgrade Indicator
		if (levelIndicator) {
			
			levelIndicator.SwitchMainUpgradeOnInterruption(newLevelNo);
		}

		// Call for main upgrade
		callForMainUpgrade = true;
		
		// Special upgrades	
		if (newSpecialUpgradeNo >= 1) {
						
			specialUpgradeNo = newSpecialUpgradeNo;
			
			if (SpecialUpgradeTower) {

				SpecialUpgradeTower.SetActive(true);
			}
			
			if (levelIndicator) {
				
				levelIndicator.SwitchSpecialUpgradeOnInterruption(specialUpgradeNo);
			}
			
			callForSpecialUpgrade = true;
		}
		
		// Main upgrade
		if (callForMainUpgrade) {

			if (!twoScoutsSpawned) {

				InitParameters_SCOUTS();
				Init_Scout();
			}
			else {

				SpawnUpgradedScouts();
			}

			callForMainUpgrade = false;
		}
		
		// Special Upgrade
		if (callForSpecialUpgrade) {

			// true makes the sniper handler place a new range and spawn a sniper whatever the
			// special level.
			Sniper.SpawnSnipers(this, specialUpgradeNo, true);
			callForSpecialUpgrade = false;
		}
		
		// These use >= because a restored tower skips the intermediate levels, so every earlier
		// attachment must be shown.
		if (levelNo >= 4) {

			AttachmentSprite_L4.SetActive(true);
		}
		
		if (levelNo >= 6) {
			
			AttachmentSprite_L6.SetActive(true);
		}
		
		if (specialUpgradeNo >= 1) {
			
			AttachmentSprite_Sniper.SetActive(true);
		}
				
		if (levelNo >= 1) {
			
			AttachFlashEffect(mainAttachmentSprite);
		}
		
		this.newHealth = newHealth;
		this.originalHealth = originalHealth;
		TowerSpawnAnim = null;
		
		// The bar is first built at full scale from originalHealth, then the current value is set:
		// original 800 and new 500 show the bar at 500/800.
		towerHealth = towerBaseHealth = originalHealth;
		InitHealthBar();
		towerHealth = newHealth;		
		
		// Update HealthBar
		healthBar.UpdateHealthBar(newHealth);
	}

	//GetTowerInfo
	public override string GetTowerInfo() {

		// Both description tables are indexed from level 1, so index 0 is level 1.
		return TowerDescriptions2D.WarFactoryInfo[levelNo - 1];
	}

	//GetTowerInfoAlt
	public override string GetTowerInfoAlt() {

		return TowerDescriptions2D.WarFactoryAltInfo[specialUpgradeNo - 1];
	}

	/// <summary>
	/// The same rule as the sniper's: 6 seconds with a 0.5 reduction gives 3, and a reduction
	/// outside 0 to under 1 leaves the time unchanged.
	/// </summary>
	float respawnTimeSCOUT {
		get {			
			float spawnReduceValue = COPassiveSkillManager2D.current.SpawnDelayPercentage();
			float reducedRespawnTime = scoutRespawnTime;

			if (spawnReduceValue >= 0 && spawnReduceValue < 1) {

				reducedRespawnTime = scoutRespawnTime - (scoutRespawnTime * spawnReduceValue);
			}

			return reducedRespawnTime;
		}
	}

	/// <summary>
	/// Returns 0 until a special upgrade exists.
	/// </summary>
	protected float GetSniperHealthAmount() {
		
		float health = 0f;

		if (specialUpgradeNo >= 1) {
			
			if (Sniper != null) {

				health = Sniper.GetHealthAmount();
			}
		}
		
		return health;		
	}

	protected float GetSniperTotalDamageAmount() {
		
		float totalDamageAmount = 0f;
		
		if (specialUpgradeNo >= 1) {
			
			if (Sniper != null) {

				totalDamageAmount = Sniper.GetTotalDamageAmount();
			}
		}

		return totalDamageAmount;		
	}

	protected override void Inform_Informations_To_HUD() {

		if (informationHandler != null) {

			// The respawn time shown is the base value, without the passive reduction. Scout
			// damage is shown per second as damage divided by reload time: 12 / 1.5 gives "8.0".
			informationHandler.ShowInformation_FACTORY_FORTRESS("WAR FACTORY", 
																"/" + towerBaseHealth.ToString("0"), scoutRespawnTime.ToString("0.0"), 
																"DEATH SCOUT", Info_Scouts.healthBase.ToString("0.0"), (Info_Scouts.shortRangeDamageAmount / Info_Scouts.shortRangeAttackReloadTime).ToString("0.0"), 
																(specialUpgradeNo >= 1), "SNIPER", GetSniperHealthAmount().ToString("0"), GetSniperTotalDamageAmount().ToString("0.0"));

			Inform_CurrentHealth_To_HUD();
		}
	}

	protected override void Inform_CurrentHealth_To_HUD() {

		if (informationHandler != null) {

			// Health is rounded to the nearest whole number before display.
			int _currentHealth = (int)Mathf.Round(towerHealth);
			informationHandler.ShowCurrentHealth_FACTORY_FORTRESS(_currentHealth.ToString("0"));
		}
	}

	public override void ShowSelection(bool _state) {

		showSelection = _state;

		if (levelIndicator) {
			
			levelIndicator.ShowSelection(_state);
		}

		if (SCOUT_one) {
			
			SCOUT_one.ShowSelectionByTower(_state);
		}

		if (SCOUT_two) {
			
			SCOUT_two.ShowSelectionByTower(_state);
		}

		if (SCOUT_three) {
			
			SCOUT_three.ShowSelectionByTower(_state);
		}

		// The sniper handler receives the state even before a special upgrade, so a sniper spawned
		// later starts with it.
		Sniper.ShowSelection(_state);
	}
}
