using UnityEngine;
using System.Collections.Generic;
using Pathfinding;

// Tower2D for ground unit: soldier and robot
public class Tower2DGroundUnit : Tower2D
{
	public AudioLoop _AudioLoop;
	// movement parameters
	protected Seeker seeker;
	protected Path path;
	protected int currentWaypoint = 0;
	protected const float distanceToChangeToNextPathPoint = 0.1f;
	protected Vector3 nextMovePoint;
	protected float walkingAnimationSpeed = 1.0f;  // current setting for unit movement
	// note that different tanks would have different moving speed, and we would need to use different animation yet these are FieldEffectManager
	// so we need to first set a base animation speed, and then change it according to current map FieldEffect ( slow down by ice, speed up by corrupt land)
	protected float initialWalkingAnimationSpeed = 1.0f;
	protected float initialMovingSpeed = 1.0f;
	protected float otherAnimationsSpeed = 1.0f; // we also have other animations such as attacking, will set them in each ground unit class by the moving speed 
	protected const float otherAnimationsSpeedBase = 1.0f;
	protected float movingSpeed = 3.0f;
	protected float movingSpeedBase = 3.0f;
	protected float holdingPositionRange = 15.0f;
	public Animator anim;
	protected Transform animTransform;
	protected float animOriginalXScale;
	protected float currentMoveDirectionY = 0.0f;  // only 3 stats for Y
	protected float currentMoveDirectionX = 0.0f;  // only flip when facing left and right, so only ( -1, 0) and ( 1, 0)
	protected Vector3 holdingPosition;
	protected float damageReceivedReducePercentage = 1.0f;
	private float fieldEffect_DamageReducePct = 0.0f;
	protected HealthBar healthBar;

	private float nextHealthRegenereateTime;

	// Meele Attack
	protected List<string> meleeChallangesReceived;
	protected float unitsMeleeAttackReach = 0.6f;
	protected bool meleeChallangeAccepted = false;

	// explosion
	public GameObject unitExplosionPrefab;
	public float explosionScale = 1.0f;

	// teleported by Teleport skill
	protected bool unitCanBeTeleported = true;
	protected bool inTeleportedState = false;

	//Awake
	protected override void Awake()
	{
		// must keep this
		// call tower2D Awake
		base.Awake();

		InitAnimations();
		healthBar = gameObject.GetComponentInChildren<HealthBar>();
	}
	
	//Start
	protected override void Start()
	{
		// path finding
		InitPathFinding();
		base.Start();
	}

	// used for pathfinding
	protected virtual void OnPathComplete(Path p)
	{
		if(!p.error) {
			//switch to the new path
			path = p;
			//start new Path from the first waypoint
			currentWaypoint = 0;
			// A path with no waypoints would throw here; the path is assumed to have at least one
			// point.
			nextMovePoint = path.vectorPath[currentWaypoint];
		}
	}

	// PathFinding
	protected void InitPathFinding()
	{
		seeker = GetComponent<Seeker>();
		// Registers only if no callback exists yet, so the same handler is never added twice.
		if(seeker.pathCallback == null) {
			seeker.pathCallback += OnPathComplete;
		}
	}

	//OnDestroy
	public override void OnDestroy()
	{
		if(seeker != null)
		{
			if(seeker.pathCallback != null)
			{
				// Unsubscribes before nulling so the Seeker never calls back into a destroyed
				// unit.
				seeker.pathCallback -= OnPathComplete;
			}
			seeker.pathCallback = null;
		}
		_AudioLoop = null;
		seeker = null;
		path = null;
		animTransform = null;
		// anim must still be assigned here; it is cleared just after.
		anim.StopPlayback();
		anim = null;
		healthBar = null;
		unitExplosionPrefab = null;
		if(meleeChallangesReceived != null)
		{
			meleeChallangesReceived.Clear();
			meleeChallangesReceived = null;
		}

		base.OnDestroy();
	}	

	// Animations
	protected virtual void InitAnimations()
	{
		animTransform = anim.gameObject.transform;
		animOriginalXScale = animTransform.localScale.x;
	}

	// flip animation based on current moving direction
	protected virtual void Flip(Vector3 direction)
	{
		if(direction.x < 0)
		{
			// The sign of the original X scale is kept, so sprites authored facing either way flip
			// correctly.
			currentMoveDirectionX = -1.0f * animOriginalXScale;
			animTransform.localScale = new Vector3(-1.0f * animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
		}
		else if(direction.x >= 0)
		{
			currentMoveDirectionX = 1.0f * animOriginalXScale;
			animTransform.localScale = new Vector3(1.0f * animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
		}
	}


	// this function should be called when it arrives new waypoint, y could be the same, so we need it to record the last direction
	protected virtual void SelectWalkAnimation(Vector3 direction)
	{
		if(direction.y != 0)
		{
			// A zero Y component keeps the last vertical direction, so horizontal moves don't
			// reset it.
			currentMoveDirectionY = direction.y;
		}
		anim.SetFloat("MoveDirectionY", direction.y);
	}

	// need to be override in child classes
	protected virtual void SetWalkingAnimationSpeed()
	{
		// Animation speed scales with movement speed, e.g. moving 6 with a base of 3 doubles the
		// walk speed.
		walkingAnimationSpeed = movingSpeed * initialWalkingAnimationSpeed / initialMovingSpeed;
	}

	// get the melee attack reach
	public float GetGroundUnitsMeleeReach()
	{
		return unitsMeleeAttackReach;
	}

	// UpdateHealthBar
	public void UpdateHealthBar()
	{
		if(this.towerHealth < 0)
		{
			// Clamped to zero so the health bar never shows a negative value.
			this.towerHealth = 0;
		}
		if(healthBar != null)
		{
			healthBar.UpdateHealthBar(towerHealth);
		}
	}

	public virtual void RegenerateHealth()
	{
		if(isAlive && nextHealthRegenereateTime < Time.time)
		{
			nextHealthRegenereateTime = Time.time + COPassiveSkillManager2D.current.HealthRegenerateInterval;
			// Heals by a fraction of max health per interval, clamped to the maximum; e.g. 0.05 of
			// 200 adds 10.
			if(towerHealth + COPassiveSkillManager2D.current.HealthRegeneratePercentage * towerBaseHealth < towerBaseHealth)
			towerHealth += COPassiveSkillManager2D.current.HealthRegeneratePercentage * towerBaseHealth;
			else
			towerHealth = towerBaseHealth;
			
			UpdateHealthBar();
		}
	}

	// DestoryExplosion
	protected void ShowDeathExplosion()
	{
		GameObject go = ObjectPoolManager.CreatePooled(unitExplosionPrefab, GetCenter(), Quaternion.identity);
		go.transform.localScale = new Vector3(explosionScale, explosionScale, 1.0f);
	}

	// MeleeChallengeReceived
	public virtual bool MeleeChallengeReceived(string creepID, CreepAI2DBase creep, ref Vector3 attackPosition)
	{
		return false;
	}

	// IssueMeleeChallenge
	public virtual void IssueMeleeChallenge(CreepAI2DBase creep)
	{
		
	}
	
	// CreepIChallengedForMeleeIsDead
	public virtual void CreepIChallengedForMeleeIsDead()
	{
		
	}

	// RejectAllMeleeChallengesAndIssuesForMovingOrDying
	protected virtual void RejectAllMeleeChallengesAndIssuesForMovingOrDying()
	{
		
	}
	
	// MeleeAttackByCreepStarted
	public virtual void MeleeAttackByCreepStarted(string creepID)
	{
		
	}

	//MeleeChallengerWithdrawChallenge
	public virtual void MeleeChallengerWithdrawChallenge(string creepID)
	{

	}

	public override void SubBoss02Splash_MoveSpeedSlow_AddEffect(float speedSlowPercentage, ref float actualSlowedAmount)
	{
		if(movingSpeed > 0)
		{
			// The slow is a fraction of the base speed but never drives speed below zero; the
			// actual amount is returned so removal restores exactly that.
			float slowedAmount = movingSpeedBase * speedSlowPercentage;
			if(movingSpeed - slowedAmount < 0)
			{
				slowedAmount = movingSpeed;
			}
			actualSlowedAmount = slowedAmount;
			movingSpeed -= slowedAmount;
		}
		else
		{
			actualSlowedAmount = 0.0f;
		}
	}
	
	public override void SubBoss02Splash_MoveSpeedSlow_Removeffect(float actualSlowedAmount)
	{
		// Adds back only what was actually taken, so stacked slows undo cleanly.
		movingSpeed += actualSlowedAmount;
	}

	//SubBoss03TeleportInitProcess
	public virtual void SubBoss03TeleportInitProcess()
	{

	}

	//SubBoss03Teleport
	public virtual void SubBoss03Teleport(Vector3 teleportPosition)
	{

	}

	//CanBeTeleported
	public virtual bool CanBeTeleported()
	{
		return (unitCanBeTeleported && !inTeleportedState);
	}

	public override void IncreaseHealthByPercentage(float percentage)
	{
		base.IncreaseHealthByPercentage(percentage);
		UpdateHealthBar();
	}

	// Cuff Decker's field: its share of the reduction is kept apart, so the orders that add to and
	// take from the same multiplier stay right whichever ends first.
	public override void AddEffect_IncreseDamageDealt_ReduceDamageReceived(float damageDealtPct, float damageReceivedPct)
	{
		damageReceivedReducePercentage += fieldEffect_DamageReducePct - (1.0f - damageReceivedPct);
		fieldEffect_DamageReducePct = 1.0f - damageReceivedPct;
	}

	//RemoveEffect_IncreseDamageDealt_ReduceDamageReceived
	public override void RemoveEffect_IncreseDamageDealt_ReduceDamageReceived(float damageDealtPct, float damageReceivedPct)
	{
		damageReceivedReducePercentage += fieldEffect_DamageReducePct;
		fieldEffect_DamageReducePct = 0.0f;
	}

	public override void AddEffect_MorbiusTheft_TakeNoDamage()
	{
		takeNoDamageMorbiusTheftFieldEffect = true;
	}
	
	//RemoveEffect_MorbiusTheft_TakeNoDamage
	public override void RemoveEffect_MorbiusTheft_TakeNoDamage()
	{
		takeNoDamageMorbiusTheftFieldEffect = false;
	}
}
