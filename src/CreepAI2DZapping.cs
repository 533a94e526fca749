/*
 * Drives a creep that walks its path and, every half to one second, looks for a tower in its sight
 * circle to zap. Once a tower passes the weight check and is in range and ready, the creep stops,
 * faces it and plays its attack. Animation events then spawn the shock effect and deal damage
 * once, end the hold after at least two seconds, and choose between reloading and walking on.
 * While the creep is Reloading, FixedUpdate waits for reloadFinishTime, and then AttackAgain
 * decides whether to strike again.
 */
using UnityEngine;

public class CreepAI2DZapping : CreepAI2DMoving {

    private const float lookForTowerIntervalMin = 0.5f;
    private const float lookForTowerIntervalMax = 1f;

    /// <summary>
    /// Minimum seconds the shock is held; zappingTime counts up in FixedUpdate, and event 2 ends
    /// the hold once it reaches this.
    /// </summary>
    private const float zappingDuration = 2f;

    private CreepSight creepRange;
    private float lookForTowerToAttackTime;
    protected float reloadFinishTime;
    public GameObject zapperPrefab;
    /// <summary>
    /// Pooled shock effect currently shown; it is removed when the hold ends or the creep dies.
    /// </summary>
    private ElectricShock zapperReference;

    public Transform backAttackPoint;
    public Transform frontAttackPoint;
    private float zappingTime;

    /// <summary>
    /// Starts at ZappingStart; event 1 sets Hold, and event 2 sets End once the duration is
    /// reached.
    /// </summary>
    private enum ZappingState {ZappingStart, ZappingHold, ZappingEnd};
    private ZappingState zapState;
    //************** START ******************//

    public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId) {

        base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);

        InitPathFinding();
        SetCreepAttackRadius();
        
        // Walking is set before the first path is requested.
        currentAction = Creep2DCurrentAction.Moving;
        anim.SetInteger("AnimState", (int)currentAction);

        seeker.StartPath(trans.position, movingFinalDestination);
    }



    //MOVING
    //two stages, 1st point to point, 2nd closest ground unit till blocked or its dead/atacked


    protected override void FixedUpdate() {
        
        //the case when the unit is attacking something and there is a wait till attack is over or its reloading. this portion will take care of that

        if (currentAction == Creep2DCurrentAction.Moving) {
            //this section is the actully moving   

            if(path == null) 
                return;
            
            if(currentWaypoint >= path.vectorPath.Count) 
                return;
            
            //moving direction
            Vector3 direction = (nextMovePoint-trans.position).normalized;

            Flip(direction);
            SelectWalkAnimation(direction);
            
            trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
            
            //controlling waypoint
            if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
                currentWaypoint++;
                
                if(currentWaypoint >= path.vectorPath.Count) 
                    return;
                nextMovePoint = path.vectorPath[currentWaypoint];
            }

            // The tower search runs only while walking, so a new target never interrupts an attack
            // or reload in progress.
            LookForTowerToAttack();
        } else if (currentAction == Creep2DCurrentAction.Attacking) {
            // Hold time grows only on physics steps, so with 0.02 s steps the 2 s threshold is
            // reached after 100 of them.
            if(zapState == ZappingState.ZappingHold) {
                zappingTime += Time.fixedDeltaTime;
            }

        } else if (currentAction == Creep2DCurrentAction.Reloading) {
            // Once the reload is over, AttackAgain decides whether to keep the same target.
            if(reloadFinishTime < Time.time) {
                AttackAgain();
            }
        }

    }

    private void SetCreepAttackRadius() {
        // The sight circle is found on a child object and sized to rangeAttackDistance.
        creepRange = base.gameObject.GetComponentInChildren<CreepSight>();
        CircleCollider2D myCircle = creepRange.gameObject.GetComponent<CircleCollider2D>();
        myCircle.radius = rangeAttackDistance;
    }

    /// <summary>
    /// The shock effect is removed before the base death sequence runs.
    /// </summary>
    protected override void StartDeathSequence() {
        RemoveZappings();
        base.StartDeathSequence();
    }

    public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon) {
		// Death starts in the same call that brings health to zero or below.
		if(isAlive) {
            
            CalculateDamage(damageAmount, weapon);
			
			if(currentHealth <= 0f) {
                isAlive = false;
                currentAction = Creep2DCurrentAction.Dead;
                StartDeathSequence();
            }
		}
	}

    private void UpdateLookForTowerToAttackTime() {
        lookForTowerToAttackTime = Time.time + Random.Range(0.5f, 1f);
    }

    private void LookForTowerToAttack() {

        if (lookForTowerToAttackTime < Time.time) {
			UpdateLookForTowerToAttackTime();

			Tower2D tw = creepRange.GetTowerInRange();
            if(tw != null) {
                ProcessTowerToAttack(tw);
            }
        }
    }

    private bool CheckDistanceToLockedTowerWithInAttackRange() {
        // Measured between transform positions, with a strict less-than.
        return Vector3.Distance(trans.position, lockedTarget.GetTransform().position) < rangeAttackDistance;
    }

    //attacking a tower
    private void ProcessTowerToAttack(Tower2D tw) {
        // Only a creep with no lock takes a new target. For a Fixed tower under AttackAndLeave, a
        // roll of 0 to 99 must fall below decideToAttackProbability, so with 30, 30 of the 100
        // values lock on. Ground units are always taken, and other tower types are ignored.
        if(lockedTarget == null && tw.IsAlive() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw)) {
            //attacking tw second is not done because if they change weight they got to come back while under attack
            if(tw.towerType == Tower2D.TowerType.Fixed) {
                if(creepAttackingBehavior == CreepAttackingBehavior.AttackAndLeave) {
                    int damage = Random.Range(0, 100);
                    if ( damage < decideToAttackProbability) {
                        SetLockedTarget(tw);
                        AttackFirstTime();
                    }   
                }else {
                    SetLockedTarget(tw);
                    AttackFirstTime();
                }
            }else if(tw.towerType == Tower2D.TowerType.GroundUnit) {
                SetLockedTarget(tw);
                AttackFirstTime();
            }
        }
    }

    /// <summary>
    /// The target must be alive, not moving, ready and in range; otherwise the lock is released at
    /// once and the creep keeps walking.
    /// </summary>
    private void AttackFirstTime() {
        if (DoTowerAliveCheck() && lockedTarget.TowerNotMovingAndReady() && CheckDistanceToLockedTowerWithInAttackRange()) {
            DoTheAttacking();
        } else {
            ResetLockedTarget();
        }
    }

    //attack again l8er
    private void AttackAgain() {
        // Repeats only on a target still alive and in range. For a Fixed tower under
        // AttackAndLeave, the roll must exceed attackStopAndMoveonProbability, so with 40, values
        // 41 to 99 (59 of 100) keep attacking. Any other behaviour value makes the creep leave.
        if(DoTowerAliveCheck() && CheckDistanceToLockedTowerWithInAttackRange()) {
            if(lockedTarget.towerType == Tower2D.TowerType.Fixed) {
                //can stop early
                //generate value
                int rand = Random.Range(0, 100);
                if(creepAttackingBehavior == CreepAttackingBehavior.AttackTillEnd) {
                    DoTheAttacking();
                }else if(creepAttackingBehavior == CreepAttackingBehavior.AttackAndLeave && rand > attackStopAndMoveonProbability) {
                    DoTheAttacking();
                }else {
                    GoBackToAttackFromReload();
                }
            }else if(lockedTarget.towerType == Tower2D.TowerType.GroundUnit) {
                DoTheAttacking();
            }
        }else {
            GoBackToAttackFromReload();
        }
    }

    private void LookAtLockedTarget() {
        Vector3 direction = (lockedTarget.GetTransform().position - trans.position).normalized;
        Flip(direction);
        SelectWalkAnimation(direction);
    }

    /// <summary>
    /// The attack animation plays because AnimState is set to the Attacking value.
    /// </summary>
    private void DoTheAttacking() {
        LookAtLockedTarget();
        currentAction = Creep2DCurrentAction.Attacking;
        anim.SetInteger("AnimState", (int)currentAction);
    }

    /// <summary>
    /// Ends the attack: the next search is delayed by 0.5 to 1 s, the lock is released and the
    /// creep resumes walking.
    /// </summary>
    private void GoBackToAttackFromReload() {
        //Re-Do Attack again to see if liock has to be changed, but we need to change this we need a higher lookup rate for waiting period, but shouldnt be using same for boththe attacks.
        UpdateLookForTowerToAttackTime();
        ResetLockedTarget();
		
        currentAction = Creep2DCurrentAction.Moving;
        LateProcessIntermediateTarget();

        anim.SetInteger("AnimState", (int)currentAction);    
    }

    //Called by the animation spilt
    // fire off the rangeWeapon;
    public override void AnimationCompleted(int animID) {
        // Events count only while Attacking. Event 1 spawns the shock at the front or back point
        // according to vertical direction, starts the hold and deals rangeDamageAmount once. Event
        // 2 ends the hold after zappingDuration. Event 3 reloads if the target is still valid and
        // otherwise walks on.
        if(currentAction == Creep2DCurrentAction.Attacking) {
            if(animID == 1) {
                Vector3 tempTransPos = Vector3.zero;
                if (currentMoveDirectionY < 0) {
                    tempTransPos = frontAttackPoint.position;
                }
                else {
                    tempTransPos = backAttackPoint.position;
                }
                zapperReference = ObjectPoolManager.CreatePooled(zapperPrefab, tempTransPos, Quaternion.identity).GetComponent<ElectricShock>();
                zapperReference.Init(lockedTarget.gameObject);
                zappingTime = 0;
                zapState = ZappingState.ZappingHold;
                lockedTarget.TakeDamage(creepID, rangeDamageAmount, GameManager2D.UsedWeapon.ShortRange);
            }else if(animID == 2) {
                if (zapState == ZappingState.ZappingHold) {
                    if(zappingTime >= zappingDuration) {
                        zapState = ZappingState.ZappingEnd;
                        RemoveZappings();
                        anim.SetTrigger("EndAttack");
                    }
                }
            }else if(animID == 3) {
                if(DoTowerAliveCheck() && lockedTarget.TowerNotMovingAndReady() && CheckDistanceToLockedTowerWithInAttackRange()) {
                    // Example: a 1.5 s reload at Time.time 20 makes FixedUpdate call AttackAgain
                    // after 21.5.
                    reloadFinishTime = Time.time + rangeAttackReloadTime;
                    currentAction = Creep2DCurrentAction.Reloading;
                    anim.SetInteger("AnimState", (int)currentAction);
                }else {
                    GoBackToAttackFromReload();
                }
            }
        }
    }

    /// <summary>
    /// Clearing the reference after Remove makes a second call do nothing.
    /// </summary>
    private void RemoveZappings() {
        if (zapperReference != null) {
            zapperReference.Remove();
            zapperReference = null;
        }
    }

    public override void OnDestroy() {
        creepRange = null;
        zapperPrefab = null;
        zapperReference = null;
        backAttackPoint = null;
        frontAttackPoint = null;

        base.OnDestroy();
    }
}
