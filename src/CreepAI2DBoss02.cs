/*
 * Drives a two-range boss creep that walks a pathfinding route and attacks towers. Each
 * FixedUpdate either moves it along the path or, when it is idle, runs a throttled tower search.
 * The search prefers a path-burn attack, then a short-range beam, then one of two long-range
 * attacks, each gated by its own reload time. Choosing an attack only sets animator parameters.
 * AnimationCompleted then receives animation events, spawns the weapon effect and starts the
 * reload. After that the creep either stays idle on its locked target or releases the lock and
 * walks on. Lock flags, the two target fields and the burnable path are shared state across all of
 * these methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class CreepAI2DBoss02 : CreepAI2DMoving
{
	/// <summary>
	/// Bounds of the random delay between tower searches; UpdateLookForTowerToAttackTime uses the
	/// same 0.5 and 1 as literals.
	/// </summary>
	private const float lookForTowerIntervalMin = 0.5f;

	private const float lookForTowerIntervalMax = 1f;

	public CreepAttackRange creepLongAttackRange;

	public CreepAttackRange creepShortAttackRange;

	/// <summary>
	/// Earliest Time.time at which LookForTowerToAttack may search again.
	/// </summary>
	private float lookForTowerToAttackTime;

	protected float currentAttackDuration;

	protected float reloadFinishTime;

	/// <summary>
	/// Long attack chosen for the next animation: 1 is the lightning attack, 2 the fireball and 3
	/// the path burn, matching which damage values each CreateWeaponOutput method uses.
	/// </summary>
	private int longRangeAttackTypeID = 2;

	private int shortRangeAttackTypeID = 1;

	private float longRangeAttackDamage1;

	private float longRangeAttackAreaOfEffect1;

	private float longRangeAttackReloadTime1;

	private float longRangeAttackAreaOfEffectSpread1;

	private float longRangeAttackDamage2;

	private float longRangeAttackAreaOfEffect2;

	private float longRangeAttackReloadTime2;

	private float longRangeAttackDamage3;

	private float longRangeAttackReloadTime3;

	private float longRangeAttackPathBurnTime3;

	/// <summary>
	/// Each next...AvailableTime field is the Time.time after which that attack may start again.
	/// Each starts at zero, so every attack is ready from the first search.
	/// </summary>
	private float nextLongRangeAttackAvailableTime1;

	private float nextLongRangeAttackAvailableTime2;

	private float nextLongRangeAttackAvailableTime3;

	private float shortRangeAttackDamage1;

	private float shortRangeAttackReloadTime1;

	private float nextShortRangeAttackAvailableTime1;

	/// <summary>
	/// The short and long targets are tracked separately. A target can be held in either field
	/// without its lock-on flag.
	/// </summary>
	private Tower2D lockedTargetShortRange;

	private Tower2D lockedTargetLongRange;

	/// <summary>
	/// At most one lock-on flag is true at a time, because each Process method calls
	/// SetLockedTarget and sets its own flag only while the other flag is false. That limits the
	/// creep to one registered lock, which ResetLockedTarget later releases.
	/// </summary>
	private bool shortRangeAttackLockOn;

	private bool longRangeAttackLockOn;

	/// <summary>
	/// The _F and _B spawn points are used when currentMoveDirectionY is negative or not negative,
	/// respectively.
	/// </summary>
	public Transform shortRange_1_F;

	public Transform shortRange_1_B;

	public Transform longRange_2_F;

	public Transform longRange_2_B;

	public Transform PathBurn_B;

	public Transform PathBurn_F;

	public GameObject lightingEffectPrefab;

	public GameObject beamMuzzleFlashPrefab;

	public GameObject fireBallPrefab;

	private float currentMoveDirectionX;

	private CreepBoss02PathBurn pathToBurn;

	public GameObject pathBurnSpark;

	private int attackCount;

	/// <summary>
	/// Every frequentCount-th weapon output plays the extra boss sound. Start overwrites the value
	/// 4 from AudioManager.
	/// </summary>
	private int frequentCount = 4;

	public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId)
	{
		base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);
		// Parameters are parsed before the range radii are set and the first path is requested.
		// InitPathFinding must run before SeekerStartPath.
		ProcessOtherParameters();
		InitPathFinding();
		SetCreepAttackRadius();
		SeekerStartPath(trans.position, movingFinalDestination);
	}

	private void ProcessOtherParameters()
	{
		char[] separator = new char[1]
		{
			'|'
		};
		char[] separator2 = new char[1]
		{
			','
		};
		// otherParameters must hold at least four '|' groups with at least three, three, three and
		// two comma fields. Example: "10,2,5|20,1.5,8|3,4,12|6,1.5" gives lightning 10/2/5,
		// fireball 20/1.5/8, burn 3/4/12 and beam 6/1.5. float.Parse uses the invariant culture,
		// so '.' is the decimal separator, and a fewer-field group throws.
		string[] array = otherParameters.Split(separator);
		string[] array2 = array[0].Split(separator2);
		longRangeAttackDamage1 = float.Parse(array2[0], CultureInfo.InvariantCulture);
		longRangeAttackAreaOfEffect1 = float.Parse(array2[1], CultureInfo.InvariantCulture);
		longRangeAttackReloadTime1 = float.Parse(array2[2], CultureInfo.InvariantCulture);
		longRangeAttackAreaOfEffectSpread1 = float.Parse(array2[2], CultureInfo.InvariantCulture);
		array2 = array[1].Split(separator2);
		longRangeAttackDamage2 = float.Parse(array2[0], CultureInfo.InvariantCulture);
		longRangeAttackAreaOfEffect2 = float.Parse(array2[1], CultureInfo.InvariantCulture);
		longRangeAttackReloadTime2 = float.Parse(array2[2], CultureInfo.InvariantCulture);
		array2 = array[2].Split(separator2);
		longRangeAttackDamage3 = float.Parse(array2[0], CultureInfo.InvariantCulture);
		longRangeAttackPathBurnTime3 = float.Parse(array2[1], CultureInfo.InvariantCulture);
		longRangeAttackReloadTime3 = float.Parse(array2[2], CultureInfo.InvariantCulture);
		array2 = array[3].Split(separator2);
		shortRangeAttackDamage1 = float.Parse(array2[0], CultureInfo.InvariantCulture);
		shortRangeAttackReloadTime1 = float.Parse(array2[1], CultureInfo.InvariantCulture);
	}

	protected override void Start()
	{
		currentAction = Creep2DCurrentAction.Moving;
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = moingAnimationSpeed;
		base.gameObject.name = "Creep12_Boss2_" + creepID;
		meleeChallangesReceived = new List<string>();
		base.Start();
		creepLongAttackRange.ClearAll();
		// Both range triggers are cleared after base.Start, so tower lists start empty each time
		// the creep spawns.
		creepShortAttackRange.ClearAll();
		if (removeInvincibility)
		{
			StopInvincibility();
		}
		attackCount = 0;
		// frequentCount must be nonzero, because the modulo in the weapon-output methods throws
		// DivideByZeroException on zero.
		frequentCount = AudioManager.current.frequent_CR_BOSS;
	}

	protected override void FixedUpdate()
	{
		if (isAlive)
		{
			HandleInvincibility();
			if (currentAction == Creep2DCurrentAction.Moving)
			{
				// With no path yet, or past its last waypoint, the creep stands still and skips
				// the tower search this step.
				if (path == null)
				{
					return;
				}
				if (currentWaypoint >= path.vectorPath.Count)
				{
					return;
				}
				Vector3 normalized = (nextMovePoint - trans.position).normalized;
				Flip(normalized);
				SelectWalkAnimation(normalized);
				// The step length is movingSpeed times the fixed step. For example, speed 2 and a
				// 0.02 s step move it 0.04 units toward the waypoint.
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
				{
					currentWaypoint++;
					if (currentWaypoint >= path.vectorPath.Count)
					{
						// Reaching the final waypoint returns before LookForTowerToAttack, so no
						// search runs on that step.
						return;
					}
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
				LookForTowerToAttack();
			}
			else if (currentAction == Creep2DCurrentAction.Idle)
			{
				LookForTowerToAttack();
			}
		}
		else if (currentAction == Creep2DCurrentAction.Dead)
		{
			currentAction = Creep2DCurrentAction.DeadStateProcessed;
			CleanUpMeleeChallengeReceivedWhenDying();
			if (pathToBurn != null)
			{
				pathToBurn.BossDied();
				pathToBurn = null;
			}
			CleanupBeforeDeath();
			StartDeathSequence();
		}
		else if (currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed)
		{
			currentAction = Creep2DCurrentAction.Dead;
		}
	}

	protected virtual void SelectWalkAnimation(Vector3 direction)
	{
		// When called after Flip, this overwrites the scale-based value Flip stored with the raw
		// direction.x.
		currentMoveDirectionX = direction.x;
		// A purely horizontal direction keeps the last vertical facing. That keeps the front/back
		// spawn point choice stable.
		if (direction.y != 0f)
		{
			currentMoveDirectionY = direction.y;
		}
		anim.SetFloat("MoveDirectionY", direction.y);
	}

	/// <summary>
	/// Mirrors the sprite by the sign of direction.x. Zero counts as facing right.
	/// </summary>
	protected override void Flip(Vector3 direction)
	{
		if (direction.x < 0f)
		{
			currentMoveDirectionX = -1f * animOriginalXScale;
			animTransform.localScale = new Vector3(-1f * animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
		}
		else if (direction.x >= 0f)
		{
			currentMoveDirectionX = animOriginalXScale;
			animTransform.localScale = new Vector3(animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
		}
	}

	private void SetCreepAttackRadius()
	{
		CircleCollider2D component = creepLongAttackRange.gameObject.GetComponent<CircleCollider2D>();
		// The long trigger uses rangeAttackDistance and the short trigger uses meleeSightRange,
		// both from the base class.
		component.radius = rangeAttackDistance;
		component = creepShortAttackRange.gameObject.GetComponent<CircleCollider2D>();
		component.radius = meleeSightRange;
	}

	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
		// Damage is ignored while the creep is invincible or already dead. Dropping to zero health
		// only marks it Dead, and FixedUpdate does the teardown.
		if (!invincible && isAlive)
		{
			AudioManager.current.AU_CreepTakeDamage();
			CalculateDamage(damageAmount, weapon);
			if (currentHealth <= 0f)
			{
				deathCauser = damageCauser;
				AudioManager.current.AU_CreepDestroyed();
				isAlive = false;
				currentAction = Creep2DCurrentAction.Dead;
			}
		}
	}

	private void UpdateLookForTowerToAttackTime()
	{
		lookForTowerToAttackTime = Time.time + UnityEngine.Random.Range(0.5f, 1f);
	}

	private bool CheckShortRangeAttackTimeAvailability()
	{
		// The comparison is strict. With reload 2 finished at time 10, the attack is available
		// only once Time.time exceeds 12.
		if (nextShortRangeAttackAvailableTime1 < Time.time)
		{
			shortRangeAttackTypeID = 1;
			return true;
		}
		return false;
	}

	private bool CheckLongRangeAttackTimeAvailability()
	{
		// When both long attacks are ready, Random.Range(0, 100) yields 0 to 99, so values below
		// 50 give a 50% chance of the fireball. Otherwise whichever single attack is ready is
		// picked.
		if (nextLongRangeAttackAvailableTime2 < Time.time && nextLongRangeAttackAvailableTime1 < Time.time)
		{
			if (UnityEngine.Random.Range(0, 100) < 50)
			{
				longRangeAttackTypeID = 2;
				return true;
			}
			longRangeAttackTypeID = 1;
			return true;
		}
		if (nextLongRangeAttackAvailableTime2 < Time.time)
		{
			longRangeAttackTypeID = 2;
			return true;
		}
		if (nextLongRangeAttackAvailableTime1 < Time.time)
		{
			longRangeAttackTypeID = 1;
			return true;
		}
		return false;
	}

	private void LookForTowerToAttack()
	{
		// The search is throttled and skipped while frozen. The timer is re-armed before any
		// checks, so the next search comes 0.5 to 1 s later even if nothing is found.
		if (!(lookForTowerToAttackTime < Time.time) || isFrozen)
		{
			return;
		}
		UpdateLookForTowerToAttackTime();
		if (!isFrozen)
		{
			AnimatorStateInfo currentAnimatorStateInfo = anim.GetCurrentAnimatorStateInfo(0);
			// New attacks start only while the animator is in an Idle- or Walk-tagged state. No
			// attack can interrupt a running attack animation.
			if ((currentAnimatorStateInfo.IsTag("tag_Idle") || currentAnimatorStateInfo.IsTag("tag_Walk")) && (currentAction == Creep2DCurrentAction.Idle || currentAction == Creep2DCurrentAction.Moving))
			{
				// The path burn has top priority. It needs its reload, a known path, towers on
				// that path, and the path not already burning, and it needs no locked target.
				if (nextLongRangeAttackAvailableTime3 < Time.time && pathToBurn != null && pathToBurn.TowersInPath() && !pathToBurn.IsPathBurning())
				{
					longRangeAttackTypeID = 3;
					currentAction = Creep2DCurrentAction.Attacking;
					anim.SetInteger("AnimState", 2);
					anim.SetInteger("AttackType", longRangeAttackTypeID);
					anim.speed = otherAnimationSpeed;
					return;
				}
				bool flag = false;
				if (CheckShortRangeAttackTimeAvailability())
				{
					if (lockedTargetShortRange == null)
					{
						Tower2D towerInRange = creepShortAttackRange.GetTowerInRange();
						if (towerInRange != null)
						{
							// flag is set as soon as a tower is found, even if
							// ProcessTowerForShortRangeAttack then declines it. In that case the
							// long-range attack also waits for the next search.
							flag = true;
							ProcessTowerForShortRangeAttack(towerInRange);
						}
					}
					else
					{
						flag = true;
						ProcessLockedTowerForShortRangeAttack();
					}
				}
				if (CheckLongRangeAttackTimeAvailability() && !flag)
				{
					if (lockedTargetLongRange == null)
					{
						// Long range looks for towers beyond 30% of the range. For example, with
						// range 10 it wants towers at least 3 units away.
						Tower2D towerInRangeWithSafeDistance = creepLongAttackRange.GetTowerInRangeWithSafeDistance(rangeAttackDistance * 0.3f);
						if (towerInRangeWithSafeDistance != null)
						{
							ProcessTowerForLongRangeAttack(towerInRangeWithSafeDistance);
						}
					}
					else
					{
						ProcessLockedTowerForLongRangeAttack();
					}
				}
				// When idle with no melee challenge and no target in either slot, the creep
				// resumes walking and requests a new path from its current position.
				if (currentAction == Creep2DCurrentAction.Idle && !meleeChallangeAccepted && lockedTargetLongRange == null && lockedTargetShortRange == null)
				{
					currentAction = Creep2DCurrentAction.Moving;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = moingAnimationSpeed;
					SeekerStartPath(trans.position, movingFinalDestination);
				}
			}
		}
	}

	protected bool CheckDistanceToLockedTowerWithInAttackRange()
	{
		// Compares the centers with a strict less-than against rangeAttackDistance, using the base
		// class lockedTarget rather than either slot here.
		return Vector3.Distance(GetCenter(), lockedTarget.GetCenter()) < rangeAttackDistance;
	}

	protected void ResetLockedTarget(Tower2D lockedTw)
	{
		// Only a non-null tower is reported to GameManager2D, together with this creep's weight.
		if (lockedTw != null)
		{
			GameManager2D.current.CreepLockedOffTower(lockedTw.towerID, weight);
		}
	}

	private void ProcessLockedTowerForLongRangeAttack()
	{
		if (lockedTargetLongRange != null && lockedTargetLongRange.IsAlive())
		{
			if (lockedTargetLongRange.towerType == Tower2D.TowerType.Fixed)
			{
				// For AttackAndLeave, a fixed tower keeps being attacked only when a 0 to 99 roll
				// is below attackStopAndMoveonProbability. For example, 70 keeps attacking 70% of
				// the time. Otherwise the lock is dropped and the creep walks on.
				if (creepAttackingBehavior == CreepAttackingBehavior.AttackAndLeave)
				{
					int num = UnityEngine.Random.Range(0, 100);
					if (num < attackStopAndMoveonProbability)
					{
						LongRangeAttackTower(lockedTargetLongRange);
						return;
					}
					if (longRangeAttackLockOn)
					{
						ResetLockedTarget(lockedTargetLongRange);
						longRangeAttackLockOn = false;
					}
					lockedTargetLongRange = null;
					GoBackToWalkFromReload();
				}
				else
				{
					LongRangeAttackTower(lockedTargetLongRange);
				}
			}
			else if (Vector3.Distance(trans.position, lockedTargetLongRange.GetTransform().position) >= rangeAttackDistance * 0.3f && creepLongAttackRange.TowerInRange(lockedTargetLongRange.towerID))
			{
				LongRangeAttackTower(lockedTargetLongRange);
			}
			else
			{
				if (longRangeAttackLockOn)
				{
					ResetLockedTarget(lockedTargetLongRange);
					longRangeAttackLockOn = false;
				}
				lockedTargetLongRange = null;
				GoBackToWalkFromReload();
			}
		}
		else
		{
			if (longRangeAttackLockOn)
			{
				ResetLockedTarget(lockedTargetLongRange);
				longRangeAttackLockOn = false;
			}
			lockedTargetLongRange = null;
			GoBackToWalkFromReload();
		}
	}

	private void ProcessTowerForLongRangeAttack(Tower2D tw)
	{
		if (tw.IsAlive())
		{
			// A new target is taken only if GameManager2D's attack-weight check allows it.
			// Otherwise nothing changes and the creep keeps its current action.
			if (GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw))
			{
				if (tw.towerType == Tower2D.TowerType.Fixed)
				{
					if (creepAttackingBehavior == CreepAttackingBehavior.AttackAndLeave)
					{
						int num = UnityEngine.Random.Range(0, 100);
						// decideToAttackProbability gates taking a fixed tower. For example, 30
						// accepts it when the roll is 0 to 29.
						if (num < decideToAttackProbability)
						{
							if (!shortRangeAttackLockOn)
							{
								SetLockedTarget(tw);
								lockedTargetLongRange = tw;
								longRangeAttackLockOn = true;
								LongRangeAttackTower(tw);
							}
							else
							{
								lockedTargetLongRange = tw;
								LongRangeAttackTower(tw);
							}
						}
					}
					else if (!shortRangeAttackLockOn)
					{
						SetLockedTarget(tw);
						lockedTargetLongRange = tw;
						longRangeAttackLockOn = true;
						LongRangeAttackTower(tw);
					}
					else
					{
						lockedTargetLongRange = tw;
						LongRangeAttackTower(tw);
					}
				}
				else if (tw.towerType == Tower2D.TowerType.GroundUnit && Vector3.Distance(trans.position, tw.GetTransform().position) >= rangeAttackDistance * 0.3f)
				{
					if (!shortRangeAttackLockOn)
					{
						SetLockedTarget(tw);
						lockedTargetLongRange = tw;
						longRangeAttackLockOn = true;
						LongRangeAttackTower(tw);
					}
					else
					{
						lockedTargetLongRange = tw;
						LongRangeAttackTower(tw);
					}
				}
			}
		}
	}

	private void LongRangeAttackTower(Tower2D tw)
	{
		// If the tower fails the alive check, the long slot is cleared and its lock released, and
		// the current action is left unchanged.
		if (DoTowerAliveCheck(tw))
		{
			DoLongRangeAttack(tw);
			return;
		}
		if (longRangeAttackLockOn)
		{
			ResetLockedTarget(lockedTargetLongRange);
			longRangeAttackLockOn = false;
		}
		lockedTargetLongRange = null;
	}

	private void LookAtLockedTarget(Tower2D tw)
	{
		Vector3 normalized = (tw.GetTransform().position - trans.position).normalized;
		Flip(normalized);
		SelectWalkAnimation(normalized);
	}

	/// <summary>
	/// Turns to face the target and then sets AnimState 2 with the chosen long attack type. The
	/// effect itself comes later through AnimationCompleted.
	/// </summary>
	private void DoLongRangeAttack(Tower2D tw)
	{
		LookAtLockedTarget(tw);
		currentAction = Creep2DCurrentAction.Attacking;
		anim.SetInteger("AnimState", 2);
		anim.SetInteger("AttackType", longRangeAttackTypeID);
		anim.speed = otherAnimationSpeed;
	}

	private void ProcessLockedTowerForShortRangeAttack()
	{
		if (lockedTargetShortRange != null && lockedTargetShortRange.IsAlive())
		{
			if (lockedTargetShortRange.towerType == Tower2D.TowerType.Fixed)
			{
				if (creepAttackingBehavior == CreepAttackingBehavior.AttackAndLeave)
				{
					int num = UnityEngine.Random.Range(0, 100);
					if (num < attackStopAndMoveonProbability)
					{
						ShortRangeAttackTower(lockedTargetShortRange);
						return;
					}
					if (shortRangeAttackLockOn)
					{
						ResetLockedTarget(lockedTargetShortRange);
						shortRangeAttackLockOn = false;
					}
					lockedTargetShortRange = null;
					GoBackToWalkFromReload();
				}
				else
				{
					ShortRangeAttackTower(lockedTargetShortRange);
				}
			}
			else if (creepShortAttackRange.TowerInRange(lockedTargetShortRange.towerID))
			{
				ShortRangeAttackTower(lockedTargetShortRange);
			}
			else
			{
				if (shortRangeAttackLockOn)
				{
					ResetLockedTarget(lockedTargetShortRange);
					shortRangeAttackLockOn = false;
				}
				lockedTargetShortRange = null;
				GoBackToWalkFromReload();
			}
		}
		else
		{
			if (shortRangeAttackLockOn)
			{
				ResetLockedTarget(lockedTargetShortRange);
				shortRangeAttackLockOn = false;
			}
			lockedTargetShortRange = null;
			GoBackToWalkFromReload();
		}
	}

	private void ProcessTowerForShortRangeAttack(Tower2D tw)
	{
		if (tw.IsAlive())
		{
			if (GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw))
			{
				if (tw.towerType == Tower2D.TowerType.Fixed)
				{
					if (creepAttackingBehavior == CreepAttackingBehavior.AttackAndLeave)
					{
						int num = UnityEngine.Random.Range(0, 100);
						if (num < decideToAttackProbability)
						{
							if (!longRangeAttackLockOn)
							{
								SetLockedTarget(tw);
								lockedTargetShortRange = tw;
								shortRangeAttackLockOn = true;
								ShortRangeAttackTower(tw);
							}
							else
							{
								lockedTargetShortRange = tw;
								ShortRangeAttackTower(tw);
							}
						}
					}
					else if (!longRangeAttackLockOn)
					{
						SetLockedTarget(tw);
						lockedTargetShortRange = tw;
						shortRangeAttackLockOn = true;
						ShortRangeAttackTower(tw);
					}
					else
					{
						lockedTargetShortRange = tw;
						ShortRangeAttackTower(tw);
					}
				}
				else if (tw.towerType == Tower2D.TowerType.GroundUnit && creepShortAttackRange.TowerInRange(tw.towerID))
				{
					if (!longRangeAttackLockOn)
					{
						SetLockedTarget(tw);
						lockedTargetShortRange = tw;
						shortRangeAttackLockOn = true;
						ShortRangeAttackTower(tw);
					}
					else
					{
						lockedTargetShortRange = tw;
						ShortRangeAttackTower(tw);
					}
				}
			}
		}
	}

	private void ShortRangeAttackTower(Tower2D tw)
	{
		if (DoTowerAliveCheck(tw))
		{
			DoShortRangeAttack(tw);
			return;
		}
		if (shortRangeAttackLockOn)
		{
			ResetLockedTarget(lockedTargetShortRange);
			shortRangeAttackLockOn = false;
		}
		lockedTargetShortRange = null;
	}

	/// <summary>
	/// Short attacks use AnimState 3, while long attacks use 2.
	/// </summary>
	private void DoShortRangeAttack(Tower2D tw)
	{
		LookAtLockedTarget(tw);
		currentAction = Creep2DCurrentAction.Attacking;
		anim.SetInteger("AnimState", 3);
		anim.SetInteger("AttackType", shortRangeAttackTypeID);
		anim.speed = otherAnimationSpeed;
	}

	protected void GoBackToWalkFromReload()
	{
		UpdateLookForTowerToAttackTime();
		// While a melee challenge is active, the creep idles in place instead of walking, waiting
		// for the challenger.
		if (meleeChallangeAccepted)
		{
			currentAction = Creep2DCurrentAction.Idle;
			anim.SetInteger("AnimState", 0);
			anim.speed = otherAnimationSpeed;
		}
		else
		{
			currentAction = Creep2DCurrentAction.Moving;
			// Re-arms the search timer first, so a released creep waits 0.5 to 1 s before it looks
			// for a new target.
			LateProcessIntermediateTarget();
			anim.SetInteger("AnimState", (int)currentAction);
			anim.speed = moingAnimationSpeed;
		}
	}

	private void CreateWeaponOutputLightingEffect()
	{
		// The lightning fires only if the long target is still alive and inside the long trigger
		// when the animation event arrives. Otherwise nothing is spawned and attackCount does not
		// advance.
		if (lockedTargetLongRange != null && lockedTargetLongRange.IsAlive() && creepLongAttackRange.TowerInRange(lockedTargetLongRange.towerID))
		{
			// The pooled effect is created at the origin. The target position is passed to Init
			// instead.
			CreepBoss02LightningMaker component = ObjectPoolManager.CreatePooled(lightingEffectPrefab, Vector3.zero, Quaternion.identity).GetComponent<CreepBoss02LightningMaker>();
			component.Init(longRangeAttackDamage1, longRangeAttackAreaOfEffect1, GetCreepID(), longRangeAttackAreaOfEffectSpread1, lockedTargetLongRange.GetTransform().position, false);
			AudioManager.current.AU_CR_BOSS_Lightning();
			// The boss sound plays on attack counts 0, frequentCount, 2×frequentCount and so on.
			// With 4, it plays on outputs 0, 4 and 8.
			if (attackCount % frequentCount == 0)
			{
				AudioManager.current.AU_CR_BOSS();
			}
			attackCount++;
		}
	}

	private void CreateWeaponOutputBeamFlash()
	{
		// Checks the short target before its fields are read in Init.
		if (DoTowerAliveCheck(lockedTargetShortRange))
		{
			Vector3 a = Vector3.zero;
			Quaternion identity = Quaternion.identity;
			if (currentMoveDirectionY < 0f)
			{
				a = shortRange_1_F.position;
			}
			else
			{
				a = shortRange_1_B.position;
			}
			CreepBoss2BeamFlash component = ObjectPoolManager.CreatePooled(beamMuzzleFlashPrefab, a, Quaternion.identity).GetComponent<CreepBoss2BeamFlash>();
			component.Init(shortRangeAttackDamage1, creepID, lockedTargetShortRange);
			AudioManager.current.AU_CR_BOSS_MuzzleFlash();
			if (attackCount % frequentCount == 0)
			{
				AudioManager.current.AU_CR_BOSS();
			}
			attackCount++;
		}
	}

	private void CreateWeaponOutputFireBall()
	{
		// The && short-circuit makes the tower-ID read happen only after the alive check passes.
		if (DoTowerAliveCheck(lockedTargetLongRange) && creepLongAttackRange.TowerInRange(lockedTargetLongRange.towerID))
		{
			Vector3 a = Vector3.zero;
			if (currentMoveDirectionY < 0f)
			{
				a = longRange_2_F.position;
			}
			else
			{
				a = longRange_2_B.position;
			}
			CreepMortar component = ObjectPoolManager.CreatePooled(fireBallPrefab, a, Quaternion.identity).GetComponent<CreepMortar>();
			component.Init(lockedTargetLongRange.GetPointInsideTower(), longRangeAttackDamage2, longRangeAttackAreaOfEffect2, creepID);
			AudioManager.current.AU_CR_BOSS_FireBall();
			if (attackCount % frequentCount == 0)
			{
				AudioManager.current.AU_CR_BOSS();
			}
			attackCount++;
		}
	}

	private void CreateWeaponOutputPathBurn()
	{
		// The spark is instantiated directly, while the other effects come from ObjectPoolManager.
		// The burn itself is started on the stored path.
		if (!(pathToBurn == null))
		{
			Vector3 a = Vector3.zero;
			if (currentMoveDirectionY < 0f)
			{
				a = PathBurn_F.position;
			}
			else
			{
				a = PathBurn_B.position;
			}
			UnityEngine.Object.Instantiate(pathBurnSpark, a, Quaternion.identity);
			pathToBurn.StartPathBurn();
			AudioManager.current.AU_CR_BOSS_PathBurn();
			AudioManager.current.AU_CR_BOSS_PathBurn_Unique();
		}
	}

	public override void AnimationCompleted(int animID)
	{
		// Events are ignored unless the creep is alive and attacking. Effects cannot fire after
		// death or after being forced back to walking.
		if (!isAlive || currentAction != Creep2DCurrentAction.Attacking)
		{
			return;
		}
		// Of the event IDs handled here, 401, 301, 901 and 201 spawn an effect. 900, 200, 300 and
		// 400 start the matching reload and decide what to do next.
		if (animID == 401)
		{
			CreateWeaponOutputPathBurn();
		}
		else if (animID == 301)
		{
			CreateWeaponOutputFireBall();
		}
		else if (animID == 901)
		{
			CreateWeaponOutputBeamFlash();
		}
		else if (animID == 201)
		{
			CreateWeaponOutputLightingEffect();
		}
		else if (animID == 900)
		{
			nextShortRangeAttackAvailableTime1 = Time.time + shortRangeAttackReloadTime1;
			// The reload starts when the animation ends, not when the attack began. If the target
			// is alive and TowerNotMovingAndReady, the creep idles with the lock kept, and the
			// next search goes through ProcessLockedTowerForShortRangeAttack.
			if (DoTowerAliveCheck(lockedTargetShortRange) && lockedTargetShortRange.TowerNotMovingAndReady())
			{
				currentAction = Creep2DCurrentAction.Idle;
				anim.SetInteger("AnimState", (int)currentAction);
				anim.speed = otherAnimationSpeed;
				return;
			}
			if (shortRangeAttackLockOn)
			{
				ResetLockedTarget(lockedTargetShortRange);
				shortRangeAttackLockOn = false;
			}
			lockedTargetShortRange = null;
			GoBackToWalkFromReload();
		}
		else if (animID == 200)
		{
			nextLongRangeAttackAvailableTime1 = Time.time + longRangeAttackReloadTime1;
			if (DoTowerAliveCheck(lockedTargetLongRange) && lockedTargetLongRange.TowerNotMovingAndReady())
			{
				currentAction = Creep2DCurrentAction.Idle;
				anim.SetInteger("AnimState", (int)currentAction);
				anim.speed = otherAnimationSpeed;
				return;
			}
			if (longRangeAttackLockOn)
			{
				ResetLockedTarget(lockedTargetLongRange);
				longRangeAttackLockOn = false;
			}
			lockedTargetLongRange = null;
			GoBackToWalkFromReload();
		}
		else if (animID == 300)
		{
			nextLongRangeAttackAvailableTime2 = Time.time + longRangeAttackReloadTime2;
			if (DoTowerAliveCheck(lockedTargetLongRange) && lockedTargetLongRange.TowerNotMovingAndReady())
			{
				currentAction = Creep2DCurrentAction.Idle;
				anim.SetInteger("AnimState", (int)currentAction);
				anim.speed = otherAnimationSpeed;
				return;
			}
			if (longRangeAttackLockOn)
			{
				ResetLockedTarget(lockedTargetLongRange);
				longRangeAttackLockOn = false;
			}
			lockedTargetLongRange = null;
			GoBackToWalkFromReload();
		}
		else if (animID == 400)
		{
			// After a path burn the creep always walks on. Neither target slot nor lock flag is
			// touched.
			nextLongRangeAttackAvailableTime3 = Time.time + longRangeAttackReloadTime3;
			GoBackToWalkFromReload();
		}
	}

	public override bool MeleeChallengeReceived(string towerID, RigBase2D rig)
	{
		// Duplicate tower IDs are kept as separate entries. The challenge is always accepted, and
		// only a moving creep stops and turns toward the challenger.
		meleeChallangesReceived.Add(towerID);
		meleeChallangeAccepted = true;
		if (currentAction == Creep2DCurrentAction.Moving)
		{
			currentAction = Creep2DCurrentAction.Idle;
			Vector3 normalized = (rig.GetTransform().position - trans.position).normalized;
			Flip(normalized);
			anim.SetInteger("AnimState", 0);
			anim.speed = otherAnimationSpeed;
		}
		return true;
	}

	protected override void CleanUpMeleeChallengeReceivedWhenDying()
	{
		// Clears the accepted flag and tells each still-alive challenging tower, through its
		// Tower2DGroundUnit component, that this creep died.
		if (meleeChallangesReceived.Count <= 0)
		{
			return;
		}
		meleeChallangeAccepted = false;
		for (int i = 0; i < meleeChallangesReceived.Count; i++)
		{
			Tower2D towerByID = GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
			if (!(towerByID == null) && towerByID.IsAlive())
			{
				towerByID.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
			}
		}
	}

	public override void MeleeChallengerWithdrawChallenge(string towerID)
	{
		if (meleeChallangesReceived.Contains(towerID))
		{
			// Remove drops one entry. The challenge ends only when no entries remain.
			meleeChallangesReceived.Remove(towerID);
			if (meleeChallangesReceived.Count == 0)
			{
				meleeChallangeAccepted = false;
			}
		}
	}

	public override void BaseBattleDoubleDamage()
	{
		// Each call doubles again, so two calls turn 10 damage into 40. The path-burn damage
		// reaches the path only on a LoadPathBurnValues call made afterward.
		longRangeAttackDamage1 *= 2f;
		longRangeAttackDamage2 *= 2f;
		longRangeAttackDamage3 *= 2f;
		shortRangeAttackDamage1 *= 2f;
		base.BaseBattleDoubleDamage();
	}

	/// <summary>
	/// Fills the caller's refs with the burn damage, this creep's ID as causer, and the burn
	/// duration. It also stores the path, which enables the path-burn choice in
	/// LookForTowerToAttack and the BossDied notice on death.
	/// </summary>
	public void LoadPathBurnValues(ref float damageAmount, ref string damageCauser, ref float burnDuration, CreepBoss02PathBurn pathToBurn)
	{
		damageAmount = longRangeAttackDamage3;
		damageCauser = creepID;
		burnDuration = longRangeAttackPathBurnTime3;
		this.pathToBurn = pathToBurn;
	}

	public void ResetBurnPath()
	{
		// With no path stored, the path-burn attack can no longer be chosen, and
		// CreateWeaponOutputPathBurn does nothing.
		pathToBurn = null;
	}

	public override void OnDestroy()
	{
		// References are cleared before the base teardown.
		creepLongAttackRange = null;
		creepShortAttackRange = null;
		shortRange_1_F = null;
		shortRange_1_B = null;
		longRange_2_F = null;
		longRange_2_B = null;
		lockedTargetShortRange = null;
		lockedTargetLongRange = null;
		lightingEffectPrefab = null;
		beamMuzzleFlashPrefab = null;
		fireBallPrefab = null;
		pathToBurn = null;
		pathBurnSpark = null;
		PathBurn_B = null;
		PathBurn_F = null;
		base.OnDestroy();
	}
}
