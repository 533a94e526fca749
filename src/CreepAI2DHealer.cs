/*
 * Drives a walking enemy unit that, on a timer, picks one of three timed range actions: a ground
 * lock on fixed towers (type 1), a rocket with area damage (type 2), or a heal beam on wounded
 * nearby creeps (type 3). FixedUpdate moves the unit along its path and calls
 * LookForTowerToAttack, which only sets animator parameters and currentAction. The animator then
 * calls AnimationCompleted with ids 1, 2, 100, 101 and 102, which spawns pooled projectiles and
 * effects, performs heals and starts reload timers. lockedTarget, rangeAttackTypeID, currentAction
 * and the three next-available times are shared across these steps. The tuning values come from
 * otherParameters at init, and the heal collider radius depends on them, so parsing must precede
 * SetCreepAttackRadius.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CreepAI2DHealer : CreepAI2DMoving
{
	/// <summary>
	/// Bounds of the random delay between tower scans: each scan schedules the next one 0.5 to 1.0
	/// seconds later.
	/// </summary>
	private const float lookForTowerIntervalMin=0.5f;
	private const float lookForTowerIntervalMax=1.0f;
	/// <summary>
	/// Divisor for the heal effect's scale: a target collider 1.2 high gives a scale of 1.2 / 0.6 =
	/// 2.
	/// </summary>
	private const float originalScaleOfHealEffectPrefab=0.6f;
	
	private CreepAttackRange creepRange;
	private CreepHealRange healRange;
	
	/// <summary>
	/// Time.time after which LookForTowerToAttack may scan again.
	/// </summary>
	private float lookForTowerToAttackTime;

	protected float currentAttackDuration;
	protected float reloadFinishTime;

	/// <summary>
	/// The suffixes 1, 2 and 3 match rangeAttackTypeID and the parameter group each value is parsed
	/// from.
	/// </summary>
	private float towerLockedTime1;
	private float rangeAttackReloadTime1;
	
	private float rangeDamageAmount2;
	private float rangeAttackReloadTime2;
	private float areaOfEffect2;	
	
	private float healPercentage3;
	private float healRange3;
	private int numberOfUnitsHealed3;
	private float rangeAttackReloadTime3;
	
	/// <summary>
	/// Each holds the time after which its action may be chosen again; they start at 0, so all
	/// three are ready at the first scan.
	/// </summary>
	private float nextRangeAttackAvailableTime1;
	private float nextRangeAttackAvailableTime2;
	private float nextRangeAttackAvailableTime3;

	
	/// <summary>
	/// 1 = ground lock, 2 = rocket, 3 = heal; sent to the animator as "AttackType" and read again
	/// when the weapon output is created.
	/// </summary>
	private int rangeAttackTypeID=2;
	
	/// <summary>
	/// Spawn points for each action's output: the _F point is used while currentMoveDirectionY is
	/// negative, the _B point otherwise.
	/// </summary>
	public Transform range_1_F;
	public Transform range_1_B;
	public Transform range_2_F;
	public Transform range_2_B;
	public Transform range_3_F;
	public Transform range_3_B;
	
	public GameObject staffGroundTowerLockPrefab;	
	public GameObject staffGroundTowerLockCrackPrefab;
	public GameObject rocketPrefab;
	public GameObject creepHealPrefab;
	public GameObject creepHealEffectPrefab;
	
	/// <summary>
	/// The one heal beam currently shown; it is removed before each new heal, when the heal cycle
	/// ends, on freeze and on death.
	/// </summary>
	private CreepHealBeam creepHealBeamObj;
	
	/// <summary>
	/// IDs of creeps healed in the current heal cycle; it is seeded with this creep's own ID, so
	/// the healer never picks itself.
	/// </summary>
	private List<string> alreadyHealedUnits=new List<string>();
	private int healedUnitCount;
	
	/// <summary>
	/// The voice line plays when attackCount is a multiple of frequentCount; with 4 it plays on
	/// outputs 0, 4, 8 and so on.
	/// </summary>
	private int attackCount=0;
	private int frequentCount=4;


    public override void DoInitWithPosition(Vector3 targetPosition,Vector3 exitPoint,string idForCreep,string creepMakerId)
    {
        // The base init runs first, so otherParameters and the transform are available to the
        // steps below.
        base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);

        ProcessOtherParameters();
		InitPathFinding();

		// Must follow ProcessOtherParameters, because the heal collider radius is set from the
		// parsed healRange3.
		SetCreepAttackRadius();		
		SeekerStartPath(trans.position,movingFinalDestination);
    }
	
	void ProcessOtherParameters()
	{
		char[] parameterSplitter={'|'};
		char[] valueSPlitter={','};
		
		// otherParameters must hold three '|'-separated groups: "lockTime,reload", then
		// "damage,areaOfEffect,reload", then "heal%,healRange,unitCount,reload". A missing group
		// or value throws here, and float.Parse uses the invariant culture's decimal separator.
		string[] parameters=otherParameters.Split(parameterSplitter);
		
		string[] processParameter1=parameters[0].Split(valueSPlitter);
		
		towerLockedTime1=float.Parse(processParameter1[0],CultureInfo.InvariantCulture);
		rangeAttackReloadTime1=float.Parse(processParameter1[1],CultureInfo.InvariantCulture);
		
		string[] processParameter2=parameters[1].Split(valueSPlitter);
		
		rangeDamageAmount2=float.Parse(processParameter2[0],CultureInfo.InvariantCulture);
		areaOfEffect2=float.Parse(processParameter2[1],CultureInfo.InvariantCulture);
		rangeAttackReloadTime2=float.Parse(processParameter2[2],CultureInfo.InvariantCulture);
		
		string[] processParameter3=parameters[2].Split(valueSPlitter);
		
		healPercentage3=float.Parse(processParameter3[0],CultureInfo.InvariantCulture);
		healRange3=float.Parse(processParameter3[1],CultureInfo.InvariantCulture);
		// Unlike the other values, this count is parsed with the current culture.
		numberOfUnitsHealed3=int.Parse(processParameter3[2]);
		rangeAttackReloadTime3=float.Parse(processParameter3[3],CultureInfo.InvariantCulture);
		
	}

	protected override void Start()
	{
        // The moving state and name are set before base.Start; the range lists are cleared after
        // it.
        currentAction = Creep2DCurrentAction.Moving;
		
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed=moingAnimationSpeed;
		gameObject.name = "Creep12_" + creepID;
		meleeChallangesReceived=new List<string>();
		
		base.Start();
		
		creepRange.ClearAll();
		healRange.ClearAll();
		
		if(removeInvincibility)
		{
			StopInvincibility();
		}
		
		attackCount=0;
		// The voice frequency is taken from the audio manager, replacing the field's default of 4.
		frequentCount=AudioManager.current.frequent_Goldfin;
	}
		
	protected override void FixedUpdate()
	{
        if (isAlive)
        {
			HandleInvincibility();
			
            if (currentAction == Creep2DCurrentAction.Moving)
            {
				// With no path yet, or the path finished, the tick returns early, so no tower scan
				// happens while moving in those states.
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
				SelectWalkAnimation(dir);
		
				// MoveTowards caps the step at movingSpeed * fixedDeltaTime and never overshoots
				// nextMovePoint.
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				
				// Once within distanceToChangeToNextPathPoint, the unit targets the next waypoint;
				// past the last one, it stops advancing.
				if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
				{
					currentWaypoint++;
					
					if (currentWaypoint >= path.vectorPath.Count)
                    {
						return;
					}
					
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
				
				LookForTowerToAttack();
			}
			else if(currentAction == Creep2DCurrentAction.Idle)
			{
				LookForTowerToAttack();
			}
		}
		else if (currentAction == Creep2DCurrentAction.Dead)
		{
			// Switching to DeadStateProcessed first makes this cleanup run exactly once.
			currentAction = Creep2DCurrentAction.DeadStateProcessed;
			
			CleanUpMeleeChallengeReceivedWhenDying();			
			RemoveHealBeam();
			CleanupBeforeDeath();
			StartDeathSequence();
			
        }
		else if(currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed)
		{
			// Any non-alive unit not yet in a death state is forced into Dead and gets processed
			// on the next fixed step.
			currentAction=Creep2DCurrentAction.Dead;
		}
    }

	private void SetCreepAttackRadius()
	{
		// Both range components are looked up in children and must exist; the attack circle radius
		// equals rangeAttackDistance.
		creepRange=gameObject.GetComponentInChildren<CreepAttackRange>();
		CircleCollider2D c=creepRange.gameObject.GetComponent<CircleCollider2D>();
		c.radius=rangeAttackDistance;
		
		healRange=gameObject.GetComponentInChildren<CreepHealRange>();
		
		c=healRange.gameObject.GetComponent<CircleCollider2D>();
		c.radius=healRange3;
	}
	
	public override void TakeDamage(string damageCauser,float damageAmount,GameManager2D.UsedWeapon weapon)
	{
		// Damage is ignored while invincible or already dead.
		if(!invincible && isAlive)
		{
			AudioManager.current.AU_CreepTakeDamage();
			CalculateDamage(damageAmount,weapon);
		
			if(currentHealth <= 0)
			{
                deathCauser = damageCauser;
				AudioManager.current.AU_CreepDestroyed();
				// The death is only flagged here; FixedUpdate runs the death cleanup on its next
				// step.
				isAlive=false;
				currentAction=Creep2DCurrentAction.Dead;
			}			
		}	
	}

	void UpdateLookForTowerToAttackTime()
	{
		// For example, at Time.time 10 the next scan falls between 10.5 and 11.0.
		lookForTowerToAttackTime = Time.time + Random.Range(lookForTowerIntervalMin,lookForTowerIntervalMax);
	}
	
	/// <summary>
	/// Picks rangeAttackTypeID from whichever reloads have finished and returns false, leaving the
	/// type unchanged, when neither is ready. When both are ready, Random.Range(0,100) yields 0..99
	/// and dice &gt; 50 covers 51..99, so the rocket is chosen 49% of the time and the lock 51%. A
	/// locked air target allows only the rocket.
	/// </summary>
	bool CheckRangeAttackTimeAvailability()
	{
		
		if(lockedTarget==null)
		{
			if (nextRangeAttackAvailableTime2 < Time.time && nextRangeAttackAvailableTime1 < Time.time)
			{
				int dice=Random.Range(0,100);
				
				if(dice>50)
				{
					rangeAttackTypeID=2;
					return true;
				}
				else
				{
					rangeAttackTypeID=1;
					return true;
				}
			}
			else if (nextRangeAttackAvailableTime2 < Time.time)
			{
				rangeAttackTypeID=2;
				return true;
			}
			else if (nextRangeAttackAvailableTime1 < Time.time)
			{
				rangeAttackTypeID=1;
				return true;
			}
		}
		else
		{
			if(lockedTarget.towerMovement==GameManager2D.UnitMovementType.Air)
			{
				if (nextRangeAttackAvailableTime2 < Time.time)
				{
					rangeAttackTypeID=2;
					return true;
				}
			}
			else
			{
				if (nextRangeAttackAvailableTime2 < Time.time && nextRangeAttackAvailableTime1 < Time.time)
				{
					int dice=Random.Range(0,100);
				
					if(dice>50)
					{
						rangeAttackTypeID=2;
						return true;
					}
					else
					{
						rangeAttackTypeID=1;
						return true;
					}
				}
				else if (nextRangeAttackAvailableTime2 < Time.time)
				{
					rangeAttackTypeID=2;
					return true;
				}
				else if (nextRangeAttackAvailableTime1 < Time.time)
				{
					rangeAttackTypeID=1;
					return true;
				}
			}
		}
	
		return false;
	}
	
	bool HealthCompare(CreepAI2DBase c1,CreepAI2DBase c2)
	{
		return c1.GetCreepCurrentHealth()<c2.GetCreepCurrentHealth();
	}
	
	void LookForTowerToAttack()
	{		
		// Freezing returns before the next scan time is rescheduled, so a frozen unit re-checks on
		// every fixed step.
		if (lookForTowerToAttackTime < Time.time)
		{
			if(isFrozen)
			{
				return;
			}
			
			UpdateLookForTowerToAttackTime();
			
			if(isFrozen)
			{
				return;
			}
			
			AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);
			
			//idle and walking state to process range attack			
			if(currentState.IsTag("tag_Idle")||currentState.IsTag("tag_Walk"))
			{
				bool isHealing=false;
				
				// Healing takes priority: once its reload is over, the first creep in heal range
				// below base health starts the heal animation. The actual target is chosen later,
				// in HealACreep.
				if(nextRangeAttackAvailableTime3<Time.time)
				{
					List<CreepAI2DBase> units=healRange.GetCreepsInRange();
					
					if(units.Count>0)
					{
						for(int i=0;i<units.Count;i++)
						{
							if(units[i].GetCreepCurrentHealth()<units[i].GetCreepBaseHealth())
							{
								 rangeAttackTypeID=3;
                                 isHealing = true;
				                 currentAction=Creep2DCurrentAction.Attacking;
                                 anim.SetInteger("AnimState", 2);
                                 anim.SetInteger("AttackType",rangeAttackTypeID);
								 anim.speed=moingAnimationSpeed;
                                 break;
							}
						}						
					}
				}
				
				if (CheckRangeAttackTimeAvailability() && !isHealing)
				{
					//for the first time ie with no tower locked before or the locked target is dead  need to target towers and lock target for ground units
			
					if(lockedTarget==null)
					{
						Tower2D target=null;
						
						// The lock action picks a random fixed tower from those in range; other
						// tower types are filtered out.
						if(rangeAttackTypeID==1)
						{
							List<Tower2D> towersInRange=creepRange.GetAllTowersInRangeArray();
							List<Tower2D> groundUnitInRange=new List<Tower2D>();
							
							if(towersInRange.Count>0)
							{
								for(int i=0;i<towersInRange.Count;i++)
								{
									if(towersInRange[i].towerType==Tower2D.TowerType.Fixed)
									{
										groundUnitInRange.Add(towersInRange[i]);
									}
								}
								
								if(groundUnitInRange.Count>0)
								{
									target=groundUnitInRange[Random.Range(0,groundUnitInRange.Count)];
								}
							}
						}
						else if(rangeAttackTypeID==2)
						{
							target=creepRange.GetTowerInRange();
						}
					
						if (target!=null)
						{			
							ProcessTowerForRangeAttack(target);				
						}
						else
						{
							//no tower in range no lookFro tower to attack
						}
	
					}
					else
					{
						ProcessLockedTowerForRangeAttack();
					}				
				}
				
				//if not locked or do not challeng any unit to melee attack then need to start moving again
				if(currentAction==Creep2DCurrentAction.Idle && !meleeChallangeAccepted && lockedTarget==null)
				{
					currentAction=Creep2DCurrentAction.Moving;
					
					anim.SetInteger("AnimState",(int)currentAction);
					anim.speed=moingAnimationSpeed;
					
					SeekerStartPath(trans.position,movingFinalDestination);
				}
			}
		}
	}
	
	/// <summary>
	/// Compares centers with a strict less-than and requires lockedTarget to be non-null.
	/// </summary>
	protected bool CheckDistanceToLockedTowerWithInAttackRange()
	{
		if(Vector3.Distance(GetCenter(),lockedTarget.GetCenter())<rangeAttackDistance)
		{
			return true;
		}
		return false;	
	}
	
	/// <summary>
	/// Releases this unit's weight on the tower in the game manager; it does not clear
	/// lockedTarget, which callers do themselves.
	/// </summary>
	protected void ResetLockedTarget(Tower2D lockedTw)
	{
        if (lockedTw != null)
        {
            GameManager2D.current.CreepLockedOffTower(lockedTw.towerID, weight);
        }
	}
	
	/// <summary>
	/// Re-attacks the current lock. For a fixed tower under AttackAndLeave, the unit stays only
	/// when a 0..99 roll falls below attackStopAndMoveonProbability: a value of 30 keeps attacking
	/// 30% of the time. A ground unit is attacked only with the rocket and only within range
	/// (&lt;=). A ground unit rolled for the lock action does nothing and stays locked.
	/// </summary>
	void ProcessLockedTowerForRangeAttack()
	{
		if(lockedTarget!=null && lockedTarget.IsAlive())
		{
			if(lockedTarget.towerType==Tower2D.TowerType.Fixed)
			{
				if(creepAttackingBehavior==CreepAttackingBehavior.AttackAndLeave)
				{
					int dice=Random.Range(0,100);
					
					if(dice<attackStopAndMoveonProbability)
					{
						RangeAttackTower(lockedTarget);
					}
					else
					{
						ResetLockedTarget(lockedTarget);
						lockedTarget=null;
						GoBackToWalkFromReload();
					}

				}
				else
				{
					RangeAttackTower(lockedTarget);
				}
			}
			else if(lockedTarget.towerType == Tower2D.TowerType.GroundUnit && rangeAttackTypeID==2)
			{
				//not processing air range attack because the rocket attack tower is not workign for creep
				if(Vector3.Distance(GetCenter(),lockedTarget.GetCenter())<=rangeAttackDistance)
				{
					RangeAttackTower(lockedTarget);
				}
				else
				{
					ResetLockedTarget(lockedTarget);
					lockedTarget=null;
					GoBackToWalkFromReload();
				}				
			}
		}
		else
		{
			// A null or dead lock is released, and the unit walks on.
			ResetLockedTarget(lockedTarget);
			lockedTarget=null;
			GoBackToWalkFromReload();
		}
	}
	
	void ProcessTowerForRangeAttack(Tower2D tw)
	{
		// Locking requires the tower to be alive and accepted by the game manager's attack weight
		// check.
		if(tw.IsAlive() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw))
		{
			if(tw.towerType==Tower2D.TowerType.Fixed)
			{
				if(creepAttackingBehavior==CreepAttackingBehavior.AttackAndLeave)
				{
					int dice=Random.Range(0,100);
					
					// Under AttackAndLeave, a new fixed tower is engaged only when the 0..99 roll
					// is below decideToAttackProbability.
					if(dice<decideToAttackProbability)
					{
						SetLockedTarget(tw);
						lockedTarget=tw;
						RangeAttackTower(tw);
					}
				}
				else
				{
					SetLockedTarget(tw);
					lockedTarget=tw;
					RangeAttackTower(tw);
				}
			}
			else if(tw.towerType == Tower2D.TowerType.GroundUnit && rangeAttackTypeID==2)
			{

				SetLockedTarget(tw);
				lockedTarget=tw;
				RangeAttackTower(tw);
			}
		}
	}
	
	void RangeAttackTower(Tower2D tw)
	{
		if(DoTowerAliveCheck(tw))
		{
			DoRangeAttack(tw);
		}
		else
		{
			// A target that fails the alive check is released instead of attacked.
			ResetLockedTarget(lockedTarget);
			lockedTarget=null;
		}
	}
	
	/// <summary>
	/// Only turns toward the target and starts the attack animation at otherAnimationSpeed; the
	/// shot itself is created when the animation reports completion.
	/// </summary>
	void DoRangeAttack(Tower2D tw)
    {
		LookAtLockedTarget();
	
        currentAction = Creep2DCurrentAction.Attacking;

        anim.SetInteger("AnimState", 2);
        anim.SetInteger("AttackType",rangeAttackTypeID);
		anim.speed=otherAnimationSpeed;
    }
	
	protected void LookAtLockedTarget()
	{
		Vector3 dir = (lockedTarget.GetTransform().position - trans.position).normalized;
		
		Flip(dir);
		SelectWalkAnimation(dir);
	}

	/// <summary>
	/// Reschedules the next scan, then becomes Idle if a melee challenge is accepted; otherwise it
	/// resumes moving through LateProcessIntermediateTarget.
	/// </summary>
	protected void GoBackToWalkFromReload() 
	{
		UpdateLookForTowerToAttackTime();
		
		ResetLockedTarget();
		
		if(meleeChallangeAccepted)
		{
			currentAction = Creep2DCurrentAction.Idle;
			anim.SetInteger("AnimState", 0);
			anim.speed=otherAnimationSpeed;
		}
		else
		{
			currentAction=Creep2DCurrentAction.Moving;
			LateProcessIntermediateTarget();
			anim.SetInteger("AnimState", (int)currentAction);
			anim.speed=moingAnimationSpeed;
		}	
	}
	
	/// <summary>
	/// Unlike the reload path, this keeps lockedTarget; a unit still holding a lock stays Idle, so
	/// the next scan resumes attacking it.
	/// </summary>
	protected void GoBackToWalkFromHeal() 
	{		
		UpdateLookForTowerToAttackTime();

		if(meleeChallangeAccepted || lockedTarget!=null)
		{
			currentAction = Creep2DCurrentAction.Idle;
			anim.SetInteger("AnimState", 0);
			anim.speed=otherAnimationSpeed;
		}
		else
		{
			currentAction=Creep2DCurrentAction.Moving;
			LateProcessIntermediateTarget();
			anim.SetInteger("AnimState", (int)currentAction);
			anim.speed=moingAnimationSpeed;
		}
	}
	
	protected virtual void CreateWeapoinOutput()
	{		
		// Output is created only if the lock is alive and still inside the attack collider;
		// otherwise the attack animation finishes with no effect.
		if(lockedTarget!=null && lockedTarget.IsAlive() && creepRange.TowerInRange(lockedTarget.towerID))
		{
			Vector3 f;
			
			if(rangeAttackTypeID==1)
			{				
				
				if(currentMoveDirectionY<0)
				{
					f=range_1_F.position;
				}
				else
				{
					f=range_1_B.position;
				}
				
				// The lock object is initialized with the attack range and the parsed lock time; a
				// crack effect is spawned at the same point.
				GameObject obj=ObjectPoolManager.CreatePooled(staffGroundTowerLockPrefab,f,Quaternion.identity);

			    Creep12TowerLock t=obj.GetComponent<Creep12TowerLock>();
			    t.Init(rangeAttackDistance,towerLockedTime1);
				AudioManager.current.AU_Goldfin_TowerLock();
				
				obj=ObjectPoolManager.CreatePooled(staffGroundTowerLockCrackPrefab,f,Quaternion.identity);
				
			}			
			else if(rangeAttackTypeID==2)
			{
				if(currentMoveDirectionY<0)
				{
					f=range_2_F.position;
				}
				else
				{
					f=range_2_B.position;
				}
				
                GameObject obj = ObjectPoolManager.CreatePooled(rocketPrefab, f, Quaternion.identity);

				CreepRocketToPointTrail t = obj.GetComponent<CreepRocketToPointTrail>();
				// The rocket flies to a point inside the tower and carries the damage, area and
				// this creep's ID, all fixed at spawn.
				t.Init(lockedTarget.GetPointInsideTower(), rangeDamageAmount2, areaOfEffect2,creepID);
				
				AudioManager.current.AU_Goldfin_attack();
			}
			// The counter advances only when output was actually created.
			if(attackCount%frequentCount==0)
			{
                AudioManager.current.AU_Goldfin();
			}
			attackCount++;
		}
	}

	public override void AnimationCompleted(int animID) 
    {		
		// Animator callbacks are ignored unless the unit is alive and in the Attacking state.
		if(isAlive && currentAction==Creep2DCurrentAction.Attacking)
		{		
			if (animID == 1)
			{
				// Reload starts when the animation ends: with a reload of 3 at time 20, the lock
				// is available again after 23.
				nextRangeAttackAvailableTime1=Time.time+rangeAttackReloadTime1;
				
				if(DoTowerAliveCheck(lockedTarget) && lockedTarget.TowerNotMovingAndReady())
				{
					LookAtLockedTarget();
					
					CreateWeapoinOutput();
				
					// Returning to Idle lets the Idle branch of FixedUpdate scan again, either to
					// fire another shot or to fall back to walking.
					currentAction=Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState",(int)currentAction);
					anim.speed=otherAnimationSpeed;
				}
				else
				{
					GoBackToWalkFromReload();
				}
			}
			else if(animID == 2)
			{
				nextRangeAttackAvailableTime2=Time.time+rangeAttackReloadTime2;
				
				if(DoTowerAliveCheck(lockedTarget) && lockedTarget.TowerNotMovingAndReady())
				{
					LookAtLockedTarget();
					CreateWeapoinOutput();
					currentAction=Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState",(int)currentAction);
					anim.speed=otherAnimationSpeed;
				}
				else
				{
					GoBackToWalkFromReload();
				}
			}
			else if(animID == 100) 
			{
				// Id 100 starts a heal cycle: the counter and healed list are reset, and HealState
				// 1 loops the pulse animation.
				healedUnitCount=0;
				
				alreadyHealedUnits.Clear();
				alreadyHealedUnits.Add(creepID);
				
				
				anim.SetInteger("HealState", 1);
				anim.speed=otherAnimationSpeed;
			}
			else if(animID == 101) 
			{
				// Each pulse (id 101) heals one new creep until numberOfUnitsHealed3 is reached.
				// With 3, pulses one to three heal, and the fourth removes the beam and ends the
				// cycle with HealState 2. A pulse that finds no eligible creep also ends it early.
				if(healedUnitCount<numberOfUnitsHealed3)
				{
					healedUnitCount++;					
					
					if(!HealACreep()) 
					{						
						anim.SetInteger("HealState", 2);
						anim.speed=otherAnimationSpeed;
					}
				}
				else
				{					
					RemoveHealBeam();
					
					anim.SetInteger("HealState", 2);
					anim.speed=otherAnimationSpeed;
				}

			}
			else if(animID == 102) 
			{
				// The heal reload is counted from the end of the cycle, not its start.
				nextRangeAttackAvailableTime3=Time.time+rangeAttackReloadTime3;
				GoBackToWalkFromHeal();
			}
		}
    }
	
	/// <summary>
	/// Removes the previous beam and then heals the first creep in range that is not yet healed
	/// this cycle, is wounded, alive and not frozen; list order decides ties. Returns false when
	/// none qualifies, which ends the cycle.
	/// </summary>
	bool HealACreep()
	{
		List<CreepAI2DBase> allCreep=healRange.GetCreepsInRange();
		
		RemoveHealBeam();
		
		for(int i=0;i<allCreep.Count;i++)
		{
			CreepAI2DBase c=allCreep[i];
			
			if(!alreadyHealedUnits.Contains(c.GetCreepID()) && c.GetCreepCurrentHealth()<c.GetCreepBaseHealth() && c.IsAlive() && !c.IsCreepFrozen)
			{				
				alreadyHealedUnits.Add(allCreep[i].GetCreepID());
				
				Vector3 f=Vector3.zero;
				
				if(currentMoveDirectionY<0)
				{
					f=range_3_F.position;
				}
				else
				{
					f=range_3_B.position;
				}
				
				Vector3 dir = (c.GetCenter() - trans.position).normalized;
		
				Flip(dir);
				SelectWalkAnimation(dir);
				
				
				
				GameObject obj=ObjectPoolManager.CreatePooled(creepHealPrefab,f,Quaternion.identity);		  		    
				creepHealBeamObj=obj.GetComponent<CreepHealBeam>();
				creepHealBeamObj.Init(c,healRange3);
				
				
				GameObject obj2=ObjectPoolManager.CreatePooled(creepHealEffectPrefab,c.GetCenter(),Quaternion.identity);
				
				float boxheight=c.GetCreepBoxColliderSize().y; //creep height
				
				//scaling logic of the heal effect prefab
				
				obj2.transform.localScale=new Vector3(boxheight/originalScaleOfHealEffectPrefab,boxheight/originalScaleOfHealEffectPrefab,1f);
				
				obj2.transform.parent=c.transform;
 
 				//Heal function
				c.HealCreepByPercentage(healPercentage3);
				
				//sound
				AudioManager.current.AU_Goldfin_heal();
				
				return true;
				
			}
		}
		return false;
	}
	
	private void RemoveHealBeam()
	{
		
		// Clearing the reference after Remove keeps repeated calls from removing the same beam
		// twice.
		if(creepHealBeamObj!=null)
		{
			creepHealBeamObj.Remove();
			creepHealBeamObj=null;
		}
	}
	
	public override bool FreezCreep()
	{
		// An already frozen unit returns false without reaching the base freeze.
		if(!isFrozen)
		{
			RemoveHealBeam(); //remove heal beam from active list if exist
			return base.FreezCreep();
		}
		
		return false;
	}
		
	public override bool MeleeChallengeReceived(string towerID,RigBase2D rig) 
	{		
		// The same tower ID can be added more than once, since List.Add keeps duplicates.
		meleeChallangesReceived.Add(towerID);
		meleeChallangeAccepted=true;
		
		// Only a moving unit stops and faces the challenger; an attack or heal already playing
		// continues. The challenge is always accepted.
		if(currentAction==Creep2DCurrentAction.Moving)
		{
			currentAction = Creep2DCurrentAction.Idle;
			
			Vector3 dir = (rig.GetTransform().position - trans.position).normalized;
		
			Flip(dir);
			
			anim.SetInteger("AnimState", (int)currentAction);
			anim.speed=otherAnimationSpeed;
		}
		
		return true;
	}
	
	protected override void CleanUpMeleeChallengeReceivedWhenDying()
	{
		// Notifies each challenging tower that is still alive that this unit died; each one is
		// expected to carry a Tower2DGroundUnit component.
		if(meleeChallangesReceived.Count>0)
		{
			meleeChallangeAccepted=false;
			
			for(int i=0;i<meleeChallangesReceived.Count;i++)
			{
				Tower2D tw=GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
				
				if(tw!=null && (tw.IsAlive()))
				{
					tw.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
				}
			}
		}
	}

	//override to release challenge
	public override void MeleeChallengerWithdrawChallenge(string towerID)
	{
		// Remove drops one occurrence, and the accepted flag clears only when no challenges
		// remain.
		if(meleeChallangesReceived.Contains(towerID))
		{
			meleeChallangesReceived.Remove(towerID);
			if(meleeChallangesReceived.Count==0)
			{
				meleeChallangeAccepted=false;
			}
		}
	}

    public override void BaseBattleDoubleDamage()
    {
        // Only rockets spawned after this call deal the doubled damage, since each rocket receives
        // the amount at spawn.
        rangeDamageAmount2 *= 2;
        base.BaseBattleDoubleDamage();
    }

	public override void OnDestroy()
	{
		creepRange = null;
		healRange = null;
		
		range_1_F = null;
		range_1_B = null;
		range_2_F = null;
		range_2_B = null;
		range_3_F = null;
		range_3_B = null;
		
		staffGroundTowerLockPrefab = null;
		staffGroundTowerLockCrackPrefab = null;
		rocketPrefab = null;
		creepHealPrefab = null;
		creepHealEffectPrefab = null;
		
		creepHealBeamObj = null;
		
		// The list is emptied before the references are dropped and the base teardown runs.
		alreadyHealedUnits.Clear();
		alreadyHealedUnits=null;
		
		base.OnDestroy();
	}
}
