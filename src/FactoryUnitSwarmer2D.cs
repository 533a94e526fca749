/*
 * Drives a flying factory unit that fires pairs of rockets at creeps within its short attack
 * range. FixedUpdate runs a state machine on currentAction. Idle regenerates health and, once per
 * actionSelectInterval, calls CheckForAttackMethod, which fires, starts Intercepting toward a
 * creep in the guard area, or lets the unit drift back to its guard position. Reloading waits for
 * the cooldown and then calls AttackCreep, which fires again or returns to Idle. The facing set by
 * Flip and SelectWalkAnimation decides which pair of attack points CreateWeaponOutput fires from,
 * and upgrade animators enabled at levels 4 and 6 copy the same direction parameters.
 */
using System;
using UnityEngine;

// Factory unit - Swammer - 2D - Common
public class FactoryUnitSwarmer2D : FactoryUnitBase2D
{
    /// <summary>
    /// Child range component looked up in SetupRangeAttackRange during Start; it is null before
    /// that.
    /// </summary>
    FactoryUnitAttackRangeFlying attackRange;
    float nextActionSelectTime;
    /// <summary>
    /// Target searches run at most once every 0.2 seconds, which is five per second, instead of on
    /// every physics tick.
    /// </summary>
    float actionSelectInterval = 0.2f;
    /// <summary>
    /// Shared destination for both the MovingToLocation and Intercepting states.
    /// </summary>
    Vector3 moveToPosition = Vector3.zero;

    /// <summary>
    /// Creep currently being shot at. Its ID is passed to the range queries, and it is cleared when
    /// a search finds nothing or the target is dead or out of reach.
    /// </summary>
    CreepAI2DBase lockedTargetRange = null;
    /// <summary>
    /// Set to Time.time plus the reload time on each shot; both attack checks and the Reloading
    /// state wait until Time.time passes it.
    /// </summary>
    float nextShortRangeAttackAvailableTime = 0f;
    protected float currentAttackDuration;

    // Rocket shooting points
    public Transform attackPoint_N1;
    /// <summary>
    /// CreateWeaponOutput fires one rocket from each point of a pair. It chooses the W, SW and NW
    /// pairs from the size of the X direction alone, so the same pair serves both left and right
    /// facings.
    /// </summary>
    public Transform attackPoint_N2;
    public Transform attackPoint_NW1;
    public Transform attackPoint_NW2;
    public Transform attackPoint_W1;
    public Transform attackPoint_W2;
    public Transform attackPoint_SW1;
    public Transform attackPoint_SW2;
    public Transform attackPoint_S1;
    public Transform attackPoint_S2;

    /// <summary>
    /// Pooled through ObjectPoolManager; the prefab must carry a RigRocketToPoint component.
    /// </summary>
    public GameObject bulletPrefab;

    public Animator shadowAnim;
    private Transform shadowAnimTransform;
    /// <summary>
    /// Captured in Awake so Flip can mirror the shadow by the sign of its original scale.
    /// </summary>
    protected float shadowAnimOriginalXScale;

    public Animator upgradePart1;
    /// <summary>
    /// These flags decide whether AdjustParts and SelectWalkAnimation forward direction parameters
    /// to the upgrade animators.
    /// </summary>
    private bool upgradedToPart1;
    public Animator upgradePart2;
    private bool upgradedToPart2;

    /// <summary>
    /// Sized to half the short attack range, and its sprite is shown only while the unit is
    /// selected.
    /// </summary>
    public FactoryUnitMinimumAttackRange minimumRange;

    protected override void ModifyFactoryUnitValuesForCustomChanges()
    {
        // Both range bases are scaled by the same air-unit percentage; for example, a base of 4
        // with 0.25 becomes 4 + 1 = 5. The current values are then reset to the new bases.
        shortRangeAttackDistanceBase = shortRangeAttackDistanceBase + (shortRangeAttackDistanceBase * COPassiveSkillManager2D.current.AirUnitRangeIncreasePercentage());
        longRangeAttackDistanceBase = longRangeAttackDistanceBase + (longRangeAttackDistanceBase * COPassiveSkillManager2D.current.AirUnitRangeIncreasePercentage());
        shortRangeAttackDistance = shortRangeAttackDistanceBase;
        longRangeAttackDistance = longRangeAttackDistanceBase;

        // Only short-range damage is scaled here, using a separate percentage.
        shortRangeDamageAmountBase = shortRangeDamageAmountBase + (shortRangeDamageAmountBase * COPassiveSkillManager2D.current.DamageIncreasePercentageOfUnits());
        shortRangeDamageAmount = shortRangeDamageAmountBase;
    }

    protected override void Awake() {
        base.Awake();

        // The shadow transform and scale are cached here so they exist before the first Flip. Both
        // upgrade parts start hidden until a level turns them on.
        shadowAnimTransform = shadowAnim.gameObject.transform;
        shadowAnimOriginalXScale = shadowAnimTransform.localScale.x;

        upgradePart1.gameObject.SetActive(false);
        upgradePart2.gameObject.SetActive(false);
    }

    public override void InitFactoryUnit(FactoryUnitInfo rigInfo, string id, int unitLevel, bool showFlashing) {
        base.InitFactoryUnit(rigInfo, id, unitLevel, showFlashing);

        // Level 6 enables both parts, while levels from 4 up to 6 enable only part 1. Lower levels
        // leave both hidden. AdjustParts then copies the current facing into the newly active
        // animators.
        if(unitLevel == 6) {
            upgradePart1.gameObject.SetActive(true);
            upgradePart2.gameObject.SetActive(true);

            upgradedToPart1 = true;
            upgradedToPart2 = true;

            AdjustParts();
        }
        else if(unitLevel >= 4) {
            upgradePart1.gameObject.SetActive(true);

            upgradedToPart1 = true;

            AdjustParts();

            // The flash is added only for a freshly reached level 4 when showFlashing is set.
            if(showFlashing && unitLevel == 4) {
                AttachFlashing(upgradePart1.gameObject);
            }
        }
    }

    // This is called when the unit is bought on the Factory Unit Popup and the unit quantity is not 0
    // This is called when its time to build X number of units of a particular level
    public override void UpdateFactoryUnit(FactoryUnitInfo rigInfo, int level) {
        base.UpdateFactoryUnit(rigInfo, level);

        // Level 4 enables part 1 and level 6 enables part 2. Each gets a flash and a direction
        // sync, and other levels change only what the base class changes.
        if(level == 4) {
            upgradePart1.gameObject.SetActive(true);
            
            upgradedToPart1 = true;

            AdjustParts();

            AttachFlashing(upgradePart1.gameObject);
        }

        if(level == 6) {
            upgradePart2.gameObject.SetActive(true);

            upgradedToPart2 = true;

            AdjustParts();

            AttachFlashing(upgradePart2.gameObject);
        }
    }

    void AttachFlashing(GameObject obj) {
        // Each call adds another AddedBodyPartFlash component to the object.
        obj.AddComponent<AddedBodyPartFlash>();
    }

    protected override void Start()
    {
        // The minimum-range sprite stays hidden until the unit is selected.
        minimumRange.ShowSprite(false);

        base.Start();

        // Runs after base.Start, so the ranges use the short attack distance as it stands at that
        // point.
        SetupRangeAttackRange();

        // TakeDamage ignores every hit until this flag is set.
        unitStarted = true;
        moveToCenterTimeInterval = 2f;

        // Every rocket this unit fires carries this ID as its damage causer.
        damageCauserID = "Swammer|" + towerID;
    }

    /// <summary>
    /// Mirrors the sprite and the shadow by the sign of direction.x, and an X of zero counts as
    /// facing right. currentMoveDirectionX is set to the scale here, but SelectWalkAnimation, which
    /// always follows Flip in this class, overwrites it with the raw direction.x.
    /// </summary>
    protected override void Flip(Vector3 direction)
    {
        if (direction.x < 0f)
        {
            currentMoveDirectionX = -1f * animOriginalXScale;
            animTransform.localScale = new Vector3(-1f * animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
            shadowAnimTransform.localScale = new Vector3(-1f * shadowAnimOriginalXScale, shadowAnimTransform.localScale.y, shadowAnimTransform.localScale.z);
        }
        else if (direction.x >= 0f)
        {
            currentMoveDirectionX = animOriginalXScale;
            animTransform.localScale = new Vector3(animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
            shadowAnimTransform.localScale = new Vector3(shadowAnimOriginalXScale, shadowAnimTransform.localScale.y, shadowAnimTransform.localScale.z);
        }
    }

    void AdjustParts() {
        // Replays the last stored direction into every active animator without changing facing, so
        // a part enabled mid-game matches the body.
        float moveDirectionX = Mathf.Abs(currentMoveDirectionX);

        if (currentMoveDirectionY == 0f) {
            // A Y of exactly zero is written back as 0.001, so the animators never receive exactly
            // zero.
            currentMoveDirectionY = 0.001f;
        }

        // Exact values of 0.2 and 0.8 are nudged off those marks; for example, 0.8 becomes 0.81.
        // Only exact equality triggers this.
        if (moveDirectionX == 0.2f) {
            moveDirectionX = 0.21f;
        }

        if (moveDirectionX == 0.8f) {
            moveDirectionX = 0.81f;
        }

        anim.SetFloat("MoveDirectionY", currentMoveDirectionY);
        anim.SetFloat("MoveDirectionX", moveDirectionX);

        shadowAnim.SetFloat("MoveDirectionY", currentMoveDirectionY);
        shadowAnim.SetFloat("MoveDirectionX", moveDirectionX);

        if (upgradedToPart1) {
            upgradePart1.SetFloat("MoveDirectionY", currentMoveDirectionY);
            upgradePart1.SetFloat("MoveDirectionX", moveDirectionX);
        }

        if (upgradedToPart2) {
            upgradePart2.SetFloat("MoveDirectionY", currentMoveDirectionY);
            upgradePart2.SetFloat("MoveDirectionX", moveDirectionX);
        }
    }

    protected override void SelectWalkAnimation(Vector3 direction)
    {
        // Stores the raw direction, then sends the animators the absolute value of X, because Flip
        // handles left and right by mirroring. For example, a direction of (-0.6, 0.8) keeps
        // currentMoveDirectionX at -0.6 and sends 0.6 as the X parameter.
        currentMoveDirectionY = direction.y;
        currentMoveDirectionX = direction.x;

        float moveDirectionX = Mathf.Abs(currentMoveDirectionX);

        if(currentMoveDirectionY == 0f)
        {
            currentMoveDirectionY = 0.001f;
        }

        if (moveDirectionX == 0.2f) {
            moveDirectionX = 0.21f;
        }

        if (moveDirectionX == 0.8f) {
            moveDirectionX = 0.81f;
        }

        anim.SetFloat("MoveDirectionY", currentMoveDirectionY);
        anim.SetFloat("MoveDirectionX", moveDirectionX);

        shadowAnim.SetFloat("MoveDirectionY", currentMoveDirectionY);
        shadowAnim.SetFloat("MoveDirectionX", moveDirectionX);

        if (upgradedToPart1) {
            upgradePart1.SetFloat("MoveDirectionY", currentMoveDirectionY);
            upgradePart1.SetFloat("MoveDirectionX", moveDirectionX);
        }

        if (upgradedToPart2) {
            upgradePart2.SetFloat("MoveDirectionY", currentMoveDirectionY);
            upgradePart2.SetFloat("MoveDirectionX", moveDirectionX);
        }
    }

    public override void ShowUnitSelectedGroundEffect()
    {
        // The minimum-range sprite appears and disappears together with the selection ground
        // effect.
        minimumRange.ShowSprite(true);
        base.ShowUnitSelectedGroundEffect();
    }

    public override void HideUnitSelectedGroundEffect()
    {
        minimumRange.ShowSprite(false);
        base.HideUnitSelectedGroundEffect();
    }

    protected override void FixedUpdate()
    {
        if (isAlive)
        {
            if (currentAction == FactoryUnitAction.MovingToLocation)
            {
                Vector3 dir = (moveToPosition - trans.position).normalized;

                Flip(dir);
                SelectWalkAnimation(dir);

                // MoveTowards never overshoots, so a step covers at most movingSpeed ×
                // fixedDeltaTime.
                trans.position = Vector3.MoveTowards(trans.position, moveToPosition, movingSpeed * Time.fixedDeltaTime);

                if (Vector3.Distance(trans.position, moveToPosition) <= distanceToChangeToNextPathPoint)
                    MoveToLocationDone();
            }
            else if(currentAction == FactoryUnitAction.Intercepting)
            {
                Vector3 dir = (moveToPosition - trans.position).normalized;

                Flip(dir);
                SelectWalkAnimation(dir);

                trans.position = Vector3.MoveTowards(trans.position, moveToPosition, movingSpeed * Time.fixedDeltaTime);

                if (Vector3.Distance(trans.position, moveToPosition) <= distanceToChangeToNextPathPoint) {
                    // When the intercept point is reached, the move-to-center timer restarts and
                    // the unit goes Idle.
                    UpdateMoveToCenterTimer();
                    ReachedIntercptionPoint();
                }

                // A lighter target check runs while the unit is still moving, so it can open fire
                // before it arrives.
                if (nextActionSelectTime < Time.time) {
                    nextActionSelectTime = Time.time + actionSelectInterval;
                    CheckForAttackMethodWhileIntercepting();
                }
            }
            else if(currentAction == FactoryUnitAction.Reloading)
            {
                // Once the cooldown passes, AttackCreep either fires again, staying in Reloading,
                // or sends the unit back to Idle.
                if(nextShortRangeAttackAvailableTime < Time.time)
                    AttackCreep();
            }
            else if(currentAction == FactoryUnitAction.Idle)
            {
                // Health regenerates only while the unit is Idle.
                RegenerateHealth();

                if(nextActionSelectTime < Time.time)
                {
                    nextActionSelectTime = Time.time + actionSelectInterval;
                    CheckForAttackMethod();
                }
                else if(lockedTargetRange == null)
                    CheckToMoveToCenter();
            }
        }
        else if(currentAction == FactoryUnitAction.Dead)
        {
            // The state is switched first so the cleanup runs only once.
            currentAction = FactoryUnitAction.DeadStateProcessed;
            CleanUpAfterDeath();
            HandleDeath();
        }
    }

    Vector3 RandomDirection()
    {
        // Each component lies in the range 0 to 1, so the vector points into the upper-right
        // quadrant and is not normalized.
        Vector3 returnDirection = new Vector3(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), 0f);

        return returnDirection;
    }

    protected override void CheckToMoveToCenter()
    {
        // The unit returns only after an intercept or move has finished and the timer has expired.
        // Clearing the flag limits this to once per outing.
        if (interceptMovementHappend && moveToCenterCheckTime < Time.time)
        {
            UpdateMoveToCenterTimer();

            interceptMovementHappend = false;

            StartMoveToCenterBecauseUnitIsNearEdge ();
        }
    }

    /// <summary>
    /// Even a dead unit rejects its melee challenges, but only a living unit moves.
    /// </summary>
    public override void MoveToGuardRangeLocation(bool resetSpeed) {
        if (resetSpeed)
            ResetDataAfterMahaRhikoOrderMove();

        RejectAllMeleeChallengesAndIssuesForMovingOrDying();

        if (isAlive)
        {
            currentAction = FactoryUnitAction.MovingToLocation;

            // The destination is picked at a random whole-degree angle, at 20% to 50% of
            // holdingPositionRange from the guard object. For example, a range of 10 gives a
            // distance of 2 to 5.
            moveToPosition = guardRangeObj.gameObject.transform.position +
                             Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0, 360)) *
                             Vector3.up *
                             UnityEngine.Random.Range(holdingPositionRange * 0.2f, holdingPositionRange * 0.5f);

            // The move sound started here is stopped in MoveToLocationDone.
            AudioManager.current.AU_SwammerMove(true, this);
        }
    }

    protected override void StartMoveToCenterBecauseUnitIsNearEdge()
    {
        MoveToGuardRangeLocation(false);
    }

    protected override void MoveToLocationDone()
    {
        base.MoveToLocationDone();

        // Setting the flag lets CheckToMoveToCenter pick another random guard point once the timer
        // runs out, so an idle unit keeps wandering around its post.
        interceptMovementHappend = true;
        currentAction = FactoryUnitAction.Idle;

        AudioManager.current.AU_SwammerMove(false, this);
    }

    void InterceptCreepForRangeAttack(CreepAI2DBase creep)
    {
        // The destination is halfway along the line to the creep; for example, a creep 8 units
        // away gives a point 4 units toward it. It is computed once, so the unit does not follow
        // the creep's later moves.
        currentAction = FactoryUnitAction.Intercepting;

        float dist = Vector3.Distance(creep.GetTransform().position, trans.position) * 0.5f;
        moveToPosition = (creep.GetTransform().position - trans.position).normalized * dist + trans.position;
    }

    void ReachedIntercptionPoint ()
    {
        // Setting the flag lets the Idle state later send the unit back to the guard area.
        interceptMovementHappend = true;
        currentAction = FactoryUnitAction.Idle;
    }

    void LookAtLockedTarget(CreepAI2DBase target)
    {
        // Turns the sprite and animators toward the target so CreateWeaponOutput picks the attack
        // points facing it.
        Vector3 dir = (target.GetTransform().position - trans.position).normalized;

        Flip(dir);
        SelectWalkAnimation(dir);
    }

    void GoBackToIdleAfterAttack ()
    {
        // Pushes the next target search one interval into the future.
        nextActionSelectTime = Time.time + actionSelectInterval;
        currentAction = FactoryUnitAction.Idle;
    }

    public override void DropInCreepEnterScene(CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement)
    {
        // New creeps are handed to the guard range object, and the movement type is not used.
        guardRangeObj.DropInCreepEnterScene(newCreep);
    }

    public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
    {
        if (isAlive && unitStarted && !takeNoDamageMorbiusTheftFieldEffect)
        {
            // Damage is scaled by the received-damage factor; for example, 20 × 0.5 takes off 10.
            // No damage is taken before Start or while the Morbius effect is active.
            towerHealth = towerHealth - (damageAmount * damageReceivedReducePercentage);
            UpdateHealthBar();
            AudioManager.current.AU_UnitsTakeDamage();

            if (towerHealth <= 0f)
            {
                AudioManager.current.AU_UnitsDestroyed();
                isAlive = false;
                // This only marks the unit as dead; FixedUpdate's Dead branch does the cleanup on
                // a later tick.
                currentAction = FactoryUnitAction.Dead;
            }
        }
    }

    public override Vector3 GetPointInsideTower()
    {
        if (takeNoDamageMorbiusTheftFieldEffect) {
            // While the Morbius effect is active, attackers aim at that child component's attack
            // point instead.
            return gameObject.GetComponentInChildren<COMorbiusTheftEffect>().GetAttackPoint();
        }

        Vector2 towerSize = GetTowerBoxColliderSize();
        float halfX = towerSize.x / 2f;
        float halfY = towerSize.y / 2f;

        // Otherwise it returns a random point within the collider's box around center; a size of
        // (2, 1) gives offsets up to ±1 in x and ±0.5 in y.
        return center.position + new Vector3(UnityEngine.Random.Range(-1f * halfX, 1f * halfX), UnityEngine.Random.Range(-1f * halfY, 1f * halfY), 0f);
    }

    void SetupRangeAttackRange ()
    {
        attackRange = gameObject.GetComponentInChildren<FactoryUnitAttackRangeFlying>();
        attackRange.SetAttackRange(shortRangeAttackDistance);
        minimumRange.Init(shortRangeAttackDistance * 0.5f);
    }

    void CheckForAttackMethod()
    {
        // Returns at once while ApplicationManager.StartLevel is false.
        if(!ApplicationManager.StartLevel)
            return;

        // Based on distance - closer - shortRangeAttackDistance

        // ------- SHORT RANGE -------
        if (nextShortRangeAttackAvailableTime < Time.time)
        {
            CreepAI2DBase creep = null;

            // The first search covers only half the short range. For example, with a range of 4,
            // creeps within 2 are found by the attack-range child.
            if(lockedTargetRange != null)
                creep = attackRange.GetCreepsInRangeShortRangeWeapon(lockedTargetRange.GetCreepID(), shortRangeAttackDistance * 0.5f);
            else
                creep = attackRange.GetCreepsInRangeShortRangeWeapon(string.Empty, shortRangeAttackDistance * 0.5f);

            if(creep != null)
            {
                lockedTargetRange = creep;
                AttackCreep();
            }
            else
            {
                // Otherwise the guard area is searched for Air movement type, and the result is
                // tested against the full short range less the creep's collider adjustment.
                if(lockedTargetRange != null)
                    creep = guardRangeObj.GetCreepInGuardRange(lockedTargetRange.GetCreepID(), GameManager2D.UnitMovementType.Air);
                else
                    creep = guardRangeObj.GetCreepInGuardRange(string.Empty, GameManager2D.UnitMovementType.Air);

                if (creep != null)
                {
                    if(creep.IsAlive())
                    {
                        if(Vector3.Distance(trans.position, creep.GetTransform().position) - creep.CreepColliderAdjustment <= shortRangeAttackDistance)
                        {
                            lockedTargetRange = creep;
                            AttackCreep();
                        }
                        else if(Vector3.Distance(guardRangeObj.transform.position, creep.GetTransform().position) - creep.CreepColliderAdjustment <= holdingPositionRange)
                            InterceptCreepForRangeAttack(creep);
                    }
                }
                else
                    lockedTargetRange = null;
            }
        }
    }

    // Same as CheckForAttackMethod but for when Swammer is Intercepting | used to optimise the executions times otherwise CheckForAttackMethod was too heavy
    void CheckForAttackMethodWhileIntercepting()
    {
        // Uses only the attack-range child query with no preferred ID, so it never starts a new
        // interception.
        if (!ApplicationManager.StartLevel)
            return;

        // ------- SHORT RANGE -------
        if (nextShortRangeAttackAvailableTime < Time.time) {
            CreepAI2DBase creep = null;

            creep = attackRange.GetCreepsInRange(string.Empty);

            if (creep != null) {
                lockedTargetRange = creep;
                AttackCreep();
            }
            else
                lockedTargetRange = null;
        }
    }

    void AttackCreep()
    {
        // Restarting the timer keeps an engaged unit from drifting back to its post.
        UpdateMoveToCenterTimer();

        if(lockedTargetRange != null && lockedTargetRange.IsAlive())
        {
            // Air targets are measured center to center against the full short range. Other
            // targets are measured from the unit's position, less their collider adjustment.
            if(lockedTargetRange.creepMovement == GameManager2D.UnitMovementType.Air && Vector3.Distance(center.position, lockedTargetRange.GetCenter()) < shortRangeAttackDistance)
            {
                currentAttackDuration = 0f;
                LookAtLockedTarget(lockedTargetRange);
                currentAction = FactoryUnitAction.Reloading;
                // For example, a reload of 1.5 at time 10 allows the next shot after 11.5.
                nextShortRangeAttackAvailableTime = Time.time + shortRangeAttackReloadTime;


                CreateWeaponOutput();

                AudioManager.current.AU_SwammerAttack ();
            }
            else if(Vector3.Distance(trans.position, lockedTargetRange.GetCenter()) - lockedTargetRange.CreepColliderAdjustment < shortRangeAttackDistance)
            {
                currentAttackDuration = 0f;
                LookAtLockedTarget(lockedTargetRange);
                currentAction = FactoryUnitAction.Reloading;
                nextShortRangeAttackAvailableTime = Time.time + shortRangeAttackReloadTime;


                CreateWeaponOutput();

                AudioManager.current.AU_SwammerAttack ();
            }
            else
            {
                // A target that is out of reach or dead is dropped, and the next search is delayed
                // by one interval.
                lockedTargetRange = null;
                GoBackToIdleAfterAttack();
            }
        }
        else
        {
            lockedTargetRange = null;
            GoBackToIdleAfterAttack();
        }
    }

    void CreateWeaponOutput ()
    {
        Vector3 weapon1 = Vector3.zero;
        Vector3 weapon2 = Vector3.zero;

        // The pair is chosen by the sign of Y and by bands of X. An X size of at least 0.8 picks
        // W. A size from 0.2 up to 0.8 picks SW when facing down or NW when facing up. Anything
        // smaller picks S or N. For example, a facing of (0.5, -0.87) picks SW.
        if (currentMoveDirectionY < 0f)
        {
            if (currentMoveDirectionX >= 0.8f)
            {
                weapon1 = attackPoint_W1.position;
                weapon2 = attackPoint_W2.position;
            }
            else if (currentMoveDirectionX <= -0.8f)
            {
                weapon1 = attackPoint_W1.position;
                weapon2 = attackPoint_W2.position;
            }
            else if (currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f)
            {
                weapon1 = attackPoint_SW1.position;
                weapon2 = attackPoint_SW2.position;
            }
            else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f)
            {
                weapon1 = attackPoint_SW1.position;
                weapon2 = attackPoint_SW2.position;
            }
            else
            {
                weapon1 = attackPoint_S1.position;
                weapon2 = attackPoint_S2.position;
            }
        }
        else
        {
            if (currentMoveDirectionX >= 0.8f)
            {
                weapon1 = attackPoint_W1.position;
                weapon2 = attackPoint_W2.position;
            }
            else if (currentMoveDirectionX <= -0.8f)
            {
                weapon1 = attackPoint_W1.position;
                weapon2 = attackPoint_W2.position;
            }
            else if (currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f)
            {
                weapon1 = attackPoint_NW1.position;
                weapon2 = attackPoint_NW2.position;
            }
            else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f)
            {
                weapon1 = attackPoint_NW1.position;
                weapon2 = attackPoint_NW2.position;
            }
            else
            {
                weapon1 = attackPoint_N1.position;
                weapon2 = attackPoint_N2.position;
            }
        }

        // Only AttackCreep calls this method, after it has checked that lockedTargetRange is set.
        Vector3 targetPosition = lockedTargetRange.PointWithinCollider();

        Vector3 w1AttackVector = (targetPosition - weapon1).normalized;
        float w1Dist = Vector3.Distance(targetPosition, weapon1);
        // The second rocket uses the first rocket's direction and distance from its own point, so
        // the two fly in parallel. For example, points at (0, 0) and (0.2, 0) aiming at (3, 4)
        // send the second rocket to (3.2, 4).
        Vector3 w1FinalVector = weapon2 + w1AttackVector * w1Dist;


        // weapon 1
        RigRocketToPoint w1Rocket = ObjectPoolManager.CreatePooled(bulletPrefab, weapon1, Quaternion.identity).GetComponent<RigRocketToPoint>();
        // Both rockets deal the full short-range damage and area.
        w1Rocket.Init(targetPosition, shortRangeDamageAmount, shortRangeAreaOfEffect, damageCauserID);

        // weapon 2
        w1Rocket = ObjectPoolManager.CreatePooled(bulletPrefab, weapon2, Quaternion.identity).GetComponent<RigRocketToPoint>();
        w1Rocket.Init(w1FinalVector, shortRangeDamageAmount, shortRangeAreaOfEffect, damageCauserID);
    }


    /// <summary>
    /// Empty, so this unit is not slowed by the SubBoss02 splash.
    /// </summary>
    public override void SubBoss02Splash_MoveSpeedSlow_AddEffect(float speedSlowPercentage, ref float actualSlowedAmount) {

    }

    public override void SubBoss02Splash_MoveSpeedSlow_Removeffect(float actualSlowedAmount) {
        
    }

    public override bool CanApplySheharaZaneEffect() {
        // The effect is refused while the unit is moving under a MahaRhiko order.
        return !movingUnderMahaRhikoOrder;
    }

    public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {
        sheharaZaneEffectApplied = true;

        // The reload time is cut by its base times the percentage; for example, a base of 2 with
        // 0.25 cuts it by 0.5. The animation speed percentage is not used.
        shortRangeAttackReloadTime -= shortRangeAttackReloadTimeBase * rateOfFireIncreasePct;

        movingSpeed += movingSpeedBase * movingSpeedIncreasePct;
    }

    public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {
        // Reload time is reset straight to its base, and speed drops by the amount that was added.
        // The flag makes a second removal do nothing.
        if (sheharaZaneEffectApplied) {
            sheharaZaneEffectApplied = false;
            shortRangeAttackReloadTime = shortRangeAttackReloadTimeBase;

            movingSpeed -= movingSpeedBase * movingSpeedIncreasePct;
        }
    }


    public override void OnDestroy()
    {
        // Releases cached references before the base class tears down.
        lockedTargetRange = null;

        shadowAnimTransform = null;


        attackRange = null;
        minimumRange = null;
        shadowAnim = null;
        bulletPrefab = null;

        attackPoint_N1 = null;
        attackPoint_N2 = null;
        attackPoint_NW1 = null;
        attackPoint_NW2 = null;
        attackPoint_W1 = null;
        attackPoint_W2 = null;
        attackPoint_SW1 = null;
        attackPoint_SW2 = null;
        attackPoint_S1 = null;
        attackPoint_S2 = null;

        upgradePart1 = null;
        upgradePart2 = null;


        base.OnDestroy();
    }

}
