/*
 * Tower that runs a HandleCannon at every level and a HandleLaser once its special upgrade is
 * unlocked. Stats come from hz tables indexed by levelNo and specialUpgradeNo, pass through the
 * range adjustment, and are pushed into each handle by InitParameters. Start, upgrades and
 * interruption unlocks all go through InitParameters_CANNON and InitParameters_CANNON_LASER.
 * laserActivated records whether the laser has been set up and gates the forwarding of passive
 * effects to it. The cannon reports each shot through SetShotingAnimationStatus, which spins the
 * animator until FixedUpdate stops it after a random time.
 */
using UnityEngine;

public class TowerCannon2D : Tower2DFixed
{
	public HandleCannon cannon;
	public HandleLaser laser;

	float cannonReloadTime;
	float cannonDamageAmount;
	float cannonAttackRange;
	float cannonAttackRangeBase;

	float laserReloadTime;
	float laserDamageAmount;
	float laserAttackRange;
	float laserAttackRangeBase;

	bool laserActivated;

	public GameObject L4_SpriteAttachment, L6_SpriteAttachment;
	public bool enableAttachmentOnLevel4;

	bool cannonShooting;
	float shootRotationTime, shootRotationTimeBase;
	float cannonDamageAmountBase;
	protected override void Start()
	{
		// Set before base.Start so that the base tower reads the cannon's build time and armour.
		BuildTimeLevel = GameManager2D.current.Cannon_BuildTime;
		ArmourLevel = GameManager2D.current.Cannon_Armour;

		base.Start();
		towerEffectsAdded = false;

		// On level 21, a tower already set up by UnlockLevelsByInterruption keeps its state. On
		// any other level, Start resets the laser flag, the cannon stats and the attachments
		// regardless.
		if(ApplicationManager.CurrentLevel != 21)
		{
			laserActivated = false;
			InitParameters_CANNON();
			if(_Animator)
				_Animator.speed = 0;

			L4_SpriteAttachment.SetActive(false);
			L6_SpriteAttachment.SetActive(false);
		}
		else if(ApplicationManager.CurrentLevel == 21 && !startInterrupted)
		{
			laserActivated = false;
			InitParameters_CANNON();
			if(_Animator)
				_Animator.speed = 0;

			L4_SpriteAttachment.SetActive(false);
			L6_SpriteAttachment.SetActive(false);
		}
		// When the first tower attachment is unlocked and the special upgrade is below 2, the
		// tower starts with its special upgrade and laser switched on.
		if(DataManager.current && enableAttachmentOnLevel4 && specialUpgradeNo < 2 && DataManager.current.GetTowerAttachments()[0])
		{
			UnlockAttachmentByInterruption();
		}
	}
	private void UnlockAttachmentByInterruption()
	{
		// Value 1 selects the first row of the laser tables in InitParameters_CANNON_LASER.
		specialUpgradeNo = 1;
		if(SpecialUpgradeTower)
		{
			SpecialUpgradeTower.SetActive(true);
		}
		if(levelIndicator)
		{
			levelIndicator.SwitchSpecialUpgradeOnInterruption(specialUpgradeNo);
		}
		InitParameters_CANNON_LASER();
		AnimationToNextLevel();
	}
	protected override void FixedUpdate()
	{
		base.FixedUpdate();
		if(cannonShooting)
		{
			// Runs only while cannonShooting is set. With a 2 s cannon reload, the animator spins
			// for a random 0.4 to 1.0 s before stopping.
			shootRotationTime -= Time.fixedDeltaTime;
			if(shootRotationTime < 0)
			{
				_Animator.speed = 0;
				shootRotationTimeBase = Random.Range(cannonReloadTime / 5.0f, cannonReloadTime / 2.0f);
				shootRotationTime = shootRotationTimeBase;
				cannonShooting = false;
			}
		}
	}
	public void InitParameters_CANNON()
	{
		// The health table holds 11 entries per level, indexed by armour, so level 3 with armour 2
		// reads entry 24. levelNo must be at least 1.
		towerBaseHealth = hz.CANNON_health[(levelNo - 1) * 11 + GameManager2D.current.Cannon_Armour];
		cannonReloadTime = hz.CANNON_reload[levelNo - 1];
		cannonDamageAmount = hz.CANNON_damage[levelNo - 1];
		cannonAttackRangeBase = hz.CANNON_towerRange[levelNo - 1];
		cannonAttackRange = AdjustAttackRangeOfTowersByCuffDeckerPassiveEffect(cannonAttackRangeBase);
		
		// Kept so that removing the damage effect restores the unboosted value.
		cannonDamageAmountBase = cannonDamageAmount;
		shootRotationTime = shootRotationTimeBase = Random.Range(cannonReloadTime / 5.0f, cannonReloadTime / 2.0f);
		cannon.InitParameters(cannonReloadTime, cannonDamageAmount, cannonAttackRange, TowerPosition, CreepsExitPosition(), towerID);
		if(levelNo == 6)
		{
			DataManager.current.SetAchivement("T1_Upgrade_CANNON_Tower_Completely_In_Game");
		}
	}
	public override void CanAttackTheTower(bool state)
	{
		base.CanAttackTheTower(state);
		if(state)
		{
			// Only exactly level 4 or 6 shows its attachment here, whereas
			// UnlockLevelsByInterruption uses 4 and above and 6 and above.
			if(levelNo == 4)
			{
				L4_SpriteAttachment.SetActive(true);
			}
			if(levelNo == 6)
			{
				L6_SpriteAttachment.SetActive(true);
			}
			if(levelNo >= 1)
			{
				AttachFlashEffect(mainAttachmentSprite);
				AttachFlashEffect(_Animator.gameObject);
			}
		}
	}
	public void InitParameters_CANNON_LASER()
	{
		// The tables are indexed from zero, so specialUpgradeNo must be at least 1 here.
		laserReloadTime = hz.CANNON_LASER_reload[specialUpgradeNo - 1];
		laserDamageAmount = hz.CANNON_LASER_damage[specialUpgradeNo - 1];
		laserAttackRangeBase = hz.CANNON_LASER_towerRange[specialUpgradeNo - 1];
		laserAttackRange = AdjustAttackRangeOfTowersByCuffDeckerPassiveEffect(laserAttackRangeBase);
		laser.InitParameters(laserReloadTime, laserDamageAmount, laserAttackRange, TowerPosition, CreepsExitPosition(), towerID);
		laserActivated = true;
	}

	public override void UnlockLevelsByInterruption(int newLevelNo, int newSpecialUpgradeNo, int controlTowerLevelNo, float newHealth, float originalHealth)
	{
		startInterrupted = true;
		levelNo = newLevelNo;
		BuildTimeLevel = GameManager2D.current.Cannon_BuildTime;
		ArmourLevel = GameManager2D.current.Cannon_Armour;

		L4_SpriteAttachment.SetActive(false);
		L6_SpriteAttachment.SetActive(false);

		if(levelIndicator)
		{
			levelIndicator.SwitchMainUpgradeOnInterruption(newLevelNo);
		}

		InitParameters_CANNON();

		// Fetched here because this method can run before Start has set _Animator.
		_Animator = spriteGameObjaect.GetComponent<Animator>();
		_Animator.speed = 0;

		// A special upgrade of 0 leaves the laser off.
		if(newSpecialUpgradeNo >= 1)
		{
			specialUpgradeNo = newSpecialUpgradeNo;
			if(SpecialUpgradeTower)
			{
				SpecialUpgradeTower.SetActive(true);
			}
			if(levelIndicator)
			{
				levelIndicator.SwitchSpecialUpgradeOnInterruption(specialUpgradeNo);
			}
			AnimationToNextLevelByInterruption();
			InitParameters_CANNON_LASER();
		}

		if(levelNo >= 4)
		{
			L4_SpriteAttachment.SetActive(true);
		}
		if(levelNo >= 6)
		{
			L6_SpriteAttachment.SetActive(true);
		}
		if(levelNo >= 1)
		{
			AttachFlashEffect(mainAttachmentSprite);
			AttachFlashEffect(_Animator.gameObject);
		}
		this.newHealth = newHealth;
		this.originalHealth = originalHealth;
		
		TowerSpawnAnim = null; 
		// Health is first set to originalHealth, so InitHealthBar runs with it as both base and
		// current; only afterwards is it lowered to newHealth.
		towerHealth = towerBaseHealth = originalHealth;
		InitHealthBar();
		towerHealth = newHealth;
		healthBar.UpdateHealthBar(newHealth);
	}
	public override void InitMainUpgradeParameters()
	{
		base.InitMainUpgradeParameters();
		InitParameters_CANNON();
	}
	
	public override void InitSpecialUpgradeParameters()
	{
		base.InitSpecialUpgradeParameters();
		InitParameters_CANNON_LASER();
	}

	public override string GetTowerInfo()
	{
		return TowerDescriptions2D.TowerCannonInfo[levelNo - 1];
	}
	public override string GetTowerInfoAlt()
	{
		return TowerDescriptions2D.TowerCannonAltInfo[specialUpgradeNo - 1];
	}

	public override void AnimationToNextLevel ()
	{
		// Only the first special upgrade switches the animator to state 1; the interruption
		// variant below does so whatever the number.
		if(specialUpgradeNo == 1)
		{
			if(_Animator)
			{
				_Animator.speed = 0;
				_Animator.SetInteger("AnimationState", 1);
			}
		}
	}
	public virtual void AnimationToNextLevelByInterruption()
	{
		if(_Animator != null)
		{
			_Animator.speed = 0;
			_Animator.SetInteger("AnimationState", 1);
		}
	}
	
	public override void SetShotingAnimationStatus(bool _status)
	{
		// Any call, true or false, starts the animator; FixedUpdate stops it once
		// shootRotationTime runs out.
		cannonShooting = _status;
		if(_Animator)
		{
			_Animator.speed = 1;
		}
	}

	#region OVERRIDE methods for Passive Effect SHAKTHIMAN - LIGHTERING ARROW
	public override void AddEffect_IncreseDamageDealt_ReduceDamageReceived(float damageDealtPct, float damageReceivedPct)
	{
		// Each call compounds on the current value: 10 with 0.2 becomes 12, and a second call
		// makes it 14.4. Only the cannon's damage changes.
		cannonDamageAmount = cannonDamageAmount + cannonDamageAmount * damageDealtPct;
		cannon.SetCannonDamageAmount = cannonDamageAmount;
		base.AddEffect_IncreseDamageDealt_ReduceDamageReceived(damageDealtPct, damageReceivedPct);
	}
	public override void RemoveEffect_IncreseDamageDealt_ReduceDamageReceived(float damageDealtPct, float damageReceivedPct)
	{
		// Restores the value saved by InitParameters_CANNON, removing all stacked boosts at once.
		cannonDamageAmount = cannonDamageAmountBase;
		cannon.SetCannonDamageAmount  = cannonDamageAmount;
		base.RemoveEffect_IncreseDamageDealt_ReduceDamageReceived(damageDealtPct, damageReceivedPct);
	}
	#endregion

	#region OVERRIDE methods for Passive Effect RIG - SHAKTHIFIELD
	public override void RigShaktiFieldEffectFireAtLocation(Vector3 location, GameObject gObj)
	{
		cannon.CannonAttackFor_RIG_Shakthi(location, gObj);
		if(laserActivated)
		{
			laser.LaserAttackFor_RIG_Shakthi(location, gObj);
		}
	}
	#endregion

	#region OVERRIDE methods for Passive Effect SHEHARA - THE SWIFTSTORM
	public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
	{
		cannon.AddEffect_SheharaZane_IncreaseRateOfFire(rateOfFireIncreasePct);
		if(laserActivated)
		{
			laser.AddEffect_SheharaZane_IncreaseRateOfFire(rateOfFireIncreasePct);
		}
	}
	public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
	{
		cannon.RemoveEffect_SheharaZane_IncreaseRateOfFire();
		if(laserActivated)
		{
			laser.RemoveEffect_SheharaZane_IncreaseRateOfFire();
		}
	}
	#endregion

	protected override void RemoveReferencesOnSellAndDestroy()
	{
		// Ends any running electric shock along with the tower.
		if(laser.gameObject.activeSelf)
		{
			laser.RemoveFlashes();
		}
	}
	
	protected override void Inform_Informations_To_HUD()
	{
		if(informationHandler != null)
		{
			// The damage figure is per second: 20 damage with a 2 s reload shows "10.0".
			informationHandler.ShowInformation_CANNON_ROCKET_NITRO("PULSE CANNON", "/" + towerBaseHealth.ToString("0"), (cannonDamageAmount / cannonReloadTime).ToString("0.0"), "REGULAR",
			                                                       (specialUpgradeNo >= 1), "PROTO LASER", laserDamageAmount.ToString("0.0"), "NITRUS", false);
			Inform_CurrentHealth_To_HUD();
		}

	}
	protected override void Inform_CurrentHealth_To_HUD()
	{
		if(informationHandler != null)
		{
			// Rounded to the nearest whole number before display.
			int tmp = (int)(Mathf.Round(towerHealth));
			informationHandler.ShowCurrentHealth_CANNON_ROCKET_NITRO(tmp.ToString("0"));
		}
	}

	public override void DropInCreepEnterScene(CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement)
	{
		// The laser hears about drop-in creeps only once the special upgrade object is active.
		if(SpecialUpgradeTower.activeSelf && laser != null)
		{
			laser.InformDropInCreepsAppear(newCreep, creepMovement);
		}
		cannon.InformDropInCreepsAppear(newCreep, creepMovement);
	}

	public override void OnDestroy ()
	{
		// References are dropped before base.OnDestroy runs.
		cannon = null;
		laser = null;
		L4_SpriteAttachment = null;
		L6_SpriteAttachment = null;
		base.OnDestroy();
	}
}
