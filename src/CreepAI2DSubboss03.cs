/*
 * Drives a sub-boss creep that follows a pathfinding route, stops to fight nearby towers, and
 * picks among three melee and three ranged attacks, each with its own cooldown. Tuning values are
 * parsed once from otherParameters during DoInitWithPosition. FixedUpdate then acts on the current
 * state and, from Moving or Idle, calls LookForTowerToAttack at a randomized interval. That scan
 * picks a ready attack, locks a target with GameManager2D and starts an animation.
 * AnimationCompleted then deals hits, spawns flame, teleport or mortar objects, sets cooldowns and
 * returns to Idle. Melee-challenge calls from ground units keep both sides' target bookkeeping
 * paired, including on death.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CreepAI2DSubboss03 : CreepAI2DMoving {
	/// <summary>
	/// Bounds in seconds for the random delay between tower scans; each scan waits somewhere from
	/// 0.5 up to 1 second after the previous one.
	/// </summary>
	private const float lookForTowerIntervalMin = 0.5f;
	private const float lookForTowerIntervalMax = 1f;

	public CreepAttackRange creepMeleeSightRange;
	public CreepAttackRange creepRangeAttackSight;

	/// <summary>
	/// Values written to the animator's AnimState integer to start the melee or ranged attack
	/// blend; AttackType then selects which of the three variants plays.
	/// </summary>
	private const int MELEE_ATTACK_ANIM_ID = 3;
	private const int RANGE_ATTACK_ANIM_ID = 2;
	private float unitsMeleeAttackReach = 0.5f;


	private float lookForTowerToAttackTime;
	/// <summary>
	/// Chosen by CheckMeleeAttackTimeAvailability from 1 to 3 and read by DoMeleeAttack for the
	/// sound and the AttackType animator parameter.
	/// </summary>
	private int meleeAttackTypeID = 1;
	/// <summary>
	/// -1 means no ranged attack is active; 1 teleport, 2 flame, 3 mortar barrage, as matched in
	/// LookForTowerToAttack and DoRangeAttack.
	/// </summary>
	private int rangeAttackTypeID = -1;
	/// <summary>
	/// IDs of ground units that reported starting a melee attack on this creep, filled by
	/// MeleeAttackByGroundUnitStarted without duplicates.
	/// </summary>
	private List<string> unitsThatAreMeleeAttackingMe;

	private Tower2D lockedTargetMelee;
	private Tower2D lockedTargetRange;
	/// <summary>
	/// Target remembered when a ranged animation starts, so the later AnimationCompleted events for
	/// teleport and flame know whom to aim at.
	/// </summary>
	private Tower2D tempRangeAttackTower;
	private bool meleeAttackLockOn;

	private float teleportRange1;
	private float rangeAttackReloadTime1;

	public Transform flameAttack1_back;
	public Transform flameAttack1_front;
	public GameObject flamePrefab;

	public GameObject teleportPrefab;

	private float rangeDamageAmount2;
	private float rangeAttackReloadTime2;

	private float rangeDamageAmount3;
	private float rangeDamageAreaOfEffect3;
	private float popcornAttackDuration3;
	private float popcornAttackGapTime3;
	private float rangeAttackReloadTime3;

	/// <summary>
	/// Seconds spent in the mortar barrage, advanced in FixedUpdate only while Attacking with type
	/// 3 and compared to popcornAttackDuration3 on each animID 200 event.
	/// </summary>
	private float popAttackTimeCounter;
	private float nextPopAttackTime;

	public Transform popcornAttackPoint_F_1;
	public Transform popcornAttackPoint_F_2;
	public Transform popcornAttackPoint_F_3;
	public Transform popcornAttackPoint_B_1;
	public Transform popcornAttackPoint_B_2;
	public Transform popcornAttackPoint_B_3;
	public GameObject popCornMotar;

	private float meleeDamageAmount1;
	private float meleeAttackReloadTime1;

	private float meleeDamageAmount2;
	private float meleeAttackReloadTime2;

	private float meleeDamageAmount3;
	private float meleeAttackReloadTime3;

	private float nextMeleeAttackAvailableTime1;
	private float nextMeleeAttackAvailableTime2;
	private float nextMeleeAttackAvailableTime3;

	private float nextRangeAttackAvailableTime1;
	private float nextRangeAttackAvailableTime2;
	private float nextRangeAttackAvailableTime3;

	public GameObject meleeHitReaction;
	public Transform melee_1_Front;
	public Transform melee_1_Back;
	public Transform melee_2_Front;
	public Transform melee_2_Back;
	/// <summary>
	/// Scratch list reused by both availability checks; each clears it first, so its contents only
	/// describe the latest check.
	/// </summary>
	private List<int> attackHolder = new List<int>();
	/// <summary>
	/// Spin attack counters: numberOfRotations counts animID 301 hits and maxNumberOfRotations is
	/// the target set at animID 300.
	/// </summary>
	private int numberOfRotations = 0;
	private int maxNumberOfRotations = 0;

	/// <summary>
	/// Shared count of started melee and ranged attacks; the general creature sound plays when it
	/// is a multiple of frequentCount.
	/// </summary>
	protected int attackCount = 0;

	protected int frequentCount = 4;

	/// <summary>
	/// Order matters here: the base init runs before parsing and pathfinding setup, the collider
	/// radii are sized from the base range fields, and only then is the first path requested toward
	/// movingFinalDestination.
	/// </summary>
	public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId) {
		base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);
		ProcessOtherParameters();
		InitPathFinding();
		SetCreepAttackRadius();
		rangeAttackTypeID = -1;

		SeekerStartPath(trans.position, movingFinalDestination);
	}

	/// <summary>
	/// otherParameters holds six '|'-separated groups of ','-separated floats, in this order:
	/// melee1 damage,reload | melee2 damage,reload | melee3 damage,reload | teleport range,reload |
	/// flame damage,reload | mortar damage,area,duration,gap,reload. Missing groups or fields throw
	/// IndexOutOfRange, and bad numbers throw FormatException. float.Parse uses the invariant
	/// culture, so '.' is the decimal separator.
	/// </summary>
	private void ProcessOtherParameters() {
		// With six groups such as "10,2|15,3|8,6|4,5|12,4|20,1.5,3,0.2,8", group 0 gives melee 1
		// damage 10 and reload 2 seconds, and the last group gives mortar damage 20, area 1.5,
		// barrage 3 seconds, gap 0.2 and reload 8.
		char[] tempSplittingCharacter1 = { '|' };
		char[] tempSplittingCharacter2 = { ',' };

		string[] parameterHolder = otherParameters.Split(tempSplittingCharacter1);
		string[] tempArr = parameterHolder[0].Split(tempSplittingCharacter2);
		meleeDamageAmount1 = float.Parse(tempArr[0], CultureInfo.InvariantCulture);
		meleeAttackReloadTime1 = float.Parse(tempArr[1], CultureInfo.InvariantCulture);

		tempArr = parameterHolder[1].Split(tempSplittingCharacter2);
		meleeDamageAmount2 = float.Parse(tempArr[0], CultureInfo.InvariantCulture);
		meleeAttackReloadTime2 = float.Parse(tempArr[1], CultureInfo.InvariantCulture);

		tempArr = parameterHolder[2].Split(tempSplittingCharacter2);
		meleeDamageAmount3 = float.Parse(tempArr[0], CultureInfo.InvariantCulture);
		meleeAttackReloadTime3 = float.Parse(tempArr[1], CultureInfo.InvariantCulture);

		tempArr = parameterHolder[3].Split(tempSplittingCharacter2);
		teleportRange1 = float.Parse(tempArr[0], CultureInfo.InvariantCulture);
		rangeAttackReloadTime1 = float.Parse(tempArr[1], CultureInfo.InvariantCulture);


		tempArr = parameterHolder[4].Split(tempSplittingCharacter2);
		rangeDamageAmount2 = float.Parse(tempArr[0], CultureInfo.InvariantCulture);
		rangeAttackReloadTime2 = float.Parse(tempArr[1], CultureInfo.InvariantCulture);


		tempArr = parameterHolder[5].Split(tempSplittingCharacter2);
		rangeDamageAmount3 = float.Parse(tempArr[0], CultureInfo.InvariantCulture);
		rangeDamageAreaOfEffect3 = float.Parse(tempArr[1], CultureInfo.InvariantCulture);
		popcornAttackDuration3 = float.Parse(tempArr[2], CultureInfo.InvariantCulture);
		popcornAttackGapTime3 = float.Parse(tempArr[3], CultureInfo.InvariantCulture);
		rangeAttackReloadTime3 = float.Parse(tempArr[4], CultureInfo.InvariantCulture);

	}

	/// <summary>
	/// The lists are created before base.Start runs, and both sight triggers are emptied afterwards
	/// so the first scan starts with no leftover towers.
	/// </summary>
	protected override void Start() {
		currentAction = Creep2DCurrentAction.Moving;
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = moingAnimationSpeed;
		gameObject.name = "Subboss_03_" + creepID;
		meleeChallangesReceived = new List<string>();
		unitsThatAreMeleeAttackingMe = new List<string>();
		base.Start();
		creepMeleeSightRange.ClearAll();
		creepRangeAttackSight.ClearAll();

		attackCount = 0;

		// Voice frequency comes from the AudioManager; with 4, the general sound plays on attacks
		// 1, 5, 9 and so on.
		frequentCount = AudioManager.current.frequent_Bloodspine;
	}

	protected override void FixedUpdate() {
		// Living creeps act by state; dead creeps pass through Dead into DeadStateProcessed so the
		// cleanup below runs on a single tick.
		if (isAlive) {
			HandleInvincibility();
			if (currentAction == Creep2DCurrentAction.Moving) {
				if (path == null) {
					return;
				}

				// A path that is done or not yet returned leaves the creep standing still until a
				// new one arrives.
				if (currentWaypoint >= path.vectorPath.Count) {
					return;
				}
				Vector3 direction = (nextMovePoint - transform.position).normalized;
				Flip(direction);
				SelectWalkAnimation(direction);
				// Moves at most movingSpeed times the fixed step per tick; for example speed 2
				// with a 0.02 second step covers 0.04 units.
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				if (Vector3.Distance(transform.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
					currentWaypoint++;
					if (currentWaypoint >= path.vectorPath.Count) {
						return;
					}
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
				// Scanning happens while walking, so a tower in range can interrupt the route at
				// the next scan time.
				LookForTowerToAttack();
			}
			else if (currentAction == Creep2DCurrentAction.Intercepting) {
				if (path == null) {
					return;
				}

				if (currentWaypoint >= path.vectorPath.Count) {
					return;
				}
				Vector3 direction = (nextMovePoint - trans.position).normalized;
				Flip(direction);
				SelectWalkAnimation(direction);
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
					currentWaypoint++;
					if (currentWaypoint >= path.vectorPath.Count) {
						// Reaching the last waypoint of an intercept path means the creep is at
						// the slot the ground unit offered, so the fight starts there.
						ReachedMeleeFightPoint();
						return;
					}
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
			}
			else if (currentAction == Creep2DCurrentAction.Idle) { //this requirement comes in when a melee unitattax you,
				LookForTowerToAttack();
			}
			else if (currentAction == Creep2DCurrentAction.Attacking) {
				// Only the mortar barrage needs elapsed time; the counter decides in
				// AnimationCompleted when the looping barrage ends.
				if (rangeAttackTypeID == 3) {
					popAttackTimeCounter += Time.fixedDeltaTime;
				}
			}
		}
		else if (currentAction == Creep2DCurrentAction.Dead) {
			// Changing the state first keeps this branch from running again on later ticks while
			// the death sequence plays.
			currentAction = Creep2DCurrentAction.DeadStateProcessed;
			CleanUpMeleeChallengeReceivedWhenDying();
			CleanupBeforeDeath();
			StartDeathSequence();
		}
		else if (currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed) {
			currentAction = Creep2DCurrentAction.Dead;
		}
	}

	/// <summary>
	/// Sizes the two trigger circles from the base meleeSightRange and rangeAttackDistance; both
	/// sight objects must carry a CircleCollider2D or the radius assignment throws.
	/// </summary>
	private void SetCreepAttackRadius() {
		CircleCollider2D col = creepMeleeSightRange.gameObject.GetComponent<CircleCollider2D>();
		col.radius = meleeSightRange;
		col = creepRangeAttackSight.gameObject.GetComponent<CircleCollider2D>();
		col.radius = rangeAttackDistance;
	}

	/// <summary>
	/// Registers this creep's weight against the tower with GameManager2D, which
	/// CheckAttackWeightOfTowerToAttack consults; every call must be matched by ResetLockedTarget
	/// when the lock ends.
	/// </summary>
	protected override void SetLockedTarget(Tower2D newTower) {
		if (newTower != null) {
			GameManager2D.current.CreepLockedOnToTower(newTower.towerID, weight);
		}
	}

	protected void ResetLockedTarget(Tower2D lockedTw) {
		if (lockedTw != null) {
			GameManager2D.current.CreepLockedOffTower(lockedTw.towerID, weight);
		}
	}

	/// <summary>
	/// Releases any tower locks before the base cleanup so GameManager2D does not keep counting
	/// this creep's weight after death.
	/// </summary>
	public override void CleanupBeforeDeath() {
		if (lockedTargetMelee != null) {//unlocking melee unit, it has to unlock itself, if it was being intercepted but did not reach you.
			meleeAttackLockOn = false;
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
		}

		if (lockedTargetRange != null) {//unlocking range attack, it has to unlock itself, when it is dying.
			ResetLockedTarget(lockedTargetRange);
			lockedTargetRange = null;
		}
		base.CleanupBeforeDeath();
	}

	/// <summary>
	/// Routes animation events by ID: 5 and 7 end melee 1 and 2, 1 and 2 end teleport and flame,
	/// 101 and 102 fire those ranged effects, 200 loops the mortar barrage, 300 and 301 drive the
	/// spin, and 801 and 802 are melee impacts.
	/// </summary>
	public override void AnimationCompleted(int animID) {
		if (isAlive) {
			if (animID == 5 ||
				animID == 7) {
				if (animID == 7) {
					// Each finished attack starts only its own cooldown here, measured from the
					// time the animation ends.
					nextMeleeAttackAvailableTime2 = Time.time + meleeAttackReloadTime2;
				}
				else if (animID == 5) {
					nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
				}
				// Keeps the lock and faces the target when it is still alive and ready, so the
				// next scan can strike it again; otherwise the lock and its registered weight are
				// released.
				if (DoTowerAliveCheck(lockedTargetMelee) && lockedTargetMelee.TowerNotMovingAndReady()) {
					LookAtLockedTarget(lockedTargetMelee);
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = otherAnimationSpeed;
				}
				else {
					ResetLockedTarget(lockedTargetMelee);
					lockedTargetMelee = null;
					meleeAttackLockOn = false;
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = otherAnimationSpeed;
				}
			}
			else if (animID == 1 ||
				animID == 2) {
				if (animID == 2) {
					nextRangeAttackAvailableTime2 = Time.time + rangeAttackReloadTime2;
				}
				else if (animID == 1) {
					nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1;
				}
				// Ranged attacks never lock a target, so finishing one just returns to Idle, where
				// the next scan decides whether to walk on.
				currentAction = Creep2DCurrentAction.Idle;
				anim.SetInteger("AnimState", (int)currentAction);
				anim.speed = otherAnimationSpeed;
			}
			else if (animID == 101) {
				// The target is checked again at the moment of firing, because it may have died or
				// left range since the animation began.
				if (DoTowerAliveCheck(tempRangeAttackTower) && CheckDistanceToLockedTowerWithInAttackRange(tempRangeAttackTower)) {
					LookAtLockedTarget(tempRangeAttackTower);
					if (tempRangeAttackTower != null) {
						CreateTeleportAttack(tempRangeAttackTower);
					}
				}
			}
			else if (animID == 102) {
				if (DoTowerAliveCheck(tempRangeAttackTower) && CheckDistanceToLockedTowerWithInAttackRange(tempRangeAttackTower)) {
					LookAtLockedTarget(tempRangeAttackTower);
					if (tempRangeAttackTower != null) {
						CreateFlameAttack(tempRangeAttackTower);
					}
				}
			}

			else if (animID == 200) {
				// Each loop of the barrage animation fires one mortar until the accumulated time
				// passes the configured duration; for example, a 3 second duration with a 0.02
				// second step ends on the first event after about 150 fixed ticks.
				if (popAttackTimeCounter > popcornAttackDuration3) {
					nextRangeAttackAvailableTime3 = Time.time + rangeAttackReloadTime3;

					// Clearing the type and counters here stops FixedUpdate from advancing the
					// barrage timer once the creep is Idle again.
					rangeAttackTypeID = -1;
					popAttackTimeCounter = 0;
					nextPopAttackTime = 0;
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = otherAnimationSpeed;
				}
				else {
					CreatePopcornAttack();
				}
			}
			else if (animID == 300) {
				if (DoTowerAliveCheck(lockedTargetMelee)) {
					LookAtLockedTarget(lockedTargetMelee);
					numberOfRotations = 0;
					// The int overload of Random.Range excludes its maximum, so this draw always
					// yields 5 spins.
					maxNumberOfRotations = Random.Range(5, 6);
				}
			}
			else if (animID == 301) {
				// Every spin hit counts toward the target even when the tower is gone; losing the
				// target ends the spin early but still starts its cooldown.
				numberOfRotations++;
				if (DoTowerAliveCheck(lockedTargetMelee) && lockedTargetMelee.TowerNotMovingAndReady()) {
					// meleeDamageAmount holds the damage of the variant picked in
					// CheckMeleeAttackTimeAvailability.
					lockedTargetMelee.TakeDamage(creepID, meleeDamageAmount, GameManager2D.UsedWeapon.Melee);
					ObjectPoolManager.CreatePooled(meleeHitReaction, lockedTargetMelee.GetPointInsideTower(), Quaternion.identity);
					if (numberOfRotations >= maxNumberOfRotations) {
						nextMeleeAttackAvailableTime3 = Time.time + meleeAttackReloadTime3;
						LookAtLockedTarget(lockedTargetMelee);
						currentAction = Creep2DCurrentAction.Idle;
						anim.SetInteger("AnimState", (int)currentAction);
						anim.speed = otherAnimationSpeed;
					}
				}
				else {
					nextMeleeAttackAvailableTime3 = Time.time + meleeAttackReloadTime3;
					ResetLockedTarget(lockedTargetMelee);
					lockedTargetMelee = null;
					meleeAttackLockOn = false;

					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = otherAnimationSpeed;
				}
			}
			else if (animID == 801) {
				Vector3 temp = Vector3.zero;
				// A negative vertical move direction selects the front spawn point, otherwise the
				// back one, so the hit effect appears on the side the creep faces.
				if (currentMoveDirectionY < 0) {
					temp = melee_1_Front.position;
				}
				else {
					temp = melee_1_Back.position;
				}
				if (lockedTargetMelee != null) {
					lockedTargetMelee.TakeDamage(creepID, meleeDamageAmount, GameManager2D.UsedWeapon.Melee);
					ObjectPoolManager.CreatePooled(meleeHitReaction, temp, Quaternion.identity);
				}

			}
			else if (animID == 802) {
				Vector3 temp = Vector3.zero;
				if (currentMoveDirectionY < 0) {
					temp = melee_2_Front.position;
				}
				else {
					temp = melee_2_Back.position;
				}
				if (lockedTargetMelee) {
					lockedTargetMelee.TakeDamage(creepID, meleeDamageAmount, GameManager2D.UsedWeapon.Melee);
					ObjectPoolManager.CreatePooled(meleeHitReaction, temp, Quaternion.identity);
				}
			}
		}
	}

	/// <summary>
	/// Faces the tower by reusing the walk-facing logic; tw must not be null because its transform
	/// is read immediately.
	/// </summary>
	private void LookAtLockedTarget(Tower2D tw) {
		Vector3 direction = (tw.GetTransform().position - trans.position).normalized;
		Flip(direction);
		SelectWalkAnimation(direction);
	}

	/// <summary>
	/// Resumes walking only when no challenge is pending and no target is locked; the scan timer is
	/// pushed forward first, in every case.
	/// </summary>
	private void GoBackToWalkFromReload() {
		UpdateLookForTowerToAttackTime();
		if (meleeChallangeAccepted) { //if melee challange received dont search new towers.
			return;
		}
		if (lockedTargetMelee == null && lockedTargetRange == null) {
			currentAction = Creep2DCurrentAction.Moving;
			anim.SetInteger("AnimState", (int)currentAction);
			anim.speed = otherAnimationSpeed;
			SeekerStartPath(trans.position, movingFinalDestination);
		}
	}

	/// <summary>
	/// Damage is ignored while invincible or already dead; a hit that takes health to zero or below
	/// records the causer and marks the creep Dead for FixedUpdate to process.
	/// </summary>
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon) {
		if (!invincible && isAlive) {
			AudioManager.current.AU_SubBossTakeDamage();
			CalculateDamage(damageAmount, weapon);
			if (currentHealth <= 0) {
				deathCauser = damageCauser;
				AudioManager.current.AU_SubBossDestroyed();
				isAlive = false;
				currentAction = Creep2DCurrentAction.Dead;
			}
		}
	}

	private void UpdateLookForTowerToAttackTime() {
		lookForTowerToAttackTime = Time.time + Random.Range(lookForTowerIntervalMin, lookForTowerIntervalMax);
	}

	/// <summary>
	/// A higher attack number also restarts every lower-numbered cooldown; finishing 3 restarts 3,
	/// 2 and 1, while finishing 1 restarts only 1.
	/// </summary>
	private void ResetMeleeAttackTimes(int finishedAttack) {
		switch (finishedAttack) {
			case 3:
			nextMeleeAttackAvailableTime3 = Time.time + meleeAttackReloadTime3;
			nextMeleeAttackAvailableTime2 = Time.time + meleeAttackReloadTime2;
			nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;

			break;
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
	/// Collects every melee variant whose cooldown time has passed and picks one uniformly; if 2
	/// and 1 are ready the list is [2, 1] and either has a one-in-two chance. Initial times of zero
	/// make all three ready once the game clock passes zero.
	/// </summary>
	private bool CheckMeleeAttackTimeAvailability() {
		attackHolder.Clear();
		if (nextMeleeAttackAvailableTime3 < Time.time) {
			attackHolder.Add(3);
		}
		if (nextMeleeAttackAvailableTime2 < Time.time) {
			attackHolder.Add(2);
		}
		if (nextMeleeAttackAvailableTime1 < Time.time) {
			attackHolder.Add(1);
		}
		if (attackHolder.Count > 0) {
			meleeAttackTypeID = attackHolder[Random.Range(0, attackHolder.Count)];
			// The base melee damage field is set here, so every later hit uses the damage of the
			// variant that was picked.
			switch (meleeAttackTypeID) {
				case 1:
				meleeDamageAmount = meleeDamageAmount1;
				break;
				case 2:
				meleeDamageAmount = meleeDamageAmount2;
				break;
				case 3:
				meleeDamageAmount = meleeDamageAmount3;
				break;
			}
			return true;
		}
		else {
			return false;
		}
	}

	private void ResetRangeAttackTimes(int finishedAttack) {
		switch (finishedAttack) {
			case 3:
			nextRangeAttackAvailableTime3 = Time.time + rangeAttackReloadTime3;
			nextRangeAttackAvailableTime2 = Time.time + rangeAttackReloadTime2;
			nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1;
			break;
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
	/// Same selection as the melee check, but it only sets rangeAttackTypeID; the caller still has
	/// to find a suitable tower for that type.
	/// </summary>
	private bool CheckRangeAttackTimeAvailability() {
		attackHolder.Clear();

		if (nextRangeAttackAvailableTime3 < Time.time) {
			attackHolder.Add(3);
		}
		if (nextRangeAttackAvailableTime2 < Time.time) {
			attackHolder.Add(2);
		}
		if (nextRangeAttackAvailableTime1 < Time.time) {
			attackHolder.Add(1);
		}
		if (attackHolder.Count > 0) {
			rangeAttackTypeID = attackHolder[Random.Range(0, attackHolder.Count)];
			return true;
		}
		else {
			return false;
		}
	}

	private void LookForTowerToAttack() {
		// Runs at most once per random interval; the next time is set before the frozen check, so
		// a frozen creep still waits a full interval.
		if (lookForTowerToAttackTime < Time.time) {
			UpdateLookForTowerToAttackTime();
			if (isFrozen) {
				return;
			}
			AnimatorStateInfo currentAnimStatus = anim.GetCurrentAnimatorStateInfo(0);
			// Scans only while layer 0 is in an idle- or walk-tagged state, so an attack already
			// playing is never interrupted.
			if (currentAnimStatus.IsTag("tag_Idle") || currentAnimStatus.IsTag("tag_Walk")) {
				bool attackMade = false;
				// Melee comes first: an existing melee lock is attacked at once, a pending
				// challenge draws from the attackers list, and otherwise the nearest tower in
				// melee sight is offered a challenge.
				if (CheckMeleeAttackTimeAvailability()) {
					if (meleeChallangeAccepted) { // a melee challange was made towards me, do a melee attack.
						if (lockedTargetMelee != null) {//if any melee unit is alreay neat me, attack it.
							attackMade = true; //if any melee unit is alreay neat me, stars attack.
							DoMeleeAttack();
						}
						else {//if no melee unit is near me, pick  a melee unit from the challange list
							attackMade = GetUnitToAttackForAttackStartedList();
						}
					}
					else { //no melee challanege made towards me
						if (lockedTargetMelee != null) {//if any melee unit is alreay neat me, attack it.
							attackMade = true; //if any melee unit is alreay neat me, stars attack.
							DoMeleeAttack();
						}
						else if (lockedTargetRange == null) {//if no melee unit or range unit is near me, find one of them.
							Tower2D tw = creepMeleeSightRange.GetTowerInRange();
							if (tw != null) {
								attackMade = true;
								ProcessTowerForMeleeAttack(tw);
							}
						}
					}
				}
				// The availability check is evaluated before !attackMade, so rangeAttackTypeID is
				// rolled again on every scan that reaches here, even after melee has started.
				if (CheckRangeAttackTimeAvailability() && !attackMade) {
					Tower2D tw = null;
					if (rangeAttackTypeID == 1) { //teleport attack
						tw = creepRangeAttackSight.GetTowerInRangeByMovement(GameManager2D.UnitMovementType.Ground);
						if (tw != null && !tw.GetComponent<Tower2DGroundUnit>().CanBeTeleported()) {
							tw = null;
						}
					}
					else if (rangeAttackTypeID == 2) {
						// Flame and mortar targets must sit beyond part of the attack range; with
						// rangeAttackDistance 10 that is 3 units for flame and 5 units for mortar.
						tw = creepRangeAttackSight.GetTowerInRangeWithSafeDistance(rangeAttackDistance * 0.3f);
					}
					else if (rangeAttackTypeID == 3) {
						tw = creepRangeAttackSight.GetTowerInRangeByMovementAndSafeDistance(GameManager2D.UnitMovementType.Ground, rangeAttackDistance * 0.5f);
					}
					if (tw != null) {
						attackMade = true;
						ProcessTowerForRangeAttack(tw);
					}
				}
				// An idle creep with no challenge and no lock after the scan returns to walking
				// and requests a fresh path to its destination.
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
	/// Only a ground unit that passes the weight check, is ready and accepts the challenge is
	/// intercepted; the accepted challenge fills availableSlotPos with the point to walk to.
	/// </summary>
	private void ProcessTowerForMeleeAttack(Tower2D tw) {
		if (lockedTargetMelee == null) {
			if (tw.IsAlive()) {
				if (GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw) && tw.TowerNotMovingAndReady()) {
					if (tw.towerType == Tower2D.TowerType.GroundUnit) {
						Tower2DGroundUnit groundUnit = tw.GetComponent<Tower2DGroundUnit>();
						Vector3 availableSlotPos = Vector3.zero;
						if (groundUnit.MeleeChallengeReceived(creepID, this, ref availableSlotPos)) {
							//found melee unit avaolable for attack
							InterceptTowerForMeleeAttack(groundUnit, availableSlotPos);
						}
						else {
							//melee challange not accepted
						}
					}
					else {
						//found tower is not a melee unit. is in pathway. so no melee attack. can not attack tower. try range attack.
					}
				}
				else {
					//found tower to low priority to lock on
				}
			}
			else {
				//found tower is dead
			}
		}
		else {
			//locked target is not null
		}
	}

	/// <summary>
	/// Ranged targets pass only the liveness and weight checks; RangeAttackTower then requires the
	/// tower to be within range.
	/// </summary>
	private void ProcessTowerForRangeAttack(Tower2D tw) {
		if (tw.IsAlive()) {
			if (GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw)) {
				RangeAttackTower(tw);
			}
			else {
				//tower to low priority to lock on
			}
		}
		else {
			//found tower is dead
		}
	}

	private void RangeAttackTower(Tower2D tw) {
		if (DoTowerAliveCheck(tw) && CheckDistanceToLockedTowerWithInAttackRange(tw)) {
			DoRangeAttack(tw);
		}
	}

	/// <summary>
	/// Stores the target for the later fire event and resets the barrage timer so an earlier
	/// barrage's time does not cut this one short.
	/// </summary>
	private void DoRangeAttack(Tower2D tw) {
		LookAtLockedTarget(tw);
		currentAction = Creep2DCurrentAction.Attacking;
		anim.SetInteger("AnimState", RANGE_ATTACK_ANIM_ID);
		anim.SetInteger("AttackType", rangeAttackTypeID);
		anim.speed = otherAnimationSpeed;
		tempRangeAttackTower = tw;
		popAttackTimeCounter = 0;

		if (rangeAttackTypeID == 1) {
			AudioManager.current.AU_Bloodspine_Teleport();
		}
		if (rangeAttackTypeID == 2) {
			AudioManager.current.AU_Bloodspine_RangedFlameMouth();
		}
		if (rangeAttackTypeID == 3) {
			AudioManager.current.AU_Bloodspine_Popcorn();
		}

		if (attackCount % frequentCount == 0) {
			AudioManager.current.AU_Bloodspine();
		}
		attackCount++;
	}

	/// <summary>
	/// The teleport effect is spawned at the creep's own position and configured with the parsed
	/// teleport range.
	/// </summary>
	private void CreateTeleportAttack(Tower2D tw) {
		GameObject go = ObjectPoolManager.CreatePooled(teleportPrefab, trans.position, Quaternion.identity);
		Subboss03Teleport teleport = go.GetComponent<Subboss03Teleport>();
		teleport.Init(teleportRange1);
	}

	private void CreateFlameAttack(Tower2D tw) {
		// Fires only if the target is alive and strictly within rangeAttackDistance at this
		// moment; otherwise the flame is skipped without any effect.
		if (tw != null && tw.IsAlive() && Vector3.Distance(tw.GetTransform().position, trans.position) < rangeAttackDistance) {
			LookAtLockedTarget(tw);
			Vector3 temp = Vector3.zero;
			if (currentMoveDirectionY < 0) {
				temp = flameAttack1_front.position;
			}
			else {
				temp = flameAttack1_back.position;
			}

			GameObject go = ObjectPoolManager.CreatePooled(flamePrefab, temp, Quaternion.identity);
			CreepSubboss03FlameAttack flameAttackHolder = go.GetComponent<CreepSubboss03FlameAttack>();
			flameAttackHolder.Init(tw, rangeDamageAmount2, creepID);
		}

	}

	private void CreatePopcornAttack() {
		// Picks a landing point at a whole-degree angle from 0 to 359 around the Z axis, at a
		// distance between a third of the range and the full range; with range 6 that is 2 to 6
		// units away.
		Vector3 tempTargetPos = trans.position + Quaternion.Euler(0, 0, Random.Range(0, 360)) * Vector3.up * Random.Range(rangeAttackDistance / 3, rangeAttackDistance);
		Vector3 tempPopcornPos = Vector3.zero;
		int randomNum = Random.Range(0, 100);
		// randomNum runs 0 to 99: 67 to 99 selects launch point 1, 34 to 66 point 2, and 0 to 33
		// point 3.
		if (currentMoveDirectionY < 0) { //facing down
			if (randomNum > 66) {
				tempPopcornPos = popcornAttackPoint_F_1.position;
			}
			else if (randomNum > 33) {
				tempPopcornPos = popcornAttackPoint_F_2.position;
			}
			else {
				tempPopcornPos = popcornAttackPoint_F_3.position;
			}
		}
		else {
			if (randomNum > 66) {
				tempPopcornPos = popcornAttackPoint_B_1.position;
			}
			else if (randomNum > 33) {
				tempPopcornPos = popcornAttackPoint_B_2.position;
			}
			else {
				tempPopcornPos = popcornAttackPoint_B_3.position;
			}
		}

		GameObject go = ObjectPoolManager.CreatePooled(popCornMotar, tempPopcornPos, Quaternion.identity);
		CreepMortar cm = go.GetComponent<CreepMortar>();
		cm.Init(tempTargetPos, rangeDamageAmount3, rangeDamageAreaOfEffect3, creepID);
	}

	/// <summary>
	/// Strict comparison: a tower exactly at rangeAttackDistance counts as out of range.
	/// </summary>
	protected bool CheckDistanceToLockedTowerWithInAttackRange(Tower2D tw) {
		if (Vector3.Distance(trans.position, tw.GetTransform().position) < rangeAttackDistance) {
			return true;
		}
		else {
			return false;
		}
	}

	/// <summary>
	/// Registers the lock weight and clears the old path so the Intercepting branch of FixedUpdate
	/// waits until the path to the offered slot arrives.
	/// </summary>
	private void InterceptTowerForMeleeAttack(Tower2DGroundUnit groundUnit, Vector3 availableSlotPos) {
		currentAction = Creep2DCurrentAction.Intercepting;
		SetLockedTarget(groundUnit);
		lockedTargetMelee = groundUnit;
		meleeAttackLockOn = true;
		anim.SetInteger("AnimState", 1);
		anim.speed = moingAnimationSpeed;
		path = null;
		SeekerStartPath(trans.position, availableSlotPos);
	}

	/// <summary>
	/// Arrival tells the ground unit the fight has begun and switches to Idle, where the
	/// FixedUpdate Idle branch keeps scanning and so triggers the actual melee attacks.
	/// </summary>
	private void ReachedMeleeFightPoint() {
		if (lockedTargetMelee != null) {

			lockedTargetMelee.GetComponent<Tower2DGroundUnit>().MeleeAttackByCreepStarted(creepID);
			currentAction = Creep2DCurrentAction.Idle;
			anim.SetInteger("AnimState", (int)currentAction);
			anim.speed = otherAnimationSpeed;
		}
		else {
			GoBackToWalkFromReload();
		}
	}

	/// <summary>
	/// A dead or missing target releases its lock and registered weight instead of starting an
	/// animation, leaving the creep free for the next scan.
	/// </summary>
	private void DoMeleeAttack() {
		if (DoTowerAliveCheck(lockedTargetMelee)) {
			LookAtLockedTarget(lockedTargetMelee);
			currentAction = Creep2DCurrentAction.Attacking;
			if (meleeAttackTypeID == 1) {
				AudioManager.current.AU_Bloodspine_MeleeTailSmash();
			}
			if (meleeAttackTypeID == 2) {
				AudioManager.current.AU_Bloodspine_HeadButt();
			}
			if (meleeAttackTypeID == 3) {
				AudioManager.current.AU_Bloodspine_Spin();
			}
			anim.SetInteger("AnimState", MELEE_ATTACK_ANIM_ID);
			anim.SetInteger("AttackType", meleeAttackTypeID);
			anim.speed = otherAnimationSpeed;

			if (attackCount % frequentCount == 0) {
				AudioManager.current.AU_Bloodspine();
			}
			attackCount++;
		}
		else {
			print("melee stopped");
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
			meleeAttackLockOn = false;
		}
	}

	/// <summary>
	/// Challenges are refused while walking to another melee slot; otherwise the challenger is
	/// recorded, and a walking creep stops and turns to face it. The same ID can be added more than
	/// once.
	/// </summary>
	public override bool MeleeChallengeReceived(string towerID, RigBase2D rig) {
		if (currentAction == Creep2DCurrentAction.Intercepting) {
			return false;
		}

		meleeChallangesReceived.Add(towerID);
		meleeChallangeAccepted = true;
		if (currentAction == Creep2DCurrentAction.Moving) {
			currentAction = Creep2DCurrentAction.Idle;
			Vector3 direction = (rig.GetTransform().position - trans.position).normalized;
			Flip(direction);
			anim.SetInteger("AnimState", 0);
			anim.speed = otherAnimationSpeed;
		}
		return true;
	}

	/// <summary>
	/// When the locked melee target is not among the challengers, this creep made the challenge and
	/// so withdraws it itself; then each living challenger is told this creep died.
	/// </summary>
	protected override void CleanUpMeleeChallengeReceivedWhenDying() {
		if (lockedTargetMelee != null) {
			if (!meleeChallangesReceived.Contains(lockedTargetMelee.towerID)) {
				lockedTargetMelee.GetComponent<Tower2DGroundUnit>().MeleeChallengerWithdrawChallenge(creepID);
				ResetLockedTarget(lockedTargetMelee);
				lockedTargetMelee = null;
			}
		}

		if (meleeChallangesReceived.Count > 0) {
			meleeChallangeAccepted = false;
			for (int i = 0; i < meleeChallangesReceived.Count; i++) {
				Tower2D tempTower = GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
				if (tempTower != null) {
					if (tempTower.IsAlive()) {
						tempTower.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
					}
				}
			}
		}
		else {
			//nothing to do, as there is no challange.
		}
	}

	/// <summary>
	/// List.Remove drops only the first matching entry; the accepted flag is cleared only when no
	/// challenges remain.
	/// </summary>
	public override void MeleeChallengerWithdrawChallenge(string towerID) {
		if (meleeChallangesReceived.Contains(towerID)) {
			meleeChallangesReceived.Remove(towerID);
			if (meleeChallangesReceived.Count == 0) {
				meleeChallangeAccepted = false;
			}
		}

		if (unitsThatAreMeleeAttackingMe.Contains(towerID)) {
			unitsThatAreMeleeAttackingMe.Remove(towerID);
		}

		if (lockedTargetMelee != null && lockedTargetMelee.towerID.Equals(towerID)) {
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
		}
	}

	public override void MeleeAttackByGroundUnitStarted(string towerID) {
		if (!unitsThatAreMeleeAttackingMe.Contains(towerID)) {
			unitsThatAreMeleeAttackingMe.Add(towerID);
		}
	}

	/// <summary>
	/// Picks a random unit already attacking this creep and locks onto it; it reports success
	/// without starting an animation, so DoMeleeAttack runs on a later scan once lockedTargetMelee
	/// is set.
	/// </summary>
	private bool GetUnitToAttackForAttackStartedList() {
		if (unitsThatAreMeleeAttackingMe.Count > 0) {
			Tower2D tw = GameManager2D.current.GetTowerByID(unitsThatAreMeleeAttackingMe[Random.Range(0, unitsThatAreMeleeAttackingMe.Count)]);
			SetLockedTarget(tw);
			lockedTargetMelee = tw;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Doubles every damage field parsed for this creep; the teleport has no damage value here, and
	/// each further call doubles the values again.
	/// </summary>
	public override void BaseBattleDoubleDamage() {
		meleeDamageAmount1 = meleeDamageAmount1 * 2;
		meleeDamageAmount2 = meleeDamageAmount2 * 2;
		meleeDamageAmount3 = meleeDamageAmount3 * 2;

		rangeDamageAmount2 = rangeDamageAmount2 * 2;
		rangeDamageAmount3 = rangeDamageAmount3 * 2;

		base.BaseBattleDoubleDamage();
	}

	/// <summary>
	/// Drops references to scene objects, prefabs and targets before the base teardown runs.
	/// </summary>
	public override void OnDestroy() {
		creepMeleeSightRange = null;
		creepRangeAttackSight = null;

		if (unitsThatAreMeleeAttackingMe != null) {
			unitsThatAreMeleeAttackingMe.Clear();
			unitsThatAreMeleeAttackingMe = null;
		}

		lockedTargetMelee = null;
		lockedTargetRange = null;
		tempRangeAttackTower = null;

		flameAttack1_back = null;
		flameAttack1_front = null;
		flamePrefab = null;

		teleportPrefab = null;

		popcornAttackPoint_F_1 = null;
		popcornAttackPoint_F_2 = null;
		popcornAttackPoint_F_3 = null;
		popcornAttackPoint_B_1 = null;
		popcornAttackPoint_B_2 = null;
		popcornAttackPoint_B_3 = null;

		popCornMotar = null;


		base.OnDestroy();
	}
}
