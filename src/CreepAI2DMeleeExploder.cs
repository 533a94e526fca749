/*
 * Drives a melee creep that walks a seeker path toward its final destination and, on a randomized
 * interval, scans its sight range for ground-unit towers. It reserves a melee slot with a tower,
 * walks to the slot and alternates two timed attacks. FixedUpdate acts on currentAction: Moving
 * and Idle call LookForTowerToAttack, Intercepting walks to the slot, and Attacking checks the
 * explosion timer. If a scan finds health at or below a fifth of base health, the creep plays a
 * one-second animation and then dies, and the dead branch spawns a pooled ground blast and
 * explosion before calling CommitSabotage. Animation events arrive through AnimationCompleted, and
 * each tower lock taken through SetLockedTarget is released through ResetLockedTarget.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using Pathfinding;

public class CreepAI2DMeleeExploder : CreepAI2DMoving 
{
	#region Constants
	/// <summary>
	/// Bounds in seconds for the random delay between tower scans. UpdateLookForTowerToAttackTime
	/// draws a fresh value between 0.5 and 1.0 after each scan.
	/// </summary>
	private const float lookForTowerIntervalMin = 0.5f;
	private const float lookForTowerIntervalMax = 1.0f;
	/// <summary>
	/// Value written to the "AnimState" parameter for a melee swing, set alongside "AttackType" 1
	/// or 2.
	/// </summary>
	private const int MELEE_ATTACK_ANIM_ID = 3;
	/// <summary>
	/// Seconds between entering the explosion state and TestForExplosion marking the creep dead.
	/// </summary>
	private const float explosionDanceDuration = 1.0f;
	#endregion

	#region CachedComponents
	public CreepAttackRange creepMeleeSightRange;
	#endregion

	#region PrivateVariables
	private float lookForTowerToAttackTime;
	/// <summary>
	/// IDs of ground units that reported, through MeleeAttackByGroundUnitStarted, that they began
	/// attacking this creep. It holds no duplicates and supplies a target when a challenge was
	/// accepted but nothing is locked.
	/// </summary>
	private List<string> unitsThatAreMeleeAttackingMe;
	/// <summary>
	/// Tower reserved for melee. Each time it is cleared, the lock is first released through
	/// ResetLockedTarget so the game manager's weight tally stays balanced.
	/// </summary>
	private Tower2D lockedTargetMelee = null;
	
	private float meleeDamageAmount1;
	private float meleeAttackReloadTime1;
	
	private float meleeDamageAmount2;
	private float meleeAttackReloadTime2;
	
	/// <summary>
	/// Time.time after which attack 1 or 2 may be chosen again. Set when that attack's animation
	/// ends (events 101 and 201).
	/// </summary>
	private float nextMeleeAttackAvailableTime1;
	private float nextMeleeAttackAvailableTime2;
	
	public GameObject meleeHitReaction;
	public Transform melee_1_Front;
	public Transform melee_1_Back;
	public Transform melee_2_Front;
	public Transform melee_2_Back;
	
	/// <summary>
	/// Counts melee swings. The extra Boomhide sound plays when attackCount is a multiple of
	/// frequentCount, e.g. with 4 on swings 0, 4 and 8.
	/// </summary>
	protected int attackCount;
	protected int frequentCount = 4;
	
	/// <summary>
	/// Set in DoInitWithPosition to 20% of baseHealth, e.g. baseHealth 500 gives 100.
	/// </summary>
	private float healthAmountToGoForExplosion;
	private bool inExplosionState; 
	private float explosionTime;
	
	private float deathBlastDamageAmount;
	private float deathBlastAreaOfEffect;
	
	public GameObject exploderExplosionPrefab;
	public GameObject areaOfEffectPrefab;
	
	/// <summary>
	/// Animator "AttackType" for the next swing, chosen by CheckMeleeAttackTimeAvailability.
	/// </summary>
	private int meleeAttackTypeID = 1;
	#endregion

	#region OverridedMethods
	/// <summary>
	/// Parameters are parsed before path setup, then the sight collider radius and explosion
	/// threshold are set, and only then does pathing to the final destination start.
	/// </summary>
	public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId)
	{
		base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);
		ProcessOtherParameters();
		InitPathFinding();
		SetCreepAttackRadius();
		
		healthAmountToGoForExplosion = baseHealth * 0.2f;
		inExplosionState = false;
		
		SeekerStartPath(trans.position, movingFinalDestination);
	}
	
	// meleeDamageAmount,meleeAttackReloadTime|meleeDamageAmount,meleeAttackReloadTime|deathBlastDamageAmount,deathBlastAreaOfEffect
	private void ProcessOtherParameters()
	{
		// Expects three '|' groups, each with two comma-separated floats. A missing group or field
		// throws IndexOutOfRangeException and a malformed number throws FormatException.
		char[] splitter1 = {'|'};
		char[] splitter2 = {','};
		string[] parameterPackage = otherParameters.Split(splitter1);
		string[] tuple;
		
		tuple = parameterPackage[0].Split(splitter2);
		// float.Parse uses the invariant culture, so values always use '.' as the decimal separator
		// and do not clash with the ',' splitter.
		meleeDamageAmount1 = float.Parse(tuple[0], CultureInfo.InvariantCulture);
		meleeAttackReloadTime1 = float.Parse(tuple[1], CultureInfo.InvariantCulture);
		
		tuple = parameterPackage[1].Split(splitter2);
		meleeDamageAmount2 = float.Parse(tuple[0], CultureInfo.InvariantCulture);
		meleeAttackReloadTime2 = float.Parse(tuple[1], CultureInfo.InvariantCulture);
		
		// Third group configures the blast spawned on death. BaseBattleDoubleDamage doubles its
		// damage too.
		tuple = parameterPackage[2].Split(splitter2);
		deathBlastDamageAmount = float.Parse(tuple[0], CultureInfo.InvariantCulture);
		deathBlastAreaOfEffect = float.Parse(tuple[1], CultureInfo.InvariantCulture);
	}
	
	/// <summary>
	/// Forces the Moving state and animator before base.Start. The challenge and attacker lists
	/// used by the melee handlers are created here.
	/// </summary>
	protected override void Start()
	{
		// force init
		currentAction = Creep2DCurrentAction.Moving;
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = moingAnimationSpeed;
		
		name = "Creep_03_" + creepID;
		
		// create lists
		meleeChallangesReceived = new List<string>();
		unitsThatAreMeleeAttackingMe = new List<string>();
		
		base.Start();
		creepMeleeSightRange.ClearAll();
		
		if(removeInvincibility)
		{
			StopInvincibility();
		}
		
		attackCount = 0;
		// Must be non-zero, because DoMeleeAttack takes attackCount modulo this value.
		frequentCount = AudioManager.current.frequent_Boomhide;
	}

	protected override void FixedUpdate()
    {
		if(isAlive)
		{

            #region If is a live creep

            //*********************** update active creep tick ************************

            HandleInvincibility();

			if(currentAction == Creep2DCurrentAction.Moving)
			{
				// Nothing moves until a path is available. Once the last waypoint is reached, the
				// early returns also skip scanning.
				if (path == null) 
				{
					return;
				}
				
				if (currentWaypoint >= path.vectorPath.Count) 
				{
					return;
				}
				
				Vector3 dir = (nextMovePoint - transform.position).normalized;

				Flip(dir);
				
				//Select back or walk Animation
				SelectWalkAnimation(dir);
				
				// move towards next point
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				// Advances to the next waypoint within distanceToChangeToNextPathPoint. In Moving,
				// the final waypoint just halts the creep.
				if(Vector3.Distance(transform.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
				{
					currentWaypoint++;
					
					if (currentWaypoint >= path.vectorPath.Count) 
					{
						return;
					}
					
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
				
				// Called every tick, but it acts only after lookForTowerToAttackTime has passed.
				LookForTowerToAttack();
				
			}
			else if(currentAction == Creep2DCurrentAction.Intercepting)
			{
				// Same walk as Moving, but toward the melee slot and without scanning.
				if (path == null) 
				{
					return;
				}
				
				if (currentWaypoint >= path.vectorPath.Count) 
				{
					return;
				}
				
				Vector3 dir = (nextMovePoint - trans.position).normalized;

				Flip(dir);
				
				//Select back or walk Animation
				SelectWalkAnimation(dir);
				
				// move towards next point
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				if(Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
				{
					currentWaypoint++;
					
					if (currentWaypoint >= path.vectorPath.Count) 
					{
						// Reaching the slot's last waypoint starts the fight.
						ReachedMeleeFightPoint();
						return;
					}
					
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
				
			}
			else if(currentAction == Creep2DCurrentAction.Idle)
			{
				// Idle is held between swings and while waiting on a challenger, so only scanning
				// happens here.
				LookForTowerToAttack();
				
			}
			else if (currentAction == Creep2DCurrentAction.Attacking)
			{
				// Attacking covers both melee swings and the explosion animation. TestForExplosion
				// does nothing unless inExplosionState is set.
				TestForExplosion();
			}
            #endregion

        }
        else if (currentAction == Creep2DCurrentAction.Dead)
		{
			// Marked processed first so the blast and explosion spawn only once.
			currentAction = Creep2DCurrentAction.DeadStateProcessed;
			
			// The ground blast receives radius, damage and creepID from the third parameter group.
			CreepGroundBlastEffect effect = ObjectPoolManager.CreatePooled(areaOfEffectPrefab, trans.position, Quaternion.identity).GetComponent<CreepGroundBlastEffect>();
			effect.Init(deathBlastAreaOfEffect, deathBlastDamageAmount, creepID);
			
			ObjectPoolManager.CreatePooled(exploderExplosionPrefab, trans.position, Quaternion.AngleAxis(Random.Range(0, 360), Vector3.forward));
			
			CommitSabotage();
		}
		else if (currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed)
		{
			// Handles a creep whose isAlive went false by another route: it is marked Dead here,
			// and the blast spawns on the next tick.
			currentAction = Creep2DCurrentAction.Dead;
		}
    }
	
	// default it is to circle collider
	private void SetCreepAttackRadius()
	{
		// The sight object must carry a CircleCollider2D. Otherwise t is null and the radius
		// assignment throws.
		CircleCollider2D t = creepMeleeSightRange.gameObject.GetComponent<CircleCollider2D>();
		t.radius = meleeSightRange;
	}
	
	// callbacks
	protected override void SetLockedTarget(Tower2D newTower)
	{
		// notify the game manager
		if(newTower != null)
		{
			// Adds this creep's weight to the tower's tally; CreepLockedOffTower below is the
			// counterpart. Callers assign lockedTargetMelee themselves.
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
	/// Releases the melee lock before the base cleanup so the tower's tally no longer counts this
	/// creep.
	/// </summary>
	public override void CleanupBeforeDeath()
	{
		if(lockedTargetMelee != null)
		{
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
		}

		base.CleanupBeforeDeath();
	}
	
	/// <summary>
	/// Events 100 and 200 are the hit frames of attacks 1 and 2. Each spawns the hit effect at the
	/// front anchor when facing down (negative Y), else at the back anchor. Events 101 and 201 end
	/// each attack.
	/// </summary>
	public override void AnimationCompleted (int animID)
	{
		if(animID == 100)
		{
			Vector3 pos = Vector3.zero;
			if(currentMoveDirectionY < 0.0f)
			{
				pos = melee_1_Front.position;
			}
			else
			{
				pos = melee_1_Back.position;
			}
			ObjectPoolManager.CreatePooled(meleeHitReaction, pos, Quaternion.identity);
		}
		else if (animID == 200)
		{
			Vector3 pos = Vector3.zero;
			if(currentMoveDirectionY < 0.0f)
			{
				pos = melee_2_Front.position;
			}
			else
			{
				pos = melee_2_Back.position;
			}
			ObjectPoolManager.CreatePooled(meleeHitReaction, pos, Quaternion.identity);
		}
		else if(animID == 101)
		{
			// Reload starts when the animation ends. If the target fails the checks, the lock is
			// released. Either way the creep goes Idle, and the next scan picks the next action.
			nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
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
				
				currentAction = Creep2DCurrentAction.Idle;
				anim.SetInteger("AnimState", (int)currentAction);
				anim.speed = otherAnimationSpeed;
			}
		}
		else if(animID == 201)
		{
			nextMeleeAttackAvailableTime2 = Time.time + meleeAttackReloadTime2;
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
				
				currentAction = Creep2DCurrentAction.Idle;
				anim.SetInteger("AnimState", (int)currentAction);
				anim.speed = otherAnimationSpeed;
			}
		}
	}
	
	// utility
	private void LookAtLockedTarget(Tower2D tw)
	{
		// Turns the creep toward the tower by reusing the flip and walk-animation selection; tw
		// must be non-null.
		Vector3 dir = (tw.GetTransform().position - trans.position).normalized;

		Flip(dir);

		SelectWalkAnimation(dir);
	}
	
	/// <summary>
	/// Restarts the scan delay. With a challenge accepted the creep stays put. With no target it
	/// walks to the final destination. With a target but no challenge it changes nothing.
	/// </summary>
	private void GoBackToWalkFromReload()
	{
		UpdateLookForTowerToAttackTime();
		if(meleeChallangeAccepted)
		{
			
		}
		else if(lockedTargetMelee == null)
		{
			currentAction = Creep2DCurrentAction.Moving;
			anim.SetInteger("AnimState", (int)currentAction);
			anim.speed = otherAnimationSpeed;
			SeekerStartPath(trans.position, movingFinalDestination);
		}
	}

	/// <summary>
	/// Called only from scans in Moving or Idle. Once this switches to Attacking the scans stop, so
	/// the timer is armed once. E.g. threshold 100 and health 90 at time 20 gives explosionTime 21,
	/// with animator state 4.
	/// </summary>
	private bool CheckToGoToExplosionState()
	{
		if(currentHealth <= healthAmountToGoForExplosion)
		{
			inExplosionState = true;
			explosionTime = Time.time + explosionDanceDuration;
			currentAction = Creep2DCurrentAction.Attacking;
			anim.SetInteger("AnimState", 4);
			anim.speed = otherAnimationSpeed;
		}
		return inExplosionState;
	}
	
	private void TestForExplosion()
	{
		// exit strategy
		if(inExplosionState && explosionTime < Time.time)
		{
			AudioManager.current.AU_Boomhide_explode();
			isAlive = false;
			currentAction = Creep2DCurrentAction.Dead;
		}
	}

	/// <summary>
	/// Ignored while invincible or dead. Crossing the explosion threshold is noticed only at the
	/// next scan.
	/// </summary>
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
		if(!invincible && isAlive)
		{
			AudioManager.current.AU_CreepTakeDamage();
			CalculateDamage(damageAmount, weapon);
		}
	}
	
	private void UpdateLookForTowerToAttackTime()
	{
		lookForTowerToAttackTime = Time.time + Random.Range(lookForTowerIntervalMin, lookForTowerIntervalMax);
	}

	/// <summary>
	/// Case 2 restarts both reloads and case 1 only the first; other values change nothing.
	/// </summary>
	private void ResetMeleeAttackTimes(int finishedAttack)
	{
		switch (finishedAttack) 
		{
			case 2:
				nextMeleeAttackAvailableTime2 = Time.time + meleeAttackReloadTime2;
				nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
				break;
			case 1:
				nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1;
				break;
			default:
				// do nothing
				break;
		}
	}
	
	/// <summary>
	/// If both attacks are ready, Random.Range(0,100) below 50 picks attack 2, else attack 1.
	/// Otherwise it picks whichever is ready. It writes meleeDamageAmount for DoMeleeAttack and
	/// returns false if neither is ready.
	/// </summary>
	private bool CheckMeleeAttackTimeAvailability()
	{
		if(nextMeleeAttackAvailableTime1 < Time.time && nextMeleeAttackAvailableTime2 < Time.time)
		{
			int rand = Random.Range(0, 100);
			if(rand < 50)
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
	
	
	/// <summary>
	/// Order: frozen check, explosion check, animator in an Idle- or Walk-tagged state, then target
	/// choice. A frozen creep still uses up its interval.
	/// </summary>
	private void LookForTowerToAttack()
	{
		if(lookForTowerToAttackTime < Time.time)
		{
			// preprocess attack, wait for a while before attack
			UpdateLookForTowerToAttackTime();

			if(isFrozen)
			{
				return;
			}
			
			// First Phase: It is going to explode!!
			if(CheckToGoToExplosionState())
			{
				// do nothing
				return;
			}
			
			AnimatorStateInfo _animState = anim.GetCurrentAnimatorStateInfo(0);
			if(_animState.IsTag("tag_Idle") || _animState.IsTag("tag_Walk"))
			{	
				bool success = false;

				if(CheckMeleeAttackTimeAvailability())
				{
					// Second Phase: answer the melee challenges received
					if(meleeChallangeAccepted)
					{
						if(lockedTargetMelee != null)
						{
							success = true;
							DoMeleeAttack();
						}
						else
						{
							// With no attackers recorded, the creep stays Idle because the
							// accepted challenge keeps it from walking.
							success = GetUnitToAttackForAttackStartedList();
						}

					}
					else if(lockedTargetMelee != null)
					{
						success = true;
						DoMeleeAttack();
					}
					// Third Phase: Normal Execution, do melee attack and try to stop...
					else
					{
						Tower2D _t = creepMeleeSightRange.GetTowerInRange();
						if(_t != null)
						{
							ProcessTowerForMeleeAttack(_t);
						}
					}
				}

				// After the attempt, an Idle creep with no challenge and no target resumes
				// walking.
				if(currentAction == Creep2DCurrentAction.Idle && !meleeChallangeAccepted && lockedTargetMelee == null)
				{
					currentAction = Creep2DCurrentAction.Moving;
					anim.SetInteger("AnimState", (int)currentAction);
					anim.speed = moingAnimationSpeed;
					SeekerStartPath(trans.position, movingFinalDestination);
				}
			}
		}
	}
	
	private void ProcessTowerForMeleeAttack(Tower2D tw)
	{
		// Requires no current lock, a live tower, attack weight still allowed by the game manager,
		// a ready tower and type GroundUnit, which is why the Tower2DGroundUnit lookup follows.
		if(lockedTargetMelee == null && tw.IsAlive() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw) && tw.TowerNotMovingAndReady() && tw.towerType == Tower2D.TowerType.GroundUnit)
		{
			// melee combat not already doing an attack, mutual go to the attack position
			Tower2DGroundUnit groundUnit = tw.GetComponent<Tower2DGroundUnit>();
			
			Vector3 availableSlotPos = Vector3.zero;
			// The ground unit decides whether a slot is free and writes its position into
			// availableSlotPos.
			if(groundUnit.MeleeChallengeReceived(creepID, this, ref availableSlotPos))
			{
				InterceptTowerForMeleeAttack(groundUnit, availableSlotPos);
			}
			else
			{
				// combat slot full, just chill
			}
		}
	}
	
	private void InterceptTowerForMeleeAttack(Tower2DGroundUnit groundUnit, Vector3 availableSlotPos)
	{
		// The lock is reported before pathing. Clearing path stops FixedUpdate from following the
		// old route until a new path arrives.
		currentAction = Creep2DCurrentAction.Intercepting;
		
		// lock other to melee attack
		SetLockedTarget(groundUnit);
		lockedTargetMelee = groundUnit;
		
		// walk anim
		anim.SetInteger("AnimState", (int)Creep2DCurrentAction.Intercepting);
		anim.speed = moingAnimationSpeed;
		
		// reset path
		path = null;
		SeekerStartPath(trans.position, availableSlotPos);	
	}
	
	/// <summary>
	/// Tells the ground unit the fight began and waits Idle; the next scan makes the first swing.
	/// If the lock was lost on the way, the creep returns to walking.
	/// </summary>
	private void ReachedMeleeFightPoint()
	{
		if(lockedTargetMelee != null)
		{
			lockedTargetMelee.GetComponent<Tower2DGroundUnit>().MeleeAttackByCreepStarted(creepID);
			currentAction = Creep2DCurrentAction.Idle;
			anim.SetInteger("AnimState", (int)currentAction);
			anim.speed = otherAnimationSpeed;
		}
		else
		{
			GoBackToWalkFromReload();
		}
	}
	
	/// <summary>
	/// Damage lands at swing start, before the hit-frame event. A failed alive check releases the
	/// lock instead.
	/// </summary>
	private void DoMeleeAttack()
	{
		if(DoTowerAliveCheck(lockedTargetMelee))
		{
			LookAtLockedTarget(lockedTargetMelee);
			lockedTargetMelee.TakeDamage(creepID ,meleeDamageAmount, GameManager2D.UsedWeapon.Melee);
			
			currentAction = Creep2DCurrentAction.Attacking;
			anim.SetInteger("AnimState", MELEE_ATTACK_ANIM_ID);
			anim.SetInteger("AttackType", meleeAttackTypeID);
			anim.speed = otherAnimationSpeed;
			
			AudioManager.current.AU_Boomhide_mele();
			
			if(attackCount % frequentCount == 0)
			{
				AudioManager.current.AU_Boomhide();
			}
			attackCount++;
		}
		else
		{
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
		}
	}
	
	/// <summary>
	/// Refused while intercepting, so a creep bound for a slot keeps its course. Otherwise the
	/// challenger is recorded and accepted, and a walking creep stops, faces it and sets AnimState
	/// 0.
	/// </summary>
	public override bool MeleeChallengeReceived(string towerID, RigBase2D rig)
	{
		if(currentAction == Creep2DCurrentAction.Intercepting)
		{
			return false;
		}
		else
		{
			meleeChallangesReceived.Add(towerID);
			meleeChallangeAccepted = true;
			if(currentAction == Creep2DCurrentAction.Moving)
			{
				currentAction = Creep2DCurrentAction.Idle;
				Vector3 dir = (rig.GetTransform().position - trans.position).normalized;
				
				Flip(dir);
				
				anim.SetInteger("AnimState", 0);
				anim.speed = otherAnimationSpeed;
			}
			
			return true;
		}
	}
	
	/// <summary>
	/// The locked tower gets a withdrawal only if it is not among the challengers. Each challenger
	/// still alive is then told this creep died.
	/// </summary>
	protected override void CleanUpMeleeChallengeReceivedWhenDying() 
	{
		if(lockedTargetMelee != null)
		{
			if(!meleeChallangesReceived.Contains(lockedTargetMelee.towerID))
			{
				lockedTargetMelee.GetComponent<Tower2DGroundUnit>().MeleeChallengerWithdrawChallenge(creepID);
				ResetLockedTarget(lockedTargetMelee);
				lockedTargetMelee = null;
			}
		}
		
		if(meleeChallangesReceived.Count > 0)
		{
			meleeChallangeAccepted = false;
		}
		
		for(int i = 0; i < meleeChallangesReceived.Count; i++)
		{
			Tower2D tw = GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
			if(tw != null && tw.IsAlive())
			{
				tw.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
			}
		}
	}
	
	/// <summary>
	/// Drops the tower from both lists and releases a matching lock. The accepted flag clears when
	/// the last challenge is removed.
	/// </summary>
	public override void MeleeChallengerWithdrawChallenge(string towerID)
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
		
		if(lockedTargetMelee != null && lockedTargetMelee.towerID.Equals(towerID))
		{
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
		}
	}
	
	public override void MeleeAttackByGroundUnitStarted(string towerID)
	{
		// Duplicates are skipped so the random pick below stays uniform per unit.
		if(!unitsThatAreMeleeAttackingMe.Contains(towerID))
		{
			unitsThatAreMeleeAttackingMe.Add(towerID);
		}
	}
	
	private bool GetUnitToAttackForAttackStartedList()
	{
		if(unitsThatAreMeleeAttackingMe.Count > 0)
		{
			// The lock takes whatever the lookup returns. On the next scan, DoMeleeAttack releases
			// it if the alive check fails.
			Tower2D _other = GameManager2D.current.GetTowerByID(unitsThatAreMeleeAttackingMe[Random.Range(0, unitsThatAreMeleeAttackingMe.Count)]);
			SetLockedTarget(_other);
			lockedTargetMelee = _other;
			return true;
		}
		return false;
	}
	
	public override void BaseBattleDoubleDamage()
	{
		// Doubling compounds on each call, e.g. 10 becomes 20, then 40.
		meleeDamageAmount1 = meleeDamageAmount1 * 2.0f;
		meleeDamageAmount2 = meleeDamageAmount2 * 2.0f;
		deathBlastDamageAmount = deathBlastDamageAmount * 2.0f;
		
		base.BaseBattleDoubleDamage();
	}

    public override void OnDestroy()
    {
        // Drops references and empties the attacker list before the base teardown.
        creepMeleeSightRange = null;

        if (unitsThatAreMeleeAttackingMe != null)
        {
            unitsThatAreMeleeAttackingMe.Clear();
            unitsThatAreMeleeAttackingMe = null;
        }

        lockedTargetMelee = null;

        meleeHitReaction = null;
        melee_1_Front = null;
        melee_1_Back = null;
        melee_2_Front = null;
        melee_2_Back = null;

        exploderExplosionPrefab = null;
        areaOfEffectPrefab = null;

        base.OnDestroy();
    }

    #endregion

}
