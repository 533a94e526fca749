/*
 * Drives a sub-boss enemy in a 2D game. It walks a seeker path, scans two trigger circles for
 * towers at random intervals, and chooses between two melee and two ranged weapons whose stats are
 * parsed from otherParameters at init. Each attack starts an Animator state. AnimationCompleted
 * then records reload times, fires the mortar, spawns hit effects and returns to Idle, after which
 * LookForTowerToAttack either attacks again or resumes walking. Locking a tower is reported to
 * GameManager2D through SetLockedTarget and undone through ResetLockedTarget. Melee challenges
 * from ground units are kept in two id lists that are reported back on death.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CreepAI2DSubboss01 : CreepAI2DMoving
{
	/// <summary>
	/// Trigger circle that finds towers for melee. SetCreepAttackRadius sizes it to
	/// meleeSightRange.
	/// </summary>
	[SerializeField]
	public CreepAttackRange creepMeleeSightRange;
	/// <summary>
	/// Trigger circle that finds ranged targets. SetCreepAttackRadius sizes it to
	/// rangeAttackDistance, and animation event 11 checks it again before the mortar is fired.
	/// </summary>
	[SerializeField]
	public CreepAttackRange creepRangeAttackSight;
	
	
	
	#region TOWER DETECTION
	/// <summary>
	/// Time.time after which the next scan for targets may run. UpdateLookForTowerToAttackTime
	/// pushes it 0.5 to 1.0 seconds ahead, so scans are spread out instead of running every physics
	/// tick.
	/// </summary>
	float lookForTowerToAttackTime;
	const float lookForTowerIntervalMin = 0.5f;
	const float lookForTowerIntervalMax = 1.0f;
	#endregion
	
	#region MELEE ATTACK
	/// <summary>
	/// Ids of ground units that told this creep they started melee on it.
	/// GetUnitToAttackForAttackStartedList picks a counter-attack target from this list.
	/// </summary>
	List<string> unitsThatAreMeleeAttackingMe;
	const int MELEE_ATTACK_ANIM_ID = 3;
	/// <summary>
	/// Tower held for melee. Every assignment is preceded by SetLockedTarget, and every clear by
	/// ResetLockedTarget, so lock-on and lock-off reports stay paired.
	/// </summary>
	Tower2D lockedTargetMelee;
	bool meleeAttackLockOn;
	#endregion
	
	#region RANGE ATTACK #01 - MORTAR PROJ
	public Transform ragneAttack1_back;
	public Transform rangeAttack1_front;
	public GameObject rangeAttack1BulletPrefab;
	const int RANGE_ATTACK_ANIM_ID = 2;
	Tower2D lockedTargetRange;
	/// <summary>
	/// Target remembered by DoRangeAttack so that animation event 11 can launch the mortar at it
	/// later.
	/// </summary>
	Tower2D tempRangeAttackTower;
	#endregion
	
	#region RANGE ATTACK #02 - FIRE SPLASH
	public GameObject splashBurnApplicator;
	bool rangeAttackLockOn;
	#endregion
	
	#region ATTACK TOWEER TYPE
	float unitsMeleeAttackReach = 0.5f;
	float rangeDamageAmount1;
	float rangeAttackReloadTime1;
	float areaOfEffect1;
	float rangeDamageAmount2;
	float rangeAttackReloadTime2;
	float areaOfEffect2;
	float splashDamageTime2;
	/// <summary>
	/// 1 or 2. Chosen in CheckMeleeAttackTimeAvailability and passed to the Animator as AttackType.
	/// </summary>
	int meleeAttackTypeID = 1;
	float meleeDamageAmount1;
	float meleeAttackReloadTime1;
	/// <summary>
	/// 1 (mortar) or 2 (fire splash). Chosen in CheckRangeAttackTimeAvailability, it decides both
	/// target selection and what DoRangeAttack spawns.
	/// </summary>
	int rangeAttackTypeID = 2;
	float meleeDamageAmount2;
	float meleeAttackReloadTime2;
	/// <summary>
	/// Time.time values before which each weapon is reloading. They start at 0, so every weapon is
	/// ready at spawn.
	/// </summary>
	float nextMeleeAttackAvailableTime1;
	float nextMeleeAttackAvailableTime2;
	float nextRangeAttackAvailableTime1;
	float nextRangeAttackAvailableTime2;
	#endregion
	
	#region REACTIONS
	public GameObject meleeHitReaction;
	public Transform melee_1_Front;
	public Transform melee_1_Back;
	public Transform melee_2_1_Front;
	public Transform melee_2_1_Back;
	public Transform melee_2_2_Front;
	public Transform melee_2_2_Back;
	/// <summary>
	/// Counts every melee and ranged attack together. Each time it is a multiple of frequentCount,
	/// the extra AU_Sickleside sound plays.
	/// </summary>
	protected int attackCount = 0;
	protected int frequentCount = 4;
	#endregion
	
	// Init the Creep, from the call it receives from inside the SmartPooler
	public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId)
	{
		// The base call runs first, so otherParameters is available to ProcessOtherParameters
		// below.
		base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);
		
		// Init derived properties
		ProcessOtherParameters();
		
		// Trnsformations by path finder
		InitPathFinding();
		
		// Set Attack Radius //
		SetCreepAttackRadius();
		
		// Start Walking
		SeekerStartPath(trans.position, movingFinalDestination);
	}
	
	// Process the extra properties that is send thorugh the other parameter
	void ProcessOtherParameters()
	{
		// Expects four '|'-separated weapon groups with ','-separated numbers, for example
		// "40,3,1.5|10,2,5,1|25,1|50,2". That yields mortar damage 40, reload 3 and area 1.5;
		// splash damage 10, splash time 2, reload 5 and area 1; melee 1 damage 25 and reload 1;
		// melee 2 damage 50 and reload 2. A missing group or field throws
		// IndexOutOfRangeException, and a bad number throws FormatException.
		char[] other_seperator = new char[]{'|'};
		char [] weapon_seperator = new char[]{','};
		string[] weapons = otherParameters.Split(other_seperator);
		
		// Range Weapon 1
		string[] weapon1 = weapons[0].Split(weapon_seperator);
		// InvariantCulture makes '.' the decimal separator whatever the device locale is.
		rangeDamageAmount1 = float.Parse(weapon1[0], CultureInfo.InvariantCulture);
		rangeAttackReloadTime1 = float.Parse(weapon1[1], CultureInfo.InvariantCulture);
		areaOfEffect1 = float.Parse(weapon1[2], CultureInfo.InvariantCulture);
		
		// Range Weapon 2
		weapon1 = weapons[1].Split(weapon_seperator);
		rangeDamageAmount2 = float.Parse(weapon1[0], CultureInfo.InvariantCulture);
		// The second group's field order differs from the first: splash time comes before reload
		// time.
		splashDamageTime2 = float.Parse(weapon1[1], CultureInfo.InvariantCulture);
		rangeAttackReloadTime2 = float.Parse(weapon1[2], CultureInfo.InvariantCulture);
		areaOfEffect2 = float.Parse(weapon1[3], CultureInfo.InvariantCulture);
		
		// Melee Weapon 1
		weapon1 = weapons[2].Split(weapon_seperator);
		meleeDamageAmount1 = float.Parse(weapon1[0], CultureInfo.InvariantCulture);
		meleeAttackReloadTime1 = float.Parse(weapon1[1], CultureInfo.InvariantCulture);
		
		// Melee Weapon 2
		weapon1 = weapons[3].Split(weapon_seperator);
		meleeDamageAmount2 = float.Parse(weapon1[0], CultureInfo.InvariantCulture);
		meleeAttackReloadTime2 = float.Parse(weapon1[1], CultureInfo.InvariantCulture);
	}
	
	// Use this for initialization
	protected override void Start ()
	{
		// Update Speed and Render Animation
		currentAction = Creep2DCurrentAction.Moving;
		// The Animator reads AnimState as the integer value of Creep2DCurrentAction, except during
		// attacks, which write the attack animation ids instead.
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = moingAnimationSpeed;
		
		// Setting Game Object Name
		gameObject.name = "Subboss_01_" + creepID;
		
		// Init Object Lists
		meleeChallangesReceived = new List<string>();
		// Both challenge lists must exist before any melee challenge arrives, because
		// MeleeChallengeReceived and MeleeAttackByGroundUnitStarted write to them without null
		// checks.
		unitsThatAreMeleeAttackingMe = new List<string>();
		
		// Class Lvele - Start
		base.Start();
		// Empties both sight circles after base.Start, so towers recorded by an earlier use of
		// this object are not reused.
		creepMeleeSightRange.ClearAll();
		creepRangeAttackSight.ClearAll();
		attackCount = 0;
		// The modulus used for the sound counter comes from the audio manager. It must be nonzero,
		// because it is the divisor in attackCount%frequentCount.
		frequentCount = AudioManager.current.frequent_Sickleside;
	}

	// Update is called once per frame
	protected override void FixedUpdate ()
	{
		if(isAlive)
		{
			// Runs in every living state, before the per-state logic.
			HandleInvincibility();
			
			if(currentAction == Creep2DCurrentAction.Moving)
			{
				// While the seeker has not answered, path is null and the creep does not move.
				if(path == null)
				{// didn't get a respomse from the seeker yet 
					return;
				}
				
				if(currentWaypoint >= path.vectorPath.Count)
				{
					return;
				}
				
				// Direction to the next waypoint, used for sprite facing and for choosing the walk
				// animation.
				Vector3 towerDir = (nextMovePoint - transform.position).normalized;
				
				Flip(towerDir);
				
				
				
				SelectWalkAnimation(towerDir);
				
				// Set the actual movement of the sprite
				Vector3 moveDistance = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				trans.position = moveDistance;
				
				// Change to the next waypoint if we past it (give a small area for this)
				if (Vector3.Distance (transform.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
				{
					currentWaypoint ++;
							
					// Check if we reached the end of the path
					if(currentWaypoint >= path.vectorPath.Count)
					{
						// Arriving at the end of the walking path skips the tower scan for that
						// tick.
						return;
					}
					
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
			
				// Look for a tower to attack
				LookForTowerToAttack();
			}
			else if(currentAction == Creep2DCurrentAction.Intercepting)
			{
				if(path == null)
				{// didn't get a respomse from the seeker yet 
					return;
				}
				
				if(currentWaypoint >= path.vectorPath.Count)
				{
					return;
				}
				
				Vector3 towerDir = (nextMovePoint - trans.position).normalized;
				
				Flip(towerDir);
				
				
				SelectWalkAnimation(towerDir);
				
				// Set the actual movement of the sprite
				Vector3 moveDistance = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				trans.position = moveDistance;
				
				// Change to the next waypoint if we past it (give a small area for this)
				if (Vector3.Distance (trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
				{
					currentWaypoint ++;
					// Check if we reached the end of the path
					if(currentWaypoint >= path.vectorPath.Count)
					{
						// In Intercepting, the end of the path is the melee slot the ground unit
						// granted, so melee begins there.
						ReachedMeleeFightPoint();
						return;
					}
								
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
			}
			else if(currentAction == Creep2DCurrentAction.Idle)
			{
				// While Idle the creep does not move. It only scans, which is how it follows up on
				// finished attacks.
				LookForTowerToAttack();
			}
		}
		else
		{
			if(currentAction == Creep2DCurrentAction.Dead)
			{
				// This is set first, so the death sequence runs exactly once.
				currentAction = Creep2DCurrentAction.DeadStateProcessed;				
				// Must run before CleanupBeforeDeath, which nulls lockedTargetMelee. That field is
				// still needed here to withdraw a challenge this creep made.
				CleanUpMeleeChallengeReceivedWhenDying();
				CleanupBeforeDeath();
				StartDeathSequence();
			}
			else if(currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed)
			{
				// Any other non-living state becomes Dead, so the cleanup branch above runs on the
				// next tick.
				currentAction = Creep2DCurrentAction.Dead;
			}
		}
	}
	
	/// <summary>
	/// Matches each sight collider's radius to its attack distance, so a tower enters the sight
	/// list exactly when it comes within reach.
	/// </summary>
	void SetCreepAttackRadius()
	{
		CircleCollider2D collider = creepMeleeSightRange.gameObject.GetComponent<CircleCollider2D>();
		collider.radius = meleeSightRange;
		
		collider = creepRangeAttackSight.gameObject.GetComponent<CircleCollider2D>();
		collider.radius = rangeAttackDistance;
	}
	
	/// <summary>
	/// Only reports the lock and this creep's weight to GameManager2D. Callers store the tower in
	/// lockedTargetMelee or lockedTargetRange themselves.
	/// </summary>
	protected override void SetLockedTarget(Tower2D newTower)
	{
		if(newTower != null)
		{
			GameManager2D.current.CreepLockedOnToTower(newTower.towerID, weight);
		}
	}
	
	protected void ResetLockedTarget(Tower2D lockedTw)
	{
		if(lockedTw != null)
		{
			GameManager2D.current.CreepLockedOffTower(lockedTw.towerID, weight);
		}
	}
	
	/// <summary>
	/// Releases both locks so that GameManager2D receives the matching lock-off before the base
	/// cleanup runs.
	/// </summary>
	public override void CleanupBeforeDeath ()
	{
		if(lockedTargetMelee != null)
		{
			meleeAttackLockOn = false;
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
		}
		if(lockedTargetRange != null)
		{
			rangeAttackLockOn = false;
			ResetLockedTarget(lockedTargetRange);
			lockedTargetRange = null;
		}
		base.CleanupBeforeDeath();
	}
	
	#region SKELETON_ANIMATION_EVENT
	/// <summary>
	/// Called from animation events. Ids 5/7 and 1/3 mark the end of an attack and start that
	/// weapon's reload. Id 11 launches the mortar, and ids 801, 821 and 822 spawn melee hit
	/// effects.
	/// </summary>
	public override void AnimationCompleted (int animID)
	{
		if(isAlive)
		{
			if(animID == 5 || animID == 7)// One handed melee
			{
				#region Timei Shit stuff
				if (animID == 7)
				{
					// Reload starts when the animation ends, not when the attack starts. With a
					// reload of 2 and an animation ending at t=10, that weapon is ready again
					// after t=12.
					nextMeleeAttackAvailableTime2 = Time.time + meleeAttackReloadTime2;
				}
				else if (animID == 5)
				{
					nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
				}
				#endregion

				// If the melee target is still alive and standing, the lock is kept, and the next
				// Idle scan attacks it again.
				if(DoTowerAliveCheck(lockedTargetMelee) && lockedTargetMelee.TowerNotMovingAndReady())
				{
					LookAtLockedTarget(lockedTargetMelee);
					
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = otherAnimationSpeed;
				}
				else
				{
					ResetLockedTarget(lockedTargetMelee);
					lockedTargetMelee = null;
					meleeAttackLockOn = false;
					
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = otherAnimationSpeed;
				}
			}
			else if(animID == 1 || animID == 3)// Range Animations
			{
				#region Timei Shit stuff
				if (animID == 3)
				{
					nextRangeAttackAvailableTime2 = Time.time + rangeAttackReloadTime2;
				}
				else if (animID == 1)
				{
					nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1;
				}
				#endregion
				
				// A range attack made while melee held the lock does not set rangeAttackLockOn, so
				// there is no range lock to check or release.
				if(rangeAttackLockOn)
				{
					if(DoTowerAliveCheck(lockedTargetRange) && lockedTargetRange.TowerNotMovingAndReady())
					{
						LookAtLockedTarget(lockedTargetRange);
						
						currentAction = Creep2DCurrentAction.Idle;
						anim.SetInteger("AnimState", (int)currentAction);
						anim.speed = otherAnimationSpeed;
					}
					else
					{
						ResetLockedTarget(lockedTargetRange);
						lockedTargetRange = null;
						rangeAttackLockOn = false;
						
						currentAction = Creep2DCurrentAction.Idle;
						anim.SetInteger("AnimState", (int)currentAction);
						anim.speed = otherAnimationSpeed;
					}
				}
				else
				{					
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = otherAnimationSpeed;
				}
			}
			else if(animID == 11)
			{
				// The mortar fires only if the target is still inside the range circle when the
				// animation reaches this event.
				if(tempRangeAttackTower != null && creepRangeAttackSight.TowerInRange(tempRangeAttackTower.towerID))
				{
					CreateRangeWeaponOutput(tempRangeAttackTower);
				}
			}
			else if(animID == 801)// melee_1
			{
				Vector3 location = Vector3.zero;
				
				// A negative Y direction means the sprite faces down, so the front anchor is used.
				// Otherwise the back anchor is used.
				if(currentMoveDirectionY < 0)// Down
				{
					location = melee_1_Front.position;
				}
				else
				{
					location = melee_1_Back.position;
				}
				
				ObjectPoolManager.CreatePooled(meleeHitReaction, location, Quaternion.identity);
			}
			else if(animID == 821)// melee_2_1
			{
				Vector3 location = Vector3.zero;
				
				if(currentMoveDirectionY < 0)// Down
				{
					location = melee_2_1_Front.position;
				}
				else
				{
					location = melee_2_1_Back.position;
				}
				
				ObjectPoolManager.CreatePooled(meleeHitReaction, location, Quaternion.identity);
			}
			else if(animID == 822)// melee_2_2
			{
				Vector3 location = Vector3.zero;
				
				if(currentMoveDirectionY < 0)// Down
				{
					location = melee_2_2_Front.position;
				}
				else
				{
					location = melee_2_2_Back.position;
				}
				
				ObjectPoolManager.CreatePooled(meleeHitReaction, location, Quaternion.identity);
			}
		}
	}
	#endregion
	
	/// <summary>
	/// Reuses the walk-direction logic to turn the sprite toward a tower without moving it.
	/// </summary>
	void LookAtLockedTarget(Tower2D tw)
	{
		Vector3 towerDir = (tw.GetTransform().position - trans.position).normalized;
		
		Flip(towerDir);
		SelectWalkAnimation(towerDir);
	}
	
	/// <summary>
	/// Resumes the path to movingFinalDestination only when there is no accepted challenge and no
	/// lock of either kind. In every case it delays the next scan.
	/// </summary>
	void GoBackToWalkFromReload()
	{
		UpdateLookForTowerToAttackTime();
		if(!meleeChallangeAccepted)
		{
			if(lockedTargetMelee == null && lockedTargetRange == null)
			{
				currentAction = Creep2DCurrentAction.Moving;
				anim.SetInteger("AnimState", (int)currentAction);
				anim.speed = otherAnimationSpeed;
				SeekerStartPath(trans.position, movingFinalDestination);
			}
		}
	}
	
	public override void TakeDamage (string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
		if(!invincible && isAlive)
		{
			AudioManager.current.AU_SubBossTakeDamage();
			// The defeat sounds and the Dead state are set here, but the actual cleanup happens
			// later in FixedUpdate.
			CalculateDamage(damageAmount, weapon);
			if(currentHealth <= 0.0f)
			{
				deathCauser = damageCauser;
				AudioManager.current.AU_SubBossDestroyed();
				isAlive = false;
				
				currentAction = Creep2DCurrentAction.Dead;
			}
		}
	}
	
	void UpdateLookForTowerToAttackTime()
	{
		// Random.Range with float arguments includes both ends, so the interval is 0.5 to 1.0
		// seconds.
		lookForTowerToAttackTime = Time.time + Random.Range(lookForTowerIntervalMin, lookForTowerIntervalMax);
	}
	
	/*
	 * MELEE_AND_RANGE_ATTACK
	 * 
	*/
	
	void ResetMeleeAttackTimes(int finishedAttack)
	{
		// Finishing attack 2 restarts both melee timers, and finishing attack 1 restarts only the
		// first.
		if(finishedAttack == 2)
		{
			nextMeleeAttackAvailableTime2 = Time.time + meleeAttackReloadTime2;
			nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
		}
		else if(finishedAttack == 1)
		{
			nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
		}
	}
	
	/// <summary>
	/// Same rule as for melee: finishing attack 2 restarts both range timers.
	/// </summary>
	void ResetRangeAttackTimes(int finishedAttack)
	{
		if(finishedAttack == 2)
		{
			nextRangeAttackAvailableTime2 = Time.time + rangeAttackReloadTime2;
			nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1;
		}
		else if(finishedAttack == 1)
		{
			nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1;
		}
	}
	
	// using same function incase need to add more requirement in future
	bool CheckMeleeAttackTimeAvailability ()
	{
		// When both melee weapons are ready, each is picked with a 50% chance. Otherwise the ready
		// one is picked, with 2 tried first. For example, at Time.time 10 with next1=8 and
		// next2=12, weapon 1 is chosen. The chosen damage is copied into meleeDamageAmount for
		// DoMeleeAttack.
		if(nextMeleeAttackAvailableTime1 < Time.time && nextMeleeAttackAvailableTime2 < Time.time)
		{
			if(Random.Range(0, 100) < 50)
			{
				meleeAttackTypeID = 2;
				meleeDamageAmount = meleeDamageAmount2;
				return true;
			}
			else
			{
				meleeAttackTypeID = 1;
				meleeDamageAmount = meleeDamageAmount1;
				return true;
			}
		}
		else if(nextMeleeAttackAvailableTime2 < Time.time)
		{
			meleeAttackTypeID = 2;
			meleeDamageAmount = meleeDamageAmount2;
			return true;
		}
		else if(nextMeleeAttackAvailableTime1 < Time.time)
		{
			meleeAttackTypeID = 1;
			meleeDamageAmount = meleeDamageAmount1;
			return true;
		}
		return false;
	}
	
	// using same function incase need to add more requirement in future
	bool CheckRangeAttackTimeAvailability ()
	{
		// With no range lock, either weapon may be chosen, using the same coin flip as melee.
		if(lockedTargetRange == null)
		{
			if(nextRangeAttackAvailableTime2 < Time.time && nextRangeAttackAvailableTime1 < Time.time)
			{
				if(Random.Range(0, 100) < 50)
				{
					rangeAttackTypeID = 2;
					rangeDamageAmount = rangeDamageAmount2;
					areaOfEffect = areaOfEffect2;
					return true;
				}
				else
				{
					rangeAttackTypeID = 1;
					rangeDamageAmount = rangeDamageAmount1;
					areaOfEffect = areaOfEffect1;
					return true;
				}
			}
			else if(nextRangeAttackAvailableTime2 < Time.time)
			{
				rangeAttackTypeID = 2;
				rangeDamageAmount = rangeDamageAmount2;
				areaOfEffect = areaOfEffect2;
				return true;
			}
			else if(nextRangeAttackAvailableTime1 < Time.time)
			{
				rangeAttackTypeID = 1;
				rangeDamageAmount = rangeDamageAmount1;
				areaOfEffect = areaOfEffect1;
				return true;
			}
		}
		else
		{
			// A fixed building or an air unit can only be hit by the mortar (type 1). If it is
			// reloading, no range attack happens.
			if(lockedTargetRange.towerType == Tower2D.TowerType.Fixed || lockedTargetRange.towerMovement == GameManager2D.UnitMovementType.Air)
			{
				if(nextRangeAttackAvailableTime1 < Time.time)
				{
					rangeAttackTypeID = 1;
					rangeDamageAmount = rangeDamageAmount1;
					areaOfEffect = areaOfEffect1;
					return true;
				}
			}
			else if(lockedTargetRange.towerType == Tower2D.TowerType.GroundUnit)
			{
				// A ground unit gets the splash first and falls back to the mortar. Any other
				// tower type returns false.
				if(nextRangeAttackAvailableTime2 < Time.time)
				{
					rangeAttackTypeID = 2;
					rangeDamageAmount = rangeDamageAmount2;
					areaOfEffect = areaOfEffect2;
					return true;
				}
				else if(nextRangeAttackAvailableTime1 < Time.time)
				{
					rangeAttackTypeID = 1;
					rangeDamageAmount = rangeDamageAmount1;
					areaOfEffect = areaOfEffect1;
					return true;
				}
			}
		}
		return false;
	}
	
	void LookForTowerToAttack ()
	{
		// Throttled. The timer is renewed before the frozen check, so a frozen creep also waits a
		// full interval before its next scan.
		if(lookForTowerToAttackTime < Time.time)
		{
			UpdateLookForTowerToAttackTime();
			
			if(isFrozen)
			{
				return;
			}
			
			AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);
			
			// Only scans while layer 0 is in a state tagged idle or walk, so a running attack
			// animation is never cut short.
			if(stateInfo.IsTag("tag_Idle") || stateInfo.IsTag("tag_Walk"))
			{
				bool gotMeleeTarget = false;
				bool gotRangeTarget = false;
				
				// Based on wither range/melee attack is availablle attack whichever attackable first
				if(CheckMeleeAttackTimeAvailability())
				{
					// After accepting a challenge, the creep does not search the melee circle. It
					// only fights a locked unit or one that reported attacking it.
					if(meleeChallangeAccepted) // LOGIC FOR MELEE FIGHTERS THAT HAS ALREADY ACCEPTED A MELEE CHALLANGE
					{
						// FIRST CHECK IF THERE IS ONE CALLED ALREADY
						if(lockedTargetMelee != null)
						{
							gotMeleeTarget = true;
							DoMeleeAttack();
						}
						else
						{
							// LOOK FOR A TOWER THAT IS CALLED FOR MELEE ATTACK
							gotMeleeTarget = GetUnitToAttackForAttackStartedList();
						}
					}
					else
					{
						if(lockedTargetMelee != null)
						{
							gotMeleeTarget = true;
							DoMeleeAttack();
						}
						
						else
						{
							// Look for creep inside melee range
							if(!lockedTargetRange)
							{
								Tower2D tw = creepMeleeSightRange.GetTowerInRange();
								if(tw != null)
								{
									gotMeleeTarget = true;
									ProcessTowerForMeleeAttack(tw);
								}
							}
						}
						
						
					}
				}
				
				// Range attack
				if(CheckRangeAttackTimeAvailability() && !gotMeleeTarget)
				{
					if(lockedTargetRange == null)
					{
						Tower2D tw = null;
						
						if(rangeAttackTypeID == 1)
						{
							// Candidates closer than 30% of the range are excluded. With range 5,
							// a tower must be at least 1.5 away. Among the rest, the one with the
							// largest GetMaximumBearableCreepWeight wins. Ties keep the earlier
							// entry, and if all weights are 0 or less, the first entry is used.
							List<Tower2D> list = creepRangeAttackSight.GetTowerInRangeArrayWithSafeDistance(rangeAttackDistance*0.3f);
							if(list.Count > 0)
							{
								int maxUnitPosition = 0;
								float maxWeight = 0;
								for(int i =0; i< list.Count; i++)
								{
									if(maxWeight < list[i].GetMaximumBearableCreepWeight())
									{
										maxUnitPosition = i;
										maxWeight = list[i].GetMaximumBearableCreepWeight();
									}
								}
								tw = list[maxUnitPosition];
							}
						}
						else if(rangeAttackTypeID == 2)
						{
							tw = creepRangeAttackSight.GetTowerInRangeByMovement(GameManager2D.UnitMovementType.Ground);
						}
						
						if(tw != null)
						{
							gotRangeTarget = true;
							ProcessTowerForRangeAttack(tw);
						}
					}
					else
					{
						ProcessLockedTowerForRangeAttack();
					}
				}
				
				// Reaching here still Idle means no attack began. Without a challenge or a lock,
				// the creep walks on toward its destination.
				if(currentAction == Creep2DCurrentAction.Idle)
				{
					if(!meleeChallangeAccepted)
					{
						if(lockedTargetMelee == null && lockedTargetRange == null)
						{
							currentAction = Creep2DCurrentAction.Moving;
							anim.SetInteger("AnimState", (int)currentAction);
							anim.speed = moingAnimationSpeed;
							SeekerStartPath(trans.position, movingFinalDestination);
						}
					}
				}
			}
		}
	}
	
	void ProcessTowerForMeleeAttack(Tower2D tw)
	{
		if(lockedTargetMelee == null)
		{
			// VALID/TOWER ALIVE CHECK SHOULD ONLY BE ENABLE HERE
			if(tw.IsAlive())
			{
				// Melee only targets living ground units that are standing ready and that
				// GameManager2D still allows to receive weight.
				if(GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw) && tw.TowerNotMovingAndReady() && tw.towerType == Tower2D.TowerType.GroundUnit)
				{
					Tower2DGroundUnit groundUnit = ((Component)tw).GetComponent<Tower2DGroundUnit>();
					
					Vector3 availableSlotPos = Vector3.zero;
					// The ground unit decides whether to accept. On acceptance, it writes the slot
					// position to walk to into availableSlotPos.
					if(groundUnit.MeleeChallengeReceived(creepID, this, ref availableSlotPos))
					{
						InterceptTowerForMeleeAttack(groundUnit, availableSlotPos);
					}
				}
			}
		}
	}
	
	void ProcessLockedTowerForRangeAttack()
	{
		if(lockedTargetRange != null && lockedTargetRange.IsAlive())
		{
			if(lockedTargetRange.towerType == Tower2D.TowerType.Fixed)
			{// HANDLE BASE BUILDINGS
				
				if(creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackAndLeave)
				{
					// For a building with AttackAndLeave, each scan rolls 0 to 99. Values below
					// attackStopAndMoveonProbability keep attacking, and the rest release the lock
					// and walk on.
					int a = UnityEngine.Random.Range(0,100);
					if(a < attackStopAndMoveonProbability)
					{
						RangeAttackTower(lockedTargetRange);
					}
					else
					{
						ResetLockedTarget(lockedTargetRange);
						rangeAttackLockOn=false;
						lockedTargetRange = null;
						// CONTINUE WITH NORMAL PATROLING AGAIN
						GoBackToWalkFromReload();
					}
				}
				else
				{
					RangeAttackTower(lockedTargetRange);
				}
			}
			else
			{// HANDLE AIR AND GROUND UNITS
				
				// check in safe range
				if(Vector3.Distance(trans.position, lockedTargetRange.GetTransform().position) < (rangeAttackDistance*0.3f))
				{
					ResetLockedTarget(lockedTargetRange);
					rangeAttackLockOn = false;
					lockedTargetRange = null;
					
					// CONTINUE WITH NORMAL PATROLING AGAIN
					GoBackToWalkFromReload();
				}
				else
				{
					RangeAttackTower(lockedTargetRange);
				}
			}
		}
		else
		{
			ResetLockedTarget(lockedTargetRange);
			rangeAttackLockOn = false;
			lockedTargetRange = null;
			GoBackToWalkFromReload();
		}
	}
	
	void ProcessTowerForRangeAttack(Tower2D tw)
	{
		if(tw.IsAlive())
		{
			if(GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw))
			{
				if(tw.towerType == Tower2D.TowerType.Fixed)
				{// HANDLE BASE BUILDINGS
					if(creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackAndLeave)
					{
						int a = UnityEngine.Random.Range(0,100);
						// A new building is attacked only if the roll is below
						// decideToAttackProbability. Under any other behavior it is always
						// attacked.
						if(a <decideToAttackProbability)
						{
							// While a melee lock is held, the range attack goes ahead without
							// taking a second lock, so this creep's weight is not reported twice.
							if(!meleeAttackLockOn)
							{
								SetLockedTarget(tw);
								lockedTargetRange = tw;
							
								rangeAttackLockOn = true;
								RangeAttackTower(tw);
							}
							else
							{
								RangeAttackTower(tw);
							}
						}
					}
					else
					{
						if(!meleeAttackLockOn)
						{
							SetLockedTarget(tw);
							lockedTargetRange = tw;
						
							rangeAttackLockOn = true;
							RangeAttackTower(tw);
						}
						else
						{
							RangeAttackTower(tw);
						}
					}
				}
				else
				{// HANDLE GROUND UNITS
					
					// check in safe range
					if(tw.towerType == Tower2D.TowerType.GroundUnit && Vector3.Distance(trans.position, tw.GetTransform().position) >= (rangeAttackDistance*0.3f))
					{
						if(!meleeAttackLockOn)
						{
							SetLockedTarget(tw);
							lockedTargetRange = tw;
						
							rangeAttackLockOn = true;
							RangeAttackTower(tw);
						}
						else
						{
							RangeAttackTower(tw);
						}
					}
				}
			}
		}
	}
	
	void RangeAttackTower(Tower2D tw)
	{
		if(DoTowerAliveCheck(tw) && CheckDistanceToLockedTowerWithInAttackRange(tw))
		{
			DoRangeAttack(tw);
		}
		else if(rangeAttackLockOn)
		{
			// Reset Locked Tower
			ResetLockedTarget(lockedTargetRange);
			rangeAttackLockOn = false;
			lockedTargetRange = null;
		}
	}
	
	void DoRangeAttack(Tower2D tw)
	{
		LookAtLockedTarget(tw);
			
		currentAction = Creep2DCurrentAction.Attacking;
		// The Animator gets the attack animation id rather than an action value, plus AttackType
		// to pick between the two ranged clips.
		anim.SetInteger("AnimState", RANGE_ATTACK_ANIM_ID);
		anim.SetInteger("AttackType", rangeAttackTypeID);
		anim.speed = otherAnimationSpeed;
		
		// Delegate the actual attack logic to animation event
		tempRangeAttackTower = tw;
		// The splash is spawned on the target at once. The mortar (type 1) waits for animation
		// event 11, which uses tempRangeAttackTower.
		if(rangeAttackTypeID == 2)
		{
			CreepSubboss01SplashApplicator splashApplicator = ObjectPoolManager.CreatePooled(splashBurnApplicator, tw.GetPointInsideTower(), Quaternion.identity).GetComponent<CreepSubboss01SplashApplicator>();
			splashApplicator.Init(rangeDamageAmount2, areaOfEffect2, splashDamageTime2, creepID, trans.position);
			AudioManager.current.AU_Sickleside_RangedLite();
			// With frequentCount 4, the extra sound plays on attacks 0, 4, 8 and so on, counting
			// melee and range together.
			if(attackCount%frequentCount == 0)
			{
				AudioManager.current.AU_Sickleside();
			}
			attackCount++;
		}
	}
	
	void CreateRangeWeaponOutput(Tower2D tw)
	{
		Vector3 location = Vector3.zero;
		if(currentMoveDirectionY < 0)
		{
			location = rangeAttack1_front.position;
		}
		else
		{
			location = ragneAttack1_back.position;
		}
		
		CreepMortar projectile = ObjectPoolManager.CreatePooled(rangeAttack1BulletPrefab, location, Quaternion.identity).GetComponent<CreepMortar>();
		// Damage and area come from the values copied by the latest
		// CheckRangeAttackTimeAvailability.
		projectile.Init(tw.GetPointInsideTower(), rangeDamageAmount, areaOfEffect, creepID);
		AudioManager.current.AU_Sickleside_RangedHeavy();
		if(attackCount%frequentCount == 0)
		{
			AudioManager.current.AU_Sickleside();
		}
		attackCount++;
	}
	
	protected bool CheckDistanceToLockedTowerWithInAttackRange(Tower2D tw)
	{
		// A strict less-than, so a tower exactly at rangeAttackDistance is out of range.
		return Vector3.Distance(trans.position, tw.GetTransform().position) < rangeAttackDistance;
	}
	
	void InterceptTowerForMeleeAttack(Tower2DGroundUnit groundUnit, Vector3 availableSlotPos)
	{
		// The action becomes Intercepting while the Animator plays the walk state. FixedUpdate
		// uses Intercepting to go to ReachedMeleeFightPoint at the end of the path.
		currentAction = Creep2DCurrentAction.Intercepting;
		
		SetLockedTarget((Tower2D)groundUnit);
		lockedTargetMelee = groundUnit;
		meleeAttackLockOn = true;
		
		anim.SetInteger("AnimState", (int)Creep2DCurrentAction.Moving);
		anim.speed = moingAnimationSpeed;
		
		// Clears the old path, so FixedUpdate holds still until the seeker returns the route to
		// the slot.
		path = null;
		SeekerStartPath(trans.position, availableSlotPos);
	}
	
	void ReachedMeleeFightPoint()
	{
		if(lockedTargetMelee != null)
		{
			((Component)lockedTargetMelee).GetComponent<Tower2DGroundUnit>().MeleeAttackByCreepStarted(creepID);
			
			// Idle lets the next scan call DoMeleeAttack on the locked unit.
			currentAction = Creep2DCurrentAction.Idle;
			anim.SetInteger("AnimState", (int)currentAction);
			anim.speed = otherAnimationSpeed;
		}
		else
		{
			GoBackToWalkFromReload();
		}
	}
	
	void DoMeleeAttack()
	{
		if(DoTowerAliveCheck(lockedTargetMelee))
		{
			LookAtLockedTarget(lockedTargetMelee);
			
			// ATTACK AND PROCESS DAMAGE
			lockedTargetMelee.TakeDamage(creepID, meleeDamageAmount, GameManager2D.UsedWeapon.Melee);// And process the damage
			
			currentAction = Creep2DCurrentAction.Attacking;
			
			if(meleeAttackTypeID == 1)
			{
				AudioManager.current.AU_Sickleside_MeleeLite();
			}
			if(meleeAttackTypeID == 2)
			{
				AudioManager.current.AU_Sickleside_MeleeHeavy();
			}
			
			anim.SetInteger("AnimState", MELEE_ATTACK_ANIM_ID);
			anim.SetInteger("AttackType", meleeAttackTypeID);
			anim.speed = otherAnimationSpeed;
			if(attackCount%frequentCount == 0)
			{
				AudioManager.current.AU_Sickleside();
			}
			attackCount++;
		}
		else
		{
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
			
			// So next time we can look for another unit and attack it
			meleeAttackLockOn = false;
		}
	}
	
	public override bool MeleeChallengeReceived(string towerID, RigBase2D rig)
	{
		// A challenge is refused while this creep is walking to its own melee slot.
		if(currentAction == Creep2DCurrentAction.Intercepting)
		{
			return false;
		}
		
		// Added without a duplicate check. The same tower id can appear more than once.
		meleeChallangesReceived.Add(towerID);
		meleeChallangeAccepted = true;
		
		// A walking creep stops and turns to face the challenger. A creep that is attacking keeps
		// its current action.
		if(currentAction == Creep2DCurrentAction.Moving)
		{
			currentAction = Creep2DCurrentAction.Idle;
		
			Vector3 towerDir = (rig.GetTransform().position - trans.position).normalized;
			Flip(towerDir);
		
			anim.SetInteger("AnimState", (int)currentAction);
			anim.speed = otherAnimationSpeed;
		}
		
		return true;
	}
	
	protected override void CleanUpMeleeChallengeReceivedWhenDying()
	{
		if(lockedTargetMelee != null)
		{
			// A challenge is withdrawn only from a locked unit that did not challenge this creep,
			// meaning one this creep challenged itself.
			if(!meleeChallangesReceived.Contains(lockedTargetMelee.towerID))
			{
				((Component)lockedTargetMelee).GetComponent<Tower2DGroundUnit>().MeleeChallengerWithdrawChallenge(creepID);
				ResetLockedTarget(lockedTargetMelee);
				lockedTargetMelee = null;
			}
		}
		
		if(meleeChallangesReceived.Count > 0)
		{
			meleeChallangeAccepted = false;
			
			// Every challenger that is still alive is told that its opponent died.
			for(int i =0; i < meleeChallangesReceived.Count; i++)
			{
				Tower2D tw = GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
				
				if(tw != null && tw.IsAlive())
				{
					((Component)tw).GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
				}
			}
		}
	}
	
	/// <summary>
	/// Removes the tower from both lists and drops it as the melee target. The accepted flag clears
	/// once no challengers remain.
	/// </summary>
	public override void MeleeChallengerWithdrawChallenge (string towerID)
	{
		if(meleeChallangesReceived.Contains(towerID))
		{
			meleeChallangesReceived.Remove(towerID);
			
			if(meleeChallangesReceived.Count == 0)
			{
				meleeChallangeAccepted = false;
			}
		}
		
		if(unitsThatAreMeleeAttackingMe.Contains(towerID))
		{
			unitsThatAreMeleeAttackingMe.Remove(towerID);
		}
		
		if(lockedTargetMelee != null)
		{
			if(lockedTargetMelee.towerID.Equals(towerID))
			{
				ResetLockedTarget(lockedTargetMelee);
				lockedTargetMelee = null;
			}
		}
	}
	
	public override void MeleeAttackByGroundUnitStarted (string towerID)
	{
		if(!unitsThatAreMeleeAttackingMe.Contains(towerID))
		{
			unitsThatAreMeleeAttackingMe.Add(towerID);
		}
	}
	
	bool GetUnitToAttackForAttackStartedList()
	{
		if(unitsThatAreMeleeAttackingMe.Count > 0)
		{
			// Picks a random attacker. The integer Random.Range excludes the upper bound, so the
			// index is always valid.
			Tower2D tw = GameManager2D.current.GetTowerByID(unitsThatAreMeleeAttackingMe[Random.Range(0, unitsThatAreMeleeAttackingMe.Count)]);
			SetLockedTarget(tw);
			lockedTargetMelee = tw;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Doubles the stored weapon stats. Melee and mortar values take effect on the next
	/// availability check, which copies them, and each further call doubles them again.
	/// </summary>
	public override void BaseBattleDoubleDamage ()
	{
		meleeDamageAmount1 = meleeDamageAmount1 * 2;
		meleeDamageAmount2 = meleeDamageAmount2 * 2;
		rangeDamageAmount1 = rangeDamageAmount1 * 2;
		rangeDamageAmount2 = rangeDamageAmount2 * 2;
		base.BaseBattleDoubleDamage();
	}
	
	public override
    void OnDestroy ()
	{
		// Drops the inspector and target references before the base teardown runs.
		creepMeleeSightRange = null;
		creepRangeAttackSight = null;
		
		if(unitsThatAreMeleeAttackingMe != null)
		{
			unitsThatAreMeleeAttackingMe.Clear();
			unitsThatAreMeleeAttackingMe = null;
		}
		
		lockedTargetMelee = null;
		lockedTargetRange = null;
		
		tempRangeAttackTower = null;
		
		ragneAttack1_back = null;
		rangeAttack1_front = null;
		rangeAttack1BulletPrefab = null;
		
		splashBurnApplicator = null;
		
		meleeHitReaction = null;
		
		melee_1_Front = null;
		melee_1_Back = null;
		
		melee_2_1_Front = null;
		melee_2_1_Back = null;
		
		melee_2_2_Front = null;
		melee_2_2_Back = null;
		
		base.OnDestroy();
	}
	
}
