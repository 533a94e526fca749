/*
 * Runs a ranged unit that beams creeps with an electric shock effect, walks to intercept creeps
 * inside its guard area, and offers free spots around itself to creeps that issue melee
 * challenges. FixedUpdate acts as a state machine on currentAction: Idle picks a target every
 * actionSelectInterval, Attacking counts beam time, Reloading waits for the cooldown, and the two
 * moving states follow an A* path that OnPathComplete supplies. Animation callbacks end or repeat
 * each beam through AnimationCompleted. Two parallel lists hold the melee slots, and
 * RejectAllMeleeChallengesAndIssuesForMovingOrDying resets them along with the locked target and
 * the active flash whenever the unit moves, teleports or dies.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;

public class FactoryUnitSniper2D : FactoryUnitBase2D
{
    private FactoryUnitAttackRange attackRange;
    /// <summary>
    /// Time after which Idle may run the next target search; GoBackToIdleAfterAttack pushes it one
    /// interval ahead.
    /// </summary>
    private float nextActionSelectTime;
	private float actionSelectInterval = 0.2f;
	/// <summary>
	/// Creep the beam is locked on; null means no target, which lets Idle fall through to
	/// CheckToMoveToCenter.
	/// </summary>
	private CreepAI2DBase lockedTargetRange;
	private float nextLongRangeAttackAvailableTime;
    /// <summary>
    /// Seconds the current beam has run, reset by AttackCreep and compared with
    /// longRangeAttackDuration when the attack animation completes.
    /// </summary>
    protected float currentAttackDuration;
    /// <summary>
    /// Spawn points for the shock effect; ShowFlashes picks one from the last facing direction.
    /// </summary>
    public Transform attackPoint_N;
    public Transform attackPoint_NW;
    public Transform attackPoint_W;
    public Transform attackPoint_SW;
    public Transform attackPoint_S;
    public GameObject electricShockPrefab;
    private ElectricShock electricShockObj;
    public FactoryUnitPartHolder unitLevel1;
	public FactoryUnitPartHolder unitLevel3;
    /// <summary>
    /// Parallel to meleeAttackingCreepsSlots: index i holds a walkable position next to the unit,
    /// and the other list holds the id of the creep using it, or an empty string when it is free.
    /// </summary>
    private List<Vector3> meleeAttackPositionSlots = new List<Vector3>();
    private List<string> meleeAttackingCreepsSlots = new List<string>();

    protected override void Awake() {
        // Level 1 parts are shown by default; InitFactoryUnit and UpdateFactoryUnit swap to the
        // level 3 parts.
        unitLevel1.gameObject.SetActive(true);
        unitLevel3.gameObject.SetActive(false);
        base.Awake();
    }

    public override void InitFactoryUnit(FactoryUnitInfo rigInfo, string id, int unitLevel, bool showFlashing) {
        base.InitFactoryUnit(rigInfo, id, unitLevel, showFlashing);
        if(unitLevel == 3){
            unitLevel1.gameObject.SetActive(false);
            unitLevel3.gameObject.SetActive(true);
        }
    }

    public override void UpdateFactoryUnit(FactoryUnitInfo rigInfo, int level){
        base.UpdateFactoryUnit(rigInfo, level);        
        if(level == 3){
            unitLevel1.gameObject.SetActive(false);
            unitLevel3.gameObject.SetActive(true);
            // Only an upgrade adds flashing to the new parts; InitFactoryUnit does not.
            unitLevel3.AttachFlashing();
        }
    }

	protected override void Start() {
		// The list and speed are assigned before base.Start so they are in place when it runs;
		// unitStarted is set last and TakeDamage ignores hits until then.
		meleeChallangesReceived = new List<string>();
        initialMovingSpeed = 2.5f;
		base.Start();
        SetupRangeAttackRange();
		unitStarted = true;
		damageCauserID = "Sniper|" + towerID;
	}
	
	protected override void FixedUpdate () {
		if(isAlive){
            // Both moving branches step toward nextMovePoint at movingSpeed per second and advance
            // the waypoint once within distanceToChangeToNextPathPoint; they wait while no path
            // has arrived yet.
            if (currentAction == FactoryUnitAction.MovingToLocation){
                if (path == null) {
                    return;
                }
                if (currentWaypoint >= path.vectorPath.Count) {
                    return;
                }
                Vector3 pathVector = (nextMovePoint - trans.position).normalized;
                Flip(pathVector);
                SelectWalkAnimation(pathVector);
                anim.SetInteger("AnimState", (int)currentAction);
                trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
                if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
                    currentWaypoint++;
                    if (currentWaypoint >= path.vectorPath.Count) {
                        MoveToLocationDone();
                        //end of way
                        return;
                    }
                    nextMovePoint = path.vectorPath[currentWaypoint];
                }
            }else if (currentAction == FactoryUnitAction.Intercepting){
                if (path == null) {
                    return;
                }
                if (currentWaypoint >= path.vectorPath.Count) {
                    return;
                }
                // Intercepting plays the walk animation (MovingToLocation) even though
                // currentAction differs.
                Vector3 pathVector = (nextMovePoint - trans.position).normalized;
                Flip(pathVector);
                SelectWalkAnimation(pathVector);
                anim.SetInteger("AnimState", (int)FactoryUnitAction.MovingToLocation);
                trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
                if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
                    currentWaypoint++;
                    if (currentWaypoint >= path.vectorPath.Count) {
                        UpdateMoveToCenterTimer();
                        ReachedIntercptionPoint();
                        //end of way
                        return;
                    }
                    nextMovePoint = path.vectorPath[currentWaypoint];
                }
                // While walking, a creep entering attack range ends the interception early,
                // checked once per actionSelectInterval.
                if (nextActionSelectTime < Time.time) {
                    nextActionSelectTime = Time.time + actionSelectInterval;
                    CheckForAttackMethodWhileIntercepting();
                }
            }else if (currentAction == FactoryUnitAction.Attacking) {
                // Only time is counted here; damage and the end of the beam are handled in
                // AnimationCompleted.
                currentAttackDuration += Time.fixedDeltaTime;
            }else if (currentAction == FactoryUnitAction.Reloading) {
                if (nextLongRangeAttackAvailableTime < Time.time) {
                    // AttackCreep re-checks the locked target, so a target that died or left range
                    // during reload sends the unit to Idle.
                    AttackCreep();
                }
            }else if (currentAction == FactoryUnitAction.Idle) {
                RegenerateHealth();
                if (nextActionSelectTime < Time.time) {
                    nextActionSelectTime = Time.time + actionSelectInterval;
                    CheckForAttackMethod();
                }else if (lockedTargetRange == null) {
                    CheckToMoveToCenter();
                }
            }
        }else{
            if (currentAction == FactoryUnitAction.DeadStateProcessed) {
				return;
			}else if (currentAction == FactoryUnitAction.Dead) {
				// Moving to DeadStateProcessed first makes the cleanup and HandleDeath run exactly
				// once.
				currentAction = FactoryUnitAction.DeadStateProcessed;
				CleanUpAfterDeath();
				HandleDeath();
			}
        }
	}

    protected override void OnPathComplete (Path p) {
		if (!p.error) {
			path = p;
            currentWaypoint = 0;
            // The path is post-processed by ref before its first point is read; vectorPath must
            // hold at least one point here.
            GameManager2D.ProcessPathfindingNodesToImprovePath(ref path);
            nextMovePoint = path.vectorPath[currentWaypoint];
		}
	}

    protected override void CleanUpAfterDeath() {
        RemoveFlashes();
        base.CleanUpAfterDeath();
    }

    public override void MoveToGuardRangeLocation(bool resetSpeed) {
        // Drops melee challengers, the locked target and any flash before walking, so nothing
        // keeps pointing at the old spot.
        RejectAllMeleeChallengesAndIssuesForMovingOrDying();
        base.MoveToGuardRangeLocation(resetSpeed);
        AudioManager.current.AU_ProtoSniperMove(true, this);
    }

    public override void MoveToGuardRangeLocation(bool resetSpeed, Vector3 movePosition) {
        RejectAllMeleeChallengesAndIssuesForMovingOrDying();
        base.MoveToGuardRangeLocation(resetSpeed, movePosition);
        AudioManager.current.AU_ProtoSniperMove(true, this);
    }

    protected override void StartMoveToCenterBecauseUnitIsNearEdge() {
        MoveToGuardRangeLocation(false);
    }

    protected override void MoveToLocationDone() {
        base.MoveToLocationDone();
        currentAction = FactoryUnitAction.Idle;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = otherAnimationsSpeed;
        AudioManager.current.AU_ProtoSniperMove(false, this);
    }

    /// <summary>
    /// Walks to the pathfinding node nearest the creep, but only if the creep is within
    /// holdingPositionRange of the guard range object. Example: guard at (0,0), creep at (3,0) with
    /// CreepColliderAdjustment 0.5 gives 2.5, so it goes when holdingPositionRange is above 2.5. If
    /// no node is found, fightPosition stays at Vector3.zero.
    /// </summary>
    void InterceptCreepForRangeAttack(CreepAI2DBase creep) {
        Vector3 fightPosition = Vector3.zero;
        
        NNInfo nodeInfo = AstarPath.active.GetNearest(creep.GetTransform().position, NNConstraint.Default);
        if (nodeInfo.node != null) {
            fightPosition = (Vector3)nodeInfo.node.position;
        } else {
            print("fight position not found");    
        }
        
        if (Vector3.Distance(guardRangeObj.gameObject.transform.position, creep.GetTransform().position) - creep.CreepColliderAdjustment < holdingPositionRange) {
            interceptMovementHappend = true;
            currentAction = FactoryUnitAction.Intercepting;
            anim.SetInteger("AnimState", (int)FactoryUnitAction.MovingToLocation);
            anim.speed = walkingAnimationSpeed;
            seeker.StartPath(trans.position, fightPosition);
        }else{
            print("out of guard range");
        }
    }

    void ReachedIntercptionPoint() {
        currentAction = FactoryUnitAction.Idle;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = otherAnimationsSpeed;
    }

    /// <summary>
    /// Stores the signed direction for ShowFlashes and passes the absolute X to the animator. A Y
    /// of exactly 0 becomes 0.001, and X values of exactly 0.2 or 0.8 become 0.21 or 0.81; only the
    /// animator value of X is nudged, not currentMoveDirectionX.
    /// </summary>
    protected override void SelectWalkAnimation(Vector3 direction) {
        currentMoveDirectionY = direction.y;
        currentMoveDirectionX = direction.x;
        float x = Mathf.Abs(currentMoveDirectionX);
        if (currentMoveDirectionY == 0) {
            currentMoveDirectionY = 0.001f;
        }
        if (x == 0.2f) {
            x = 0.21f;
        }
        if (x == 0.8f) {
            x = 0.81f;
        }
        anim.SetFloat("MoveDirectionY", currentMoveDirectionY);
		anim.SetFloat("MoveDirectionX", x);
	}
	
    /// <summary>
    /// Turns sprite and facing toward the target without moving; ShowFlashes later reads the facing
    /// this sets.
    /// </summary>
    void LookAtLockedTarget(CreepAI2DBase target) {
        Vector3 pathVector = (target.GetCenter() - GetCenter()).normalized;
        Flip(pathVector);
        SelectWalkAnimation(pathVector);
    }
    
    public override void AnimationCompleted(int animID) {
        if (isAlive) {
            // Only animation 2 while Attacking is handled. Each completed loop either deals one
            // more hit or, once currentAttackDuration reaches longRangeAttackDuration, ends the
            // beam and starts Reloading; so a beam ends at the first completion after that time,
            // not at the exact moment.
            if (animID == 2) {
                if (currentAction == FactoryUnitAction.Attacking) {
                    // The continue check uses longRangeAttackDistance, the same limit AttackCreep
                    // accepts targets at, so a beam continues while the target stays in range.
                    if (lockedTargetRange != null && lockedTargetRange.IsAlive() && Vector3.Distance(trans.position, lockedTargetRange.GetTransform().position) - lockedTargetRange.CreepColliderAdjustment <= longRangeAttackDistance) {
                        if (currentAttackDuration >= longRangeAttackDuration) {
                            LookAtLockedTarget(lockedTargetRange);
                            currentAction = FactoryUnitAction.Reloading;
                            anim.SetInteger("AnimState", (int)FactoryUnitAction.Idle);
                            // Reloading is left from FixedUpdate once this time passes, by calling
                            // AttackCreep again on the same target.
                            nextLongRangeAttackAvailableTime = Time.time + longRangeAttackReloadTime;
                            RemoveFlashes();
                        }else{
                            lockedTargetRange.TakeDamage(damageCauserID, longRangeDamageAmount, GameManager2D.UsedWeapon.ShortRange);
                        }
                    }else{
                        RemoveFlashes();
                        GoBackToIdleAfterAttack();
                    }
                }
            }
        }
    }

    private void GoBackToIdleAfterAttack() {
        // Delays the next target search by one interval, so a new target is picked at least 0.2 s
        // later.
        nextActionSelectTime = Time.time + actionSelectInterval;
        currentAction = FactoryUnitAction.Idle;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = otherAnimationsSpeed;
    }

	public override void DropInCreepEnterScene(CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement){
        // Only ground creeps are handed to the guard range.
        if(creepMovement == GameManager2D.UnitMovementType.Ground){
            guardRangeObj.DropInCreepEnterScene(newCreep);
        }
    }
	
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon) {
        if(isAlive && unitStarted && !takeNoDamageMorbiusTheftFieldEffect) {
            // Example: 10 damage with damageReceivedReducePercentage 0.8 removes 8 health;
            // reaching 0 or below marks the unit Dead for FixedUpdate to process.
            towerHealth -= damageAmount * damageReceivedReducePercentage;
			UpdateHealthBar();
            AudioManager.current.AU_UnitsTakeDamage();
            if (towerHealth <= 0) {
                AudioManager.current.AU_UnitsDestroyed();
                isAlive = false;
                currentAction = FactoryUnitAction.Dead;
            }
        }
    }

	public override Vector3 GetPointInsideTower () {
        if(takeNoDamageMorbiusTheftFieldEffect){
            return gameObject.GetComponentInChildren<COMorbiusTheftEffect>().GetAttackPoint();
        }
        // X is spread across the full collider width around the unit's position, Y from the
        // position up to the full height. Example: size (2,3) gives X offsets in [-1,1] and Y
        // offsets in [0,3].
        Vector2 boxColliderSize = GetTowerBoxColliderSize();
		float boxXSize = boxColliderSize.x / 2f;
		float boxYSize = boxColliderSize.y / 2f;  
        return trans.position + new Vector3(-boxXSize + UnityEngine.Random.Range(0f, 2f * boxXSize), UnityEngine.Random.Range(0f, 2f * boxYSize), 0);
	}

    private void SetupRangeAttackRange() {
        // The child trigger is sized once, to longRangeAttackDistance at Start.
        attackRange = gameObject.GetComponentInChildren<FactoryUnitAttackRange>();
        attackRange.SetAttackRange(longRangeAttackDistance);
    }

    protected override void ModifyFactoryUnitValuesForCustomChanges() {
        ////update range
        longRangeAttackDistanceBase = longRangeAttackDistanceBase + (longRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage());
        longRangeAttackDistance = longRangeAttackDistanceBase;

        ////update damage
        longRangeDamageAmountBase = longRangeDamageAmountBase + (longRangeDamageAmountBase * COPassiveSkillManager2D.current.DamageIncreasePercentageOfUnits());
        longRangeDamageAmount = longRangeDamageAmountBase;
    }

    private void CheckForAttackMethod() {
        if(!ApplicationManager.StartLevel){
            return;
        }
        // Runs only after reload. A creep from the attack range is preferred; otherwise a guard
        // range creep is beamed when within shortRangeAttackDistance, or intercepted when farther
        // away and no melee challenge is accepted.
        if (nextLongRangeAttackAvailableTime < Time.time) {
            CreepAI2DBase creep = null;
            creep = attackRange.GetCreepsInRange(string.Empty);
            if (creep != null) {
                lockedTargetRange = creep;
                AttackCreep();
            } else {
                creep = guardRangeObj.GetCreepInGuardRange(string.Empty);
                if (creep != null) {
                    if (creep.IsAlive()) {
                        if (Vector3.Distance(trans.position, creep.GetTransform().position) - creep.CreepColliderAdjustment <= shortRangeAttackDistance) {
                            lockedTargetRange = creep;
                            AttackCreep();
                        }else if(!meleeChallangeAccepted){
                            InterceptCreepForRangeAttack(creep);
                        }
                    }
                }else{
                    // With no creep in either range the lock is dropped, which lets Idle consider
                    // moving to center.
                    lockedTargetRange = null;
                }
            }
        }
    }

    /// <summary>
    /// Does not lock a target; switching to Idle lets the next CheckForAttackMethod pick the creep
    /// from attack range.
    /// </summary>
    void CheckForAttackMethodWhileIntercepting() {
        if(!ApplicationManager.StartLevel){
            return;
        }
        if (nextLongRangeAttackAvailableTime < Time.time) {
            CreepAI2DBase creep = null;
            creep = attackRange.GetCreepsInRange(string.Empty);
            if (creep != null) {
                UpdateMoveToCenterTimer();
                RemoveFlashes();
                currentAction = FactoryUnitAction.Idle;
                anim.SetInteger("AnimState", (int)currentAction);
                anim.speed = otherAnimationsSpeed;
            }
        }
    }

	/// <summary>
	/// Used both for the first hit and to restart after reload. The first hit lands immediately;
	/// later hits come from AnimationCompleted. A failed range or life check clears the lock and
	/// returns to Idle.
	/// </summary>
	private void AttackCreep() {
        UpdateMoveToCenterTimer();
        if (lockedTargetRange != null && lockedTargetRange.IsAlive() && Vector3.Distance(trans.position, lockedTargetRange.GetTransform().position) - lockedTargetRange.CreepColliderAdjustment <= longRangeAttackDistance) {
            currentAttackDuration = 0f;
            LookAtLockedTarget(lockedTargetRange);
            currentAction = FactoryUnitAction.Attacking;
            anim.SetInteger("AnimState", (int)currentAction);
            lockedTargetRange.TakeDamage(damageCauserID, longRangeDamageAmount, GameManager2D.UsedWeapon.ShortRange);
            ShowFlashes();
            AudioManager.current.AU_ProtoSniperAttack();
        }else{
            RemoveFlashes();
            lockedTargetRange = null;
            GoBackToIdleAfterAttack();
        }
    }

	/// <summary>
	/// Facing with Y below 0 uses the south-side points, anything else the north side: |X| of at
	/// least 0.8 gives W, 0.2 up to 0.8 gives SW or NW, smaller gives S or N. Example: X -0.5, Y
	/// -0.5 picks SW. lockedTargetRange must be set, as AttackCreep ensures before calling.
	/// </summary>
	private void ShowFlashes() {
        Vector3 attackPosition = Vector3.zero;
        if(currentMoveDirectionY < 0){
            if(currentMoveDirectionX >= 0.8f){
                attackPosition = attackPoint_W.position;
            }else if(currentMoveDirectionX <= -0.8f){
                attackPosition = attackPoint_W.position;
            }else if(currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f){
                attackPosition = attackPoint_SW.position;
            }else if(currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f){
                attackPosition = attackPoint_SW.position;
            }else{
                attackPosition = attackPoint_S.position;
            }
        }else{
            if(currentMoveDirectionX >= 0.8f){
                attackPosition = attackPoint_W.position;
            }else if(currentMoveDirectionX <= -0.8f){
                attackPosition = attackPoint_W.position;
            }else if(currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f){
                attackPosition = attackPoint_NW.position;
            }else if(currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f){
                attackPosition = attackPoint_NW.position;
            }else{
                attackPosition = attackPoint_N.position;
            }
        }
        electricShockObj = (ObjectPoolManager.CreatePooled(electricShockPrefab, attackPosition, Quaternion.identity)).GetComponent<ElectricShock>();
        electricShockObj.Init(lockedTargetRange.gameObject);
    }
    
	private void RemoveFlashes() {
        // Nulling the field makes repeated calls do nothing, which the many callers rely on.
        if(electricShockObj != null){
            electricShockObj.GetComponent<ElectricShock>().Remove();
            electricShockObj = null;
        }
    }

	public override void SellTower() {
        RemoveFlashes();
        base.SellTower();
    }

    public override void RemoveTowerByCassiusDecker(GameObject obj) {
        RemoveFlashes();
        base.RemoveTowerByCassiusDecker(obj);
    }

    private void CleanMeleeAttackPoints() {
        meleeAttackPositionSlots.Clear();
        meleeAttackingCreepsSlots.Clear();
    }

    /// <summary>
    /// Builds one slot per graph connection of the node nearest the unit; a node with no
    /// connections leaves no slots, so every challenge is refused.
    /// </summary>
    private void SetupMeleeAttackPoints() {
        NNInfo nodeInfo = AstarPath.active.GetNearest(this.transform.position);
        List<Node> getNodeConnections = new List<Node>();
        CleanMeleeAttackPoints();
        if (nodeInfo.node != null) {
            Node chosenNode = nodeInfo.node as Node;
            chosenNode.GetConnections(getNodeConnections.Add);
            for (int i = 0; i < getNodeConnections.Count; i++) {
                meleeAttackPositionSlots.Add((Vector3)getNodeConnections[i].position);
                meleeAttackingCreepsSlots.Add(string.Empty);
            }
        }
    }

    /// <summary>
    /// Picks a random free slot, writes creepID into it and returns its position through foundPos;
    /// returns false and leaves foundPos unchanged when all slots are taken.
    /// </summary>
    private bool GetAvailableMeleeAttackPosition(ref Vector3 foundPos, string creepID) {
        List<int> emptyPositionsIndex = new List<int>();
        for (int i = 0; i < meleeAttackingCreepsSlots.Count; i++) {
            if(meleeAttackingCreepsSlots[i].Length == 0){
                emptyPositionsIndex.Add(i);
            }
        }
        if (emptyPositionsIndex.Count > 0) {
            int randomAttackPosIndex = UnityEngine.Random.Range(0, emptyPositionsIndex.Count);
            foundPos = meleeAttackPositionSlots[emptyPositionsIndex[randomAttackPosIndex]];
            meleeAttackingCreepsSlots[emptyPositionsIndex[randomAttackPosIndex]] = creepID;
            return true;
        } else {
            return false;
        }
    }

    public override bool MeleeChallengeReceived(string creepID, CreepAI2DBase creep, ref Vector3 attackPosition) {
        // Challenges are refused while walking, since the slots are tied to the current position.
        if (currentAction == FactoryUnitAction.MovingToLocation || currentAction == FactoryUnitAction.Intercepting) {
            return false;
        }
        // Slots are rebuilt only when no challenge is held, so occupied slots are never wiped by a
        // new challenger.
        if (meleeChallangeAccepted == false) {
            SetupMeleeAttackPoints();
        }
        if (GetAvailableMeleeAttackPosition(ref attackPosition, creepID)) {
            meleeChallangesReceived.Add(creepID);
            meleeChallangeAccepted = true;
            return true;
        } else {
            return false;
        }
    }

    protected override void RejectAllMeleeChallengesAndIssuesForMovingOrDying() {
        lockedTargetRange = null;
        RemoveFlashes();
        if (meleeChallangesReceived.Count > 0) {
            for (int i = 0; i < meleeChallangesReceived.Count; i++) {
                // Creeps that are gone or dead are skipped; each live one is told to withdraw from
                // this tower.
                CreepAI2DBase creep = GameManager2D.current.GetCreepByID(meleeChallangesReceived[i]);
                if(creep != null && creep.IsAlive()){
                    creep.MeleeChallengerWithdrawChallenge(towerID);
                }
            }
        }
        // meleeChallangesReceived is cleared here so earlier ids are not withdrawn again.
        meleeChallangesReceived.Clear();
        // Both melee lists are emptied too, so the next challenge rebuilds slots at the new
        // position.
        meleeChallangeAccepted = false;
        CleanMeleeAttackPoints();
    }

    /// <summary>
    /// Removes the id from the challenge list, clearing the accepted flag when none remain, and
    /// frees the first slot holding that id.
    /// </summary>
    public override void MeleeChallengerWithdrawChallenge(string creepID) {
        if (meleeChallangesReceived.Contains(creepID)) {
            meleeChallangesReceived.Remove(creepID);
            if (meleeChallangesReceived.Count == 0) {
                meleeChallangeAccepted = false;
            }
        }
        if (meleeAttackingCreepsSlots.Contains(creepID)) {
            meleeAttackingCreepsSlots[meleeAttackingCreepsSlots.IndexOf(creepID)] = string.Empty;
        }
    }

    public override void SubBoss03TeleportInitProcess() {
        RemoveFlashes();
        RejectAllMeleeChallengesAndIssuesForMovingOrDying();
    }

    /// <summary>
    /// The flash is dropped before the jump so the effect does not stay at the old spot; the unit
    /// then walks back to its guard location.
    /// </summary>
    public override void SubBoss03Teleport(Vector3 teleportPosition) {
        RemoveFlashes();
        trans.position = teleportPosition;
        MoveToGuardRangeLocation(false);
    }

    public override bool CanApplySheharaZaneEffect() {
        return !movingUnderAkoSenOrder;
    }

    public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {
        sheharaZaneEffectApplied = true;

        // Reload time drops by a share of its base. Example: base 2 with 0.25 shortens it by 0.5.
        longRangeAttackReloadTime -= longRangeAttackReloadTimeBase * rateOfFireIncreasePct;

        otherAnimationsSpeed += 1.0f * animationSpeedIncreasePct;
        // Walk states keep their own speed, so the new rate is applied only outside them.
        if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")){
            anim.speed = otherAnimationsSpeed;
        }

        movingSpeed += movingSpeedBase * movingSpeedIncreasePct;
    }

    /// <summary>
    /// The flag makes a second removal do nothing. Reload time and animation speed are reset to
    /// fixed values, while moving speed subtracts the same share that was added.
    /// </summary>
    public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {
        if (sheharaZaneEffectApplied) {
            sheharaZaneEffectApplied = false;

            longRangeAttackReloadTime = longRangeAttackReloadTimeBase;

            otherAnimationsSpeed = 1.0f;
            if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")){
                anim.speed = otherAnimationsSpeed;
            }

            movingSpeed -= movingSpeedBase * movingSpeedIncreasePct;
        }
    }

    /// <summary>
    /// References are dropped and both slot lists emptied before the base cleanup runs.
    /// </summary>
    public override void OnDestroy() {
        lockedTargetRange = null;
        attackRange = null;
        attackPoint_N = null;
        attackPoint_NW = null;
        attackPoint_W = null;
        attackPoint_SW = null;
        attackPoint_S = null;
        electricShockPrefab = null;
        electricShockObj = null;
        if (meleeAttackPositionSlots != null) {
            meleeAttackPositionSlots.Clear();
            meleeAttackPositionSlots = null;
        }
        if (meleeAttackingCreepsSlots != null) {
            meleeAttackingCreepsSlots.Clear();
            meleeAttackingCreepsSlots = null;
        }
        base.OnDestroy();
    }
}
