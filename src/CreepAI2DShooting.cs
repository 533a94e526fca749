/*
 * Gives a ranged creep a physics-step state machine keyed on currentAction. While Moving it walks
 * the path waypoint by waypoint and, every 0.5–1 s, asks its CreepSight child for a tower, then
 * locks and attacks one that qualifies. Animation events in AnimationCompleted fire the weapon
 * and, once the attack has run long enough, switch to Reloading. After reloading, AttackAgain
 * either repeats the attack or returns to walking. A melee challenge parks the creep in
 * MeleeWating until every challenge is withdrawn. TakeDamage only marks death; the next
 * FixedUpdate runs the cleanup and the death sequence once.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CreepAI2DShooting : CreepAI2DMoving
{
    /// <summary>
    /// Bounds of the random delay between two sight checks.
    /// </summary>
    const float lookForTowerIntervalMin = 0.5f;
    const float lookForTowerIntervalMax = 1;

    protected CreepSight creepRange;
    

    /// <summary>
    /// Starts at 0, so the first check happens at once.
    /// </summary>
    float lookForTowerToAttackTime;

    /// <summary>
    /// Fixed-step time accumulated since the current attack began, compared against
    /// rangeAttackDuration.
    /// </summary>
    protected float currentAttackDuration;
    protected float reloadFinishTime;
    public string creepName;
    /// <summary>
    /// Subclasses play a sound once every frequentCount attacks; attackCount counts the shots.
    /// </summary>
    protected int attackCount = 0;
    protected int frequentCount = 4;

    public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId)
    {
        // The base call loads rangeAttackDistance and the destination before the sight radius is
        // set and the first path is requested.
        base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);

        this.InitPathFinding();
        this.SetCreepAttackRadius();
        this.SeekerStartPath(trans.position, this.movingFinalDestination);
    }

    protected override void Start()
    {
        this.currentAction = Creep2DCurrentAction.Moving;
        this.anim.SetInteger("AnimState", (int)this.currentAction);
        this.anim.speed = this.moingAnimationSpeed;
        // The name is creepName and creepID joined by an underscore, for example "Grunt_7".
        this.gameObject.name = this.creepName + "_" +this.creepID;
        this.meleeChallangesReceived = new List<string>();

        base.Start();
        // creepRange is assigned in SetCreepAttackRadius, so DoInitWithPosition must have run
        // before Start.
        this.creepRange.ClearAll();
        this.InitAudioFrequent();
    }

    /// <summary>
    /// Hook for subclasses to set attackCount and frequentCount; empty here.
    /// </summary>
    protected virtual void InitAudioFrequent()
    {
    }

    protected override void FixedUpdate()
    {
        if (isAlive == true)
        {
            this.HandleInvincibility();

            if (currentAction == Creep2DCurrentAction.Moving)
            {
                // No path yet, for example while the Seeker is still computing, so the creep waits
                // in place.
                if (path == null)
                    return;

                // Past the last waypoint, the creep stays still until a new path arrives.
                if (currentWaypoint >= path.vectorPath.Count)
                {
                    return;
                }

                Vector3 dir = (nextMovePoint - trans.position).normalized;

                Flip(dir);
                SelectWalkAnimation(dir);
                // MoveTowards never overshoots; for example, a speed of 2 with a 0.02 s step moves
                // at most 0.04 units.
                trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
                if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
                {
                    currentWaypoint++;
                    if (currentWaypoint >= path.vectorPath.Count)
                    {
                        return;
                    }
                    nextMovePoint = path.vectorPath[currentWaypoint];
                    
                }

                // Called every Moving step, but LookForTowerToAttack throttles itself with its own
                // timer.
                this.LookForTowerToAttack();
            }
            else if (currentAction == Creep2DCurrentAction.Attacking)
            {
                // Only time accumulates here; leaving the Attacking state is handled by
                // AnimationCompleted.
                this.currentAttackDuration += Time.fixedDeltaTime;
            }
            else if (currentAction == Creep2DCurrentAction.Reloading)
            {
                if (this.reloadFinishTime < Time.time)
                {                    
                    this.AttackAgain();                    
                }
            }
            else if (currentAction == Creep2DCurrentAction.MeleeWating)
            {
                // While a melee challenge is held, the creep keeps looking for towers; once all
                // are withdrawn, it walks again.
                if (this.meleeChallangeAccepted == true)
                    LookForTowerToAttack();
                else
                    GoBackToWalkFromReload();
            }
        }
        else
        {
            // Death is handled over two steps: the first marks the state Dead (if TakeDamage
            // hasn't already), the next runs cleanup and StartDeathSequence, and
            // DeadStateProcessed stops it from running twice.
            if (currentAction == Creep2DCurrentAction.Dead)
            {
                this.currentAction = Creep2DCurrentAction.DeadStateProcessed;
                this.CleanUpMeleeChallengeReceivedWhenDying();
                this.CleanupBeforeDeath();
                StartDeathSequence();                
            }
            else if (currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed)
            {
                this.currentAction = Creep2DCurrentAction.Dead;
            }
        }
    }

    void SetCreepAttackRadius()
    {
        // Uses the first CreepSight in the children; its trigger radius is set to
        // rangeAttackDistance, so the sight range equals the attack range.
        this.creepRange = gameObject.GetComponentInChildren<CreepSight>();
        CircleCollider2D cir = this.creepRange.gameObject.GetComponent<CircleCollider2D>();
        cir.radius = this.rangeAttackDistance;
    }

    public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
    {
        // Damage is ignored while invincible or already dead. At zero health only the state
        // changes here; removal happens in FixedUpdate.
        if (this.invincible == false && this.isAlive == true)
        {
            AudioManager.current.AU_CreepTakeDamage();
            this.CalculateDamage(damageAmount, weapon);

            if (currentHealth <= 0)
            {
                this.deathCauser = damageCauser;
                AudioManager.current.AU_CreepDestroyed();
                this.isAlive = false;
                this.currentAction = Creep2DCurrentAction.Dead;
            }
        }
    }

    void UpdateLookForTowerToAttackTime()
    {
        // For example, at Time.time 12 the next check falls between 12.5 and 13.
        this.lookForTowerToAttackTime = Time.time + UnityEngine.Random.Range(lookForTowerIntervalMin, lookForTowerIntervalMax);
    }

    protected virtual void LookForTowerToAttack()
    {
        if (lookForTowerToAttackTime < Time.time)
        {
            UpdateLookForTowerToAttackTime();
            // The timer advances before the frozen check, so a frozen creep still waits a full
            // interval after thawing.
            if (isFrozen)
                return;
            Tower2D tw = this.creepRange.GetTowerInRange();
            if (tw != null)
            {
                ProcessTowerToAttack(tw);
            }
        }
    }

    protected bool CheckDistanceToLockedTowerWithInAttackRange()
    {
        // Strict comparison: a tower exactly at rangeAttackDistance counts as out of range.
        return Vector3.Distance(trans.position, lockedTarget.GetTransform().position) < rangeAttackDistance;
    }
    
    void ProcessTowerToAttack(Tower2D tw)
    {        
        // GameManager2D's weight check limits how many creeps can lock onto one tower. Fixed towers
        // and ground units are both attacked.
        if (lockedTarget == null && tw.IsAlive() && tw.TowerNotMovingAndReady() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw) == true)
        {
            // Fixed towers under AttackAndLeave are attacked when a roll of 0–99 falls below
            // decideToAttackProbability (30 gives a 30% chance); other behaviours always attack.
            // Ground units are always attacked.
            if (tw.towerType == Tower2D.TowerType.Fixed)
            {
                if (this.creepAttackingBehavior == CreepAttackingBehavior.AttackAndLeave)
                {
                    int rn = UnityEngine.Random.Range(0, 100);
                    if (rn < this.decideToAttackProbability)
                    {
                        SetLockedTarget(tw);
                        AttackFirstTime();                        
                    }
                }
                else
                {
                    SetLockedTarget(tw);
                    AttackFirstTime();
                }
            }

            if (tw.towerType == Tower2D.TowerType.GroundUnit)
            {
                SetLockedTarget(tw);
                AttackFirstTime();
            }
        }
    }

    void AttackFirstTime()
    {
        currentAttackDuration = 0;
        // If the tower is dead or out of range, the lock is dropped at once instead of being held.
        if (this.DoTowerAliveCheck() == true && this.CheckDistanceToLockedTowerWithInAttackRange() == true)
            DoTheAttacking();
        else
        {
            this.ResetLockedTarget();
        }
    }

    void AttackAgain()
    {
        if (this.DoTowerAliveCheck() == true && this.CheckDistanceToLockedTowerWithInAttackRange() == true)
        {
            // A fixed tower under AttackTillEnd is always attacked again. Under AttackAndLeave the
            // attack continues only when the roll exceeds attackStopAndMoveonProbability (40
            // continues on 41–99, 59 of 100); otherwise the creep walks on. Ground units are
            // always attacked again.
            if (lockedTarget.towerType == Tower2D.TowerType.Fixed)
            {
                int rn = UnityEngine.Random.Range(0, 100);
                if (this.creepAttackingBehavior == CreepAttackingBehavior.AttackTillEnd)
                {
                    DoTheAttacking();                    
                }
                else if (this.creepAttackingBehavior == CreepAttackingBehavior.AttackAndLeave && rn > this.attackStopAndMoveonProbability)
                {
                    DoTheAttacking();
                }
                else
                {
                    GoBackToWalkFromReload();
                }
            }
            else if (lockedTarget.towerType == Tower2D.TowerType.GroundUnit)
            {
                DoTheAttacking();
            }
        }
        else
        {
            GoBackToWalkFromReload();
        }
    }

    protected void LookAtLockedTarget()
    {
        // Also updates currentMoveDirectionY through SelectWalkAnimation, which later picks the
        // attack point.
        Vector3 dir = (lockedTarget.GetTransform().position - trans.position).normalized;
        Flip(dir);
        SelectWalkAnimation(dir);
    }

    protected virtual void DoTheAttacking() 
    {
        this.currentAttackDuration = 0;
        this.LookAtLockedTarget();
        currentAction = Creep2DCurrentAction.Attacking;
        anim.SetInteger("AnimState", (int)currentAction);
        // Attack animations use otherAnimationSpeed, so a slow or freeze also slows or stops the
        // attack.
        anim.speed = otherAnimationSpeed;
    }

    protected void GoBackToWalkFromReload()
    {
        // Delays the next tower search by a full interval and releases the locked tower.
        this.UpdateLookForTowerToAttackTime();
        this.ResetLockedTarget();
        // An outstanding melee challenge sends the creep to MeleeWating with the Idle animation;
        // otherwise it walks and carries out any deferred intermediate-point repath.
        if (this.meleeChallangeAccepted == true)
        {
            currentAction = Creep2DCurrentAction.MeleeWating;
            anim.SetInteger("AnimState", (int)0);
            anim.speed = otherAnimationSpeed;
        }
        else
        {
            currentAction = Creep2DCurrentAction.Moving;
            LateProcessIntermediateTarget();
            anim.SetInteger("AnimState", (int)currentAction);
            anim.speed = moingAnimationSpeed;
        }
    }

    /// <summary>
    /// Hook for subclasses to spawn the projectile or apply damage at the animation's output event.
    /// </summary>
    protected virtual void CreateWeapoinOutput()
    {
    }

    public override void AnimationCompleted(int animID)
    {
        if (isAlive == true && currentAction == Creep2DCurrentAction.Attacking)
        {
            if (animID == 4) // output time
            {
                CreateWeapoinOutput();
            }
            else if (animID == 2) // Complete
            {
                if (this.DoTowerAliveCheck() == true && lockedTarget.TowerNotMovingAndReady() == true && this.CheckDistanceToLockedTowerWithInAttackRange() == true)
                {
                    // Attack animations repeat until the accumulated duration reaches
                    // rangeAttackDuration; for example, with 1.5 s and a 0.6 s animation, the
                    // third completion (about 1.8 s) starts reloading. Otherwise the creep stays
                    // Attacking and only turns to face the target.
                    if (this.currentAttackDuration >= this.rangeAttackDuration)
                    {
                        LookAtLockedTarget();
                        currentAction = Creep2DCurrentAction.Reloading;
                        anim.SetInteger("AnimState", (int)currentAction);
                        anim.speed = otherAnimationSpeed;
                        reloadFinishTime = Time.time + rangeAttackReloadTime;
                    }
                    else
                    {
                        LookAtLockedTarget();
                    }
                }
                else
                {
                    GoBackToWalkFromReload();
                }
            }
        }
    }

    public override bool MeleeChallengeReceived(string towerID, RigBase2D rig)
    {
        // Every challenger ID is recorded, duplicates included, and the challenge is always
        // accepted. A Moving creep stops, faces the challenger and idles; in other states the flag
        // takes effect when GoBackToWalkFromReload runs.
        this.meleeChallangesReceived.Add(towerID);
        this.meleeChallangeAccepted = true;
        if (currentAction == Creep2DCurrentAction.Moving)
        {
            currentAction = Creep2DCurrentAction.MeleeWating;
            Vector3 dir = (rig.GetTransform().position - trans.position).normalized;
            Flip(dir);
            anim.SetInteger("AnimState", (int)0);
            anim.speed = otherAnimationSpeed;
        }
        return true;
    }

    protected override void CleanUpMeleeChallengeReceivedWhenDying()
    {
        // Each challenger tower that is still alive is told this creep is dead, through its
        // Tower2DGroundUnit component.
        if (this.meleeChallangesReceived.Count > 0)
        {
            this.meleeChallangeAccepted = false;
            for (int i = 0; i < meleeChallangesReceived.Count; i++)
            {
                Tower2D tw = GameManager2D.current.GetTowerByID(this.meleeChallangesReceived[i]);
                if (tw != null && tw.IsAlive() == true)
                {
                    tw.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
                }
            }
        }
    }

    public override void MeleeChallengerWithdrawChallenge(string towerID)
    {
        // Removes one occurrence of the ID; when none remain, MeleeWating falls back to walking on
        // the next physics step.
        if (this.meleeChallangesReceived.Contains(towerID) == true)
        {
            this.meleeChallangesReceived.Remove(towerID);
            if (this.meleeChallangesReceived.Count == 0)
                this.meleeChallangeAccepted = false;
        }
    }

    public override void OnDestroy()
    {
        this.creepRange = null;
        base.OnDestroy();
    }

}
