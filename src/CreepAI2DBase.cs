/*
 * Base component for creeps: Awake caches the transform and a child HealthBar, Start clears
 * leftover SafeRemove children and RigDozerEffect components, and the class holds health, speed,
 * freeze, shield, base-battle and HUD state that subclasses read and drive. Most behaviour methods
 * are empty virtual hooks left for subclasses, while the concrete helpers here update the health
 * bar, create and remove a pooled base-battle status icon, parent a Korishiya effect at the feet
 * and strip applied effects. CleanupBeforeDeath restores speed, unfreezes and removes effects, and
 * OnDestroy drops references.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CreepAI2DBase : MonoBehaviour
{
	//Enums
	public enum CreepType
	{
		MovingCreep,
		TowerCreep,
	}
	
	public enum CreepAttackingBehavior
	{
		NeverAttack,
		AttackAndLeave,
		AttackTillEnd,
	}
	
	public enum CreepAttackTargets
	{
		DontAttack,
		Towers,
		TowersAndUnits,
		Units,
	}
	
	//Game related informations
	protected bool isAlive = true;
	protected string creepID = "0";
	protected string markerID = string.Empty;
	
	//Component refrences
	protected CreepType creepType;
	protected bool unitStarted = false;
	protected Transform trans;
	
	//Game logic
	public GameManager2D.UnitMovementType creepMovement = GameManager2D.UnitMovementType.Ground;
	protected float baseHealth;
	public float currentHealth;
	protected float creepColliderAdjustment = 0.3f; //adjusting origin of the attacker with collider
	protected HealthBar healthBar;
	protected int livesTaken; // Number of movement game lives the enemy can take.
	protected int killedKaAmount;
	protected string clickedOutput;
	protected string deathCauser = string.Empty;
	//Attacker behavior
	//Attacker or tower melee attack
	public CreepAttackingBehavior creepAttackingBehavior;
	public CreepAttackTargets attakingTargetTypes;
	public GameManager2D.UnitAttackTargetMovementType creepsAttackTargetMovementType;

	protected List<string> meleeChallangesReceived;
	protected bool meleeChallangeAccepted;
    protected bool invincible = false;
	
	public Transform center;
	
	protected bool evasiveCreep = false;
    protected bool isSpeedReduced = false;
    protected bool isFrozen = false;
	public Sprite frozenSpriteF = null;
	public Sprite frozenSpriteB = null;

	public Transform baseBattleIconPosition;

	protected int baseBattleStatus = 0; // 0: inactive, 1: health, 2: damage

	protected CreepBaseBattleUpgradeStatusIcon baseBattleIcon;
	protected bool isShieldActivated = false;

	public Transform pointAtTheFeet;

	protected bool korishiyaEffectActive = false;
	private COKorishiyaEffect korishiyaEffect;


	//effect HUD Info
	protected GameUnitInfoHandler informationHandler = null;


	protected virtual void Awake()
	{
		// healthBar comes from the children here, so InitCreepHealth and UpdateHealthBar throw if
		// the creep has no HealthBar child.
		trans = gameObject.transform;	
		healthBar = gameObject.GetComponentInChildren<HealthBar>();
	}
	
	protected virtual void Start()
	{
		// Runs before unitStarted becomes true, clearing any SafeRemove children and
		// RigDozerEffect components already present when the creep starts.
		CheckSafeRemoveObjects();
		unitStarted = true;
		deathCauser = string.Empty;
	}
	
	protected virtual void Update()
	{
	}
	
	public virtual void OnDestroy()
	{
		trans = null;
		healthBar = null;
		// Nothing shown here creates this list, so the null check covers creeps that never
		// allocate it.
		if (meleeChallangesReceived != null)
		{
			meleeChallangesReceived.Clear();
			meleeChallangesReceived.TrimExcess();
			meleeChallangesReceived = null;
		}
		center = null;
	 
		frozenSpriteF = null;
		frozenSpriteB = null;
		baseBattleIconPosition = null;
		baseBattleIcon = null;
		informationHandler = null;
        korishiyaEffect = null;
		pointAtTheFeet = null;
	}
	
	protected virtual void FixedUpdate()
	{
	}

	//Public members
	public virtual void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
	}

	public virtual void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId)
	{
	}
	
	protected virtual void StartDeathSequence()
	{
	}
	
	public virtual void AnimationCompleted(int animID)
	{
	}
	
	//Health
	protected void InitCreepHealth()
	{
		// baseHealth must be set before this call, since the bar is sized from it.
		healthBar.InitHealthBar(baseHealth);
	}

	public void UpdateHealthBar()
	{
		healthBar.UpdateHealthBar(currentHealth);	
	}
	
	public virtual void ReduceCreepMovingSpeed(float speedFactor)
	{
	}
	
	public virtual void RestoreCreepMovingSpeed()
	{
	}

    public bool IsCreepMovingSpeedReduced
    {
        get { return isSpeedReduced; }
    }

	public virtual bool FreezCreep()
	{
		return true;
	}

	public virtual void UnFreezCreep()
	{
	}
	
	public bool IsCreepFrozen
	{
		get { return isFrozen; }
	}
	
	public virtual void AttachFrozenSprite(ref GameObject attObj)
	{
	}
	
	public float GetCreepCurrentHealth()
	{
		return currentHealth;
	}
	
	public float GetCreepBaseHealth()
	{
		return baseHealth;
	}
	
	public void HealCreepByPercentage(float healPct)
	{
		// Heals by a fraction of base health, capped at base: base 200, current 150, healPct 0.5
		// gives 250, clamped to 200.
		currentHealth += (baseHealth * healPct);
		if (currentHealth > baseHealth)
		{
			currentHealth = baseHealth;
		}
		UpdateHealthBar();
	}
	
	public virtual void BaseBattleDoubleHealth()
	{
		// Only one base-battle upgrade can apply: status must be 0, so doubling health blocks a
		// later damage doubling until RemoveBaseBattleIcon resets it.
		if (baseBattleStatus == 0)
		{
			baseBattleStatus = 1; // health kat sayisi 2 ile carpiliyor
			
			// The icon is taken from the pool using the prefab on BaseBattleManager.current and
			// placed at baseBattleIconPosition, which must be assigned.
			baseBattleIcon = ObjectPoolManager.CreatePooled(BaseBattleManager.current.baseBattleCreepStatusIconPrefab,
			                                                baseBattleIconPosition.position, Quaternion.identity).GetComponent<CreepBaseBattleUpgradeStatusIcon>();
			baseBattleIcon.SetHealthSprite(baseBattleIconPosition);
		}
	}
	
	public virtual void BaseBattleDoubleDamage()
	{
		if (baseBattleStatus == 0)
		{
			baseBattleStatus = 2; 	// damage kat sayisi 2 ile carpiliyor
			
			baseBattleIcon = ObjectPoolManager.CreatePooled(BaseBattleManager.current.baseBattleCreepStatusIconPrefab,
			                                                baseBattleIconPosition.position, Quaternion.identity).GetComponent<CreepBaseBattleUpgradeStatusIcon>();
			baseBattleIcon.SetDamageSprite(baseBattleIconPosition);
		}
	}
	
	public virtual void RemoveBaseBattleIcon()
	{
		// Status returns to 0 only when an icon exists, which reopens both upgrade methods.
		if (baseBattleIcon != null)
		{
			baseBattleStatus = 0;
			baseBattleIcon.Remove();
		}
	}

	public bool CreepNotUpgradedToBaseBattle()
	{
		return baseBattleStatus == 0;
	}
	
	/// <summary>
	/// User clicked the mosue on the Creep - send the button click to the game maneger.
	/// </summary>
	public virtual void OnClick()
	{
		// Clicks are forwarded only while GameManager2D reports fieldEffectActivationStatus as
		// true, passing the creep's position and object.
		if (GameManager2D.current.fieldEffectActivationStatus)
		{
			GameManager2D.current.UserClicked_Path(trans.position, gameObject);				
		}
	}
	public bool IsEvasive
	{
		get {return evasiveCreep;}
		set {evasiveCreep = value;}
	}
	
	public string CreepMarkerID
	{
		get{return markerID;}
		set{markerID = value;}
	}
	
    public bool IsInvincible()
    {
        return invincible;
    }
	
	public virtual bool IsAlive ()
	{
		return isAlive;
	}
	
	public virtual bool isVisible()
	{
		return true;
	}
	
	public Transform GetTransform()
	{
		return trans;
	}
	
	public Collider2D GetCollider2D()
	{
		return gameObject.GetComponent<BoxCollider2D>();
	}
	
	public Vector2 GetCreepBoxColliderSize()
	{
		return gameObject.GetComponent<BoxCollider2D>().size;
	}
	
	/// <summary>
	/// Gets a random point within collider bounds
	/// </summary>
	public virtual Vector3 PointWithinCollider()
	{
		Vector2 boundary = GetCreepBoxColliderSize();
		// Offsets are taken around center, not the collider: a third of the width and half the
		// height each way, so size (1.2, 0.8) gives x within ±0.4 and y within ±0.4.
		float horizontalB = boundary.x / 3.0f;
		float verticalB = boundary.y / 2.0f;
		return center.position + new Vector3(UnityEngine.Random.Range(-(horizontalB), horizontalB),UnityEngine.Random.Range(-(verticalB),verticalB), 0);
	}

	/// <summary>
	/// Gets a random point around the collider
	/// </summary>
	public virtual Vector3 PointAroundCollider()
	{
		Vector2 boundary = GetCreepBoxColliderSize();
		// Dividing by 1 keeps the full size on each side, so size (1.2, 0.8) gives x within ±1.2
		// and y within ±0.8, reaching beyond the collider itself.
		float horizontalB = boundary.x / 1.0f;
		float verticalB = boundary.y / 1.0f;
		return center.position + new Vector3(UnityEngine.Random.Range(-(horizontalB), horizontalB),UnityEngine.Random.Range(-(verticalB),verticalB), 0);
	}
	
	public virtual bool PointWithinBounds(Vector3 point)
	{
		// The z coordinate is dropped and the point is tested against the 2D collider on this
		// object.
		return gameObject.collider2D.OverlapPoint(new Vector2(point.x, point.y));
	}
	
	public Vector3 GetCenter()
	{
		return center.position;
	}
	
	public Transform GetCenterTransform()
	{
		return center;
	}
	
	public CreepType GetCreepType()
	{
		return creepType;
	}
	
	public string GetCreepID()
	{
		return creepID;
	}
	
	public int KilledKaAmount
	{
		get { return killedKaAmount; }
	}

	public int LivesTaken
	{
		get { return livesTaken; }
	}
	
	public float CreepColliderAdjustment
	{
		get { return creepColliderAdjustment; }
	}
	
	public string GetCreepInfo
	{
		get { return clickedOutput;}
	}
	
	public bool IsShieldActive()
	{
		return isShieldActivated;
	}
	//Melee challanges
	public virtual bool MeleeChallengeReceived(string towerID, RigBase2D rig)
	{
		return false;
	}
	
	public virtual void MeleeAttackByGroundUnitStarted(string towerID)
	{
	}
	
	protected virtual void CleanUpMeleeChallengeReceivedWhenDying()
	{
	}
	
	public virtual void MeleeChallengerWithdrawChallenge(string towerID)
	{
	}
	
	public virtual void CleanupBeforeDeath()
	{
		// Speed and freeze are undone through the subclass overrides first, then the effect
		// components and attached visuals are removed.
		RestoreCreepMovingSpeed();
		UnFreezCreep();
		RemoveFeectsAppliedOnCreep();
	}

	protected void RemoveFeectsAppliedOnCreep()
	{
		RemoveRigDozerEffect();
		RemoveRigUranaEffect();
		RemoveTowerFreezEffect();
		RemoveBaseBattleIcon();
		RemoveKorishiyaEffect();
	}
	
	protected void RemoveRigDozerEffect()
	{
		// GetComponents returns every RigDozerEffect on this object, and each one is asked to
		// remove itself.
		RigDozerEffect[] rigEffects = gameObject.GetComponents<RigDozerEffect>();
		if(rigEffects.Length > 0)
		{
			for(int i = 0; i < rigEffects.Length; ++i)
			{
				rigEffects[i].RemoveEffect();
			}
		}
	}
	
	public void RemoveRigUranaEffect()
	{
		RigUranaEffect rigUranEffect = gameObject.GetComponent<RigUranaEffect>();
		if(rigUranEffect != null)
			rigUranEffect.RemoveEffect();
	}
	
	protected void RemoveTowerFreezEffect()
	{
		TowerFreezeEffect freezEffect = gameObject.GetComponent<TowerFreezeEffect>();
		if(freezEffect != null)
			freezEffect.RemoveEffect();
	}
	
	private void RemoveKorishiyaEffect()
	{
		if(korishiyaEffectActive)
		{
			korishiyaEffectActive = false;
			if(korishiyaEffect != null)
			{
				// Unparenting before the effect goes back to the pool keeps it from remaining a
				// child of this creep's feet transform.
				korishiyaEffect.transform.parent = null;
				ObjectPoolManager.DestroyPooled(korishiyaEffect.gameObject);
			}
		}
	}
	
	protected virtual void CheckSafeRemoveObjects()
	{
		SafeRemove[] safeRemoves = gameObject.GetComponentsInChildren<SafeRemove>();
		for (int i = 0; i < safeRemoves.Length; ++i)
		{
			safeRemoves[i].Remove();
		}
		
		RigDozerEffect[] rigEffects = gameObject.GetComponents<RigDozerEffect>();
		if(rigEffects.Length > 0)
		{
			// Unlike RemoveRigDozerEffect, these components are destroyed outright without calling
			// RemoveEffect on them.
			for(int i = (rigEffects.Length - 1); i > -1; --i)
			{
				Destroy(rigEffects[i]);
			}
		}
	}
	
	//Game information on hud
	public virtual void ShowInfomationOn_HUD(GameUnitInfoHandler infoHandler)
	{
		informationHandler = infoHandler;
		Inform_Informations_To_HUD();
	}
	
	public virtual void HideInformationOn_HUD()
	{
		// Only drops the reference; the handler is not told to stop, unlike
		// StopShowingInformation_On_HUD.
		if (informationHandler != null)
		{
			informationHandler = null;
		}
	}
	
	protected void StopShowingInformation_On_HUD()
	{
		if (informationHandler != null)
		{
			informationHandler.StopShowingInformation();
		}
	}
	
	protected virtual void Inform_Informations_To_HUD()
	{
	}

	protected virtual void Inform_CurrentHealth_To_HUD()
	{
	}

	public bool IsKorishiyaEffectActive()
	{
		return korishiyaEffectActive;
	}
	
	public Vector3 GetKorishiyaEffectAttachPoint()
	{
		return pointAtTheFeet.position;
	}
	
	public void AttachKorishiyaEffect(COKorishiyaEffect eff)
	{
		// Parenting to pointAtTheFeet makes the effect follow the creep; RemoveKorishiyaEffect
		// later detaches it and returns it to the pool.
		korishiyaEffectActive = true;
		korishiyaEffect = eff;
		eff.gameObject.transform.parent = pointAtTheFeet;
	}

	public virtual int GetCreepPrefabID()
	{
		return -1;
	}
}
