/*
 * Drives a sub-boss enemy that walks a pathfinding route and stops to fight ground-unit towers,
 * either in melee or with a ranged chain attack. FixedUpdate runs a state machine on
 * currentAction. Moving and Idle call LookForTowerToAttack, which is throttled to a random 0.5–1 s
 * interval. Intercepting walks to the melee slot a tower hands out. The death branch releases
 * locks and challenges. An attack starts by writing Animator integers; the animation then reports
 * hit frames (apply damage) and end frames (restart reload timers, keep or drop the target)
 * through AnimationCompleted. Every target lock and unlock is reported to GameManager2D with the
 * creep's weight, so each set must be paired with a reset.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CreepAI2DSubboss04 : CreepAI2DMoving
{
    //look for target pauses
    private float lookForTowerToAttackTime;
    /// <summary>
    /// Bounds for the float Random.Range in UpdateLookForTowerToAttackTime, so each scan is
    /// scheduled 0.5 to 1 second after the previous one.
    /// </summary>
    private const float lookForTowerIntervalMin = 0.5f;
    private const float lookForTowerIntervalMax = 1f;

    //melee attack
    private const int MELEE_ATTACK_ANIM_ID = 3;
    private const int RANGE_ATTACK_ANIM_ID = 2;
    /// <summary>
    /// Radius is set to meleeSightRange in SetCreepAttackRadius; LookForTowerToAttack takes melee
    /// candidates from this collider.
    /// </summary>
    public CreepAttackRange creepMeleeSightShortRange;//I need to create another range attack range because the sequence does not look good otherwise
    /// <summary>
    /// Radius is set to rangeAttackDistance; it supplies ranged candidates, and ranged hit frames
    /// only land on towers still inside it.
    /// </summary>
    public CreepAttackRange creepMeleeSightLongRange;//for when normal tower approches

    /// <summary>
    /// IDs of ground units that reported MeleeAttackByGroundUnitStarted, kept without duplicates;
    /// one is drawn at random when a challenge is accepted but no melee target is held.
    /// </summary>
    private List<string> unitsThatAreMeleeAttackingMe;
    /// <summary>
    /// Tower being intercepted or fought in melee; whenever it is set, SetLockedTarget is called,
    /// and ResetLockedTarget is called before it is cleared, keeping GameManager2D's weight count
    /// balanced.
    /// </summary>
    private Tower2D lockedTargetMelee;
    private Tower2D lockedTargetRange;
    /// <summary>
    /// Victim of the most recent DoRangeAttack, read by ranged hit frames whether or not a ranged
    /// lock is held.
    /// </summary>
    private Tower2D tempRangeAttackTower;
    /// <summary>
    /// True only while lockedTargetRange was set by ProcessTowerForRangeAttack; ranged shots fired
    /// while melee-locked leave it false.
    /// </summary>
    private bool rangeAttackLockOn;
    private bool meleeAttackLockOn;
    //RangeDamage
    private float rangeDamageAmount1, rangeAttackReloadTime1;//range damage for 1st attack combo
    private float rangeDamageAmount2, rangeAttackReloadTime2;//range damage for 2nd attack combo
    private float rangeDamageAmount3, rangeAttackReloadTime3;//range damage for 3rd attack combo
    //melee damage
    private float meleeDamageAmount1, meleeAttackReloadTime1;//melee damage for 1st attack combo
    private float meleeDamageAmount2, meleeAttackReloadTime2;///melee damage for 2nd attack combo
    //melee attack times
    private float nextMeleeAttackAvailableTime1, nextMeleeAttackAvailableTime2;
    //range attack times
    private float nextRangeAttackAvailableTime1, nextRangeAttackAvailableTime2, nextRangeAttackAvailableTime3;

    private float unitsMeleeAttackReach = 0.5f;
    /// <summary>
    /// Written to Animator "AttackType" for melee; CheckMeleeAttackTimeAvailability sets it to 1 or
    /// 2.
    /// </summary>
    private int meleeAttackTypeID = 1;
    /// <summary>
    /// Written to "AttackType" for ranged attacks; CheckRangeAttackTimeAvailability sets it to 1, 2
    /// or 3.
    /// </summary>
    private int rangeAttackTypeID = 2;
	
	//frequent count
	protected int attackCount = 0;
	/// <summary>
	/// Divisor for the AU_SB_04 cue; it is replaced in Start with AudioManager's value and must be
	/// nonzero, because a zero divisor makes the % operator throw.
	/// </summary>
	protected int frequentCount = 4;

    /// <summary>
    /// Pooled effect spawned at the melee hit anchor on each landed melee hit.
    /// </summary>
    public GameObject meleeHitReaction;
    //attack points properties
    public Transform melee_1_1_Front;
    public Transform melee_1_1_Back;
    public Transform melee_1_2_Front;
    public Transform melee_1_2_Back;
    public Transform melee_2_1_Front;
    public Transform melee_2_1_Back;
    /// <summary>
    /// Pooled effect spawned at a point inside the tower on each landed ranged hit.
    /// </summary>
    public GameObject chainHitReaction;

    /// <summary>
    /// Extra renderers switched between the "Hidden" and "GamePlane" sorting layers together with
    /// creepSprite on freeze and unfreeze.
    /// </summary>
    public SpriteRenderer wipLSpriteRender;
    public SpriteRenderer wipRSpriteRender;
	
	/// <summary>
	/// The base setup runs first. Damage values are then parsed, pathfinding is initialised and the
	/// sight colliders are sized, and only after that is the first path requested from the current
	/// position toward movingFinalDestination.
	/// </summary>
	public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId)
	{
		base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);
        ProcessOtherParameters();
		InitPathFinding();
		SetCreepAttackRadius();
        SeekerStartPath(trans.position, movingFinalDestination);
	}

    /// <summary>
    /// Expects at least five '|'-separated groups, each "damage,reload": groups 0–2 are ranged
    /// variants 1–3 and groups 3–4 are melee variants 1–2. For example "10,2|15,4|25,8|12,1.5|30,5"
    /// gives rangeDamageAmount3 = 25 with an 8 s reload. Fewer groups or fields throws
    /// IndexOutOfRangeException, non-numeric text throws FormatException, and extra groups are
    /// ignored.
    /// </summary>
    private void ProcessOtherParameters()
    {
        char[] towerDelimiter = { '|' };
        // float.Parse uses the invariant culture, so a device's comma decimal separator cannot clash
        // with the ',' field delimiter.
        string[] creeps = otherParameters.Split(towerDelimiter);// towers data seperated one by one

        char[] challangeDelimiter = { ',' };
        string[] individualTowerProperty;

        individualTowerProperty = creeps[0].Split(challangeDelimiter);//range damage 1
        rangeDamageAmount1 = float.Parse(individualTowerProperty[0], CultureInfo.InvariantCulture);
        rangeAttackReloadTime1 = float.Parse(individualTowerProperty[1], CultureInfo.InvariantCulture);
        individualTowerProperty = creeps[1].Split(challangeDelimiter);//range damage 2
        rangeDamageAmount2 = float.Parse(individualTowerProperty[0], CultureInfo.InvariantCulture);
        rangeAttackReloadTime2 = float.Parse(individualTowerProperty[1], CultureInfo.InvariantCulture);
        individualTowerProperty = creeps[2].Split(challangeDelimiter);//range damage 3
        rangeDamageAmount3 = float.Parse(individualTowerProperty[0], CultureInfo.InvariantCulture);
        rangeAttackReloadTime3 = float.Parse(individualTowerProperty[1], CultureInfo.InvariantCulture);

        individualTowerProperty = creeps[3].Split(challangeDelimiter);//melee damage 1
        meleeDamageAmount1 = float.Parse(individualTowerProperty[0], CultureInfo.InvariantCulture);
        meleeAttackReloadTime1 = float.Parse(individualTowerProperty[1], CultureInfo.InvariantCulture);
        individualTowerProperty = creeps[4].Split(challangeDelimiter);//melee damage 2
        meleeDamageAmount2 = float.Parse(individualTowerProperty[0], CultureInfo.InvariantCulture);
        meleeAttackReloadTime2 = float.Parse(individualTowerProperty[1], CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Puts the Animator into the walking state and creates both challenge lists before base.Start
    /// runs; the sight colliders are emptied after it.
    /// </summary>
    protected override void Start()
    {
        currentAction = Creep2DCurrentAction.Moving;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = moingAnimationSpeed;
        gameObject.name = "Subboss_04_" + creepID;
        meleeChallangesReceived = new List<string>();
        unitsThatAreMeleeAttackingMe = new List<string>();
        base.Start();
        creepMeleeSightShortRange.ClearAll();
        creepMeleeSightLongRange.ClearAll();
		
		attackCount = 0;
		// From here on the cue cadence comes from AudioManager, so the field initializer of 4 only
		// applies before Start.
		frequentCount = AudioManager.current.frequent_SB_04;
    }

    /// <summary>
    /// Physics-step state machine; the Attacking state has no branch, because animation events in
    /// AnimationCompleted move it on.
    /// </summary>
    protected override void FixedUpdate()
    {
        if (isAlive)
        {
            HandleInvincibility();
            if (currentAction == Creep2DCurrentAction.Moving)
            {
                // A path request may still be pending after SeekerStartPath; the creep stands
                // still until one arrives.
                if (path == null)
                    return;

                // Once the route is exhausted this returns before the scan, so a creep parked at
                // its final point stops looking for towers.
                if (currentWaypoint >= path.vectorPath.Count)
                    return;

                Vector3 dir = (nextMovePoint - transform.position).normalized;
                Flip(dir);
                SelectWalkAnimation(dir);

                // Moves at most movingSpeed × fixedDeltaTime per step without overshooting; for
                // example speed 2 at 0.02 s moves 0.04 units.
                trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);

                if (Vector3.Distance(transform.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
                {
                    currentWaypoint++;
                    if (currentWaypoint >= path.vectorPath.Count)
                    {
                        return;
                    }
                    nextMovePoint = path.vectorPath[currentWaypoint];
                }
                // Called every step while walking, but LookForTowerToAttack throttles itself by
                // lookForTowerToAttackTime.
                LookForTowerToAttack();
            }
            else if (currentAction == Creep2DCurrentAction.Intercepting)
            {
                if (path == null)
                    return;

                if (currentWaypoint >= path.vectorPath.Count)
                    return;

                Vector3 dir = (nextMovePoint - trans.position).normalized;
                Flip(dir);
                SelectWalkAnimation(dir);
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
        else if (currentAction == Creep2DCurrentAction.Dead)
        {
            // Switches to DeadStateProcessed first so the death sequence runs only once.
            currentAction = Creep2DCurrentAction.DeadStateProcessed;
            // Must run before CleanupBeforeDeath, which nulls lockedTargetMelee that this step
            // still needs to withdraw from the unit.
            CleanUpMeleeChallengeReceivedWhenDying();
            CleanupBeforeDeath();
            StartDeathSequence();
        }
        else if (currentAction != Creep2DCurrentAction.DeadStateProcessed )
        {
            // Any other not-alive state is turned into Dead so the death branch runs on the
            // following step.
            currentAction = Creep2DCurrentAction.Dead;
        }
    }
	
	/// <summary>
	/// Sizes the two sight colliders from meleeSightRange and rangeAttackDistance;
	/// DoInitWithPosition calls it after the parameters are parsed.
	/// </summary>
	private void SetCreepAttackRadius()
	{
		CircleCollider2D cc2 = (CircleCollider2D)creepMeleeSightShortRange.gameObject.GetComponent<CircleCollider2D>();
		cc2.radius = meleeSightRange;
		
		cc2 = (CircleCollider2D)creepMeleeSightLongRange.gameObject.GetComponent<CircleCollider2D>();
		cc2.radius = rangeAttackDistance;
	}
	#region some common features
    /// <summary>
    /// Only notifies GameManager2D with this creep's weight; callers assign the target field
    /// themselves. A null tower is ignored.
    /// </summary>
    protected override void SetLockedTarget(Tower2D newTower)
    {
        if (newTower != null)
        {
            GameManager2D.current.CreepLockedOnToTower(newTower.towerID, weight);
        }
    }

    /// <summary>
    /// Counterpart of SetLockedTarget; a null argument is ignored, so callers may reset a lock
    /// without checking it first.
    /// </summary>
    protected void ResetLockedTarget(Tower2D lockedTw)
    {
        if (lockedTw != null)
        {
            GameManager2D.current.CreepLockedOffTower(lockedTw.towerID, weight);
        }
    }

    /// <summary>
    /// Releases both locks so their weights are removed from GameManager2D before the base cleanup
    /// runs.
    /// </summary>
    public override void CleanupBeforeDeath (){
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
        base.CleanupBeforeDeath ();
    }

	/// <summary>
	/// Returns true only on the transition into frozen. A speed reduction is restored first, then
	/// movement and non-walk animation speed drop to 0. LookForTowerToAttack returns early while
	/// frozen.
	/// </summary>
	public override bool FreezCreep ()
	{
		if (!isFrozen) {
            if (isSpeedReduced)
            {
                RestoreCreepMovingSpeed();
            }
			AudioManager.current.AU_CreepFreeze ();
			isFrozen = true;
			movingSpeed = 0;

			SetWalkingAnimationSpeed();
			otherAnimationSpeed = 0f;

			// The speed applied depends on whether the current Animator state is tagged as
			// walking.
			if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("tag_Walk")) {
				anim.speed = moingAnimationSpeed;
			} else {
				anim.speed = otherAnimationSpeed;
			}
			creepSprite.renderer.sortingLayerName = "Hidden";
			wipLSpriteRender.renderer.sortingLayerName = "Hidden";
			wipRSpriteRender.renderer.sortingLayerName = "Hidden";
			return true;
		}
		return false;
	}

	/// <summary>
	/// No-op unless frozen; movement returns to movingSpeedBase, non-walk animations to speed 1,
	/// and the sprites to "GamePlane".
	/// </summary>
	public override void UnFreezCreep ()
	{
		if (isFrozen) {
			movingSpeed = movingSpeedBase;

			SetWalkingAnimationSpeed();
			otherAnimationSpeed = 1f;

			if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("tag_Walk")) {
				anim.speed = moingAnimationSpeed;
			} else {
				anim.speed = otherAnimationSpeed;
			}
			creepSprite.renderer.sortingLayerName = "GamePlane";
			wipLSpriteRender.renderer.sortingLayerName = "GamePlane";
			wipRSpriteRender.renderer.sortingLayerName = "GamePlane";
			isFrozen = false;
		}
	}
	#endregion
	
	#region common animation completed
    /// <summary>
    /// Animation-event dispatcher. 300/400 end melee combos 1/2; 301, 302 and 401 are melee hit
    /// frames; 2000/3000/5000 end ranged combos 1/2/3; 2001, 3001, 5001 and 5002 are ranged hit
    /// frames. Nothing happens once the creep is dead.
    /// </summary>
    public override void AnimationCompleted(int animID){

        if (isAlive)
        {
            //melee attack completed
            if (animID == 300 || animID == 400)
            {
                // Ending combo 2 restarts both melee timers, ending combo 1 only its own; see
                // ResetMeleeAttackTimes.
                if (animID == 400)
                {
                    ResetMeleeAttackTimes(2);
                }
                else if (animID == 300)
                {
                    ResetMeleeAttackTimes(1);
                }
                //check target and fight again
                if (DoTowerAliveCheck(lockedTargetMelee) && lockedTargetMelee.TowerNotMovingAndReady() )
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
//Melee attack sequence done
            else if (animID == 301)
            {
                //melee 1 1
                Vector3 hitP = Vector3.zero;
                // A negative vertical direction selects the Front anchor.
                if (currentMoveDirectionY < 0)//back
                {
                    hitP = melee_1_1_Front.position;
                }
                else
                {
                    hitP = melee_1_1_Back.position;
                }
                if (DoTowerAliveCheck(lockedTargetMelee) )
                {
                    // meleeDamageAmount holds the variant chosen by
                    // CheckMeleeAttackTimeAvailability at the scan that started this attack.
                    lockedTargetMelee.TakeDamage(creepID, meleeDamageAmount, GameManager2D.UsedWeapon.Melee);
                    ObjectPoolManager.CreatePooled(meleeHitReaction, hitP, Quaternion.identity);
                    AudioManager.current.AU_SB_04_Chain();
                }
            }
            else if (animID == 302)
            {
                //melee 1 2
                Vector3 hitP = Vector3.zero;
                if (currentMoveDirectionY < 0)//back
                {
                    hitP = melee_1_2_Front.position;
                }
                else
                {
                    hitP = melee_1_2_Back.position;
                }
                if (DoTowerAliveCheck(lockedTargetMelee) )
                {
                    lockedTargetMelee.TakeDamage(creepID, meleeDamageAmount, GameManager2D.UsedWeapon.Melee);
                    ObjectPoolManager.CreatePooled(meleeHitReaction, hitP, Quaternion.identity);
                    AudioManager.current.AU_SB_04_Chain();
                }
            }
            else if (animID == 401)
            {
                //melee 2 1
                Vector3 hitP = Vector3.zero;
                if (currentMoveDirectionY < 0)//back
                {
                    hitP = melee_2_1_Front.position;
                }
                else
                {
                    hitP = melee_2_1_Back.position;
                }
                if (DoTowerAliveCheck(lockedTargetMelee) )
                {
                    lockedTargetMelee.TakeDamage(creepID, meleeDamageAmount, GameManager2D.UsedWeapon.Melee);
                    ObjectPoolManager.CreatePooled(meleeHitReaction, hitP, Quaternion.identity);
                    AudioManager.current.AU_SB_04_Chain();
                }
            }
//range attack anim done
            else if (animID == 2000 || animID == 3000 || animID == 5000)
            {
                if (animID == 2000)
                {
                    ResetRangeAttackTimes(1);
                }
                else if (animID == 3000)
                {
                    ResetRangeAttackTimes(2);
                }
                else if (animID == 5000)
                {
                    ResetRangeAttackTimes(3);
                }
                //check target and fight again
                if (rangeAttackLockOn)
                {
                    if (DoTowerAliveCheck(lockedTargetRange) && lockedTargetRange.TowerNotMovingAndReady() )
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
//Range attack sequence done
            else if (animID == 2001 || animID == 3001 || animID == 5001 || animID == 5002)
            {
                // A ranged hit lands only while the attacked tower is still inside the long sight
                // collider. Otherwise the hit frame does nothing.
                if (tempRangeAttackTower != null && creepMeleeSightLongRange.TowerInRange(tempRangeAttackTower.towerID))
                {
                    // rangeDamageAmount is whatever the latest CheckRangeAttackTimeAvailability
                    // call set.
                    tempRangeAttackTower.TakeDamage(creepID, rangeDamageAmount, GameManager2D.UsedWeapon.Melee);
                    ObjectPoolManager.CreatePooled(chainHitReaction, tempRangeAttackTower.GetPointInsideTower(), Quaternion.identity);
                    AudioManager.current.AU_SB_04_Chain();
                }
            }
			
			// Every completion event of any ID counts, sharing the counter with DoMeleeAttack;
			// with frequentCount 4 the cue plays at counts 0, 4, 8 and so on.
			if(attackCount % frequentCount == 0)
			{
				AudioManager.current.AU_SB_04();
			}
			attackCount++;
        } 
    }
	#endregion
	
    /// <summary>
    /// Faces and picks the walk direction toward the tower; tw must not be null.
    /// </summary>
    private void LookAtLockedTarget(Tower2D tw)
    {
        Vector3 dir = (tw.GetTransform().position - trans.position).normalized;
        Flip(dir);
        SelectWalkAnimation(dir);
    }

    /// <summary>
    /// Postpones the next scan, then resumes walking only when no challenge is accepted and neither
    /// lock is held. With an accepted challenge the creep stays put.
    /// </summary>
    private void GoBackToWalkFromReload()
    {
        UpdateLookForTowerToAttackTime();
        if (meleeChallangeAccepted)//someone has challenged me to a melee fight, stell put on idle state, do not do anything
        {
        }
        else if (lockedTargetMelee == null && lockedTargetRange == null)
        {
            currentAction = Creep2DCurrentAction.Moving;
            anim.SetInteger("AnimState", (int)currentAction);
            anim.speed = otherAnimationSpeed;
            // Replans from the current position, because the creep may have left its route while
            // intercepting.
            SeekerStartPath(trans.position, movingFinalDestination);
        }
    }

    /// <summary>
    /// Ignored while invincible or already dead. The hit that brings health to 0 or below records
    /// the causer and sets Dead, and FixedUpdate runs the death branch on the next physics step.
    /// </summary>
    public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
    {
        if (!invincible)
        {
            if (isAlive)
            {
                AudioManager.current.AU_SubBossTakeDamage();
                CalculateDamage(damageAmount, weapon);
                if (currentHealth <= 0)
                {
                    deathCauser = damageCauser;
                    AudioManager.current.AU_SubBossDestroyed();
                    isAlive = false;
                    currentAction = Creep2DCurrentAction.Dead;
                }
            }
        }
    }

    #region attack time resets
    private void UpdateLookForTowerToAttackTime()
    {
        // Example: at Time.time 10 the next scan falls between 10.5 and 11.
        lookForTowerToAttackTime = Time.time + Random.Range(lookForTowerIntervalMin, lookForTowerIntervalMax);
    }

    /// <summary>
    /// Finishing variant 2 also restarts variant 1's timer, so variant 1 cannot follow at once.
    /// With reloads 1.5 and 5 and a finish at time 10, variant 1 is ready after 11.5 and variant 2
    /// after 15.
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
        }
    }

    /// <summary>
    /// Prefers variant 2 whenever its time has strictly passed. As a side effect it sets
    /// meleeAttackTypeID and meleeDamageAmount even if the caller then attacks nothing.
    /// </summary>
    private bool CheckMeleeAttackTimeAvailability()
    {
        if (nextMeleeAttackAvailableTime2 < Time.time)
        {
            meleeAttackTypeID = 2;
            meleeDamageAmount = meleeDamageAmount2;
            return true;
        }
        else if (nextMeleeAttackAvailableTime1 < Time.time)
        {
            meleeAttackTypeID = 1;
            meleeDamageAmount = meleeDamageAmount1;
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same cascade as the melee reset: a higher variant restarts every lower variant's timer as
    /// well.
    /// </summary>
    private void ResetRangeAttackTimes(int finishedAttack)
    {
        switch (finishedAttack)
        {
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
    /// Priority 3 &gt; 2 &gt; 1; it sets rangeAttackTypeID and rangeDamageAmount for whichever
    /// variant is ready.
    /// </summary>
    private bool CheckRangeAttackTimeAvailability()
    {
        if (nextRangeAttackAvailableTime3 < Time.time)
        {
            rangeAttackTypeID = 3;
            rangeDamageAmount = rangeDamageAmount3;
            return true;
        }
        else if (nextRangeAttackAvailableTime2 < Time.time)
        {
            rangeAttackTypeID = 2;
            rangeDamageAmount = rangeDamageAmount2;
            return true;
        }
        else if (nextRangeAttackAvailableTime1 < Time.time)
        {
            rangeAttackTypeID = 1;
            rangeDamageAmount = rangeDamageAmount1;
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region attack handling
    /// <summary>
    /// The throttle timer is rescheduled before the frozen check, so a frozen creep still waits a
    /// full interval after thawing. Scans only run while the Animator is in an idle or walk-tagged
    /// state, which keeps attacks from restarting mid-animation.
    /// </summary>
    private void LookForTowerToAttack()
    {
        if (lookForTowerToAttackTime < Time.time)
        {
            UpdateLookForTowerToAttackTime();
            if (isFrozen)
                return;

            AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);
            if (stateInfo.IsTag("tag_Idle") || stateInfo.IsTag("tag_Walk"))
            {
                bool attackTypeFound = false;
                //meleeAttackTime is a bit different with other enemies
                //instead of someone using "Update" method to check and update meleeAttackTime
                //melee attack time is updated after achiving challengefor every fight
                if (CheckMeleeAttackTimeAvailability())//am I avalablein terms of my melee attack time (reloading, if finished, melee attack time is updated)
                {
                    // Within an accepted challenge, an existing melee target is attacked;
                    // otherwise a unit already attacking this creep is chosen.
                    if (meleeChallangeAccepted)//if a melee challenge is avaiable, then process it
                    {
                        //if a melee challenge is in progress
                        if (lockedTargetMelee != null)
                        {
                            attackTypeFound = true;
                            DoMeleeAttack();
                        }
                        else
                        {//if no challenge currently in progress, select a unit to intercept from the unitsAcceptedList
                            attackTypeFound = GetUnitToAttackForAttackStartedList();
                        }
                    }
                    else if (lockedTargetMelee != null)//melee challenge not available
                    {//if the melee challenge is in progress
                        attackTypeFound = true;
                        DoMeleeAttack();
                    }
                    else if (!lockedTargetRange)
                    {//look to intercept to target
                        Tower2D tw2d = creepMeleeSightShortRange.GetTowerInRange();
                        if (tw2d != null)
                        {
                            attackTypeFound = true;
                            ProcessTowerForMeleeAttack(tw2d);
                        }
                    }
                }

                // The availability check runs before !attackTypeFound, so it updates
                // rangeAttackTypeID and rangeDamageAmount even when melee was chosen.
                if (CheckRangeAttackTimeAvailability() && !attackTypeFound)
                {
                    if (lockedTargetRange == null)
                    {
                        // Passes 40% of rangeAttackDistance as the safe distance; for a distance
                        // of 5 that is 2.
                        Tower2D tw2d = creepMeleeSightLongRange.GetTowerInRangeWithSafeDistance(rangeAttackDistance * .4f);
                        if (tw2d != null)
                        {
                            attackTypeFound = true;
                            ProcessTowerForRangeAttack(tw2d);
                        }
                    }
                    else
                    {
                        ProcessLockedTowerForRangeAttack();//locked in on a target and attack that locked target
                    }
                }
                // With nothing to fight and no challenge pending, an idle creep resumes walking
                // and replans its route.
                if (currentAction == Creep2DCurrentAction.Idle && !meleeChallangeAccepted
                    && lockedTargetMelee == null && lockedTargetRange == null)
                {
                    currentAction = Creep2DCurrentAction.Moving;
                    anim.SetInteger("AnimState", (int)currentAction);
                    anim.speed = moingAnimationSpeed;
                    SeekerStartPath(trans.position, movingFinalDestination);
                }
            }
        }
    }
    //tower possibility 
    private void ProcessTowerForMeleeAttack(Tower2D tw)
    {
        if (lockedTargetMelee == null && tw.IsAlive())
        {
            if (GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw))
            {
                if (tw.TowerNotMovingAndReady() && tw.towerType == Tower2D.TowerType.GroundUnit)
                {
                    Tower2DGroundUnit gUnit = tw.GetComponent<Tower2DGroundUnit>();
                    Vector3 attackSlotPosition = Vector3.zero;
                    if (gUnit.MeleeChallengeReceived(creepID, this, ref attackSlotPosition))
                    {//if the challenge has been accepted, process challenge

                        InterceptTowerForMeleeAttack(gUnit, attackSlotPosition);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A locked ranged target is kept while it is at least 30% of rangeAttackDistance away, which
    /// is less than the 40% needed for a new target, so a lock survives a target moving a little
    /// closer. Too close or dead releases the lock and tries to resume walking.
    /// </summary>
    private void ProcessLockedTowerForRangeAttack()
    {
        if (lockedTargetRange != null && lockedTargetRange.IsAlive())
        {
            if (Vector3.Distance(trans.position, lockedTargetRange.GetTransform().position) >= rangeAttackDistance * .3f)
            {
                RangeAttackTower(lockedTargetRange);
            }
            else
            {//locked tower is not there anymore, try get another room to attack
                ResetLockedTarget(lockedTargetRange);
                rangeAttackLockOn = false;
                lockedTargetRange = null;
                GoBackToWalkFromReload();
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

    /// <summary>
    /// Only ground units at least 40% of rangeAttackDistance away qualify. The creep locks the
    /// target only when it holds no melee lock; otherwise it fires without locking, so
    /// rangeAttackLockOn stays false.
    /// </summary>
    private void ProcessTowerForRangeAttack(Tower2D tw)
    {
        if (tw.IsAlive())
        {
            if (GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw))
            {
                if (tw.towerType == Tower2D.TowerType.GroundUnit)
                {//if I am not trying to intercept to melee fight then lock me self down from another melee fight request
                    if ((Vector3.Distance(trans.position, tw.GetTransform().position) >= rangeAttackDistance * .4f))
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
                            RangeAttackTower(tw);//no other than melee options are available, do the ranged attack
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fires only at a live tower strictly inside rangeAttackDistance. Failing that, a held ranged
    /// lock is released; an unlocked target is simply skipped.
    /// </summary>
    private void RangeAttackTower(Tower2D tw)
    {
        if (DoTowerAliveCheck(tw) && CheckDistanceToLockedTowerWithInAttackRange(tw))
        {
            DoRangeAttack(tw);
        }
        else if (rangeAttackLockOn)
        {//if locked tower is not there or out of range, lock it off
            ResetLockedTarget(lockedTargetRange);
            rangeAttackLockOn = false;
            lockedTargetRange = null;
        }
    }

    private void DoRangeAttack(Tower2D tw)
    {
        LookAtLockedTarget(tw);
        currentAction = Creep2DCurrentAction.Attacking;
        anim.SetInteger("AnimState", (int)Creep2DCurrentAction.Attacking);
        anim.SetInteger("AttackType", rangeAttackTypeID);
        anim.speed = otherAnimationSpeed;
        // Stored so the ranged hit frames know which tower to damage.
        tempRangeAttackTower = tw;
    }

    protected bool CheckDistanceToLockedTowerWithInAttackRange(Tower2D tw)
    {
        if (Vector3.Distance(trans.position, tw.GetTransform().position) < rangeAttackDistance)
            return true;
        else
            return false;
    }

    /// <summary>
    /// currentAction is Intercepting while the Animator shows walking. Nulling path makes
    /// FixedUpdate's Intercepting branch wait until the path to the slot arrives, instead of
    /// following the old route.
    /// </summary>
    private void InterceptTowerForMeleeAttack(Tower2DGroundUnit groundUnit, Vector3 availableSlotPos)
    {
        currentAction = Creep2DCurrentAction.Intercepting;
        SetLockedTarget(groundUnit);
        lockedTargetMelee = groundUnit;
        meleeAttackLockOn = true;
        anim.SetInteger("AnimState", (int)Creep2DCurrentAction.Moving);
        anim.speed = moingAnimationSpeed;
        path = null;
        SeekerStartPath(trans.position, availableSlotPos);
    }
    /// <summary>
    /// On arrival the unit is told the fight started, and going Idle lets the next scan reach
    /// DoMeleeAttack through lockedTargetMelee. If the lock was withdrawn on the way, the creep
    /// tries to resume walking.
    /// </summary>
    private void ReachedMeleeFightPoint()
    {
        if (lockedTargetMelee != null)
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
    /// Plays the voice line for the chosen variant and starts the melee Animator state; the hits
    /// then arrive as animation events. A dead target instead releases the lock.
    /// </summary>
    private void DoMeleeAttack()
    {
        if (DoTowerAliveCheck(lockedTargetMelee))
        {
            LookAtLockedTarget(lockedTargetMelee);
            currentAction = Creep2DCurrentAction.Attacking;
            if(meleeAttackTypeID == 1){
            	AudioManager.current.AU_SB_04_melee_01();
            }
            if(meleeAttackTypeID == 2){
            	AudioManager.current.AU_SB_04_melee_02();
            }
            anim.SetInteger("AnimState", MELEE_ATTACK_ANIM_ID);
            anim.SetInteger("AttackType", meleeAttackTypeID);
            anim.speed = otherAnimationSpeed;
			
			if(attackCount % frequentCount == 0)
			{
				AudioManager.current.AU_SB_04();
			}
			attackCount++;
        }
        else
        {//tower has moved in the meanwhile, unlock this one, its outta your reach now
            ResetLockedTarget(lockedTargetMelee);
            lockedTargetMelee = null;
            meleeAttackLockOn = false;
        }
    }
    #endregion

    #region challange handling 
    /// <summary>
    /// Refused while intercepting; otherwise the challenger ID is added without a duplicate check
    /// and the method returns true. Only a walking creep stops and turns to face the challenger; an
    /// idle or attacking creep keeps its state.
    /// </summary>
    public override bool MeleeChallengeReceived(string towerID, RigBase2D rig)
    {
        if (currentAction == Creep2DCurrentAction.Intercepting)
            return false;

        meleeChallangesReceived.Add(towerID);
        meleeChallangeAccepted = true;
        if (currentAction == Creep2DCurrentAction.Moving)
        {
            currentAction = Creep2DCurrentAction.Idle;
            Vector3 dir = (rig.GetTransform().position - trans.position).normalized;
            Flip(dir);
            anim.SetInteger("AnimState",(int)Creep2DCurrentAction.Idle);
            anim.speed = otherAnimationSpeed;
        }
        return true;
    }

    /// <summary>
    /// A melee target that is not among the challengers was engaged by this creep itself, so the
    /// challenge is withdrawn from that unit. Every still-alive challenger is then told this creep
    /// died, and IDs GameManager2D cannot resolve are skipped.
    /// </summary>
    protected override void CleanUpMeleeChallengeReceivedWhenDying()
    {
        if (lockedTargetMelee != null && !meleeChallangesReceived.Contains(lockedTargetMelee.towerID))//am I at a spot (surrounded)
        {
            lockedTargetMelee.GetComponent<Tower2DGroundUnit>().MeleeChallengerWithdrawChallenge(creepID);
            ResetLockedTarget(lockedTargetMelee);
            lockedTargetMelee = null;
        }
        if (meleeChallangesReceived.Count > 0)
        {
            meleeChallangeAccepted = false;
            for (int i = 0; i < meleeChallangesReceived.Count; i++)
            {
                Tower2D tw2d = GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
                if (tw2d != null)
                {
                    if (tw2d.IsAlive())
                    {
                        tw2d.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes the tower from both lists; meleeChallangeAccepted is cleared only when the last
    /// challenge is gone. If the tower is the current melee target, that lock is released too.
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

        if (lockedTargetMelee != null && lockedTargetMelee.towerID.Equals(towerID))
        {//melee intercepting
            ResetLockedTarget(lockedTargetMelee);
            lockedTargetMelee = null;
        }
    }

    /// <summary>
    /// Keeps the list free of duplicates, so each attacker has an equal chance in
    /// GetUnitToAttackForAttackStartedList.
    /// </summary>
    public override void MeleeAttackByGroundUnitStarted(string towerID)
    {
        if (!unitsThatAreMeleeAttackingMe.Contains(towerID))
        {
            unitsThatAreMeleeAttackingMe.Add(towerID);
        }
    }

    /// <summary>
    /// Integer Random.Range excludes its upper bound, so with three attackers the index is 0, 1 or
    /// 2. The chosen tower becomes the melee target and is reported to GameManager2D.
    /// </summary>
    private bool GetUnitToAttackForAttackStartedList()
    {
        if (unitsThatAreMeleeAttackingMe.Count > 0)
        {
            //tower is locked on and trying to attack already, attack that tower
            Tower2D tw2d = GameManager2D.current.GetTowerByID(unitsThatAreMeleeAttackingMe[Random.Range(0, unitsThatAreMeleeAttackingMe.Count)]);
            SetLockedTarget(tw2d);
            lockedTargetMelee = tw2d;
            return true;
        }
        return false;
    }
    #endregion

    #region Subboss common features
    /// <summary>
    /// Each call doubles the listed per-variant amounts again. The already-chosen meleeDamageAmount
    /// and rangeDamageAmount pick up the change at the next availability check, which copies from
    /// these fields.
    /// </summary>
    public override void BaseBattleDoubleDamage()
    {
        meleeDamageAmount1 = meleeDamageAmount1 * 2;
        meleeDamageAmount2 = meleeDamageAmount2 * 2;
        rangeDamageAmount1 = rangeDamageAmount1 * 2;
        rangeDamageAmount2 = rangeDamageAmount2 * 2;
        base.BaseBattleDoubleDamage();
    }
    #endregion
	/// <summary>
	/// Drops references to scene objects and lists before the base teardown.
	/// </summary>
	public override void OnDestroy()
	{
		creepMeleeSightShortRange = null;
		creepMeleeSightLongRange = null;
		if(unitsThatAreMeleeAttackingMe != null)
		{
			unitsThatAreMeleeAttackingMe.Clear();
			unitsThatAreMeleeAttackingMe = null;
		}
		lockedTargetMelee = null;
		lockedTargetRange = null;
		meleeHitReaction = null;
		chainHitReaction = null;
		melee_1_1_Front = null;
		melee_1_1_Back = null;
		melee_1_2_Front = null;
		melee_1_2_Back = null;
		melee_2_1_Front = null;
		melee_2_1_Back = null;
		wipLSpriteRender = null;
    	wipRSpriteRender = null;
		base.OnDestroy ();
	}
}
