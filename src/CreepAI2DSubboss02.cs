/*
 * Drives a boss-type creep that walks an A* path toward its final destination while regenerating
 * health, and stops to fight towers with two melee and two ranged attacks. FixedUpdate runs a
 * state machine on currentAction: Moving and Intercepting follow path waypoints, while Moving and
 * Idle call LookForTowerToAttack, which picks an attack whose cooldown has expired and locks a
 * target. The animator then calls back into AnimationCompleted, which starts the cooldown, keeps
 * or drops the lock, and returns to Idle so the next scan can resume walking. Melee fights are
 * negotiated with ground units through challenge calls in both directions, tracked in two
 * string-ID lists. Death is handled in FixedUpdate rather than in TakeDamage, so that lock and
 * challenge cleanup runs once, in a fixed order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using Pathfinding;

public class CreepAI2DSubboss02 : CreepAI2DMoving {
	
	/// <summary>
	/// Trigger-area helpers whose CircleCollider2D radii are set in SetCreepAttackRadius; melee
	/// sight finds ground units to challenge, and range sight finds towers to shoot.
	/// </summary>
	public CreepAttackRange creepMeleeSightRange;
	public CreepAttackRange creepRangeAttackSight;
	
	private const float lookForTowerIntervalMin = 0.5f;
	private const float lookForTowerIntervalMax = 1f;
	/// <summary>
	/// Time.time after which LookForTowerToAttack may scan again; it is pushed 0.5 to 1 seconds
	/// ahead after each scan, so scans do not run every physics step.
	/// </summary>
	private float lookForTowerToAttackTime = 0f;
	
	/// <summary>
	/// Values written to the animator's "AnimState" parameter while attacking; "AttackType" then
	/// selects variant 1 or 2 within that state.
	/// </summary>
	private const int MELEE_ATTACK_ANIM_ID = 3;
	private const int RANGE_ATTACK_ANIM_ID = 2;
	
	private float unitsMeleeAttackReach = 0.5f;
	
	/// <summary>
	/// IDs of ground units that reported starting a melee attack on this creep;
	/// GetUnitToAttackForAttackStartedList picks a retaliation target from it.
	/// </summary>
	private List<string> unitsThatAreMeleeAttackingMe;

	/// <summary>
	/// Current melee and range targets. Each non-null value was registered with GameManager2D
	/// through SetLockedTarget and must be released through ResetLockedTarget before it is cleared.
	/// </summary>
	private Tower2D lockedTargetMelee = null;
	private Tower2D lockedTargetRange = null;
	private Tower2D tempRangeAttackTower = null;
	
	/// <summary>
	/// Set when lockedTargetRange was locked by ProcessTowerForRangeAttack; RangeAttackTower and
	/// AnimationCompleted release the range lock only while this is true.
	/// </summary>
	private bool rangeAttackLockOn = false;
	private bool meleeAttackLockOn = false;
	
	private const float healthRegenInterval = 0.2f;
	
	/// <summary>
	/// Chosen variant of the next melee or range attack; set by the Check...TimeAvailability
	/// methods and read by DoMeleeAttack, DoRangeAttack and LookForTowerToAttack.
	/// </summary>
	private int meleeAttackTypeID = 1;
	private int rangeAttackTypeID = 2;


	public Transform ragneAttack1_back;
	public Transform rangeAttack1_front;
	public GameObject rangeAttack1BulletPrefab;
	public GameObject splashBurnApplicator;

	/// <summary>
	/// Stats parsed from otherParameters in ProcessOtherParameters; suffix 1 or 2 names the attack
	/// variant.
	/// </summary>
	private float rangeDamageAmount1 = 0f;
	private float rangeAttackReloadTime1 = 0f;
	private float areaOfEffect1 = 0f;

	private float splashDamageSlowPercentage2 = 0f;
	private float rangeAttackReloadTime2 = 0f;
	private float areaOfEffect2 = 0f;
	private float splashDamageTime2 = 0f;

	private float meleeDamageAmount1 = 0f;
	private float meleeAttackReloadTime1 = 0f;

	private float meleeDamageAmount2 = 0f;
	private float meleeAttackReloadTime2 = 0f;

	/// <summary>
	/// Cooldown deadlines in Time.time; an attack is available only when its deadline is strictly
	/// less than the current time.
	/// </summary>
	private float nextMeleeAttackAvailableTime1 = 0f;
	private float nextMeleeAttackAvailableTime2 = 0f;
	private float nextRangeAttackAvailableTime1 = 0f;
	private float nextRangeAttackAvailableTime2 = 0f;
	
	private float healthRegenPercentage = 0f;
	private float healthRegenTimer = 0f;
	
	public GameObject meleeHitReaction;
	public Transform melee_1_1_Front;
	public Transform melee_1_1_Back;
	public Transform melee_1_2_Front;
	public Transform melee_1_2_Back;
	public Transform melee_1_3_Front;
	public Transform melee_1_3_Back;
	public Transform melee_2_Front;
	public Transform melee_2_Back;

	/// <summary>
	/// Counts attacks of any kind; every frequentCount-th attack, starting with the first, also
	/// plays AU_Terrorcloud. With frequentCount 4 this happens on attacks 0, 4, 8 and so on.
	/// </summary>
	protected int attackCount = 0;
	protected int frequentCount = 4;

	/// <summary>
	/// Order matters: the base call sets shared fields, the parameters and seeker are prepared, the
	/// sight radii are applied, and only then is the first path requested from the current
	/// position.
	/// </summary>
	public override void DoInitWithPosition (Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId) {
		
		base.DoInitWithPosition (targetPosition, exitPoint, idForCreep, creepMakerId);
		
		ProcessOtherParameters ();
		
		InitPathFinding ();
		
		SetCreepAttackRadius ();
		
		SeekerStartPath(trans.position, movingFinalDestination);
	}
	
	/// <summary>
	/// Parses otherParameters as five '|'-separated groups of ','-separated floats: regen; range-1
	/// damage, reload, area; range-2 slow, duration, reload, area; melee-1 damage, reload; melee-2
	/// damage, reload. Example "0.02|10,2,1.5|30,3,5,2|20,1.5|35,3" gives regen 0.02 and
	/// rangeDamageAmount1 10. A missing group or field throws IndexOutOfRangeException, and a
	/// non-numeric field throws FormatException. Extra fields are ignored.
	/// </summary>
	private void ProcessOtherParameters () {
		char[] splitter = {'|'};
		char[] splitter_level = {','};
		string[] parameterLists = otherParameters.Split (splitter);
		
		string[] attributes = parameterLists[0].Split(splitter_level);
		// float.Parse uses the invariant culture, so otherParameters must use '.' as the decimal
		// separator. A ',' decimal separator would also clash with splitter_level.
		healthRegenPercentage = float.Parse(attributes[0], CultureInfo.InvariantCulture);
		
		attributes = parameterLists[1].Split(splitter_level);
		rangeDamageAmount1 = float.Parse(attributes[0], CultureInfo.InvariantCulture);
		rangeAttackReloadTime1 = float.Parse(attributes[1], CultureInfo.InvariantCulture);
		areaOfEffect1 = float.Parse(attributes[2], CultureInfo.InvariantCulture);
		
		attributes = parameterLists[2].Split(splitter_level);
		splashDamageSlowPercentage2 = float.Parse(attributes[0], CultureInfo.InvariantCulture);
		splashDamageTime2 = float.Parse(attributes[1], CultureInfo.InvariantCulture);
		rangeAttackReloadTime2 = float.Parse(attributes[2], CultureInfo.InvariantCulture);
		areaOfEffect2 = float.Parse(attributes[3], CultureInfo.InvariantCulture);
		
		attributes = parameterLists[3].Split(splitter_level);
		meleeDamageAmount1 = float.Parse(attributes[0], CultureInfo.InvariantCulture);
		meleeAttackReloadTime1 = float.Parse(attributes[1], CultureInfo.InvariantCulture);
		
		attributes = parameterLists[4].Split(splitter_level);
		meleeDamageAmount2 = float.Parse(attributes[0], CultureInfo.InvariantCulture);
		meleeAttackReloadTime2 = float.Parse(attributes[1], CultureInfo.InvariantCulture);
	}
	
	/// <summary>
	/// Creates both challenge lists before base.Start, so they exist before anything else can
	/// report a challenge. The sight helpers are cleared afterwards so that no towers remain
	/// recorded from a previous pooled use.
	/// </summary>
	protected override void Start () {
		
		currentAction = Creep2DCurrentAction.Moving;
		anim.SetInteger ("AnimState", (int)currentAction);
		anim.speed = moingAnimationSpeed;
		this.gameObject.name = "Subboss_02_" + creepID;
		meleeChallangesReceived = new List<string>();
		unitsThatAreMeleeAttackingMe = new List<string>();
		
		base.Start ();
		
		creepMeleeSightRange.ClearAll ();
		creepRangeAttackSight.ClearAll ();

		attackCount = 0;
		// A frequentCount read here from AudioManager replaces the default of 4 set in the field
		// initializer.
		frequentCount = AudioManager.current.frequent_Terrorcloud;
	}
	
	/// <summary>
	/// Accumulates the step time and applies regeneration only when more than healthRegenInterval
	/// has built up, then resets the timer to zero. Health is clamped to baseHealth and the bar is
	/// refreshed. Nothing happens while invincible.
	/// </summary>
	private void RegenerateHealth (float deltaTime) {
		if (!invincible) {
			healthRegenTimer += deltaTime;
			if (healthRegenTimer > healthRegenInterval) {
				healthRegenTimer = 0;
				currentHealth += (baseHealth * healthRegenPercentage * deltaTime);
				if (currentHealth > baseHealth) {
					currentHealth = baseHealth;	
				}
				UpdateHealthBar ();
			}
		}
	}
	
	/// <summary>
	/// Per-physics-step state machine. Regeneration runs only while Moving or Intercepting, not
	/// while Idle or Attacking. Attacking has no branch here; it ends only through
	/// AnimationCompleted.
	/// </summary>
	protected override void FixedUpdate () {
		
		if (isAlive) {
			
			HandleInvincibility ();
			
			if (currentAction == Creep2DCurrentAction.Moving) {
				
				RegenerateHealth (Time.fixedDeltaTime);
				
				// A null path means a path request is still pending (InterceptTowerForMeleeAttack
				// nulls it on purpose), so the creep stands still until the seeker delivers one.
				if(path == null) return;
				
				if(currentWaypoint >= path.vectorPath.Count) return;
				
				Vector3 towardVevtor = (nextMovePoint - this.transform.position).normalized;
				
				Flip (towardVevtor);
				
				SelectWalkAnimation (towardVevtor);
				
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				// Once within distanceToChangeToNextPathPoint of the waypoint, the creep advances
				// to the next one. At the final waypoint it simply stops following, with no
				// arrival handling while Moving.
				if(Vector3.Distance (this.transform.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
					currentWaypoint++;
					
					if(currentWaypoint >= path.vectorPath.Count) return;
					
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
				
				// Scans after moving, so a target found this step interrupts the walk from the new
				// position.
				LookForTowerToAttack ();
				
			} else if (currentAction == Creep2DCurrentAction.Intercepting) {
				
				RegenerateHealth (Time.fixedDeltaTime);
				
				if(path == null) return;
				
				if(currentWaypoint >= path.vectorPath.Count) return;
				
				Vector3 towardVevtor = (nextMovePoint - trans.position).normalized;
				
				Flip (towardVevtor);
				
				SelectWalkAnimation (towardVevtor);
				
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				if(Vector3.Distance (trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
					currentWaypoint++;
					
					// Arriving at the last waypoint of an intercept path means the creep stands at
					// the fight slot the ground unit gave it, so the melee engagement begins.
					if(currentWaypoint >= path.vectorPath.Count) {
						ReachedMeleeFightPoint ();
						return;
					}
					
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
				
			} else if (currentAction == Creep2DCurrentAction.Idle) {
				
				LookForTowerToAttack();
				
			}
			
		} else {
			// Death takes two steps. Any non-dead action is first forced to Dead, and the next
			// step moves Dead to DeadStateProcessed so the cleanup below runs exactly once.
			if (currentAction == Creep2DCurrentAction.Dead) {
				currentAction = Creep2DCurrentAction.DeadStateProcessed;
				
				// Must run before CleanupBeforeDeath, which nulls lockedTargetMelee; the challenge
				// withdrawal needs that reference to notify the target.
				CleanUpMeleeChallengeReceivedWhenDying ();
				
				CleanupBeforeDeath();
				
				StartDeathSequence ();
				
			} else if (currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed) {
				currentAction = Creep2DCurrentAction.Dead;
			}
		}

	}
	
	/// <summary>
	/// Uses meleeSightRange and rangeAttackDistance, which must already be set when
	/// DoInitWithPosition calls this. Both sight objects need a CircleCollider2D.
	/// </summary>
	private void SetCreepAttackRadius () {
		CircleCollider2D cirlceCollider = creepMeleeSightRange.gameObject.GetComponent<CircleCollider2D>();
		cirlceCollider.radius = meleeSightRange;
		
		cirlceCollider = creepRangeAttackSight.gameObject.GetComponent<CircleCollider2D>();
		cirlceCollider.radius = rangeAttackDistance;
	}

	/// <summary>
	/// Reports this creep's weight against the tower to GameManager2D. A null tower is ignored.
	/// </summary>
	protected override void SetLockedTarget (Tower2D newTower) {
		if (newTower != null) {
			GameManager2D.current.CreepLockedOnToTower (newTower.towerID, weight);
		}
	}
	
	/// <summary>
	/// Counterpart of SetLockedTarget; reports the same weight off the tower. A null tower is
	/// ignored, so callers can pass an already-empty lock.
	/// </summary>
	protected void ResetLockedTarget (Tower2D lockedTw) {
		if (lockedTw != null) {
			GameManager2D.current.CreepLockedOffTower (lockedTw.towerID, weight);
		}
	}
	
	/// <summary>
	/// Releases both locks with GameManager2D before the base cleanup, so no tower keeps this dying
	/// creep's weight.
	/// </summary>
	public override void CleanupBeforeDeath () {
		
		if (lockedTargetMelee != null) {
			meleeAttackLockOn = false;
			ResetLockedTarget (lockedTargetMelee);
			lockedTargetMelee = null;
		}
		
		if (lockedTargetRange != null) {
			rangeAttackLockOn = false;
			ResetLockedTarget (lockedTargetRange);
			lockedTargetRange = null;
		}
		
		base.CleanupBeforeDeath ();
	}
	
	/// <summary>
	/// Animation events. Ids 5 and 7 end melee variants 1 and 2, ids 1 and 3 end range variants 1
	/// and 2, and 802 and 811 to 813 spawn a melee hit effect. After an attack the cooldown starts
	/// at completion time, not at launch. The lock is kept only if the target is still valid, and
	/// the creep always returns to Idle so the next scan decides what to do.
	/// </summary>
	public override void AnimationCompleted (int animID) {
		
		if (isAlive) {
			
			if (animID == 5 || animID == 7) {
				if (animID == 7) {
					nextMeleeAttackAvailableTime2 = Time.time + meleeAttackReloadTime2;
				} else if (animID == 5) {
					nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
				}
				
				if (DoTowerAliveCheck (lockedTargetMelee) && lockedTargetMelee.TowerNotMovingAndReady ()) {
					
					LookAtLockedTarget (lockedTargetMelee);
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = otherAnimationSpeed;
					
				} else {
					
					ResetLockedTarget (lockedTargetMelee);
					lockedTargetMelee = null;
					meleeAttackLockOn = false;
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = otherAnimationSpeed;
				}
				
			} else if (animID == 1 || animID == 3) {
				if (animID == 3) {
					nextRangeAttackAvailableTime2 = Time.time + rangeAttackReloadTime2;
				} else if (animID == 1) {
					nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1;
				}
				
				// Range attacks launched without rangeAttackLockOn (because a melee lock was
				// active) end by returning to Idle, leaving any lock untouched.
				if (rangeAttackLockOn) {
					// Unlike melee, the range lock is also dropped once the target leaves the
					// range sight area.
					if (DoTowerAliveCheck (lockedTargetRange) && lockedTargetRange.TowerNotMovingAndReady () && creepRangeAttackSight.TowerInRange (lockedTargetRange.towerID)) {
						
						LookAtLockedTarget (lockedTargetRange);
						currentAction = Creep2DCurrentAction.Idle;
						anim.SetInteger("AnimState", (int)currentAction);
						anim.speed = otherAnimationSpeed;
						
					} else {
						
						ResetLockedTarget (lockedTargetRange);
						lockedTargetRange = null;
						rangeAttackLockOn = false;
						currentAction = Creep2DCurrentAction.Idle;
						anim.SetInteger("AnimState", (int)currentAction);
						anim.speed = otherAnimationSpeed;
						
					}
				} else {
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = otherAnimationSpeed;
				}
			}  else if (animID == 802) {
				// Hit effects spawn at the front transform when currentMoveDirectionY is negative
				// and at the back transform otherwise, matching the facing chosen by the walk
				// animation.
				Vector3 hitReactionPos = Vector3.zero;
				if (currentMoveDirectionY < 0) {
					hitReactionPos = melee_2_Front.position;
				} else {
					hitReactionPos = melee_2_Back.position;
				}
				ObjectPoolManager.CreatePooled (meleeHitReaction, hitReactionPos, Quaternion.identity);
				
			} else if (animID == 811) {
				Vector3 hitReactionPos = Vector3.zero;
				if (currentMoveDirectionY < 0) {
					hitReactionPos = melee_1_1_Front.position;
				} else {
					hitReactionPos = melee_1_1_Back.position;
				}
				ObjectPoolManager.CreatePooled (meleeHitReaction, hitReactionPos, Quaternion.identity);
				
			} else if (animID == 812) {
				Vector3 hitReactionPos = Vector3.zero;
				if (currentMoveDirectionY < 0) {
					hitReactionPos = melee_1_2_Front.position;
				} else {
					hitReactionPos = melee_1_2_Back.position;
				}
				ObjectPoolManager.CreatePooled (meleeHitReaction, hitReactionPos, Quaternion.identity);
				
			} else if (animID == 813) {
				Vector3 hitReactionPos = Vector3.zero;
				if (currentMoveDirectionY < 0) {
					hitReactionPos = melee_1_3_Front.position;
				} else {
					hitReactionPos = melee_1_3_Back.position;
				}
				ObjectPoolManager.CreatePooled (meleeHitReaction, hitReactionPos, Quaternion.identity);
				
			}
		}
		
	}
	
	/// <summary>
	/// Turns sprite and walk animation toward the tower without moving; tw must not be null.
	/// </summary>
	private void LookAtLockedTarget (Tower2D tw) {
		Vector3 towardVevtor = (tw.GetTransform().position - trans.position).normalized;
		Flip (towardVevtor);
		SelectWalkAnimation (towardVevtor);
	}
	
	/// <summary>
	/// Reschedules the next scan. The creep resumes walking only when no melee challenge is
	/// accepted and neither target is locked; otherwise it stays in its current state.
	/// </summary>
	private void GoBackToWalkFromReload () {
		
		UpdateLookForTowerToAttackTime ();
		
		if (meleeChallangeAccepted) {
			
		} else {
			
			if (lockedTargetMelee == null && lockedTargetRange == null) {
				currentAction = Creep2DCurrentAction.Moving;
				anim.SetInteger("AnimState", (int)currentAction);
				anim.speed = otherAnimationSpeed;
				
				SeekerStartPath(trans.position, movingFinalDestination);
			}
			
		}
		
	}

	/// <summary>
	/// Ignored while invincible or already dead. A lethal hit only marks the creep Dead; the actual
	/// cleanup runs in the next FixedUpdate.
	/// </summary>
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon) {
		
		if (invincible || !isAlive) {
			return;
		}
		
		AudioManager.current.AU_SubBossTakeDamage ();
		
		CalculateDamage(damageAmount, weapon);
		
		if (currentHealth <= 0) {
			deathCauser = damageCauser;
			AudioManager.current.AU_SubBossDestroyed ();
			isAlive = false;
			currentAction = Creep2DCurrentAction.Dead;
		}
		
	}
	
	private void UpdateLookForTowerToAttackTime () {
		// Random.Range with float bounds is inclusive, so the next scan comes 0.5 to 1.0 seconds
		// from now.
		lookForTowerToAttackTime = Time.time + UnityEngine.Random.Range(lookForTowerIntervalMin, lookForTowerIntervalMax);
	}
	
	/// <summary>
	/// Finishing variant 2 restarts both melee cooldowns, while variant 1 restarts only its own.
	/// </summary>
	private void ResetMeleeAttackTimes (int finishedAttack) {
		
		switch (finishedAttack) {
			
		case 2:
			nextMeleeAttackAvailableTime2 = Time.time + meleeAttackReloadTime2;
			nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
			break;
			
		case 1:
			nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
			break;
		}
	}
	
	/// <summary>
	/// When both variants are ready, each has a 50% chance (Random.Range(0,100) gives 0 to 99).
	/// Otherwise the ready one is used, with variant 2 checked first. The chosen variant's damage
	/// is copied into meleeDamageAmount for DoMeleeAttack.
	/// </summary>
	private bool CheckMeleeAttackTimeAvailability () {
		// 1 & 2 attacks available
		if (nextMeleeAttackAvailableTime1 < Time.time && nextMeleeAttackAvailableTime2 < Time.time) {
			
			if (UnityEngine.Random.Range(0,100) < 50) {
				meleeAttackTypeID = 2;
				meleeDamageAmount = meleeDamageAmount2;
				return true;
			} 
				meleeAttackTypeID = 1;
				meleeDamageAmount = meleeDamageAmount1;
				return true;
			
		} else if (nextMeleeAttackAvailableTime2 < Time.time) {
			meleeAttackTypeID = 2;
			meleeDamageAmount = meleeDamageAmount2;
			return true;
		} else if (nextMeleeAttackAvailableTime1 < Time.time) {
			meleeAttackTypeID = 1;
			meleeDamageAmount = meleeDamageAmount1;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Mirrors ResetMeleeAttackTimes for the range cooldowns.
	/// </summary>
	private void ResetRangeAttackTimes (int finishedAttack) {
		
		switch (finishedAttack) {
			
		case 2:
			nextRangeAttackAvailableTime2 = Time.time + rangeAttackReloadTime2;
			nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1;	
			break;
			
		case 1:
			nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1;
			break;
		}
	}
	
	/// <summary>
	/// With no lock, the choice works like melee: 50/50 when both are ready, otherwise variant 2
	/// first. With a lock, fixed and air targets can only take variant 1, while ground units prefer
	/// variant 2 and fall back to 1. Variant 2 sets only areaOfEffect, because its splash is
	/// configured from the variant-2 fields in DoRangeAttack.
	/// </summary>
	private bool CheckRangeAttackTimeAvailability () {
		
		// if no current locked tower
		if (lockedTargetRange == null) { 
			// 1 & 2 attacks available
			if (nextRangeAttackAvailableTime2 < Time.time && nextRangeAttackAvailableTime1 < Time.time) {
				
				if (UnityEngine.Random.Range(0,100) < 50) {
					rangeAttackTypeID = 2;
					areaOfEffect = areaOfEffect2;
					return true;
				} 
					rangeAttackTypeID = 1;
					rangeDamageAmount = rangeDamageAmount1;
					areaOfEffect = areaOfEffect1;
					return true;
				
			} 
				
			if (nextRangeAttackAvailableTime2 < Time.time) {
				rangeAttackTypeID = 2;
				areaOfEffect = areaOfEffect2;
				return true;
			}
				
			if (nextRangeAttackAvailableTime1 < Time.time) {
				rangeAttackTypeID = 1;
				rangeDamageAmount = rangeDamageAmount1;
				areaOfEffect = areaOfEffect1;
				return true;
			}
						
		} else { // there is a current locked tower
			
			if (lockedTargetRange.towerType == Tower2D.TowerType.Fixed || lockedTargetRange.towerMovement == GameManager2D.UnitMovementType.Air) {
				if (nextRangeAttackAvailableTime1 < Time.time) {
					rangeAttackTypeID = 1;
					rangeDamageAmount = rangeDamageAmount1;
					areaOfEffect = areaOfEffect1;
					return true;
				}
			} else if (lockedTargetRange.towerType == Tower2D.TowerType.GroundUnit) {
				if (nextRangeAttackAvailableTime2 < Time.time) {
					rangeAttackTypeID = 2;
					areaOfEffect = areaOfEffect2;
					return true;
				}
				if (nextRangeAttackAvailableTime1 < Time.time) {
					rangeAttackTypeID = 1;
					rangeDamageAmount = rangeDamageAmount1;
					areaOfEffect = areaOfEffect1;
					return true;
				}
			}
			
		}
		
		return false;
	}
	
	private void LookForTowerToAttack () {
		
		// Throttled by lookForTowerToAttackTime. Being frozen still consumes this scan slot.
		if (lookForTowerToAttackTime < Time.time) {
			
			UpdateLookForTowerToAttackTime ();
			
			if(isFrozen) return;
			
			AnimatorStateInfo animState = anim.GetCurrentAnimatorStateInfo (0);
			
			// Acts only while the animator is in an idle- or walk-tagged state, so a new attack
			// never cuts into a running attack animation.
			if (animState.IsTag ("tag_Idle") || animState.IsTag ("tag_Walk")) {
				
				bool meleeAction = false;
				
				// check whether to do melee attach
				if (CheckMeleeAttackTimeAvailability ()) {
					
					// With an accepted challenge the creep keeps hitting its melee lock, or else
					// retaliates against a unit already attacking it. It does not look for new
					// ground units.
					if (meleeChallangeAccepted) {
						if (lockedTargetMelee != null) {
							meleeAction = true;
							DoMeleeAttack ();
						} else {
							meleeAction = GetUnitToAttackForAttackStartedList ();
						}
					} else {
						if (lockedTargetMelee != null) {
							meleeAction = true;
							DoMeleeAttack ();
						} else if (!lockedTargetRange) {
							
							Tower2D tempTower = creepMeleeSightRange.GetTowerInRange ();
							if (tempTower != null) {
								
								meleeAction = true;
								ProcessTowerForMeleeAttack (tempTower);
							}
						}
					}
				}
				
				// check whether to do range attack
				if (CheckRangeAttackTimeAvailability () && !meleeAction) {
					if (lockedTargetRange == null) {
						Tower2D tempTower = null;
						if (rangeAttackTypeID == 2) {
							// Variant 2 targets only ground-moving towers. Variant 1 uses
							// GetTowerInRangeWithSafeDistance with 30% of rangeAttackDistance, for
							// example 1.2 when the range is 4.
							tempTower = creepRangeAttackSight.GetTowerInRangeByMovement(GameManager2D.UnitMovementType.Ground);
						} else if (rangeAttackTypeID == 1) {
							tempTower = creepRangeAttackSight.GetTowerInRangeWithSafeDistance(rangeAttackDistance * 0.3F);
						}
							 
						if (tempTower != null) {
							meleeAction = true;
							ProcessTowerForRangeAttack (tempTower);
						} else {
							
						}
					} else {
						ProcessLockedTowerForRangeAttack ();
					}
				}
				
				// If nothing engaged the creep during this scan, Idle reverts to Moving and the
				// path to the final destination is requested again.
				if (currentAction == Creep2DCurrentAction.Idle && !meleeChallangeAccepted && lockedTargetMelee == null && lockedTargetRange == null) {
						currentAction = Creep2DCurrentAction.Moving;
						anim.SetInteger("AnimState", (int)currentAction);
						anim.speed = moingAnimationSpeed;
					
						SeekerStartPath(trans.position, movingFinalDestination);
					
				}
			}
		}
	}
	
	/// <summary>
	/// Only a living, ready ground unit whose attack weight GameManager2D allows is challenged, and
	/// only when no melee target is held. The unit decides: on acceptance it writes the fight slot
	/// into towerFightPosition through ref.
	/// </summary>
	private void ProcessTowerForMeleeAttack (Tower2D tw) {
		
		if (lockedTargetMelee == null && tw.IsAlive () && GameManager2D.current.CheckAttackWeightOfTowerToAttack (tw) && tw.TowerNotMovingAndReady () && tw.towerType == Tower2D.TowerType.GroundUnit) {

			Tower2DGroundUnit tempGrounUnit = tw.GetComponent<Tower2DGroundUnit>();
			Vector3 towerFightPosition = Vector3.zero;
			if (tempGrounUnit.MeleeChallengeReceived (creepID, this, ref towerFightPosition)) {

				InterceptTowerForMeleeAttack (tempGrounUnit, towerFightPosition);

			} else {
				
			}
		}
	}
	
	/// <summary>
	/// Re-evaluates an existing range lock at each scan. A fixed tower under AttackAndLeave is
	/// attacked again with probability attackStopAndMoveonProbability in 100, and otherwise
	/// released. A non-fixed target is released once it comes closer than 30% of
	/// rangeAttackDistance, and a dead target is always released.
	/// </summary>
	private void ProcessLockedTowerForRangeAttack () {
		if (lockedTargetRange != null && lockedTargetRange.IsAlive ()) {
			if (lockedTargetRange.towerType == Tower2D.TowerType.Fixed) {
				if (creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackAndLeave) {
					// if set to attack and leave
					int attackOrNotRandom = UnityEngine.Random.Range(0,100);
					if (attackOrNotRandom < attackStopAndMoveonProbability) {
						RangeAttackTower (lockedTargetRange);
					} else {
						ResetLockedTarget (lockedTargetRange);
						rangeAttackLockOn = false;
						lockedTargetRange = null;
						
						GoBackToWalkFromReload ();
					}
				} else { 
					RangeAttackTower (lockedTargetRange);
				}
			} else if (Vector3.Distance (trans.position, lockedTargetRange.GetTransform ().position) >= rangeAttackDistance*0.3F) {
				RangeAttackTower (lockedTargetRange);
				
			} else {
				ResetLockedTarget (lockedTargetRange);
				rangeAttackLockOn = false;
				lockedTargetRange = null;
				
				GoBackToWalkFromReload ();
			}
			
		} else {
			
			ResetLockedTarget (lockedTargetRange);
			rangeAttackLockOn = false;
			lockedTargetRange = null;
			
			GoBackToWalkFromReload ();
		}
	}
	
	/// <summary>
	/// Locks a new range target only when no melee lock is held. With a melee lock the shot is
	/// still fired but nothing is locked. Fixed towers under AttackAndLeave are engaged with
	/// probability decideToAttackProbability in 100. Ground units closer than 30% of
	/// rangeAttackDistance are skipped.
	/// </summary>
	private void ProcessTowerForRangeAttack (Tower2D tw) {
		
		if (tw.IsAlive ()) {
			 
			if (GameManager2D.current.CheckAttackWeightOfTowerToAttack (tw)) {
				
				if (tw.towerType == Tower2D.TowerType.Fixed) {
					
					if (creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackAndLeave) {
						// if set to attack and leave
						int attackOrNotRandom = UnityEngine.Random.Range(0,100);
						if (attackOrNotRandom < decideToAttackProbability) {
							
							if (!meleeAttackLockOn) {
					
								SetLockedTarget (tw);
								lockedTargetRange = tw;
								rangeAttackLockOn = true;
								
								RangeAttackTower (tw);
								
							} else {
								
								RangeAttackTower (tw);
								
							}
							
						}
					} else { // set to attack and remain
					
						if (!meleeAttackLockOn) {
			
							SetLockedTarget (tw);
							lockedTargetRange = tw;
							rangeAttackLockOn = true;
							
							RangeAttackTower (tw);
							
						} else {
		
							RangeAttackTower (tw);
		
						}
					}
					
				} else if (tw.towerType == Tower2D.TowerType.GroundUnit) {
					
					if (Vector3.Distance (trans.position, tw.GetTransform().position) >= rangeAttackDistance*0.3F) {
					
						if (!meleeAttackLockOn) {
			
							SetLockedTarget (tw);
							lockedTargetRange = tw;
							rangeAttackLockOn = true;
							RangeAttackTower (tw);
							
						} else {
		
							RangeAttackTower (tw);
		
						}
					}
				}
				
			} else {
				
			}
		} else {
			
		}
		
	}
	
	/// <summary>
	/// Fires only if the tower is alive and strictly inside rangeAttackDistance. Otherwise it
	/// clears the range lock, but only when the lock came from ProcessTowerForRangeAttack.
	/// </summary>
	private void RangeAttackTower (Tower2D tw) {
		if (DoTowerAliveCheck (tw) && CheckDistanceToLockedTowerWithInAttackRange (tw)) {
			
			DoRangeAttack (tw);
			
		} else if (rangeAttackLockOn) {
			
			ResetLockedTarget (lockedTargetRange);
			rangeAttackLockOn = false;
			lockedTargetRange = null;
		}
	}
	
	/// <summary>
	/// Starts the attack animation and applies the effect right away. Variant 2 spawns a pooled
	/// splash applicator at a point inside the tower with the slow, area and duration values.
	/// Variant 1 fires the projectile fan. The cooldown starts later, in AnimationCompleted.
	/// </summary>
	private void DoRangeAttack (Tower2D tw) {

		LookAtLockedTarget (tw);
		currentAction = Creep2DCurrentAction.Attacking;
		anim.SetInteger("AnimState", RANGE_ATTACK_ANIM_ID);
		anim.SetInteger("AttackType", rangeAttackTypeID);
		anim.speed = otherAnimationSpeed;
		
		tempRangeAttackTower = tw;

		tempRangeAttackTower = tw;
		
		if (rangeAttackTypeID == 2) {
			
			
			CreepSubboss02SplashApplicator splashApplicator = ObjectPoolManager.CreatePooled (splashBurnApplicator, tw.GetPointInsideTower (), Quaternion.identity).GetComponent<CreepSubboss02SplashApplicator>();
			splashApplicator.Init (splashDamageSlowPercentage2, areaOfEffect2, splashDamageTime2, creepID, trans.position);

			AudioManager.current.AU_Terrorcloud_Spike ();
			if (attackCount % frequentCount == 0) {
				AudioManager.current.AU_Terrorcloud();
			}
			attackCount++;
	
		} else {
			
			CreateRangeWeaponOutput (tw);

			AudioManager.current.AU_Terrorcloud_ConeProjectiole();
			if (attackCount % frequentCount == 0) {
				AudioManager.current.AU_Terrorcloud();
			}
			attackCount++;

		}
		
	}
	
	/// <summary>
	/// Spawns five pooled cone projectiles from the mouth transform, using front when
	/// currentMoveDirectionY is negative, all aimed at the tower centre. The last Init argument
	/// steps from 20 down to -20 by 10 to fan them out symmetrically. Each one deals
	/// rangeDamageAmount1.
	/// </summary>
	private void CreateRangeWeaponOutput (Tower2D tw) {
		
		Vector3 bloodSpitPos = Vector3.zero;
		if (currentMoveDirectionY < 0) {
			bloodSpitPos = rangeAttack1_front.position;
		} else {
			bloodSpitPos = ragneAttack1_back.position;
		}
		
		Vector3 towerCenter = tw.GetCenter ();
		
		CreepSubboss02ConeAttack screepBullet1 = ObjectPoolManager.CreatePooled (rangeAttack1BulletPrefab, bloodSpitPos, Quaternion.identity).GetComponent<CreepSubboss02ConeAttack>();
		screepBullet1.Init (rangeDamageAmount1, creepID, towerCenter, 20F);
		
		CreepSubboss02ConeAttack screepBullet2 = ObjectPoolManager.CreatePooled (rangeAttack1BulletPrefab, bloodSpitPos, Quaternion.identity).GetComponent<CreepSubboss02ConeAttack>();
		screepBullet2.Init (rangeDamageAmount1, creepID, towerCenter, 10F);
		
		CreepSubboss02ConeAttack screepBullet3 = ObjectPoolManager.CreatePooled (rangeAttack1BulletPrefab, bloodSpitPos, Quaternion.identity).GetComponent<CreepSubboss02ConeAttack>();
		screepBullet3.Init (rangeDamageAmount1, creepID, towerCenter, 0F);
		
		CreepSubboss02ConeAttack screepBullet4 = ObjectPoolManager.CreatePooled (rangeAttack1BulletPrefab, bloodSpitPos, Quaternion.identity).GetComponent<CreepSubboss02ConeAttack>();
		screepBullet4.Init (rangeDamageAmount1, creepID, towerCenter, -10F);
		
		CreepSubboss02ConeAttack screepBullet5 = ObjectPoolManager.CreatePooled (rangeAttack1BulletPrefab, bloodSpitPos, Quaternion.identity).GetComponent<CreepSubboss02ConeAttack>();
		screepBullet5.Init (rangeDamageAmount1, creepID, towerCenter, -20F);
	}
	
	/// <summary>
	/// Strict comparison: a tower exactly at rangeAttackDistance is out of range.
	/// </summary>
	protected bool CheckDistanceToLockedTowerWithInAttackRange (Tower2D tw) {
		return (Vector3.Distance (trans.position, tw.GetTransform().position) < rangeAttackDistance);
	}
	
	/// <summary>
	/// Locks the ground unit and switches to Intercepting. Nulling path stops FixedUpdate from
	/// following the old route until the new path to the fight slot arrives.
	/// </summary>
	private void InterceptTowerForMeleeAttack (Tower2DGroundUnit groundUnit, Vector3 availableSlotPos) {
		
		currentAction = Creep2DCurrentAction.Intercepting;
		
		SetLockedTarget (groundUnit);
		lockedTargetMelee = groundUnit;
		meleeAttackLockOn = true;
		anim.SetInteger("AnimState", 1);
		anim.speed = moingAnimationSpeed;
		
		path = null;
		
		SeekerStartPath (trans.position, availableSlotPos);
	}
	
	/// <summary>
	/// Tells the ground unit that the fight has begun and goes Idle, so the next scan attacks it
	/// through DoMeleeAttack. If the lock was lost on the way, the creep resumes walking instead.
	/// </summary>
	private void ReachedMeleeFightPoint () {
		
		if (lockedTargetMelee != null) {
			
			lockedTargetMelee.GetComponent<Tower2DGroundUnit>().MeleeAttackByCreepStarted (creepID);
			
			currentAction = Creep2DCurrentAction.Idle;
			anim.SetInteger("AnimState", (int)currentAction);
			anim.speed = otherAnimationSpeed;
			
		} else {
			GoBackToWalkFromReload ();
		}
		
	}
	
	/// <summary>
	/// Damage is applied immediately when the attack starts, not when the animation hits. The
	/// variant picks the sound. If the target is gone, the melee lock is released and the creep
	/// stays in its current state.
	/// </summary>
	private void DoMeleeAttack () {

		if (DoTowerAliveCheck (lockedTargetMelee)) {

			LookAtLockedTarget (lockedTargetMelee);
			lockedTargetMelee.TakeDamage (creepID, meleeDamageAmount, GameManager2D.UsedWeapon.Melee);
			currentAction = Creep2DCurrentAction.Attacking;

			if (meleeAttackTypeID == 1) {
				AudioManager.current.AU_Terrorcloud_MeleeSpin();
			}

			if (meleeAttackTypeID == 2) {
				AudioManager.current.AU_Terrorcloud_MeleeSwipe();
			}

			anim.SetInteger("AnimState", MELEE_ATTACK_ANIM_ID);
			anim.SetInteger("AttackType", meleeAttackTypeID);
			anim.speed = otherAnimationSpeed;

			if (attackCount % frequentCount == 0) {
				AudioManager.current.AU_Terrorcloud();
			}
			attackCount++;

		} else {
			
			ResetLockedTarget (lockedTargetMelee);
			lockedTargetMelee = null;
			meleeAttackLockOn = false;
			
		}
		
	}
	
	
	/// <summary>
	/// Refuses challenges while intercepting, because the creep is already committed to its own
	/// fight slot. Otherwise it records the challenger and accepts. If walking, it halts and faces
	/// the challenger; in other states it only records.
	/// </summary>
	public override bool MeleeChallengeReceived (string towerID, RigBase2D rig) {
		
		if (currentAction == Creep2DCurrentAction.Intercepting) {
			return false;
		}
		
		meleeChallangesReceived.Add (towerID);
		meleeChallangeAccepted = true;
		
		if (currentAction == Creep2DCurrentAction.Moving) {
			
			currentAction = Creep2DCurrentAction.Idle;
			
			Vector3 towardVevtor = (rig.GetTransform().position - trans.position).normalized;
			Flip (towardVevtor);
			
			anim.SetInteger("AnimState", 0);
			anim.speed = otherAnimationSpeed;
		}
		
		return true;
	}
	
	/// <summary>
	/// Warns a locked melee target that did not challenge this creep by withdrawing the challenge.
	/// Challengers are instead told, when still alive, that the creep they challenged is dead.
	/// </summary>
	protected override void CleanUpMeleeChallengeReceivedWhenDying () {
		
		// for the locked target
		if (lockedTargetMelee != null && !meleeChallangesReceived.Contains (lockedTargetMelee.towerID)) {
			lockedTargetMelee.GetComponent<Tower2DGroundUnit>().MeleeChallengerWithdrawChallenge (creepID);
			ResetLockedTarget (lockedTargetMelee);
			lockedTargetMelee = null;
		}
		
		
		// for the challengers received
		if (meleeChallangesReceived.Count > 0) {
			meleeChallangeAccepted = false;
			for (int i = 0; i < meleeChallangesReceived.Count; i++) {
				Tower2D tempTower = GameManager2D.current.GetTowerByID (meleeChallangesReceived[i]);
				
				if (tempTower != null && tempTower.IsAlive ()) {
					tempTower.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead ();
				}
			}
		}
	}
	
	/// <summary>
	/// Removes the unit from both lists. The challenge flag clears only when no challengers remain,
	/// and the melee lock is released if it was this unit.
	/// </summary>
	public override void MeleeChallengerWithdrawChallenge (string towerID) {
		
		if (meleeChallangesReceived.Contains (towerID)) {
			meleeChallangesReceived.Remove (towerID);
			
			if (meleeChallangesReceived.Count == 0) {
				meleeChallangeAccepted = false;
			}
		}
		
		if (unitsThatAreMeleeAttackingMe.Contains (towerID)) {
			unitsThatAreMeleeAttackingMe.Remove (towerID);
		}
		
		if (lockedTargetMelee != null && lockedTargetMelee.towerID.Equals (towerID)) {
			
			ResetLockedTarget (lockedTargetMelee);
			lockedTargetMelee = null;
			
		}
	}
	
	/// <summary>
	/// Each unit is recorded once, no matter how often it reports.
	/// </summary>
	public override void MeleeAttackByGroundUnitStarted (string towerID) {
		if (!unitsThatAreMeleeAttackingMe.Contains (towerID)) {
			unitsThatAreMeleeAttackingMe.Add (towerID);
		}
	}
	
	/// <summary>
	/// Picks a random attacker; the int overload of Random.Range excludes the upper bound, so any
	/// index is valid. Returns false on an empty list, leaving the lock unchanged.
	/// </summary>
	private bool GetUnitToAttackForAttackStartedList () {
		if (unitsThatAreMeleeAttackingMe.Count > 0) {
			
			Tower2D tempTower2D = GameManager2D.current.GetTowerByID (unitsThatAreMeleeAttackingMe[UnityEngine.Random.Range(0, unitsThatAreMeleeAttackingMe.Count)]);
			SetLockedTarget (tempTower2D);
			lockedTargetMelee = tempTower2D;
			
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Doubles the stored damage of melee 1, melee 2 and range 1; repeated calls compound, for
	/// example 10 becomes 20 and then 40. The splash variant's values are not changed.
	/// </summary>
	public override void BaseBattleDoubleDamage () {

		meleeDamageAmount1 = meleeDamageAmount1 * 2;
		meleeDamageAmount2 = meleeDamageAmount2 * 2;
		rangeDamageAmount1 = rangeDamageAmount1 * 2;

		base.BaseBattleDoubleDamage ();
	}

	/// <summary>
	/// Drops references to scene objects, prefabs and targets before the base teardown.
	/// </summary>
	public override void OnDestroy () {
		creepMeleeSightRange = null;
		creepRangeAttackSight = null;
		if (unitsThatAreMeleeAttackingMe != null) {
			unitsThatAreMeleeAttackingMe.Clear ();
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
		melee_1_1_Front = null;
		melee_1_1_Back = null;
		melee_1_2_Front = null;
		melee_1_2_Back = null;
		melee_1_3_Front = null;
		melee_1_3_Back = null;
		melee_2_Front = null;
		melee_2_Back = null;

		base.OnDestroy ();
	}
}
