/*
 * Drives a melee creep through a state machine run from FixedUpdate. It walks a path toward its
 * final destination and periodically scans its sight collider for a ground-unit tower. When it
 * finds one, it challenges it, walks to the slot the tower returns, and then alternates attack and
 * reload animations until the target is lost. A tower can also challenge the creep first; the
 * creep then waits in place and strikes once that unit reports it has started attacking. Two ID
 * lists track received challenges and current attackers, and they are unwound on death so that
 * towers release the creep.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;

public class CreepAI2DMelee : CreepAI2DMoving
{
    /// <summary>
    /// Each scan is followed by a random delay between these bounds, for example 0.5 to 1 second,
    /// which staggers scans across creeps.
    /// </summary>
    private static readonly float lookForTowerIntervalMin = 0.5f;
    private static readonly float lookForTowerIntervalMax = 1f;

    /// <summary>
    /// Sight trigger, found among the children in SetCreepAttackRadius. Start calls ClearAll on it,
    /// so DoInitWithPosition must have run before Start.
    /// </summary>
    private CreepSight creepRange;
    /// <summary>
    /// A scan is only allowed once Time.time passes this value.
    /// </summary>
    private float lookForTowerToAttackTime;
    /// <summary>
    /// Set when a reload finishes; scans before this time do nothing further.
    /// </summary>
    private float nextMeleeAttackAvailableTime;
    /// <summary>
    /// IDs of towers that reported they started melee attacking this creep, kept without
    /// duplicates. Used to pick a target when a challenge is accepted but nothing is locked.
    /// </summary>
    private List<string> unitsThatAreMeleeAttackingMe;
    public GameObject meleeHitReaction;
    public Transform attackPointFront, attackPointBack;
    public string creepName;
    /// <summary>
    /// Counts strikes so that the voice sound plays on every frequentCount-th attack, starting with
    /// the first. With 4, it plays on counts 0, 4 and 8.
    /// </summary>
    int attackCount;
    float unitsMeleeAttackReach = 0.5f;
    int frequentCount = 4;
    public bool isThisHeavyClaw;

    protected override void Awake()
    {
        base.Awake();

        // Melee creep clash into rigs, this is to adjust that
        creepColliderAdjustment = 0.2f;
    }

    /// <summary>
    /// Sets the sight radius before the first path starts, so scans during the first walk already
    /// use meleeSightRange.
    /// </summary>
    public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId)
    {
        base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);

        InitPathFinding();

        SetCreepAttackRadius();

        SeekerStartPath(trans.position, movingFinalDestination);
    }

    protected override void Start()
    {
        // A spawn begins walking with empty ID lists and a zeroed attack count, so its first
        // strike plays the voice sound.
        currentAction = Creep2DCurrentAction.Moving;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = moingAnimationSpeed;
        gameObject.name = creepName + "_" + creepID;

        meleeChallangesReceived = new List<string>();
        unitsThatAreMeleeAttackingMe = new List<string>();

        base.Start();

        creepRange.ClearAll();
        attackCount = 0;

        // The voice frequency comes from AudioManager and replaces the default of 4.
        if (isThisHeavyClaw)
        {
            frequentCount = AudioManager.current.frequent_HeavyClaw;
        }
        else
        {
            frequentCount = AudioManager.current.frequent_Hollowtalon;
        }
    }

    /// <summary>
    /// Moving and Intercepting both step along the path. Moving also scans for towers, while
    /// Intercepting calls ReachedMeleeFightPoint after its last waypoint. Idle only scans. Death
    /// spans two fixed steps: Dead triggers cleanup once, and DeadStateProcessed keeps it from
    /// running again.
    /// </summary>
    protected override void FixedUpdate()
    {
        if (isAlive)
        {
            HandleInvincibility();

            if (currentAction == Creep2DCurrentAction.Moving)
            {
                // Until a path arrives, or once its end is passed, the creep neither moves nor
                // scans.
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
                SelectWalkAnimation(dir);
                trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);

                // A waypoint counts as reached within distanceToChangeToNextPathPoint, not at
                // exact arrival.
                if (Vector3.Distance(transform.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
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

                Vector3 dir = (nextMovePoint - trans.position).normalized;
                Flip(dir);
                SelectWalkAnimation(dir);
                trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);

                if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
                {
                    currentWaypoint++;
                    if (currentWaypoint >= path.vectorPath.Count)
                    {
                        // The slot position was the path's destination, so passing the last
                        // waypoint means the creep stands at its fight slot.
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
            if (currentAction == Creep2DCurrentAction.Dead)
            {
                currentAction = Creep2DCurrentAction.DeadStateProcessed;

                CleanUpMeleeChallengeReceivedWhenDying();
                CleanupBeforeDeath();
                StartDeathSequence();
            }
            else if (currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed)
            {
                currentAction = Creep2DCurrentAction.Dead;
            }
        }
    }

    /// <summary>
    /// Towers inside meleeSightRange become visible to creepRange.GetTowerInRange.
    /// </summary>
    void SetCreepAttackRadius()
    {
        creepRange = base.gameObject.GetComponentInChildren<CreepSight>();
        CircleCollider2D col = creepRange.gameObject.GetComponent<CircleCollider2D>();
        col.radius = meleeSightRange;
    }

    /// <summary>
    /// An ID of 100 spawns the pooled hit reaction at the front point when the creep faces down
    /// (negative Y), otherwise at the back point. A finished reload either returns to Idle to
    /// strike again after the cooldown, or drops the target.
    /// </summary>
    public override void AnimationCompleted(int animID)
    {
        if (isAlive)
        {
            if (animID == 100)
            {
                Vector3 pointForReaction = Vector3.zero; ;

                if (currentMoveDirectionY < 0)
                {
                    pointForReaction = attackPointFront.position;
                }
                else
                {
                    pointForReaction = attackPointBack.position;
                }

                ObjectPoolManager.CreatePooled(meleeHitReaction, pointForReaction, Quaternion.identity);
            }
            else if (animID == (int)Creep2DSpriteAnimationRow.Reload)
            {
                if (DoTowerAliveCheck() && lockedTarget.TowerNotMovingAndReady())
                {
                    LookAtLockedTarget();
                    // For example, with a reload time of 1.5 at time 10, scans do nothing until
                    // 11.5.
                    nextMeleeAttackAvailableTime = Time.time + meleeAttackReloadTime;
                    currentAction = Creep2DCurrentAction.Idle;
                    anim.SetInteger("AnimState", (int)currentAction);
                    anim.speed = otherAnimationSpeed;
                }
                else
                {
                    GoBackToWalkFromReload();
                }
            }
        }
    }

    void LookAtLockedTarget()
    {
        Vector3 dir = (lockedTarget.GetTransform().position - trans.position).normalized;
        Flip(dir);
        SelectWalkAnimation(dir);
    }

    /// <summary>
    /// Leaves Idle only if no challenge is pending and nothing is locked. It re-paths from the
    /// current position and delays the next scan.
    /// </summary>
    private void PerformCheckToGoBackToWalk()
    {
        if (currentAction == Creep2DCurrentAction.Idle && !meleeChallangeAccepted && lockedTarget == null)
        {
            UpdateLookForTowerToAttackTime();
            currentAction = Creep2DCurrentAction.Moving;
            anim.SetInteger("AnimState", (int)currentAction);
            anim.speed = moingAnimationSpeed;
            SeekerStartPath(trans.position, movingFinalDestination);
        }
    }

    void GoBackToWalkFromReload()
    {
        // Shared fallback whenever the locked target is gone or no longer ready; it always clears
        // the lock first.
        UpdateLookForTowerToAttackTime();

        ResetLockedTarget();
        // With a challenge still pending the creep waits Idle, or keeps waiting for its
        // challenger, instead of walking off.
        if (!meleeChallangeAccepted)
        {
            currentAction = Creep2DCurrentAction.Moving;
            anim.SetInteger("AnimState", (int)currentAction);
            anim.speed = moingAnimationSpeed;
            SeekerStartPath(trans.position, movingFinalDestination);
        }
        else if (currentAction != Creep2DCurrentAction.MeleeWating)
        {
            currentAction = Creep2DCurrentAction.Idle;
            anim.SetInteger("AnimState", (int)currentAction);
            anim.speed = otherAnimationSpeed;
        }
    }

    /// <summary>
    /// Hits are ignored while invincible or already dead. Lethal damage records the causer and sets
    /// Dead, and FixedUpdate performs the cleanup.
    /// </summary>
    public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
    {
        if (!invincible && isAlive)
        {
            AudioManager.current.AU_CreepTakeDamage();
            CalculateDamage(damageAmount, weapon);
            if (currentHealth <= 0)
            {
                deathCauser = damageCauser;
                isAlive = false;
                AudioManager.current.AU_CreepDestroyed();
                currentAction = Creep2DCurrentAction.Dead;
            }
            
        }
    }

    void UpdateLookForTowerToAttackTime()
    {
        lookForTowerToAttackTime = Time.time + Random.Range(lookForTowerIntervalMin, lookForTowerIntervalMax);
    }

    /// <summary>
    /// The scan timer is pushed forward before the frozen check, so a frozen creep keeps skipping
    /// scans at the same pace. With a locked target it strikes. With an accepted challenge and no
    /// lock, it picks one of its attackers. Otherwise it challenges a visible tower or resumes
    /// walking.
    /// </summary>
    void LookForTowerToAttack()
    {
        if (lookForTowerToAttackTime < Time.time)
        {
            UpdateLookForTowerToAttackTime();

            if (isFrozen)
            {
                return;
            }

            if (nextMeleeAttackAvailableTime < Time.time)
            {
                if (meleeChallangeAccepted)
                {
                    if (lockedTarget != null)
                    {
                        DoMeleeAttack();
                    }
                    else
                    {
                        GetUnitToAttackForAttackStartedList();
                    }
                }
                else
                {
                    if (lockedTarget != null)
                    {
                        DoMeleeAttack();
                    }
                    else
                    {
                        Tower2D tw = creepRange.GetTowerInRange();
                        if (tw != null)
                        {
                            ProcessTowerForMeleeAttack(tw);
                        }
                        else
                        {
                            PerformCheckToGoBackToWalk();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only living, ready ground units that pass the GameManager weight check are challenged. The
    /// tower decides whether to accept and fills in the slot position through the ref argument.
    /// </summary>
    void ProcessTowerForMeleeAttack(Tower2D tw)
    {
        if (lockedTarget == null)
        {
            if (tw.IsAlive() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw) && tw.TowerNotMovingAndReady() && tw.towerType == Tower2D.TowerType.GroundUnit)
            {
                Tower2DGroundUnit groundUnit = tw.GetComponent<Tower2DGroundUnit>();
                Vector3 availableSlotPos = Vector3.zero;
                if (groundUnit.MeleeChallengeReceived(creepID, this, ref availableSlotPos))
                {
                    InterceptTowerForMeleeAttack(groundUnit, availableSlotPos);
                }
            }
        }
    }

    /// <summary>
    /// Clearing path makes FixedUpdate wait for the new path instead of following the old one. The
    /// walk row is set explicitly because the animator is not given the Intercepting value.
    /// </summary>
    void InterceptTowerForMeleeAttack(Tower2DGroundUnit groundUnit, Vector3 availableSlotPos)
    {
        currentAction = Creep2DCurrentAction.Intercepting;

        SetLockedTarget(groundUnit);
        lockedTarget = groundUnit;

        anim.SetInteger("AnimState", (int)Creep2DSpriteAnimationRow.Walk);
        anim.speed = moingAnimationSpeed;

        path = null;
        SeekerStartPath(trans.position, availableSlotPos);
    }

    /// <summary>
    /// Tells the tower that the fight has started and waits Idle; the next scan after the cooldown
    /// performs the strike. If the tower died on the way, it falls back to walking.
    /// </summary>
    void ReachedMeleeFightPoint()
    {
        if (DoTowerAliveCheck())
        {
            lockedTarget.GetComponent<Tower2DGroundUnit>().MeleeAttackByCreepStarted(creepID);
            currentAction = Creep2DCurrentAction.Idle;
            anim.SetInteger("AnimState", 0);
            anim.speed = otherAnimationSpeed;
        }
        else
        {
            GoBackToWalkFromReload();
        }
    }

    /// <summary>
    /// Damage is applied at the moment the attack starts, not at the hit frame. The Reload
    /// animation's completion later decides whether to continue.
    /// </summary>
    void DoMeleeAttack()
    {
        if (DoTowerAliveCheck())
        {
            LookAtLockedTarget();
            lockedTarget.TakeDamage(creepID, meleeDamageAmount, GameManager2D.UsedWeapon.Melee);
            currentAction = Creep2DCurrentAction.Attacking;
            anim.SetInteger("AnimState", (int)currentAction);
            anim.speed = otherAnimationSpeed;

            if (isThisHeavyClaw)
            {
                AudioManager.current.AU_HeavyClaw_mle();
            }
            else
            {
                AudioManager.current.AU_Hollowtalon_mle();
            }

            if (attackCount % frequentCount == 0)
            {
                if (isThisHeavyClaw)
                {
                    AudioManager.current.AU_HeavyClaw();
                }
                else
                {
                    AudioManager.current.AU_Hollowtalon();
                }
            }

            attackCount++;
        }
        else
        {
            GoBackToWalkFromReload();
        }
    }

    /// <summary>
    /// Refused while the creep is walking to its own target's slot. Otherwise the creep records the
    /// challenger and accepts. A walking creep stops facing the challenger in MeleeWating, while
    /// other states are kept.
    /// </summary>
    public override bool MeleeChallengeReceived(string towerID, RigBase2D rig)
    {
        if (currentAction == Creep2DCurrentAction.Intercepting)
        {
            return false;
        }

        meleeChallangesReceived.Add(towerID);
        meleeChallangeAccepted = true;

        if (currentAction == Creep2DCurrentAction.Moving)
        {
            currentAction = Creep2DCurrentAction.MeleeWating;
            Vector3 dir = (rig.GetTransform().position - trans.position).normalized;
            Flip(dir);
            anim.SetInteger("AnimState", 0);
            anim.speed = otherAnimationSpeed;
        }

        return true;
    }

    /// <summary>
    /// A locked target that is not among this creep's challengers is one the creep challenged
    /// itself, so the challenge is withdrawn from that tower. Every living challenger is then told
    /// that the creep died.
    /// </summary>
    protected override void CleanUpMeleeChallengeReceivedWhenDying()
    {
        if (lockedTarget != null && !meleeChallangesReceived.Contains(lockedTarget.towerID))
        {
            lockedTarget.GetComponent<Tower2DGroundUnit>().MeleeChallengerWithdrawChallenge(creepID);
            
            ResetLockedTarget();
        }

        if (meleeChallangesReceived.Count > 0)
        {
            meleeChallangeAccepted = false;
            for (int i = 0; i < meleeChallangesReceived.Count; i++)
            {
                Tower2D t = GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
                if (t != null && t.IsAlive())
                {
                    t.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
                }
            }
        }
    }

    /// <summary>
    /// Removes the tower from both lists and from the lock. A waiting creep left with no challenges
    /// resumes walking.
    /// </summary>
    public override void MeleeChallengerWithdrawChallenge(string towerID)
    {
        if (meleeChallangesReceived.Contains(towerID))
        {
            meleeChallangesReceived.Remove(towerID);

            if (meleeChallangesReceived.Count == 0)
            {
                meleeChallangeAccepted = false;
            }
        }

        if (unitsThatAreMeleeAttackingMe.Contains(towerID))
        {
            unitsThatAreMeleeAttackingMe.Remove(towerID);
        }

        if (lockedTarget != null && lockedTarget.towerID.Equals(towerID))
        {
            ResetLockedTarget();
        }

        if (currentAction == Creep2DCurrentAction.MeleeWating && !meleeChallangeAccepted)
        {
            GoBackToWalkFromReload();
        }
    }

    /// <summary>
    /// A waiting creep with nothing locked strikes back at once, bypassing the scan timer and
    /// cooldown.
    /// </summary>
    public override void MeleeAttackByGroundUnitStarted(string towerID)
    {
        if (!unitsThatAreMeleeAttackingMe.Contains(towerID))
        {
            unitsThatAreMeleeAttackingMe.Add(towerID);
        }

        if (lockedTarget == null && currentAction == Creep2DCurrentAction.MeleeWating)
        {
            SetLockedTarget(GameManager2D.current.GetTowerByID(towerID));
            DoMeleeAttack();
        }
    }

    void GetUnitToAttackForAttackStartedList()
    {
        if (unitsThatAreMeleeAttackingMe.Count > 0)
        {
            // The integer Random.Range excludes its upper bound, so any listed attacker can be
            // picked.
            Tower2D tower = GameManager2D.current.GetTowerByID(unitsThatAreMeleeAttackingMe[Random.Range(0, unitsThatAreMeleeAttackingMe.Count)]);
            SetLockedTarget(tower);
            DoMeleeAttack();
        }
    }

    public override void BaseBattleDoubleDamage()
    {
        // For example, 10 becomes 20. The creep's own damage is doubled before the base handles
        // the rest.
        meleeDamageAmount = meleeDamageAmount * 2;
        base.BaseBattleDoubleDamage();
    }

    /// <summary>
    /// Drops the list and scene references before base cleanup.
    /// </summary>
    public override void OnDestroy()
    {
        creepRange = null;
        if (unitsThatAreMeleeAttackingMe != null)
        {
            unitsThatAreMeleeAttackingMe.Clear();
            unitsThatAreMeleeAttackingMe = null;
        }
        meleeHitReaction = null;
        attackPointFront = null;
        attackPointBack = null;
        base.OnDestroy();
    }
}
