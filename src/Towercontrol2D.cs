/*
 * Runs the player's command center: it earns currency and spawns nitrus on timers, holds ability
 * stats, and spawns ability effects on request. Stats come from arrays indexed by three 1-based
 * levels: controlTowerLevel for health and timers, levelNo for the main slot and specialUpgradeNo
 * for the special slot. The main slot holds healing when it is available and the time gate
 * otherwise; the special slot holds the impact drive when it is available and falls back to the
 * time gate. The attack, cost and reload members therefore dispatch on isHeal and isImpactDrive.
 */
using UnityEngine;

public class Towercontrol2D : Tower2DFixed 
{		
	private bool isHeal;
	private bool isTimeGate;
	private bool isImpactDrive;
	
	public GameObject NitrusPefab;
	public GameObject HealingEffectApplicator;
	public GameObject TimeGateAttacker;
	public GameObject ImpactDriveAttacker;
	
	public Transform NitrusSpawnPosition;
	/// <summary>
	/// Full interval between nitrus spawns; the first countdown after InitParameters_CONTROL uses a
	/// separate starting value instead.
	/// </summary>
	private float nitrusRespawnTimeBase;
	private float nitrusRespawnTime;
	private float goldRespawnTimeBase;
	private float goldRespawnTime;
	
	/// <summary>
	/// Impact drive stats, loaded for specialUpgradeNo and passed unchanged to each spawned
	/// ImpactDrive.
	/// </summary>
	private float impactDrieReloadTime;
	private float impactAvailaleDuration;
	private float impactHitDamage;
	private float impactOverDamage;
	private float impactRadious;
	private float impactReduceSpeed;
	private int impactNitrusCost;
	
	/// <summary>
	/// Time gate stats, loaded for levelNo or specialUpgradeNo depending on which slot the time
	/// gate occupies.
	/// </summary>
	private float timeGateReloadTime;
	private float gateOnScreen; 
	private float gateArea;
	private float gateReduceSpeed;
	private int gateNitrusCost;
	
	/// <summary>
	/// Healing stats for levelNo; they are only used when isHeal is set.
	/// </summary>
	private float healingReloadTime;
	private float healingOnScreen;
	private float healingRadious;
	private int healingNitrusCost;
	
	public LevelIndicatorCommandCenter ControlLevel;
	public LevelIndicatorCommandCenter TimeGateLevel;
	public LevelIndicatorCommandCenter ImpactDriveLevel;
	
	public GameObject Attachment_L3;
	public GameObject Attachment_ID;
	public GameObject Attachment_ID_L3;
	public GameObject Attachment_TG;
	public GameObject Attachment_TG_L3;
	public GameObject Attachment_Repair;
	public GameObject Attachment_Repair_L3;
	
	/// <summary>
	/// Counts impact drive uses since Start for the one-use and five-use achievements.
	/// </summary>
	private int impactdriveCount;
	protected override void Awake () 
	{
		base.Awake();
		
		// Levels start at 1 because every table lookup subtracts one.
		levelNo = 1;
		specialUpgradeNo = 1;

		controlTowerLevel = 1;		
	}

	// Use this for initialization
	protected override void Start () 
	{
		ArmourLevel = GameManager2D.current.Control_Armour;
		// BuildTimeLevel later indexes TowerUpgradingSpeed in every upgrade method.
		BuildTimeLevel = GameManager2D.current.Control_BuildTime;
		
		base.Start();
		
		if(GameManager2D.current.Control_HEALING_available)
			isHeal = true;
		
		if(GameManager2D.current.Control_TIMEGATE_available)
			isTimeGate = true;
		
		if(GameManager2D.current.Control_IMPACTDRIVE_available)
			isImpactDrive = true;
		
		// Together the two branches hide all attachments unless the current level is 21 and the
		// start was interrupted; in that case the attachments are left as they are.
		if(ApplicationManager.CurrentLevel != 21)	
		{
			Attachment_ID.SetActive(false);
			Attachment_ID_L3.SetActive(false);
			Attachment_TG.SetActive(false);
			Attachment_TG_L3.SetActive(false);
			Attachment_Repair.SetActive(false);
			Attachment_Repair_L3.SetActive(false);
			Attachment_L3.SetActive(false);
		}
		else if(ApplicationManager.CurrentLevel == 21 && !startInterrupted)	
		{	
			Attachment_ID.SetActive(false);
			Attachment_ID_L3.SetActive(false);
			Attachment_TG.SetActive(false);
			Attachment_TG_L3.SetActive(false);
			Attachment_Repair.SetActive(false);
			Attachment_Repair_L3.SetActive(false);
			Attachment_L3.SetActive(false);
		}	
		
		InitParameters_CONTROL();
		
		// With healing, the time gate, if available, takes the special level; without healing, the
		// time gate takes the main level.
		if(isHeal)
		{
			InitParameters_HEALING();
			
			if(isTimeGate)
				InitParameters_TIME_GATE(specialUpgradeNo);
		}
		else
			InitParameters_TIME_GATE(levelNo);
		
		InitParameters_IMPACT_DRIVE();
		
		impactdriveCount = 0;
		
		// Registers the time gate and impact drive costs as they stand after initialisation.
		GameManager2D.current.AddCommandCenterIntoGame(this, gateNitrusCost, impactNitrusCost);
		
		// Enables the first nitrus countdown.
		GameManager2D.current.CanSpawnNitrus = true;
	}
	
	protected override void FixedUpdate () 
	{	
		base.FixedUpdate();
		
		if(ApplicationManager.StartLevel)
		{
			// Both timers pause while the tower is frozen or canAttackTower is false.
			if(CanAttackCreeps())
			{
				// Read inside FixedUpdate, Time.deltaTime returns Unity's fixed step.
				goldRespawnTime -= Time.deltaTime;
				if(goldRespawnTime <= 0)
				{
					IncreaseGoldCount();
					goldRespawnTime = goldRespawnTimeBase;
				}
				
				// The nitrus timer only runs while CanSpawnNitrus is set, and a spawn clears the
				// flag, so each time the flag is set yields at most one timed spawn.
				if(GameManager2D.current.CanSpawnNitrus)
				{
					nitrusRespawnTime -= Time.deltaTime;
					if(nitrusRespawnTime <= 0)
					{
						SpawnNitrus();
		
						GameManager2D.current.CanSpawnNitrus = false;
		
						// Later countdowns use the full interval; only the first uses
						// NitrusRespawnTime_ForFirstTime.
						nitrusRespawnTime = nitrusRespawnTimeBase;
					}
				}	
			}
		}
	}
	
	private void IncreaseGoldCount()
	{
		// Passes 1 to SetLevelCurrency on every gold timer expiry.
		GameManager2D.current.SetLevelCurrency(1);
	}
	
	private void SpawnNitrus()
	{
		GameObject spawnedUnit = ObjectPoolManager.CreatePooled(NitrusPefab, NitrusSpawnPosition.position, Quaternion.identity);
		Nitrus2D nitrusScriptOfSpawn = spawnedUnit.GetComponent<Nitrus2D>();
		nitrusScriptOfSpawn.InitNitrus();

		// Unlike SpawnNitrusByInterruption, this path reports the spawn through NitrusOnBoard.
		GameManager2D.current.NitrusOnBoard();
	}
	
	/// <summary>
	/// Spawns a nitrus at once, clearing CanSpawnNitrus and restarting the countdown as a timed
	/// spawn does, but without calling NitrusOnBoard.
	/// </summary>
	public void SpawnNitrusByInterruption()
	{
		GameManager2D.current.CanSpawnNitrus = false;
		nitrusRespawnTime = nitrusRespawnTimeBase;
		
		GameObject spawnedUnit = ObjectPoolManager.CreatePooled(NitrusPefab, NitrusSpawnPosition.position, Quaternion.identity);
		Nitrus2D nitrusScriptOfSpawn = spawnedUnit.GetComponent<Nitrus2D>();
		nitrusScriptOfSpawn.InitNitrus();
	}
	
	public override bool CanAttackCreeps()
	{
		if(canAttackTower && !isFreezed)
			return true;
		else
			return false;
	}
	
	public Vector3 GetNitrusSpawningPosition
	{
		get
		{
			return NitrusSpawnPosition.position;
		}
	}
	
	public Transform GetNitrusSpawningTransform
	{
		get
		{
			return NitrusSpawnPosition;
		}
	}
	
	/// <summary>
	/// When the tower becomes able to act, this shows the attachments that match the current
	/// levels. The repair and special-slot attachments only appear at level 1 or level 3, so level
	/// 2 shows neither variant.
	/// </summary>
	public override void CanAttackTheTower(bool state)
	{	
		base.CanAttackTheTower(state);
		
		if(state)
		{
			if(controlTowerLevel == 3)
				Attachment_L3.SetActive(true);
				
			if(isHeal)	
			{
				if(levelNo == 1)
					Attachment_Repair.SetActive(true);
				if(levelNo == 3)
					Attachment_Repair_L3.SetActive(true);
			}
			
			if(isImpactDrive)
			{
				if(specialUpgradeNo == 1)
					Attachment_ID.SetActive(true);
				if(specialUpgradeNo == 3)
					Attachment_ID_L3.SetActive(true);	
			}
			
			if(isTimeGate)
			{
				if(specialUpgradeNo == 1)
					Attachment_TG.SetActive(true);
				if(specialUpgradeNo == 3)
					Attachment_TG_L3.SetActive(true);
			}
			
			if(levelNo >= 1)
				AttachFlashEffect(mainAttachmentSprite);			
		}		
	}
	
	// Parameters-
	public void InitParameters_CONTROL()
	{	//										CONTROL	x 11 ARMOUR LEVEL
		// The health table holds 11 entries per control level, offset by armour: control level 2
		// with armour 4 reads index (2-1)*11+4 = 15.
		towerBaseHealth = hz.CONTROL_health[(controlTowerLevel-1)*11+GameManager2D.current.Control_Armour];	
		nitrusRespawnTimeBase = hz.CONTROL_nitrusRespawnTime[controlTowerLevel-1];
		goldRespawnTimeBase = hz.CONTROL_goldRespawnTime[controlTowerLevel-1];
		
		// The nitrus countdown starts from a separate first-time value, while the gold timer
		// starts from its full interval.
		nitrusRespawnTime = hz.NitrusRespawnTime_ForFirstTime;
		goldRespawnTime = goldRespawnTimeBase;
		
		if(ControlLevel)
			ControlLevel.SwitchUpgradeNumber(controlTowerLevel);
		
		// The achievement is requested each time this runs at control level 3.
		if(controlTowerLevel == 3)
			DataManager.current.SetAchivement("T6_Upgrade_COMMAND_CENTER_Completely_In_Game");
	}
	
	private void InitParameters_HEALING()
	{
		healingReloadTime = hz.HealingReloadTime[levelNo-1];
		healingOnScreen = hz.HealingAvailableDuration[levelNo-1];
		healingRadious = hz.HealingRadious[levelNo-1];
		healingNitrusCost = hz.HealingNitrusCost[levelNo-1];
		
		// Healing is shown on the TimeGateLevel indicator, which displays the main slot.
		if(TimeGateLevel)
			TimeGateLevel.SwitchUpgradeNumber(levelNo);
	}
	
	/// <summary>
	/// Loads time gate stats for the given level. With healing, the time gate shows on
	/// ImpactDriveLevel; otherwise it shows on TimeGateLevel, matching the slot it occupies.
	/// </summary>
	private void InitParameters_TIME_GATE(int _levelNo)
	{
		timeGateReloadTime = hz.TimeGateReloadTime[_levelNo-1];
		gateOnScreen = hz.NITRUS_TIME_GATE_onScreen[_levelNo-1]; 
		gateArea = hz.NITRUS_TIME_GATE_area[_levelNo-1];
		gateReduceSpeed = hz.NITRUS_TIME_GATE_speed[_levelNo-1];
		gateNitrusCost = hz.NITRUS_TIME_GATE_nitrusCost[_levelNo-1];

		if(isHeal)
		{
			if(ImpactDriveLevel)
				ImpactDriveLevel.SwitchUpgradeNumber(_levelNo);
		}
		else if(TimeGateLevel)
			TimeGateLevel.SwitchUpgradeNumber(_levelNo);
	}
	
	private void InitParameters_IMPACT_DRIVE()
	{
		impactDrieReloadTime = hz.IimpactDriveReloadTime[specialUpgradeNo-1];
		impactAvailaleDuration = hz.NITRUS_IMPACT_availableDuration[specialUpgradeNo-1];
		impactHitDamage = hz.NITRUS_IMPACT_damageOnHit[specialUpgradeNo-1];
		impactOverDamage = hz.NITRUS_IMPACT_damagingOver[specialUpgradeNo-1];
		impactRadious = hz.NITRUS_IMPACT_radious[specialUpgradeNo-1];
		impactNitrusCost = hz.NITRUS_IMPACT_nitrusCost[specialUpgradeNo-1];
		impactReduceSpeed  = hz.NITRUS_IMPACT_speed[specialUpgradeNo-1];
		
		if(ImpactDriveLevel)
			ImpactDriveLevel.SwitchUpgradeNumber(specialUpgradeNo);
	}
	
	/// <summary>
	/// Restores the command center to the given levels and health. It repeats Start's availability
	/// checks and parameter loading, hides every attachment, then shows the ones matching the
	/// levels. Here the base attachments use &gt;= 1, so at level 3 both the normal and the L3
	/// variant are active.
	/// </summary>
	public override void UnlockLevelsByInterruption(int newLevelNo, int newSpecialUpgradeNo, int controlTowerLevelNo, float newHealth, float originalHealth)
	{
		startInterrupted = true;
		
		levelNo = newLevelNo;
		specialUpgradeNo = newSpecialUpgradeNo;
		controlTowerLevel = controlTowerLevelNo;
				
		ArmourLevel = GameManager2D.current.Control_Armour;
		BuildTimeLevel = GameManager2D.current.Control_BuildTime;
		
		if(GameManager2D.current.Control_HEALING_available)
			isHeal = true;
		
		if(GameManager2D.current.Control_TIMEGATE_available)
			isTimeGate = true;
		
		if(GameManager2D.current.Control_IMPACTDRIVE_available)
			isImpactDrive = true;
		
		Attachment_ID.SetActive(false);
		Attachment_ID_L3.SetActive(false);
		Attachment_TG.SetActive(false);
		Attachment_TG_L3.SetActive(false);
		Attachment_Repair.SetActive(false);
		Attachment_Repair_L3.SetActive(false);
		Attachment_L3.SetActive(false);
		
		InitParameters_CONTROL();
		
		if(isHeal)
		{
			InitParameters_HEALING();
			
			if(isTimeGate)
				InitParameters_TIME_GATE(specialUpgradeNo);
		}
		else
			InitParameters_TIME_GATE(levelNo);
		
		InitParameters_IMPACT_DRIVE();
		
		GameManager2D.current.CanSpawnNitrus = true;
		
		if(controlTowerLevel == 3)
			Attachment_L3.SetActive(true);
			
		if(isHeal)	
		{
			if(levelNo >= 1)
				Attachment_Repair.SetActive(true);
			if(levelNo == 3)
				Attachment_Repair_L3.SetActive(true);
		}
		
		if(isImpactDrive)
		{
			if(specialUpgradeNo >= 1)
				Attachment_ID.SetActive(true);
			if(specialUpgradeNo == 3)
				Attachment_ID_L3.SetActive(true);	
		}
		
		if(isTimeGate)
		{
			if(specialUpgradeNo >= 1)
				Attachment_TG.SetActive(true);
			if(specialUpgradeNo == 3)
				Attachment_TG_L3.SetActive(true);
		}
		
		this.newHealth = newHealth;
		this.originalHealth = originalHealth;
		TowerSpawnAnim = null;
		// The bar is built with originalHealth as its maximum, replacing the value
		// InitParameters_CONTROL computed, then set to newHealth; originalHealth 500 and newHealth
		// 320 give a bar at 320 of 500.
		towerHealth = towerBaseHealth = originalHealth;
		InitHealthBar();
		
		towerHealth = newHealth;
		healthBar.UpdateHealthBar(newHealth);
	}
	
	// Upgrade -
	public override void InitMainUpgradeParameters()
	{		
		// Reloads only the main-slot stats for the current levelNo; control and impact drive
		// values are untouched.
		StopShowingInformation_On_HUD();
		
		if(TowerUpgradeAnim)
		{
			TowerUpgradeAnim.gameObject.SetActive(true);
			// The upgrade animation speed comes from the build-time level.
			TowerUpgradeAnim.PlayUpgradeAnimation(hz.TowerUpgradingSpeed[BuildTimeLevel]);
		}
		
		if(isHeal)	
			InitParameters_HEALING();
		else
			InitParameters_TIME_GATE(levelNo);
		
		GameManager2D.current.CommandCenrterUpdated();
	}

	public override void InitSpecialUpgradeParameters()
	{		
		StopShowingInformation_On_HUD();
		
		// Play animation
		if(TowerUpgradeAnim)
		{
			TowerUpgradeAnim.gameObject.SetActive(true);
			TowerUpgradeAnim.PlayUpgradeAnimation(hz.TowerUpgradingSpeed[BuildTimeLevel]);
		}
		
		// When both the time gate and the impact drive are available, only the impact drive is
		// reloaded here.
		if(isTimeGate && !isImpactDrive)
			InitParameters_TIME_GATE(specialUpgradeNo);
		if(isImpactDrive)
			InitParameters_IMPACT_DRIVE();
		
		GameManager2D.current.CommandCenrterUpdated();
	}
	
	public override void InitCommandCenterControlUpgradeParameters()
	{		
		StopShowingInformation_On_HUD();
		
		// Play animation
		if(TowerUpgradeAnim)
		{
			TowerUpgradeAnim.gameObject.SetActive(true);
			TowerUpgradeAnim.PlayUpgradeAnimation(hz.TowerUpgradingSpeed[BuildTimeLevel]);
		}
		
		InitParameters_CONTROL();
		
		GameManager2D.current.CommandCenrterUpdated();
	}

	public override void SellTower()
	{
		// GameManager2D is updated before base.SellTower runs, the same two calls made on
		// destruction in TakeDamage.
		GameManager2D.current.NumberOfCommandCenter = -1;
		GameManager2D.current.RemoveCommandCenterFromGame();
		
		base.SellTower();
	}
	
	/// <summary>
	/// Cost of the special-slot action: the impact drive when available, otherwise the time gate.
	/// </summary>
	public int GetImpactDriveNitrusCost
	{
		get
		{
			if(isImpactDrive)
				return impactNitrusCost;
			else
				return gateNitrusCost;
		}
	}
	
	/// <summary>
	/// Cost of the main-slot action: healing when available, otherwise the time gate.
	/// </summary>
	public int GetTimeGateNitrusCost
	{
		get
		{
			if(isHeal)
				return  healingNitrusCost;	
			else
				return gateNitrusCost;
		}
	}
	
	public int GetHealingNitrusCost
	{
		get
		{
			return healingNitrusCost;
		}
	}
	
	// Attack -
	public void ImpactDriveAttack(Vector3 _landingPosition)
	{	
		if(isImpactDrive)
		{
			// The attacker spawns 1.5 to 2.5 units right of the landing point at a fixed y of 9.0
			// and receives both positions.
			Vector3 towerCreationPosition = new Vector3(_landingPosition.x + Random.Range(1.5f, 2.5f), 9.0f, _landingPosition.z);
			GameObject spawnedUnit = ObjectPoolManager.CreatePooled(ImpactDriveAttacker, towerCreationPosition, Quaternion.identity);
			
			ImpactDrive attackerScript = spawnedUnit.GetComponent<ImpactDrive>();
			
			attackerScript.Int_ImpactDrive(_landingPosition, towerCreationPosition, impactHitDamage, impactOverDamage, impactReduceSpeed, impactRadious, impactAvailaleDuration, towerID);
			
			impactdriveCount ++;
			// impactdriveCount is only reset in Start, so the five-use achievement counts uses
			// since then.
			if(impactdriveCount == 1)
				DataManager.current.SetAchivement("T6_Use_the_Nitrus_Impact_drive");
			else if(impactdriveCount == 5)
				DataManager.current.SetAchivement("T6_Use_the_Nitrus_Impact_drive_5_times_in_a_level");
		}
		else
		{
			// Without the impact drive, the special slot spawns a time gate at the landing point
			// using the time gate stats.
			GameObject spawnedUnit = ObjectPoolManager.CreatePooled(TimeGateAttacker, _landingPosition, Quaternion.identity);
			
			TimeGate attackerScript = spawnedUnit.GetComponent<TimeGate>();
			
			attackerScript.Int_TimeGate(gateReduceSpeed, gateArea, gateOnScreen, towerID);
		}
	}
	
	public void TimeGateAttack(Vector3 _pathPosition)
	{
		// Main-slot action: healing when available, otherwise a time gate at the path position.
		if(isHeal)
			HealingEffect(_pathPosition);
		else
		{
			GameObject spawnedUnit = ObjectPoolManager.CreatePooled(TimeGateAttacker, _pathPosition, Quaternion.identity);
			
			TimeGate attackerScript = spawnedUnit.GetComponent<TimeGate>();
			
			attackerScript.Int_TimeGate(gateReduceSpeed, gateArea, gateOnScreen, towerID);
		}
	}
	
	private void HealingEffect(Vector3 _pathPosition)
	{
		GameObject spawnedUnit = ObjectPoolManager.CreatePooled(HealingEffectApplicator, _pathPosition, Quaternion.identity);
		
		CommandCenterHealingEffect attackerScript = spawnedUnit.GetComponent<CommandCenterHealingEffect>();
		
		// Only healingOnScreen and healingRadious come from the tower's levels; the other
		// arguments are fixed.
		attackerScript.Init(0.1f, healingOnScreen, 1.0f, healingRadious, 0.1f);
	}
	
	public override string GetTowerInfo()
	{
		return TowerDescriptions2D.CommandCenterInfo[controlTowerLevel-1];
	}
	
	public override string GetTowerInfoAlt()
	{
		// Alt info follows the special slot and GetTowerInfo2 follows the main slot; both fall
		// back to CommandCenterAltInfo2 for the time gate.
		if(isImpactDrive)
			return TowerDescriptions2D.CommandCenterAltInfo[specialUpgradeNo-1];
		else
			return TowerDescriptions2D.CommandCenterAltInfo2[levelNo-1];
	}
	
	public override string GetTowerInfo2()
	{
		if(isHeal)
			return TowerDescriptions2D.CommandCenterAltInfo3[levelNo-1];
		else
			return TowerDescriptions2D.CommandCenterAltInfo2[levelNo-1];
	}

	public float TimeGateReloadTime
	{
		get
		{
			// Despite its name, this is the reload time of the main-slot action, which is healing
			// when isHeal is set.
			if(isHeal)
				return healingReloadTime;
			else
				return timeGateReloadTime;
		}
	}
	
	public float ImpactDriveReloadTime
	{
		get
		{
			return impactDrieReloadTime;
		}
	}

	public float HealingReloadTime
	{
		get
		{
			return healingReloadTime;
		}
	}
	
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
		if(isAlive)
		{
			// The raw amount passes through GetTakeDamageAmount before it is subtracted; the burn
			// gets the remaining fraction, so 250 left of 1000 gives 0.25.
			towerHealth -= GetTakeDamageAmount(damageAmount);
			UpdateTowerFixedHealthBar();
			
			AudioManager.current.AU_TowerTakeDamage();
			
			TowerBurn.StartBurn(towerHealth/towerBaseHealth);
			
			// On destruction the command center is unregistered in the same way as in SellTower,
			// and isAlive is cleared before DestroyTower so later hits do nothing.
			if(towerHealth <= 0)
			{
				SetExplosion();
				StopShowingInformation_On_HUD();
				
				GameManager2D.current.Inform_TowerGetDestroyed(false, this);
				RemoveReferencesOnSellAndDestroy();
	
				towerBase.EnableCollider();
			
				// Indicate - tower destroyed
				isAlive = false;
				
				GameManager2D.current.TowerRemovedFromGame(towerID);
				
				GameManager2D.current.NumberOfCommandCenter = -1;
				GameManager2D.current.RemoveCommandCenterFromGame();
				
				AudioManager.current.AU_TowerDestroyed();
				
				// Destroy Animations
				DestroyTower();
			}
		}
	}

	protected override void Inform_Informations_To_HUD()
	{
		if(informationHandler != null)
		{	
			// Several HUD values are derived: repair shows a tenth of healingOnScreen next to the
			// full value, the time gate speed is shown as a percentage (0.35 becomes "35.0"), and
			// impact over-damage is doubled.
			informationHandler.ShowInformation_CONTROL("COMMAND CENTER",
									"/"+towerBaseHealth.ToString("0"),
									nitrusRespawnTimeBase.ToString("0.0"),
									isHeal,
									isTimeGate,
									isImpactDrive,
									"REPAIR",
									(healingOnScreen*0.1).ToString("0.0"),
									healingOnScreen.ToString("0.0"),
									"TIME GATE",
									(gateReduceSpeed*100.0f).ToString("0.0"),
									gateOnScreen.ToString("0.0"),
									"IMPACT DRIVE",
									impactHitDamage.ToString("0.0"),
									(impactOverDamage*2.0f).ToString("0.0"),
									impactAvailaleDuration.ToString("0.0"));
			
			// Current Health
			Inform_CurrentHealth_To_HUD();		
		}
	}
	
	protected override void Inform_CurrentHealth_To_HUD()
	{
		if(informationHandler != null)
		{
			// Rounded to the nearest whole number for display, so 319.6 shows as 320.
			int health = (int)Mathf.Round(towerHealth);
			informationHandler.ShowCurrentHealth_CONTROL(health.ToString("0"));
		}
	}
	
	public override void OnDestroy()
	{
		// Inspector references are dropped before the base class cleanup runs.
		NitrusPefab = null;
		HealingEffectApplicator = null;
		TimeGateAttacker = null;
		ImpactDriveAttacker = null;
		NitrusSpawnPosition = null;
		
		ControlLevel = null;
		TimeGateLevel = null;
		ImpactDriveLevel = null;
		
		Attachment_L3 = null;
		Attachment_ID = null;
		Attachment_ID_L3 = null;
		Attachment_TG = null;
		Attachment_TG_L3 = null;
		Attachment_Repair = null;
		Attachment_Repair_L3 = null;
		
		base.OnDestroy();
	}
}
