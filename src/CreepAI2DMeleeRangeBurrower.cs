/*
 * Runs a creep that appears partway along its path, cannot be harmed while its entry animation
 * plays, then walks toward its exit and stops to fight towers on the way. DoInitWithPosition
 * requests the first path, and the first OnPathComplete places the creep on it. FixedUpdate moves
 * the creep along the waypoints and calls LookForTowerToAttack on a randomized timer, which either
 * walks the creep to a ground unit for melee or starts a ranged attack. Attack animations report
 * back through AnimationCompleted with numeric IDs. Those events apply ranged damage, start reload
 * timers and decide whether a target stays locked or the creep walks on. Locks on towers are
 * reported to GameManager2D with this creep's weight when taken and when released.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;

public class CreepAI2DMeleeRangeBurrower : CreepAI2DMoving
{
    /// <summary>
    /// Bounds in seconds for the random delay between tower searches, so nearby creeps do not all
    /// search on the same tick.
    /// </summary>
    const float lookForTowerIntervalMin = 0.5f;
    const float lookForTowerIntervalMax = 1f;

    /// <summary>
    /// Values written to the animator's AnimState integer to start the melee and ranged attack
    /// states; they are separate from the IDs that AnimationCompleted receives.
    /// </summary>
    const int MELEE_ATTACK_ANIM_ID = 3;
    const int RANGE_ATTACK_ANIM_ID = 2;
    const string animStateParam = "AnimState";

    public CreepAttackRange creepMeleeSightRange;
    public CreepAttackRange creepRangeAttackSight;
    float lookForTowerToAttackTime;

    /// <summary>
    /// Tower IDs of ground units that reported they began hitting this creep; when it has been
    /// challenged but holds no melee target, it picks one of these to strike back at.
    /// </summary>
    List<string> unitsThatAreMeleeAttackingMe;

    /// <summary>
    /// Current melee and ranged targets. Each non-null target was announced to GameManager2D
    /// through SetLockedTarget and must be passed to ResetLockedTarget before it is dropped, or the
    /// tower's lock weight stays raised.
    /// </summary>
    Tower2D lockedTargetMelee;
    Tower2D lockedTargetRange;

    /// <summary>
    /// The tower picked by the latest DoRangeAttack; ranged damage is dealt to it later, when
    /// animation event 100 arrives, not when the attack starts.
    /// </summary>
    Tower2D tempRangeAttackTower;

    bool rangeAttackLockOn;
    bool meleeAttackLockOn;

    /// <summary>
    /// Time.time values after which the next melee or ranged attack may start; both are set when an
    /// attack animation's finish event (301 or 101) arrives.
    /// </summary>
    float nextMeleeAttackAvailableTime1;
    float nextRangeAttackAvailableTime1;

    /// <summary>
    /// dropIn is true until the first path arrives and the creep is placed on it. burrowing is true
    /// until animation event 800 ends the entry; while it is set the creep takes no damage, slowing
    /// or freezing and refuses melee challenges.
    /// </summary>
    bool dropIn = true;
    bool burrowing = true;

    public GameObject fireBreamAttackPrefab;

    public Transform rangePoint_Front;
    public Transform rangePoint_Back;
    public GameObject meleeHitReaction;
    public Transform meleePoint_Front;
    public Transform meleePoint_Back;

    /// <summary>
    /// Counts attacks of both kinds so the extra Rockfury sound plays only on every
    /// frequentCount-th attack, starting with the first.
    /// </summary>
    protected int attackCount = 0;
    protected int frequentCount = 4;



    public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId)
    {
        // The base call runs first and the path request comes last, so the attack radii and the
        // destination are set before OnPathComplete can run.
        base.DoInitWithPosition(targetPosition, exitPoint,  idForCreep, creepMakerId);

        dropIn = true;
        burrowing = true;

        InitPathFinding();

        SetCreepAttackRadius();

        movingFinalDestination = exitPoint;

        // The path goes from the spawn position to the exit; the first completed path is used only
        // to pick where on it the creep appears.
        SeekerStartPath(trans.position, this.movingFinalDestination);
    }

    protected override void OnPathComplete(Path p)
    {
        // A failed path is ignored entirely, so the previous path and waypoint stay in use.
        if (!p.error)
        {
            base.OnPathComplete(p);
            if(dropIn)
            {
                // Picks the drop-in point from the middle of the route. With 20 waypoints,
                // startingPoint is floor(5) = 5 and endingPoint is ceil(14) = 14; the int
                // Random.Range excludes its upper bound, so the index is 5 to 13.
                int startingPoint = Mathf.FloorToInt(path.vectorPath.Count * 0.25f);
                int endingPoint = Mathf.CeilToInt(path.vectorPath.Count * 0.7f);

                int randomPos = UnityEngine.Random.Range(startingPoint, endingPoint);
                // Offsets the spawn by 0.15 on each axis, with the sign of each taken from
                // GameManager2D.GetPlusOrMinus, so creeps dropped on the same waypoint do not
                // stack exactly.
                trans.position = path.vectorPath[randomPos] + new Vector3(0.15f * GameManager2D.GetPlusOrMinus(), 0.15f * GameManager2D.GetPlusOrMinus(), 0.0f);
                // Resumes walking from the waypoint after the spawn point. With a very short path
                // the spawn point may be the last waypoint, so the index is kept within the list.
                currentWaypoint = Mathf.Min(randomPos + 1, path.vectorPath.Count - 1);
                nextMovePoint = path.vectorPath[currentWaypoint];

                GameManager2D.current.DropInCreepEnterScene(this, creepMovement);

                // Cleared so later paths, such as intercept routes and re-paths after fights,
                // start normally instead of teleporting the creep again.
                dropIn = false;
            }
            else
            {
                // Later paths are requested from the creep's current position, so walking restarts
                // at their first waypoint.
                currentWaypoint = 0;
                nextMovePoint = path.vectorPath[currentWaypoint];
            }

        }
    }


    // Use this for initialization
    protected override void Start () {
        // The creep begins in the entry state with the "Enter_F" animation; the switch to Moving
        // happens only through animation event 800.
        currentAction = Creep2DCurrentAction.EnteringScene;
        anim.SetInteger(animStateParam, (int)currentAction);
        anim.Play("Enter_F");
        anim.speed = otherAnimationSpeed;

        this.name = "Creep_10_" + creepID;
        // Both lists are created before base.Start so they exist before any challenge or attack
        // report can arrive.
        meleeChallangesReceived = new List<string>();
        unitsThatAreMeleeAttackingMe = new List<string>();
        
        base.Start();

        // Empties both sight trackers after base setup, so the creep starts with no remembered
        // towers.
        creepMeleeSightRange.ClearAll();
        creepRangeAttackSight.ClearAll();

        StopInvincibility();

        AudioManager.current.AU_Rockfury_appear();
        attackCount = 0;
        // The interval for the extra sound comes from AudioManager and replaces the field default
        // of 4.
        frequentCount = AudioManager.current.frequent_Rockfury;
    }

    protected override void FixedUpdate()
	{
        // While burrowing, nothing moves or searches; the creep waits for animation event 800.
        if (isAlive)
        {
            if (burrowing)
                return;
            else if (currentAction == Creep2DCurrentAction.Moving)
            {
                if (path == null)
                {
                    return;
                }
                // Once the last waypoint has been passed, the creep neither moves nor searches for
                // towers on any later tick.
                if (currentWaypoint >= path.vectorPath.Count)
                {
                    return;
                }

                Vector3 nxtMvDir = (nextMovePoint - transform.position).normalized;

                Flip(nxtMvDir);
                SelectWalkAnimation(nxtMvDir);
                trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);

                // A waypoint counts as reached within distanceToChangeToNextPathPoint, which keeps
                // the creep from overshooting a point it never lands on exactly.
                if (Vector3.Distance(transform.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
                {
                    currentWaypoint++;
                    if (currentWaypoint >= path.vectorPath.Count)
                    {
                        // This return also skips the tower search on the tick that consumes the
                        // final waypoint.
                        return;
                    }
                    nextMovePoint = path.vectorPath[currentWaypoint];
                }

                LookForTowerToAttack();
            }
            else if (currentAction == Creep2DCurrentAction.Intercepting)
            {
                if (path == null)
                {
                    return;
                }
                if (currentWaypoint >= path.vectorPath.Count)
                {
                    return;
                }

                Vector3 nxtMvDir = (nextMovePoint - trans.position).normalized;

                Flip(nxtMvDir);
                SelectWalkAnimation(nxtMvDir);
                trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);

                if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
                {
                    currentWaypoint++;
                    if (currentWaypoint >= path.vectorPath.Count)
                    {
                        ReachedMeleeFightPoint();
                        return;
                    }
                    nextMovePoint = path.vectorPath[currentWaypoint];
                }
            }
            else if (currentAction == Creep2DCurrentAction.Idle)
            {
                LookForTowerToAttack();
            }
        }
        else
        {
            // Death is handled over two ticks. TakeDamage or another path sets Dead, and this
            // branch then runs the cleanup exactly once by switching to DeadStateProcessed.
            if(currentAction == Creep2DCurrentAction.Dead)
            {
                currentAction = Creep2DCurrentAction.DeadStateProcessed;

                // Challenge cleanup runs before CleanupBeforeDeath so that a target this creep
                // chose itself is withdrawn from the ground unit first. CleanupBeforeDeath then
                // releases any locks that remain.
                CleanUpMeleeChallengeReceivedWhenDying();
                CleanupBeforeDeath();
                StartDeathSequence();
            }
            else if((currentAction != Creep2DCurrentAction.Dead)&& (currentAction != Creep2DCurrentAction.DeadStateProcessed))
            {
                currentAction = Creep2DCurrentAction.Dead;
            }
        }
    }

    //for melee attack, creep will check if there are any tower within his meleeSharpshooter.
    //if there is, he will go intercept the tower.
    //when he reaches the towr, he will start meleeattacking it until it is dead,
    //if the tow dies, it will CleanupBeforeDeath, to look for another one
    //there are two checks at the upate, one for melee and one for range, to see whether it need changing current target, if locked
    void SetCreepAttackRadius()
    {
        // Sizes the circle colliders on the melee and ranged sight objects to meleeSightRange and
        // rangeAttackDistance.
        CircleCollider2D meSrCltr = creepMeleeSightRange.gameObject.GetComponent<CircleCollider2D>();
        meSrCltr.radius = meleeSightRange;

        meSrCltr = creepRangeAttackSight.gameObject.GetComponent<CircleCollider2D>();
        meSrCltr.radius = rangeAttackDistance;
    }

    protected override void SetLockedTarget(Tower2D newTower)
    {
        // A null tower is skipped, so no lock weight is added for it.
        if (newTower != null)
        {
            GameManager2D.current.CreepLockedOnToTower(newTower.towerID, weight);
        }
    }

    protected void ResetLockedTarget(Tower2D lockedTw)
    {
        if (lockedTw != null)
        {
            GameManager2D.current.CreepLockedOffTower(lockedTw.towerID, weight);
        }
    }

    public override void CleanupBeforeDeath()
    {
        // Both locks are released through ResetLockedTarget so GameManager2D drops this creep's
        // weight from those towers before the base cleanup runs.
        if (lockedTargetMelee != null)
        {
            meleeAttackLockOn = false;
            ResetLockedTarget(lockedTargetMelee);
            lockedTargetMelee = null;
        }
        if (lockedTargetRange != null)
        {
            rangeAttackLockOn = false;
            ResetLockedTarget(lockedTargetRange);
            lockedTargetRange = null;
        }

        base.CleanupBeforeDeath();
    }

    public override void AnimationCompleted(int animID)
    {
        if (isAlive)
        {
            //300 - melee attack, 301 - finished melee attack after certain longer time
            //100 - Range attack, 101 - finished range attack after certain longer time

            if(animID == 800)
            {
                burrowing = false;
                StopInvincibility();
                currentAction = Creep2DCurrentAction.Moving;
                anim.speed = moingAnimationSpeed;
                anim.SetInteger(animStateParam, (int)currentAction);
            }

            if (animID == 300)
            {
                Vector3 sDirection = Vector3.zero;
                // A creep moving downward (negative Y) uses the front attach point; any other
                // direction uses the back one. The same rule picks the ranged spawn point for
                // event 100.
                if (currentMoveDirectionY < 0.0f)
                {
                    sDirection = meleePoint_Front.position;
                }
                else
                {
                    sDirection = meleePoint_Back.position;
                }

                // Event 300 only spawns the hit effect; DoMeleeAttack has already applied the
                // melee damage when the attack started.
                ObjectPoolManager.CreatePooled(meleeHitReaction, sDirection, Quaternion.identity);
            }
            else if (animID == 301)
            {
                // Starts the melee reload. The creep stays locked and faces the target only if it
                // is alive and ready; otherwise the lock is released. It goes Idle in both cases,
                // so the next search either strikes again or sends it walking.
                nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime;
                if (DoTowerAliveCheck(lockedTargetMelee))
                {
                    if (lockedTargetMelee.TowerNotMovingAndReady())
                    {
                        LookAtLockedTarget(lockedTargetMelee);

                        currentAction = Creep2DCurrentAction.Idle;
                        anim.SetInteger(animStateParam, (int)currentAction);
                        anim.speed = otherAnimationSpeed;
                    }
                    else
                    {
                        ResetLockedTarget(lockedTargetMelee);
                        lockedTargetMelee = null;
                        meleeAttackLockOn = false;
                        currentAction = Creep2DCurrentAction.Idle;
                        anim.SetInteger(animStateParam, (int)currentAction);
                        anim.speed = otherAnimationSpeed;
                    }
                }
                else
                {
                    ResetLockedTarget(lockedTargetMelee);
                    lockedTargetMelee = null;
                    meleeAttackLockOn = false;
                    currentAction = Creep2DCurrentAction.Idle;
                    anim.SetInteger(animStateParam, (int)currentAction);
                    anim.speed = otherAnimationSpeed;
                }
            }
            else if (animID == 100)
            {
                // The target is checked again because it may have died or left the ranged sight
                // while the animation played; in that case no flame spawns and no damage is dealt.
                if (DoTowerAliveCheck(tempRangeAttackTower) && creepRangeAttackSight.TowerInRange(tempRangeAttackTower.towerID))
                {
                    Vector3 sDirection = Vector3.zero;
                    if (currentMoveDirectionY < 0.0f)
                    {
                        sDirection = rangePoint_Front.position;
                    }
                    else
                    {
                        sDirection = rangePoint_Back.position;
                    }

                    Vector3 targetPosition = tempRangeAttackTower.GetCenter();
                    CreepFlame fireAttack = ((GameObject)ObjectPoolManager.CreatePooled(fireBreamAttackPrefab, sDirection, Quaternion.identity)).GetComponent<CreepFlame>();
                    // The flame object is cosmetic. The damage is applied directly below as a
                    // ShortRange hit.
                    fireAttack.Init(tempRangeAttackTower);

                    tempRangeAttackTower.TakeDamage(creepID, rangeDamageAmount, GameManager2D.UsedWeapon.ShortRange);
                }
            }
            else if (animID == 101)
            {
                // Starts the ranged reload and applies the same keep-or-release rule as event 301
                // to the locked ranged target. A shot at an unlocked tower simply returns the
                // creep to Idle.
                nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime;
                if (rangeAttackLockOn)
                {
                    if (DoTowerAliveCheck(lockedTargetRange))
                    {
                        if (lockedTargetRange.TowerNotMovingAndReady())
                        {
                            LookAtLockedTarget(lockedTargetRange);
                            currentAction = Creep2DCurrentAction.Idle;
                            anim.SetInteger(animStateParam, (int)currentAction);
                            anim.speed = otherAnimationSpeed;
                        }
                        else
                        {
                            ResetLockedTarget(lockedTargetRange);
                            lockedTargetRange = null;
                            rangeAttackLockOn = false;
                            currentAction = Creep2DCurrentAction.Idle;
                            anim.SetInteger(animStateParam, (int)currentAction);
                            anim.speed = otherAnimationSpeed;
                        }
                    }
                    else
                    {
                        ResetLockedTarget(lockedTargetRange);
                        lockedTargetRange = null;
                        rangeAttackLockOn = false;
                        currentAction = Creep2DCurrentAction.Idle;
                        anim.SetInteger(animStateParam, (int)currentAction);
                        anim.speed = otherAnimationSpeed;
                    }
                }
                else
                {
                    currentAction = Creep2DCurrentAction.Idle;
                    anim.SetInteger(animStateParam, (int)currentAction);
                    anim.speed = otherAnimationSpeed;
                }
            }
        }
    }

    void LookAtLockedTarget(Tower2D tw)
    {
        // Turns the sprite and walk animation toward the tower without moving the creep.
        Vector3 nxtMvDir = (tw.GetTransform().position - trans.position).normalized;
        Flip(nxtMvDir);
        SelectWalkAnimation(nxtMvDir);
    }

    /// <summary>
    /// Resets the search timer and sends the creep back toward its exit, but only when no challenge
    /// is accepted and neither lock is held; otherwise it stays where it is.
    /// </summary>
    void GoBackToWalkFromReload()
    {
        UpdateLookForTowerToAttackTime();
        if (meleeChallangeAccepted)
        {
            //do nothing
        }
        else
        {
            if ((lockedTargetMelee == null) && (lockedTargetRange == null))
            {
                currentAction = Creep2DCurrentAction.Moving;
                anim.SetInteger(animStateParam, (int)currentAction);
                anim.speed = otherAnimationSpeed;
                // Requests a new path from the current spot; OnPathComplete then restarts at
                // waypoint 0.
                SeekerStartPath(trans.position, this.movingFinalDestination);
            }
        }
    }

    public override void ReduceCreepMovingSpeed(float speedFactor)
    {
        // Slowing has no effect during the burrowing entry.
        if (burrowing)
            return;

        base.ReduceCreepMovingSpeed(speedFactor);
    }

    public override bool FreezCreep()
    {
        // Freezing is refused while the creep is entering, burrowing or not yet placed on its
        // path.
        if (currentAction == Creep2DCurrentAction.EnteringScene || burrowing || dropIn)
            return false;

        return base.FreezCreep();
    }

    //when hit by towers and there value was greater then zero, process it to reduce currecnt HP,
    //and then check if the creep should die and send message if so

    public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
    {
        // Damage is ignored while burrowing or after death, so a creep already marked dead is not
        // killed twice and deathCauser keeps the first killer.
        if (!burrowing && isAlive)
        {
            CalculateDamage(damageAmount, weapon);

            if (currentHealth <= 0.0f)
            {
                this.deathCauser = damageCauser;
                isAlive = false;
                // Only the state changes here; the death cleanup runs later in FixedUpdate.
                currentAction = Creep2DCurrentAction.Dead;
            }
        }
    }

    void UpdateLookForTowerToAttackTime()
    {
        // Next search time is Time.time plus 0.5 to 1 second. Random.Range on floats can return
        // either bound.
        lookForTowerToAttackTime = Time.time + UnityEngine.Random.Range(lookForTowerIntervalMin, lookForTowerIntervalMax);
    }

    bool CheckMeleeAttackTimeAvailability()
    {
        // Strictly later than the stored time, so an attack cannot start on the exact tick the
        // reload ends.
        if (nextMeleeAttackAvailableTime1 < Time.time)
        {
            return true;
        }
        return false;
    }

    bool CheckRangeAttackTimeAvailability()
    {
        if (nextRangeAttackAvailableTime1 < Time.time)
        {
            return true;
        }
        return false;
    }

    void LookForTowerToAttack()
    {
        if (lookForTowerToAttackTime < Time.time)
        {
            // The timer is reset before the frozen check, so a frozen creep also waits a full
            // interval before searching again.
            UpdateLookForTowerToAttackTime();

            if (isFrozen)
                return;
            
            // New attacks start only while base layer 0 plays a state tagged idle or walk, so an
            // attack animation in progress is never interrupted.
            AnimatorStateInfo animInfo = anim.GetCurrentAnimatorStateInfo(0);

            if (animInfo.IsTag("tag_Idle") || animInfo.IsTag("tag_Walk"))
            {
                // Melee takes priority: any melee action on this tick sets attackedABuilding, and
                // that blocks the ranged check below.
                bool attackedABuilding = false;
                if (CheckMeleeAttackTimeAvailability())
                {
                    // When challenged, the creep does not seek new towers. It hits its locked
                    // melee target, or locks one of the units attacking it.
                    if (meleeChallangeAccepted)
                    {
                        if (lockedTargetMelee != null)
                        {
                            attackedABuilding = true;
                            DoMeleeAttack();
                        }
                        else
                        {
                            attackedABuilding = GetUnitToAttackForAttackStartedList();
                        }
                    }
                    else
                    {
                        if (lockedTargetMelee != null)
                        {
                            attackedABuilding = true;
                            DoMeleeAttack();
                        }
                        else if (!lockedTargetRange)
                        {
                            Tower2D towerInMeleeSightOnly = creepMeleeSightRange.GetTowerInRange();
                            if (towerInMeleeSightOnly != null)
                            {
                                // Set before processing, so any tower seen in melee sight
                                // suppresses the ranged check on this tick, even when
                                // ProcessTowerForMeleeAttack takes no action.
                                attackedABuilding = true;
                                ProcessTowerForMeleeAttack(towerInMeleeSightOnly);
                            }
                        }
                    }
                }
                if (CheckRangeAttackTimeAvailability())
                {
                    if (!attackedABuilding)
                    {
                        if (lockedTargetRange == null)
                        {
                            // Searches with a minimum distance of 30% of the attack range. With a
                            // rangeAttackDistance of 4, that argument is 1.2.
                            Tower2D towerInRangeOnly = creepRangeAttackSight.GetTowerInRangeWithSafeDistance(rangeAttackDistance * 0.3f);
                            if (towerInRangeOnly != null)
                            {
                                attackedABuilding = true;
                                ProcessTowerForRangeAttack(towerInRangeOnly);
                            }
                        }
                        else
                        {
                            ProcessLockedTowerForRangeAttack();
                        }
                    }
                }

                // A creep left Idle with nothing locked and no accepted challenge walks on toward
                // the exit. Starting an attack changes the state to Attacking, which skips this.
                if ((currentAction == Creep2DCurrentAction.Idle) && !meleeChallangeAccepted)
                {
                    if ((lockedTargetMelee == null) && (lockedTargetRange == null))
                    {
                        currentAction = Creep2DCurrentAction.Moving;
                        anim.SetInteger(animStateParam, (int)currentAction);
                        anim.speed = moingAnimationSpeed;
                        SeekerStartPath(trans.position, this.movingFinalDestination);
                    }
                }
            }
        }
    }

    void ProcessTowerForMeleeAttack(Tower2D tw)
    {
        // Takes a new melee target only when none is held, the tower is alive and GameManager2D's
        // weight check allows another attacker on it.
        if ((lockedTargetMelee == null) && tw.IsAlive()
            && (GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw)))
        {
            if (tw.TowerNotMovingAndReady())
            {
                //this is a ground unit
                if (tw.towerType == Tower2D.TowerType.GroundUnit)
                {
                    Tower2DGroundUnit tw2DGroundUnit = tw.GetComponent<Tower2DGroundUnit>();
                    Vector3 availableSlotPos = Vector3.zero;
                    // The ground unit decides whether to accept the challenge and returns by ref
                    // the slot where this creep should stand.
                    if (tw2DGroundUnit.MeleeChallengeReceived(creepID, this, ref availableSlotPos))
                    {
                        InterceptTowerForMeleeAttack(tw2DGroundUnit, availableSlotPos);
                    }
                }
            }
        }
    }

    void ProcessLockedTowerForRangeAttack()
    {
        if ((lockedTargetRange != null) && lockedTargetRange.IsAlive())
        {
            // A fixed tower under AttackAndLeave gets a new roll on every re-fire. With
            // attackStopAndMoveonProbability at 70, a roll of 0 to 69 keeps firing and 70 to 99
            // releases the lock and walks on.
            if (lockedTargetRange.towerType == Tower2D.TowerType.Fixed)
            {
                if (creepAttackingBehavior == CreepAttackingBehavior.AttackAndLeave)
                {
                    int prob = UnityEngine.Random.Range(0, 100);
                    if (prob < attackStopAndMoveonProbability)
                    {
                        RangeAttackTower(lockedTargetRange);
                    }
                    else
                    {
                        ResetLockedTarget(lockedTargetRange);
                        rangeAttackLockOn = false;
                        lockedTargetRange = null;
                        GoBackToWalkFromReload();
                    }
                }
                else
                {
                    //Attack ad continue - process the tower which is already locked
                    RangeAttackTower(lockedTargetRange);
                }
            }
            else
            {
                // A locked ground unit is fired on only while it is at least 30% of the attack
                // range away. When it comes closer, the lock is released and the creep walks on.
                if (Vector3.Distance(trans.position, lockedTargetRange.GetTransform().position) >= rangeAttackDistance * 0.3f)
                {
                    RangeAttackTower(lockedTargetRange);
                }
                else
                {
                    ResetLockedTarget(lockedTargetRange);
                    rangeAttackLockOn = false;
                    lockedTargetRange = null;
                    GoBackToWalkFromReload();
                }
            }
        }
        else
        {
            // A missing or dead target is released the same way; ResetLockedTarget skips a null
            // tower.
            ResetLockedTarget(lockedTargetRange);
            rangeAttackLockOn = false;
            lockedTargetRange = null;
            GoBackToWalkFromReload();
        }
    }

    void ProcessTowerForRangeAttack(Tower2D tw)
    {
        if (tw.IsAlive())
        {
            // GameManager2D's weight check must allow another attacker before the creep locks or
            // fires.
            if (GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw))
            {
                //infraStructure
                if (tw.towerType == Tower2D.TowerType.Fixed)
                {
                    if (creepAttackingBehavior == CreepAttackingBehavior.AttackAndLeave)
                    {
                        int prob = UnityEngine.Random.Range(0, 100);
                        // Under AttackAndLeave, a fixed tower is engaged only when a roll of 0 to
                        // 99 is below decideToAttackProbability; otherwise the tower is skipped
                        // for now.
                        if (prob < decideToAttackProbability)
                        {
                            // While a melee lock is held, the creep fires without taking a ranged
                            // lock, so that shot adds no lock weight and is not followed up.
                            if (!meleeAttackLockOn)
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
                        if (!meleeAttackLockOn)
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
                    if (tw.towerType == Tower2D.TowerType.GroundUnit)
                    {
                        // Ground units closer than 30% of the attack range are not fired on. With
                        // a range of 4, a unit at 1.0 is skipped and one at 2.0 is engaged.
                        if (Vector3.Distance(trans.position, tw.GetTransform().position) >= rangeAttackDistance * 0.3f)
                        {
                            if (!meleeAttackLockOn)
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
    }

    void RangeAttackTower(Tower2D tw)
    {
        // Fires only at a live tower strictly inside rangeAttackDistance. A failure releases the
        // current ranged lock, which is the locked target and not necessarily tw.
        if (DoTowerAliveCheck(tw) && CheckDistanceToLockedTowerWithInAttackRange(tw))
        {
            DoRangeAttack(tw);
        }
        else
        {
            if (rangeAttackLockOn)
            {
                ResetLockedTarget(lockedTargetRange);
                rangeAttackLockOn = false;
                lockedTargetRange = null;
            }
        }
    }

    void DoRangeAttack(Tower2D tw)
    {
        // Only starts the animation and sounds; damage waits for animation event 100 through
        // tempRangeAttackTower.
        LookAtLockedTarget(tw);
        currentAction = Creep2DCurrentAction.Attacking;
        anim.SetInteger(animStateParam, RANGE_ATTACK_ANIM_ID);
        anim.speed = otherAnimationSpeed;

        tempRangeAttackTower = tw;

        AudioManager.current.AU_Rockfury_range();

        // With frequentCount 4, the extra sound plays on attacks 0, 4, 8 and so on; the counter is
        // shared with melee attacks.
        if (attackCount % frequentCount == 0)
        {
            AudioManager.current.AU_Rockfury();
        }
        attackCount++;
    }

    protected bool CheckDistanceToLockedTowerWithInAttackRange(Tower2D tw)
    {
        // Strictly less than the range, so a tower exactly at rangeAttackDistance is out of range.
        return Vector3.Distance(trans.position, tw.GetTransform().position) < rangeAttackDistance;
    }

    void InterceptTowerForMeleeAttack(Tower2DGroundUnit groundUnit, Vector3 availableSlotPos)
    {
        // The lock is taken when the creep sets off, so the tower's weight counts this creep while
        // it walks to the slot.
        currentAction = Creep2DCurrentAction.Intercepting;
        SetLockedTarget(groundUnit);
        lockedTargetMelee = groundUnit;
        meleeAttackLockOn = true;
        anim.SetInteger(animStateParam, 1);
        anim.speed = moingAnimationSpeed;

        // Clearing the path makes FixedUpdate stand still until the path to the slot arrives;
        // dropIn is already false, so that path starts at waypoint 0.
        path = null;
        SeekerStartPath(trans.position, availableSlotPos);
    }

    void ReachedMeleeFightPoint()
    {
        if (lockedTargetMelee != null)
        {
            // Tells the ground unit that the fight has begun, then goes Idle so the next search
            // calls DoMeleeAttack on the locked target.
            lockedTargetMelee.GetComponent<Tower2DGroundUnit>().MeleeAttackByCreepStarted(creepID);

            currentAction = Creep2DCurrentAction.Idle;
            anim.SetInteger(animStateParam, (int)currentAction);
            anim.speed = otherAnimationSpeed;
        }
        else
        {
            // If the lock was dropped during the walk, the creep tries to resume its route.
            GoBackToWalkFromReload();
        }
    }

    void DoMeleeAttack()
    {
        if (DoTowerAliveCheck(lockedTargetMelee))
        {

            LookAtLockedTarget(lockedTargetMelee);

            // Melee damage lands immediately when the attack starts. Events 300 and 301 later add
            // the hit effect and the reload.
            lockedTargetMelee.TakeDamage(creepID, meleeDamageAmount, GameManager2D.UsedWeapon.Melee);

            currentAction = Creep2DCurrentAction.Attacking;
            anim.SetInteger(animStateParam, MELEE_ATTACK_ANIM_ID);
            anim.speed = otherAnimationSpeed;

            AudioManager.current.AU_Rockfury_mele();
            if (attackCount % frequentCount == 0)
            {
                AudioManager.current.AU_Rockfury();
            }
            attackCount++;
        }
        else
        {
            // A dead target only has its lock released here; the next search can choose another
            // target.
            ResetLockedTarget(lockedTargetMelee);
            lockedTargetMelee = null;
            meleeAttackLockOn = false;
        }
    }

    public override bool MeleeChallengeReceived(string towerID, RigBase2D rig)
    {
        // A creep already walking to its own melee target, or still burrowing, refuses the
        // challenge, and the caller sees false.
        if(currentAction == Creep2DCurrentAction.Intercepting || burrowing)
            return false;

        meleeChallangesReceived.Add(towerID);
        // An accepted challenge keeps the creep from walking on in LookForTowerToAttack and
        // GoBackToWalkFromReload until every challenger is gone.
        meleeChallangeAccepted = true;

        // Only a walking creep is stopped and turned toward the challenger; a creep already Idle
        // or Attacking keeps its current state.
        if (currentAction == Creep2DCurrentAction.Moving)
        {
            currentAction = Creep2DCurrentAction.Idle;

            Vector3 nxtMvDir = (rig.GetTransform().position - (trans.position)).normalized;
            Flip(nxtMvDir);

            anim.SetInteger(animStateParam, 0);
            anim.speed = otherAnimationSpeed;
        }

        return true;
    }

    protected override void CleanUpMeleeChallengeReceivedWhenDying()
    {
        // A melee target that is not among the challengers was chosen by this creep, so its
        // challenge is withdrawn from that ground unit and its lock released. A challenger target
        // keeps its lock for CleanupBeforeDeath to release.
        if(lockedTargetMelee != null)
        {
            if (!meleeChallangesReceived.Contains(lockedTargetMelee.towerID))
            {
                lockedTargetMelee.GetComponent<Tower2DGroundUnit>().MeleeChallengerWithdrawChallenge(creepID);
                ResetLockedTarget(lockedTargetMelee);
                lockedTargetMelee = null;
            }
        }

        if (meleeChallangesReceived.Count > 0)
        {
            meleeChallangeAccepted = false;

            // Every challenger that can still be found and is alive is told that this creep died.
            for (int i = 0; i < meleeChallangesReceived.Count; i++)
            {
                Tower2D tw = GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
                if (tw != null)
                {
                    if (tw.IsAlive())
                    {
                        tw.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
                    }
                }
            }
        }
    }

    public override void MeleeChallengerWithdrawChallenge(string towerID)
    {
        if (meleeChallangesReceived.Contains(towerID))
        {
            meleeChallangesReceived.Remove(towerID);
            // The accepted flag clears only when the last challenger withdraws, which lets the
            // creep walk on again.
            if (meleeChallangesReceived.Count == 0)
            {
                meleeChallangeAccepted = false;
            }
        }

        if (unitsThatAreMeleeAttackingMe.Contains(towerID))
        {
            unitsThatAreMeleeAttackingMe.Remove(towerID);
        }

        if (lockedTargetMelee != null)
        {
            // If the withdrawing unit was the melee target, its lock is released; the creep then
            // waits for another search.
            if (lockedTargetMelee.towerID.Equals(towerID))
            {
                ResetLockedTarget(lockedTargetMelee);
                lockedTargetMelee = null;
            }
        }
    }

    public override void MeleeAttackByGroundUnitStarted(string towerID)
    {
        // Each ground unit is recorded once, however many times it reports.
        if (!unitsThatAreMeleeAttackingMe.Contains(towerID))
        {
            unitsThatAreMeleeAttackingMe.Add(towerID);
        }
    }

    bool GetUnitToAttackForAttackStartedList()
    {
        Debug.Log("GetUnitToAttackForAttackStartedList " + creepID);
        if (unitsThatAreMeleeAttackingMe.Count > 0)
        {
            // Picks one attacker at random. The int Random.Range excludes Count, so every index is
            // valid.
            Tower2D tw = GameManager2D.current.GetTowerByID(unitsThatAreMeleeAttackingMe[UnityEngine.Random.Range(0, unitsThatAreMeleeAttackingMe.Count)]);
            SetLockedTarget(tw);
            lockedTargetMelee = tw;
            // Returns true whenever the list is non-empty; SetLockedTarget skips a tower that
            // lookup did not find.
            return true;
        }
        return false;
    }

    public override void BaseBattleDoubleDamage()
    {
        // Each call doubles the melee damage again, for example 10 to 20 to 40, before the base
        // class runs.
        this.meleeDamageAmount *= 2;
        base.BaseBattleDoubleDamage();
    }


    public override void OnDestroy()
    {
        // Drops references to scene objects and the attacker list before the base teardown.
        creepMeleeSightRange = null;
        creepRangeAttackSight = null;

        if (unitsThatAreMeleeAttackingMe != null)
        {
            unitsThatAreMeleeAttackingMe.Clear();
            unitsThatAreMeleeAttackingMe = null;
        }

        lockedTargetMelee = null;
        lockedTargetRange = null;

        tempRangeAttackTower = null;
        fireBreamAttackPrefab = null;
        rangePoint_Front = null;
        rangePoint_Back = null;
        meleeHitReaction = null;
        meleePoint_Front = null;
        meleePoint_Back = null;

        base.OnDestroy();
    }

}
