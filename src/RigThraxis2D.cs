/*
 * Runs a ground rig that walks along A* paths, fires one short-range weapon and up to three
 * long-range weapons at creeps, moves out to intercept creeps inside its guard range, takes melee
 * challenges, and can drop a timed field effect. FixedUpdate drives everything from currentAction.
 * In Idle it picks an attack every 0.2 s through CheckForAttackMethod, which switches to
 * ShortRange or LongRange and starts an animation. AnimationCompleted then creates the weapon
 * output at the launch-phase event, and at the end event it resets reload times and returns to
 * Idle. A move command that arrives during an attack is stored and replayed from the Idle branch.
 * Weapon stats come from strings in rigInfo, parsed by ProcessOtherParameters.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;
using System.Globalization;

public class RigThraxis2D : RigBase2D {

    /// <summary>
    /// Some members are cast to int and written to the animator's AnimState parameter (Idle as 0,
    /// MovingToLocation as 1), so reordering the first members changes which animation plays.
    /// </summary>
    public enum RigCurrentAction { 
        Idle,
        MovingToLocation,
        Attacking,
        ShortRange,
        LongRange,
        Intercepting,
        MeleeWating,
        CalculatingPathToMove,
        Dead,
        DeadStateProcessed
    }

    /// <summary>
    /// Besides showing state, this value selects the FixedUpdate branch, blocks moves during
    /// attacks and decides whether melee challenges are refused.
    /// </summary>
    public RigCurrentAction currentAction; // this var is on COnly to debug and know what the tower does at a point in time 
    public RigAttackRange rigShortAttackRange; // equiped with a shot range attack and a long range attack
    public RigAttackRange rigLongAttackRange;
    bool attackingEvasiveCreep;
    /// <summary>
    /// Throttle for attack selection and queued-move replay; nextActionSelectTime holds the next
    /// Time.time at which Idle or Intercepting may act again.
    /// </summary>
    float actionSelectInterval = 0.2f; // seconds
    float nextActionSelectTime = 0f;
    /// <summary>
    /// Kept between selections so the range queries get the previous target's id. While it is null
    /// and no melee is accepted, Idle frames also call CheckToMoveToCenter.
    /// </summary>
    CreepAI2DBase lockedTargetShortRange; // current target based on tower movement direction which will be taken under fire
    CreepAI2DBase lockedTargetLongRange;

    /// <summary>
    /// fieldEffectOn and effectRemoveTime are set together by InformApplyRigEffect;
    /// CheckToRemoveFieldEffect ends the effect once Time.time reaches effectRemoveTime.
    /// </summary>
    public GameObject rigEffectApplicatorPrefab; // used for FE morbiusTheft
    RigThraxisEffectApplicator rigEffectApplicatorObject; // morbiusTheft
    bool fieldEffectOn;
    float effectRemoveTime;

    public GameObject shortRangeMuzzleFlashPrefab;
    public GameObject shortRangeHitEffectPrefab;
    public Transform N_1;
    public Transform N_2;
    /// <summary>
    /// Muzzle points picked by facing: W for near-horizontal, F for lower diagonals, B for upper
    /// diagonals, S for straight down or up.
    /// </summary>
    public Transform B_1;
    public Transform B_2;
    public Transform W_1;
    public Transform W_2;
    public Transform W_3;
    public Transform F_1;
    public Transform F_2;
    public Transform F_3;
    public Transform F_4;
    public Transform S_1;
    public Transform S_2;

    // weapon details for short range
    // type_1 attack
    bool shortRangeAttack_1_Available;
    /// <summary>
    /// Time.time after which short attack 1 may fire again; starting at 0 makes it ready as soon as
    /// Time.time is above zero.
    /// </summary>
    float nextShortRangeAttackAvailableTime1;
    float shortRangeDamageAmount1;
    float shortRangeAttackReloadTime1;
    /// <summary>
    /// Unmodified reload copy, used as the step for rate-of-fire boosts and restored when the boost
    /// is removed.
    /// </summary>
    float shortRangeAttackReloadTime1Base;

    /// <summary>
    /// Only CheckRangeAttackTimeAvailabilityForShortRange sets this to 1, and both the animation
    /// start and the weapon output act only on 1.
    /// </summary>
    int shortRangeAttackTypeID = 2;

    // long range attack 3 - electric beam
    public GameObject electricBeamPrefab;
    /// <summary>
    /// Origin of the curling rocket and the beam: XF when facing down (Y below zero), XB otherwise.
    /// </summary>
    public Transform XB_2_1;
    public Transform XF_2_1;
    /// <summary>
    /// Beam from the most recent type-3 attack, kept so RemoveFlashes can end it.
    /// </summary>
    ElectricShockHumanRootMoving electricShockObj;

    /// <summary>
    /// Ready times for long attacks 1 to 3; a heavier attack also pushes back the lighter ones (see
    /// ResetLongRangeAttackTimes).
    /// </summary>
    float nextLongRangeAttackAvailableTime1;
    float nextLongRangeAttackAvailableTime2;
    float nextLongRangeAttackAvailableTime3;

    bool longRangeAttack_1_Avaliable;
    float longRangeDamageAmount1;
    float longRangeAttackReloadTime1;
    float longRangeAreaOfEffect1;

    bool longRangeAttack_2_Avaliable;
    float longRangeDamageAmount2;
    float longRangeAttackReloadTime2;
    float longRangeAreaOfEffect2;
    float longRangeDamageDuration2;

    bool longRangeAttack_3_Avaliable;
    float longRangeDamageAmount3;
    float longRangeAttackReloadTime3;

    float longRangeAttackReloadTime1Base;
    float longRangeAttackReloadTime2Base;
    float longRangeAttackReloadTime3Base;
    
    /// <summary>
    /// Set to 3, 2 or 1 by CheckRangeAttackTimeAvailabilityForLongRange and read by the animation
    /// start, the weapon output and the reload reset.
    /// </summary>
    int longRangeAttackTypeID = 2;

    // rockets for long Range - Attack 1
    public GameObject rocketAttackPrefab;

    // curling rocket dor long range attack 2
    public GameObject curlingRocketAttackPrefab;

    // melee specific parameters - inherited from Base Class

    bool moveToLocationRequested; // move to location need to be requests here because of the attack frequency
    /// <summary>
    /// Parallel lists, matched by index: a position next to the rig and the id of the creep holding
    /// it, where an empty string marks a free slot.
    /// </summary>
    List<Vector3> meleeAttackPositionSlots = new List<Vector3>();
    List<string> meleeAttackingCreepsSlots = new List<string>();// if string is empty its available for melee
    Vector3 moveToLocationRequestedPosition = Vector3.zero;
    bool moveToLocationRequestedShowGuardRange;

    /// <summary>
    /// Only shows the effect icon and always reports success.
    /// </summary>
    public override bool InformRigEffectActivated() {
        effectIconPoper.RigEffectActivate();
        return true;
    }

    public override void InformRigEffectDeactivated() {
        effectIconPoper.RigEffectEnd();
    }

    /// <summary>
    /// effectParameters is comma-separated: field 0 goes to the applicator's Init, field 1 is the
    /// duration in seconds, and field 2 is not read here. Any existing applicator is removed first,
    /// so only one is active. Example "1.5,8": at Time.time 20 the effect ends at 28 and Init gets
    /// 1.5. Parsing uses the invariant culture, so '.' is the decimal mark on every locale. Fewer
    /// than two fields throws IndexOutOfRangeException; non-numeric text throws FormatException.
    /// </summary>
    public bool InformApplyRigEffect(Vector3 location) {
        // this function gets called on TDUserController to launch the dome
        // on effect clicked on TD
        RemoveThraxisRigEffect();
        char[] paramSplitChar = { ',' };
        string[] splitParams = rigInfo.effectParameters.Split(paramSplitChar);
        // 0 = factor
        // 1 = duration
        // 2 = FE type

        effectRemoveTime = Time.time + float.Parse(splitParams[1], CultureInfo.InvariantCulture);

        // The source string "Thraxis|" plus towerID is the same one this rig passes as the damage
        // causer to creeps.
        rigEffectApplicatorObject = ObjectPoolManager.CreatePooled(rigEffectApplicatorPrefab, location, Quaternion.identity).GetComponent<RigThraxisEffectApplicator>();
        rigEffectApplicatorObject.Init(float.Parse(splitParams[0], CultureInfo.InvariantCulture), "Thraxis|" + towerID);
        fieldEffectOn = true;
        effectIconPoper.ShowRigEffectForDuration(float.Parse(splitParams[1], CultureInfo.InvariantCulture));
        return true;
    }

    /// <summary>
    /// Does nothing when no applicator exists; otherwise removes it and clears both the flag and
    /// the reference.
    /// </summary>
    void RemoveThraxisRigEffect() {
        if (rigEffectApplicatorObject != null) {
            fieldEffectOn = false;
            rigEffectApplicatorObject.Remove();
            rigEffectApplicatorObject = null;
        }
    }

    /// <summary>
    /// Forwards damage this rig takes, after reduction, to the applicator. It depends only on the
    /// applicator existing, not on fieldEffectOn.
    /// </summary>
    void CaseDamageToCreepIfFieldEffectIsApplied(float damageAmount) {
        if (rigEffectApplicatorObject != null) {
            rigEffectApplicatorObject.CauseDamageToCreeps(damageAmount);
        }
    }

    void CheckToRemoveFieldEffect() {
        if (fieldEffectOn && effectRemoveTime <= Time.time) {
            RemoveThraxisRigEffect();
        }
    }

    /// <summary>
    /// Base setup runs first so rigInfo is set before the attack strings are parsed.
    /// </summary>
    public override void InitRig(RigInfo rigInfo, COInfo coInfo, int teamId) {
        base.InitRig(rigInfo, coInfo, teamId);
        ProcessOtherParameters();
    }

    /// <summary>
    /// Both base distances are grown in place by the passive percentage: base 4 with 0.25 becomes
    /// 5, and a second call would make it 6.25. The short distance also scales the inherited
    /// rigAttackRange object before the base method runs.
    /// </summary>
    protected override void ModifyRigValuesForCustomChanges() {
        longRangeAttackDistanceBase += longRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage();
        longRangeAttackDistance = longRangeAttackDistanceBase;

        shortRangeAttackDistanceBase += shortRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage();
        shortRangeAttackDistance = shortRangeAttackDistanceBase;
        rigAttackRange.transform.localScale = new Vector3(shortRangeAttackDistance, shortRangeAttackDistance, 1);
        base.ModifyRigValuesForCustomChanges();
    }

    /// <summary>
    /// Attacks are separated by '|', and the fields of each attack by ','. The short-range string
    /// enables its attack only when it has exactly one segment: "10,1.5" gives damage 10 and reload
    /// 1.5 s, while "10,1.5|5,2" leaves the short attack off. An empty string also leaves it off.
    /// </summary>
    void ProcessOtherParameters() {
        char[] attackParamSplitChar = { '|' };
        char[] weaponParamSplitChar = { ',' };
        shortRangeAttack_1_Available = false;
        if (rigInfo.attackParameters1.Length > 0) {
            string[] attackParams = rigInfo.attackParameters1.Split(attackParamSplitChar);
            if (attackParams.Length == 1) {
                shortRangeAttack_1_Available = true;
            }

            // 0 = damage amount
            // 1 = reload time

            if (shortRangeAttack_1_Available) {
                string[] weaponParams = attackParams[0].Split(weaponParamSplitChar);
                shortRangeDamageAmount1 = float.Parse(weaponParams[0], CultureInfo.InvariantCulture);
                shortRangeAttackReloadTime1 = float.Parse(weaponParams[1], CultureInfo.InvariantCulture);
                shortRangeAttackReloadTime1Base = shortRangeAttackReloadTime1; // for critical attack later
            }
        }
        longRangeAttack_1_Avaliable = false;
        longRangeAttack_2_Avaliable = false;
        longRangeAttack_3_Avaliable = false;
        // The number of segments enables long attacks 1 to n, and three or more enable all three
        // (extra segments are ignored). Attack 1 reads damage, AoE and reload; attack 2 reads
        // damage, AoE, duration and reload; attack 3 reads damage and reload. Example
        // "20,1,3|15,2,4,6|8,5": attack 1 does 20 with AoE 1 and reload 3, attack 2 does 15 with
        // AoE 2, duration 4 and reload 6, and attack 3 does 8 with reload 5.
        if (rigInfo.attackParameters2.Length > 0) {
            string[] attackParams = rigInfo.attackParameters2.Split(attackParamSplitChar);
            if (attackParams.Length > 2) {
                longRangeAttack_1_Avaliable = true;
                longRangeAttack_2_Avaliable = true;
                longRangeAttack_3_Avaliable = true;
            }
            else if (attackParams.Length > 1) {
                longRangeAttack_1_Avaliable = true;
                longRangeAttack_2_Avaliable = true;
            }
            else if (attackParams.Length > 0) {
                longRangeAttack_1_Avaliable = true;
            }

            // 0 = damage amount
            // 1 = aoe
            // 2 = firing delay
            if (longRangeAttack_1_Avaliable) {
                string[] weaponParams = attackParams[0].Split(weaponParamSplitChar);
                longRangeDamageAmount1 = float.Parse(weaponParams[0], CultureInfo.InvariantCulture);
                longRangeAreaOfEffect1 = float.Parse(weaponParams[1], CultureInfo.InvariantCulture);
                // The third field is stored as the reload time used by ResetLongRangeAttackTimes.
                longRangeAttackReloadTime1 = float.Parse(weaponParams[2], CultureInfo.InvariantCulture);
                longRangeAttackReloadTime1Base = longRangeAttackReloadTime1;
            }
            if (longRangeAttack_2_Avaliable) {
                string[] weaponParams = attackParams[1].Split(weaponParamSplitChar);
                longRangeDamageAmount2 = float.Parse(weaponParams[0], CultureInfo.InvariantCulture);
                longRangeAreaOfEffect2 = float.Parse(weaponParams[1], CultureInfo.InvariantCulture);
                longRangeDamageDuration2 = float.Parse(weaponParams[2], CultureInfo.InvariantCulture);
                longRangeAttackReloadTime2 = float.Parse(weaponParams[3], CultureInfo.InvariantCulture);
                longRangeAttackReloadTime2Base = longRangeAttackReloadTime2;
            }
            if (longRangeAttack_3_Avaliable) {
                string[] weaponParams = attackParams[2].Split(weaponParamSplitChar);
                longRangeDamageAmount3 = float.Parse(weaponParams[0], CultureInfo.InvariantCulture);
                longRangeAttackReloadTime3 = float.Parse(weaponParams[1], CultureInfo.InvariantCulture);
                longRangeAttackReloadTime3Base = longRangeAttackReloadTime3;
            }
        }
    }

    // melee specific functions

    protected override void Start() {
        // Rewrites towerID with a random suffix from 1000 to 9999 (Random.Range excludes the int
        // maximum), e.g. "Thraxis_7_4821". Damage-causer strings and melee withdrawals use this
        // value.
        meleeChallangesReceived = new List<string>();
        towerID = "Thraxis_" + towerID + "_" + Random.Range(1000, 10000).ToString();
        currentAction = RigCurrentAction.Idle;
        initialWalkingAnimationSpeed = 1.5f;
        initialMovingSpeed = 1.0f;
        unitsMeleeAttackReach = 1.0f;
        fieldEffectOn = false;
        
        base.Start();
        ToggleUnitSelectEffect(false);
        // Sizes both range detectors from the distances, then creates the guard range at the
        // current position.
        SetRangeAttackRange();
        SetGuardRangeRange();
        unitStarted = true;
        RigHealthChanged();
    }

    protected override void FixedUpdate() {

        // Alive: movement or attack selection depends on currentAction. ShortRange and LongRange
        // do nothing here and wait for AnimationCompleted.
        if (isAlive) {
            CheckToDisplayAttackRange();
            CheckToRemoveFieldEffect();
            if (currentAction == RigCurrentAction.MovingToLocation) {
                // Until a path is assigned or while the waypoint index is past its end, the unit
                // stays put.
                if (path == null) {
                    return;
                }

                if (currentWaypoint >= path.vectorPath.Count) {
                    return; 
                }

                Vector3 dir = (nextMovePoint - trans.position).normalized;
                Flip(dir);
                SelectWalkAnimation(dir);
                // Moves at most movingSpeed * fixedDeltaTime per step without overshooting: speed
                // 1.0 and step 0.02 s give 0.02 units.
                trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);

                // Within distanceToChangeToNextPathPoint the next waypoint becomes the target;
                // after the last one the move finishes.
                if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
                    currentWaypoint++;
                    if (currentWaypoint >= path.vectorPath.Count) {
                        MoveToLocationDone();
                    }
                    else{
                        nextMovePoint = path.vectorPath[currentWaypoint];
                    }
                }
            }
            else if (currentAction == RigCurrentAction.Intercepting) {
                if (path == null) {
                    return; 
                }

                if (currentWaypoint >= path.vectorPath.Count) {
                    return; 
                }

                Vector3 dir = (nextMovePoint - trans.position).normalized;
                Flip(dir);
                SelectWalkAnimation(dir);
                trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);

                if (Vector3.Distance(trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
                    currentWaypoint++;
                    if (currentWaypoint >= path.vectorPath.Count) {
                        ReachedIntercptionPoint();
                        return;
                    }
                    else {
                        nextMovePoint = path.vectorPath[currentWaypoint];
                    }
                }

                if (nextActionSelectTime < Time.time) { // do this incase it reach someone during intercepting
                    nextActionSelectTime = Time.time + actionSelectInterval;
                    CheckForAttackMethod(true);
                }
            }
            else if (currentAction == RigCurrentAction.Idle) {
                // Queued moves take priority over attack selection. CheckToMoveToCenter runs only
                // on frames where the selection timer has not elapsed.
                RegenerateHealth();
                if (moveToLocationRequested && nextActionSelectTime < Time.time) {
                    // if a command comes in during attack ignore
                    nextActionSelectTime = Time.time + actionSelectInterval;
                    MoveToLocation(moveToLocationRequestedPosition, moveToLocationRequestedShowGuardRange);
                }
                else if (nextActionSelectTime < Time.time) {
                    nextActionSelectTime = Time.time + actionSelectInterval;
                    CheckForAttackMethod(false);
                }
                else if (lockedTargetShortRange == null && !meleeChallangeAccepted) { // keep it if its attacking someone because its closer
                    CheckToMoveToCenter();
                }
            }
        }
        else if (currentAction == RigCurrentAction.Dead) {
            // Switching to DeadStateProcessed first makes this cleanup run once; later frames fall
            // through to the final branch, which leaves that state alone.
            currentAction = RigCurrentAction.DeadStateProcessed;
            ToggleUnitSelectEffect(false);
            RemoveGuardRangeGroundEffect();
            InformRigEffectDeactivated();
            RemoveThraxisRigEffect();
            RemoveFlashes();
            CleanUpAfterDeath();
            HandleHeath();
        }
        else {
            // this is for the sake of TDUnitsController.localUnits.units
            if (currentAction != RigCurrentAction.Dead && currentAction != RigCurrentAction.DeadStateProcessed) {
                currentAction = RigCurrentAction.Dead;
            }
        }
    }

    /// <summary>
    /// Group selection shows only the selection effect. Otherwise a moving rig shows its moving
    /// guard range and any other state shows the range at its current position.
    /// </summary>
    public override void UserSelectedTower(bool forGroupMovement) {
        // is called only when user slecet or click on someone move
        // need to hendle attackRange and guardRange indicator here   wherecheckToDisplayAttackRange is needed
        if (isAlive) {
            ToggleUnitSelectEffect(true);
            if (!forGroupMovement) {
                if (currentAction == RigCurrentAction.MovingToLocation) {
                    ShowGuardRangeGroundEffectForMoving();
                }
                else {
                    ShowGuardRangeGroundEffectAtCurrentGuardRangePosition();
                }
            }
        }
    }

    public override void UnselectUnit() {
        ToggleUnitSelectEffect(false);
        // While moving, the guard-range indicator stays visible; MoveToLocationDone removes it.
        if (currentAction != RigCurrentAction.MovingToLocation) {
            RemoveGuardRangeGroundEffect();
        }
    }

    /// <summary>
    /// Incoming damage is scaled first, e.g. 100 * 0.8 = 80. The scaled amount goes to the field
    /// effect even when takeNoDamageMorbiusTheftFieldEffect stops health loss. At zero or below the
    /// rig turns not alive with state Dead, and FixedUpdate does the cleanup.
    /// </summary>
    public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon) {
        if (isAlive && unitStarted) {
            float dm = damageAmount * damageReceivedReducePercentage;
            CaseDamageToCreepIfFieldEffectIsApplied(dm);

            if (!takeNoDamageMorbiusTheftFieldEffect) {
                towerHealth -= dm;

                RigHealthChanged();
                AudioManager.current.AU_ThraxisTakeDamage();
                if (towerHealth <= 0) {
                    StopShowingInformation_On_HUD();
                    isAlive = false;
                    currentAction = RigCurrentAction.Dead;
                }
            }
        }
    }

    void SetRangeAttackRange() {
        rigShortAttackRange.SetAttackRange(shortRangeAttackDistance);
        rigLongAttackRange.SetAttackRange(longRangeAttackDistance);
    }

    void SetGuardRangeRange() {
        // The guard range is instantiated, not pooled, and holdingPosition starts at its position.
        guardRangeObj = ((GameObject)Instantiate(guardRangePrefab, trans.position, Quaternion.identity)).GetComponent<RigGuardRange>();
        guardRangeObj.SetGuardRange(holdingPositionRange, this);
        holdingPosition = guardRangeObj.transform.position; // this is important in the case of a unit with no rangeMove[],  holding position range, attack range and Not melee locking
    }

    /// <summary>
    /// Acts only after the level started and while animator layer 0 is in an idle or walk tagged
    /// state, so no attack starts mid-attack. Long range goes first and short range is tried only
    /// if no long shot began. If no creep is in short range, the guard range is searched: a creep
    /// already within short distance is shot, otherwise it is intercepted unless a melee challenge
    /// is accepted. Example: distance 5, collider adjustment 0.5, short distance 4 gives 4.5 &gt;
    /// 4, so intercept.
    /// </summary>
    void CheckForAttackMethod(bool whileIntercepting) {
        if (!ApplicationManager.StartLevel) {
            return;
        }

        var stateee = anim.GetCurrentAnimatorStateInfo(0);
        if (stateee.IsTag("tag_Idle") || stateee.IsTag("tag_Walk")) {
            if (currentAction == RigCurrentAction.MovingToLocation || currentAction == RigCurrentAction.Intercepting || currentAction == RigCurrentAction.Idle) {
                bool farShootDone = false;
                if (CheckRangeAttackTimeAvailabilityForLongRange() && !whileIntercepting) {
                    // far range attack
                    CreepAI2DBase nearest = null;
                    if (lockedTargetLongRange != null) { // if last was alive and still in range
                        // Passes the previous target's id, or an empty string when none is locked.
                        nearest = rigLongAttackRange.GetCreepsInRange(lockedTargetLongRange.GetCreepID());
                    }
                    else {
                        nearest = rigLongAttackRange.GetCreepsInRange(string.Empty);
                    }

                    if (nearest != null) {
                        farShootDone = true;
                        ProcessCreepForLongRangeAttack(nearest);
                    }
                    else {
                        // No creep in long range: the lock is dropped, so the next query passes an
                        // empty id.
                        lockedTargetLongRange = null;
                    }
                }

                if (!farShootDone && CheckRangeAttackTimeAvailabilityForShortRange()) {
                    // near range attack
                    CreepAI2DBase nearest = null;
                    if (lockedTargetShortRange != null) { // if last was alive and still in range
                        nearest = rigShortAttackRange.GetCreepsInRange(lockedTargetShortRange.GetCreepID());
                    }
                    else {
                        nearest = rigShortAttackRange.GetCreepsInRange(string.Empty);
                    }

                    if (nearest != null && nearest.IsAlive()) {
                        lockedTargetShortRange = nearest;
                        InitShortRangeAttack();
                    }
                    else if (!whileIntercepting) { // intercept part
                        // Guard-range lookup, used only outside interception, with the same
                        // id-or-empty rule.
                        if (lockedTargetShortRange != null) { // if last was alive and still in range
                            nearest = guardRangeObj.GetCreepInGuardRange(lockedTargetShortRange.GetCreepID());
                        }
                        else {
                            nearest = guardRangeObj.GetCreepInGuardRange(string.Empty);
                        }

                        if (nearest != null) {
                            if (nearest.IsAlive()) {
                                if (Vector3.Distance(trans.position, nearest.GetCenter()) - nearest.CreepColliderAdjustment <= shortRangeAttackDistance) {
                                    lockedTargetShortRange = nearest;
                                    InitShortRangeAttack();
                                }
                                else if (!meleeChallangeAccepted) {
                                    InterceptCreepForRangeAttack(nearest);
                                }
                            }
                        }
                        else {
                            // No creep in the guard range either, so the short-range lock is
                            // dropped and Idle may call CheckToMoveToCenter.
                            lockedTargetShortRange = null;
                        }
                    }
                }
            }
        }
    }

    // in the case of THRAXIS ShortRange Attack is just one type
    // there are three types for  LongRange Attack

    //short range attack
    void ResetShortRangeAttackTimes(int finishedAttack){
        // Only attack 1 exists for short range, so any other value changes nothing.
        switch(finishedAttack) {
            case 1:
                nextShortRangeAttackAvailableTime1 = Time.time + shortRangeAttackReloadTime1;
            break;
        }
    }

    /// <summary>
    /// Besides the time check, this copies attack 1's damage into the inherited
    /// shortRangeDamageAmount and sets the type id, which InitShortRangeAttack and the weapon
    /// output need.
    /// </summary>
    bool CheckRangeAttackTimeAvailabilityForShortRange() {
        if (shortRangeAttack_1_Available) {
            if (nextShortRangeAttackAvailableTime1 < Time.time) {
                shortRangeAttackTypeID = 1;
                shortRangeDamageAmount = shortRangeDamageAmount1;
                return true;
            }
        }
        return false;
    }

    void InitShortRangeAttack() {
        // The ShortRange state blocks FixedUpdate's branches until AnimationCompleted gets the end
        // event; AnimState 2 starts the attack animation.
        currentAction = RigCurrentAction.ShortRange;
        LookAtLockedTarget(lockedTargetShortRange);
        if (shortRangeAttackTypeID == 1) {
            anim.SetInteger("AnimState", 2);
            anim.speed = otherAnimationsSpeed;
        }
    }

    void CreateWeaponOutputForShortRangeAttack() {
        // Skipped if the target died or was cleared between the animation start and this launch
        // event.
        if (lockedTargetShortRange != null && lockedTargetShortRange.IsAlive()) {
            if (shortRangeAttackTypeID == 1) {
                Vector3 mainOutputPosCenter = Vector3.zero;
                Vector3 mainOutputPosCenter2 = Vector3.zero;
                Vector3 mainOutputPosCenter3 = Vector3.zero;
                Vector3 mainOutputPosCenter4 = Vector3.zero;
                Quaternion rot = Quaternion.identity;

                // Facing comes from the last SelectWalkAnimation (signed X and Y). |X| at least
                // 0.8 is horizontal (W_1, W_2), 0.2 up to 0.8 is diagonal (F_1 to F_4 below, B_1
                // and B_2 above), anything else is vertical (S_1, S_2). Example X 0.5, Y -0.7
                // gives rotation 333 and four flashes at F_1 to F_4.
                if (currentMoveDirectionY < 0) {
                    //down
                    if (currentMoveDirectionX >= 0.8f) {
                        rot = Quaternion.Euler(0, 0, 0); // West
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, W_1.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, W_2.position, rot);
                    }
                    else if (currentMoveDirectionX <= -0.8f) {
                        rot = Quaternion.Euler(0, 0, 180); // East
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, W_1.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, W_2.position, rot);
                    }
                    else if (currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f) {
                        rot = Quaternion.Euler(0, 0, 333); // SW
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, F_1.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, F_2.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, F_3.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, F_4.position, rot);
                    }
                    else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f) {
                        rot = Quaternion.Euler(0, 0, 210); // SE
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, F_1.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, F_2.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, F_3.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, F_4.position, rot);
                    }
                    else {
                        rot = Quaternion.Euler(0, 0, -90); // South
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, S_1.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, S_2.position, rot);
                    }
                }
                else {
                    //up
                    if (currentMoveDirectionX >= 0.8f) {
                        rot = Quaternion.Euler(0, 0, 0); // West
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, W_1.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, W_2.position, rot);
                    }
                    else if (currentMoveDirectionX <= -0.8f) {
                        rot = Quaternion.Euler(0, 0, 180); // East
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, W_1.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, W_2.position, rot);
                    }
                    else if (currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f) {
                        rot = Quaternion.Euler(0, 0, 27); // NW
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, B_1.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, B_2.position, rot);
                    }
                    else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f) {
                        rot = Quaternion.Euler(0, 0, 150); // NE
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, B_1.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, B_2.position, rot);
                    }
                    else {
                        rot = Quaternion.Euler(0, 0, 90); // North
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, S_1.position, rot);
                        ObjectPoolManager.CreatePooled(shortRangeMuzzleFlashPrefab, S_2.position, rot);
                    }
                }

                // Five hit effects, each placed at its own PointWithinCollider call on the target.
                ObjectPoolManager.CreatePooled(shortRangeHitEffectPrefab, lockedTargetShortRange.PointWithinCollider(), Quaternion.identity);
                ObjectPoolManager.CreatePooled(shortRangeHitEffectPrefab, lockedTargetShortRange.PointWithinCollider(), Quaternion.identity);
                ObjectPoolManager.CreatePooled(shortRangeHitEffectPrefab, lockedTargetShortRange.PointWithinCollider(), Quaternion.identity);
                ObjectPoolManager.CreatePooled(shortRangeHitEffectPrefab, lockedTargetShortRange.PointWithinCollider(), Quaternion.identity);
                ObjectPoolManager.CreatePooled(shortRangeHitEffectPrefab, lockedTargetShortRange.PointWithinCollider(), Quaternion.identity);

                AudioManager.current.AU_ThraxisCannon();
                // Damage dealt is shortRangeDamageAmount * 5, e.g. 10 becomes 50. Experience uses
                // that amount times the critical factor from GameManager2D, so a factor of 2
                // reports 100 while the creep takes 50.
                GiveExperienceToCOWhenAttacking(teamId, lockedTargetShortRange.KilledKaAmount, lockedTargetShortRange.LivesTaken, shortRangeDamageAmount * 5 * GameManager2D.current.DamageFactorForARigCriticalAttack(lockedTargetShortRange.PointWithinCollider(), criticalAttackDamageFactor, criticalAttackProbability, teamId));
                lockedTargetShortRange.TakeDamage("Thraxis|" + towerID, shortRangeDamageAmount * 5, GameManager2D.UsedWeapon.ShortRange);
            }
        }
    }

    //long range attack - electricBeam 
    void ShowFlashes() {
        // Beam origin matches the curling rocket's: XF when facing down, else XB. The beam is tied
        // to the target's object and the origin transform.
        Transform pos = null;
        if (currentMoveDirectionY < 0) {
            pos = XF_2_1;
        }
        else {
            pos = XB_2_1;
        }

        GameObject obj = ObjectPoolManager.CreatePooled(electricBeamPrefab, pos.position, Quaternion.identity);
        electricShockObj = obj.GetComponent<ElectricShockHumanRootMoving>();
        electricShockObj.Init(lockedTargetLongRange.gameObject, pos);

        AudioManager.current.AU_ThraxisLaser();
    }

    void RemoveFlashes() {
        // Ends the stored beam through its ElectricShock component and drops the reference. Calls
        // with no beam do nothing.
        if (electricShockObj != null) {
            electricShockObj.GetComponent<ElectricShock>().Remove();
            electricShockObj = null;
        }
    }

    /// <summary>
    /// Using a heavier attack also reloads the lighter ones. At Time.time 10 with reloads 3, 6 and
    /// 5, attack 3 sets ready times 13, 16 and 15, attack 2 sets only 13 and 16, and attack 1 sets
    /// only 13.
    /// </summary>
    void ResetLongRangeAttackTimes(int finishedAttack) {
        switch (finishedAttack) {
            case 3:
                nextLongRangeAttackAvailableTime3 = Time.time + longRangeAttackReloadTime3;
                nextLongRangeAttackAvailableTime2 = Time.time + longRangeAttackReloadTime2;
                nextLongRangeAttackAvailableTime1 = Time.time + longRangeAttackReloadTime1;
                break;
            case 2:
                nextLongRangeAttackAvailableTime2 = Time.time + longRangeAttackReloadTime2;
                nextLongRangeAttackAvailableTime1 = Time.time + longRangeAttackReloadTime1;
                break;
            case 1:
                nextLongRangeAttackAvailableTime1 = Time.time + longRangeAttackReloadTime1;
                break;
        }
    }

    /// <summary>
    /// Picks the highest ready attack, 3 before 2 before 1, and copies its damage (and AoE for 1
    /// and 2) into the inherited fields read by the output. Attack 3 leaves longRangeAreaOfEffect
    /// as last set.
    /// </summary>
    bool CheckRangeAttackTimeAvailabilityForLongRange() {
        if (longRangeAttack_3_Avaliable) {
            if (nextLongRangeAttackAvailableTime3 < Time.time) {
                longRangeAttackTypeID = 3;
                longRangeDamageAmount = longRangeDamageAmount3;
                return true;
            }
        }
        if (longRangeAttack_2_Avaliable) {
            if (nextLongRangeAttackAvailableTime2 < Time.time) {
                longRangeAttackTypeID = 2;
                longRangeDamageAmount = longRangeDamageAmount2;
                longRangeAreaOfEffect = longRangeAreaOfEffect2;
                return true;
            }
        }
        if (longRangeAttack_1_Avaliable) {
            if (nextLongRangeAttackAvailableTime1 < Time.time) {
                longRangeAttackTypeID = 1;
                longRangeDamageAmount = longRangeDamageAmount1;
                longRangeAreaOfEffect = longRangeAreaOfEffect1;
                return true;
            }
        }
        return false;
    }

    void ProcessCreepForLongRangeAttack(CreepAI2DBase creep) {
        // A null or dead creep clears the lock instead of starting an attack.
        if (creep != null && creep.IsAlive()) {
            lockedTargetLongRange = creep;
            InitLongRangeAttack();
        }
        else {
            lockedTargetLongRange = null;
        }
    }

    void InitLongRangeAttack() {
        currentAction = RigCurrentAction.LongRange;
        LookAtLockedTarget(lockedTargetLongRange);
        // Attack 1 shares animation 2 with the short-range attack; attacks 2 and 3 both use
        // animation 3.
        if (longRangeAttackTypeID == 1) {
            anim.SetInteger("AnimState", 2);
            anim.speed = otherAnimationsSpeed;
        }
        else if (longRangeAttackTypeID == 2) {
            anim.SetInteger("AnimState", 3);
            anim.speed = otherAnimationsSpeed;
        }
        else if (longRangeAttackTypeID == 3) {
            anim.SetInteger("AnimState", 3);
            anim.speed = otherAnimationsSpeed;
        }
    }

    // output for 2 rockets launched
    void CreateWeaponOutPutForLongRangeAttack() {
        // A target that died before the launch event gets no output and no experience.
        if (lockedTargetLongRange != null && lockedTargetLongRange.IsAlive()) {
            // Two rockets launch from two muzzle points at one shared point in the target, and
            // each carries the full damage and AoE. Horizontal facing uses W_1 and W_3 here, not
            // W_2.
            if (longRangeAttackTypeID == 1) {   // rocket
                Vector3 mainOutputPosCenter = Vector3.zero;
                Vector3 mainOutputPosCenter2 = Vector3.zero;
                Quaternion rot = Quaternion.identity;

                if (currentMoveDirectionY < 0) {
                    //down
                    if (currentMoveDirectionX >= 0.8f) {
                        rot = Quaternion.Euler(0, 0, 0); // West
                        mainOutputPosCenter = W_1.position;
                        mainOutputPosCenter2 = W_3.position;
                    }
                    else if (currentMoveDirectionX <= -0.8f) {
                        rot = Quaternion.Euler(0, 0, 180); // East
                        mainOutputPosCenter = W_1.position;
                        mainOutputPosCenter2 = W_3.position;
                    }
                    else if (currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f) {
                        rot = Quaternion.Euler(0, 0, 333); // SW
                        mainOutputPosCenter = F_1.position;
                        mainOutputPosCenter2 = F_3.position;
                    }
                    else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f) {
                        rot = Quaternion.Euler(0, 0, 210); // SE
                        mainOutputPosCenter = F_1.position;
                        mainOutputPosCenter2 = F_3.position;
                    }
                    else {
                        rot = Quaternion.Euler(0, 0, -90); // South
                        mainOutputPosCenter = S_1.position;
                        mainOutputPosCenter2 = S_2.position;
                    }
                }
                else {
                    //up
                    if (currentMoveDirectionX >= 0.8f) {
                        rot = Quaternion.Euler(0, 0, 0); // West
                        mainOutputPosCenter = W_1.position;
                        mainOutputPosCenter2 = W_3.position;
                    }
                    else if (currentMoveDirectionX <= -0.8f) {
                        rot = Quaternion.Euler(0, 0, 180); // East
                        mainOutputPosCenter = W_1.position;
                        mainOutputPosCenter2 = W_3.position;
                    }
                    else if (currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f) {
                        rot = Quaternion.Euler(0, 0, 27); // NW
                        mainOutputPosCenter = B_1.position;
                        mainOutputPosCenter2 = B_2.position;
                    }
                    else if (currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f) {
                        rot = Quaternion.Euler(0, 0, 150); // NE
                        mainOutputPosCenter = B_1.position;
                        mainOutputPosCenter2 = B_2.position;
                    }
                    else {
                        rot = Quaternion.Euler(0, 0, 90); // North
                        mainOutputPosCenter = S_1.position;
                        mainOutputPosCenter2 = S_2.position;
                    }
                }
                // give Experince
                GiveExperienceToCOWhenAttacking(teamId, lockedTargetLongRange.KilledKaAmount, lockedTargetLongRange.LivesTaken, longRangeDamageAmount);

                Vector3 shootPoint = lockedTargetLongRange.PointWithinCollider();
                TowerWeaponBase outPut = ObjectPoolManager.CreatePooled(rocketAttackPrefab, mainOutputPosCenter, Quaternion.identity).GetComponent<TowerWeaponBase>();
                outPut.Init(shootPoint, longRangeDamageAmount, longRangeAreaOfEffect, "Thraxis|" + towerID);
                outPut = ObjectPoolManager.CreatePooled(rocketAttackPrefab, mainOutputPosCenter2, Quaternion.identity).GetComponent<TowerWeaponBase>();
                outPut.Init(shootPoint, longRangeDamageAmount, longRangeAreaOfEffect, "Thraxis|" + towerID);
                AudioManager.current.AU_ThraxisRocket();
            }
            else if (longRangeAttackTypeID == 2) {
                // One curling rocket from XF or XB, given the target itself plus damage, AoE and
                // attack 2's duration.
                Transform pos = null;
                if (currentMoveDirectionY < 0) {
                    pos = XF_2_1;
                }
                else {
                    pos = XB_2_1;
                }

                // give Experince
                GiveExperienceToCOWhenAttacking(teamId, lockedTargetLongRange.KilledKaAmount, lockedTargetLongRange.LivesTaken, longRangeDamageAmount);

                CurlingRocketFromRigs outPut = ObjectPoolManager.CreatePooled(curlingRocketAttackPrefab, pos.position, Quaternion.identity).GetComponent<CurlingRocketFromRigs>();
                outPut.Init(lockedTargetLongRange, longRangeDamageAmount, longRangeAreaOfEffect, longRangeDamageDuration2, "Thraxis|" + towerID);
                AudioManager.current.AU_ThraxisCurlyRocket();
            }
            else if (longRangeAttackTypeID == 3) {
                // The beam is visual; damage goes straight to the target. The beam stays until the
                // end event removes it.
                ShowFlashes();

                // give Experince
                GiveExperienceToCOWhenAttacking(teamId, lockedTargetLongRange.KilledKaAmount, lockedTargetLongRange.LivesTaken, longRangeDamageAmount);

                lockedTargetLongRange.TakeDamage("Thraxis|" + towerID, longRangeDamageAmount, GameManager2D.UsedWeapon.LongRange);
            }
        }
    }

    public override Vector3 GetPointInsideTower() {
        // Under the morbius-theft effect, attackers aim at the child effect's point. Otherwise a
        // random point in the box collider around the center is used: size (2,3) gives X offsets
        // in [-1,1] and Y in [-1.5,1.5].
        if (takeNoDamageMorbiusTheftFieldEffect) {
            return gameObject.GetComponentInChildren<COMorbiusTheftEffect>().GetAttackPoint();
        }

        Vector2 towerBoxColliderSize = GetTowerBoxColliderSize();

        float halfWidth = towerBoxColliderSize.x / 2;
        float halfHeight = towerBoxColliderSize.y / 2;
        return (GetCenter() + new Vector3(Random.Range(-halfWidth, halfWidth), Random.Range(-halfHeight, halfHeight), 0));
    }

    void InterceptCreepForRangeAttack(CreepAI2DBase creep) {
        Vector3 nearestPoint = Vector3.zero;
        // The path goes to the graph node nearest the creep. It starts only when the creep, less
        // its collider adjustment, is within holdingPositionRange of the guard-range center;
        // otherwise the state stays unchanged.
        NNInfo asd = AstarPath.active.GetNearest(creep.GetTransform().position, NNConstraint.Default);
        if (asd.node != null) { // should not remain null
            nearestPoint = (Vector3)asd.node.position;
        }
        if (Vector3.Distance(guardRangeObj.gameObject.transform.position, creep.GetTransform().position) - creep.CreepColliderAdjustment < holdingPositionRange) {
            interceptMovementHappend = false;
            currentAction = RigCurrentAction.Intercepting;
            anim.SetInteger("AnimState", 1);
            anim.speed = walkingAnimationSpeed;

            seeker.StartPath(trans.position, nearestPoint);
        }
    }

    void ReachedIntercptionPoint() {
        // Arrival returns to Idle (AnimState 0) without moving the guard range, so the rig keeps
        // guarding its old center.
        interceptMovementHappend = true;
        currentAction = RigCurrentAction.Idle;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = otherAnimationsSpeed;
    }



    /// <summary>
    /// Detaches the guard range, which was parented to the rig during the move. It is re-anchored
    /// at the arrival point unless a teleport return set the flag, and the flag is then cleared for
    /// the next move.
    /// </summary>
    void MoveToLocationDone() {
        interceptMovementHappend = true;
        RemoveGuardRangeGroundEffect();
        canAttackTower = true;
        unitCanBeTeleported = true;
        guardRangeObj.gameObject.transform.parent = null;
        if (!dontAdjustGuardRangeAfterMovingBack)
        {
            guardRangeObj.transform.position = trans.position;
            holdingPosition = trans.position; // this is important in the case of a unit with no rangeMove[],  holding position range, attack range and Not melee locking
        }
        dontAdjustGuardRangeAfterMovingBack = false;
        currentAction = RigCurrentAction.Idle;
        anim.speed = otherAnimationsSpeed;
        anim.SetInteger("AnimState", (int)currentAction);
        AudioManager.current.AU_ThraxisMove(false, this);
    }

    public override void MoveToLocationByUserInput(Vector3 location, bool showGuardRange) {
        // While waiting for a teleport, user moves are dropped. Clearing the flag lets a normal
        // move carry and re-anchor the guard range.
        if (inTeleportedState) {
            // if this thing teleported do not honor movement conrol
            return;
        }
        dontAdjustGuardRangeAfterMovingBack = false;
        MoveToLocation(location, showGuardRange);
    }

    /// <summary>
    /// Moves at once only when the animator is idle or walking and no attack is in progress.
    /// Otherwise the move is queued; a later request overwrites an earlier one, and teleporting and
    /// tower attacks stay blocked until the Idle branch replays it.
    /// </summary>
    public override void MoveToLocation(Vector3 location, bool showGuardRange) {
        var state = anim.GetCurrentAnimatorStateInfo(0);
        if (( state.IsTag("tag_Idle")) || (state.IsTag("tag_Walk"))) {
            // when a move request comes in during a attack 
            // save the request untill it complete the animation sequence
            if (currentAction != RigCurrentAction.ShortRange && currentAction != RigCurrentAction.LongRange) {
                moveToLocationRequested = false;
                ActualMoveToLocation(location, showGuardRange);
            }
            else {
                unitCanBeTeleported = false;
                canAttackTower = false;
                moveToLocationRequested = true;
                moveToLocationRequestedPosition = location;
                moveToLocationRequestedShowGuardRange = showGuardRange;
            }
        }
        else {
            unitCanBeTeleported = false;
            canAttackTower = false;
            moveToLocationRequested = true;
            moveToLocationRequestedPosition = location;
            moveToLocationRequestedShowGuardRange = showGuardRange;
        }
    }

    /// <summary>
    /// Melee challenges are dropped first because the rig leaves its slots. Parenting the guard
    /// range to the rig makes it travel along during the move.
    /// </summary>
    void ActualMoveToLocation(Vector3 location, bool showGuardRange) {
        interceptMovementHappend = false;
        locationToRigMoving = location;
        if (showGuardRange) {
            ShowGuardRangeGroundEffectForMoving();
        }
        RejectAllMeleeChallengesAndIssuesForMovingOrDying();
        currentAction = RigCurrentAction.MovingToLocation;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = walkingAnimationSpeed;
        unitCanBeTeleported = false;
        canAttackTower = false;

        if (!dontAdjustGuardRangeAfterMovingBack)
        {
            guardRangeObj.gameObject.transform.parent = trans;
            guardRangeObj.gameObject.transform.localPosition = Vector3.zero;
        }
        seeker.StartPath(trans.position, location);

        AudioManager.current.AU_ThraxisMove(true, this);
    }

    public override bool IsMovingToLocation() {
        return (currentAction == RigCurrentAction.MovingToLocation);
    }

    /// <summary>
    /// Turns the sprite and animation toward the target, which also sets the facing that muzzle
    /// selection reads later.
    /// </summary>
    void LookAtLockedTarget(CreepAI2DBase target) {
        // find angle then flip and fire up correct bullets
        Vector3 dir = (target.GetTransform().position - trans.position).normalized;

        Flip(dir);
        SelectWalkAnimation(dir);
    }

    /// <summary>
    /// The signed X is stored for muzzle selection, but the animator gets |X|. Y of exactly 0
    /// becomes 0.001, as the existing comment notes, and |X| of exactly 0.2 or 0.8 is moved to 0.21
    /// or 0.81.
    /// </summary>
    protected override void SelectWalkAnimation(Vector3 direction) {
        // this is different from TurobTruck
        currentMoveDirectionY = direction.y;
        currentMoveDirectionX = direction.x;
        float currentMoveDirectionAbsX = Mathf.Abs(currentMoveDirectionX);
        if (currentMoveDirectionY == 0) { // when its not 0 the anims does not get activated 
            currentMoveDirectionY = 0.001f;
        }

        if (currentMoveDirectionAbsX == 0.2f) {
            currentMoveDirectionAbsX = 0.21f;
        }

        if (currentMoveDirectionAbsX == 0.8f) {
            currentMoveDirectionAbsX = 0.81f;
        }
        anim.SetFloat("MoveDirectionY", currentMoveDirectionY);
        anim.SetFloat("MoveDirectionX", currentMoveDirectionAbsX);
    }

    void GoBackToIdleAfterAttack() {
        if (attackingEvasiveCreep) {
            attackingEvasiveCreep = false;
        }
        // Resetting the timer makes the next selection wait 0.2 s after the attack ends.
        nextActionSelectTime = Time.time + actionSelectInterval;
        currentAction = RigCurrentAction.Idle;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = otherAnimationsSpeed;
        
    }

    /// <summary>
    /// Animation events drive attacks. For short range the launch event fires and the idle event
    /// reloads and returns to Idle. For long range either launch event fires, and the idle or
    /// reload event reloads by type (also ending the beam for type 3) and returns to Idle. A dead
    /// rig is moved to Dead unless cleanup already ran.
    /// </summary>
    public override void AnimationCompleted(int animID) {
        if (isAlive) {
            if (currentAction == RigCurrentAction.ShortRange) {
                if (animID == (int)TowerWeaponBase.AttackType.LaynchPhase_ByAnimation) {
                    CreateWeaponOutputForShortRangeAttack();
                }
                else if (animID == (int)TowerWeaponBase.AttackType.Idle) {
                    ResetShortRangeAttackTimes(1);
                    GoBackToIdleAfterAttack();
                }
            }
            else if (currentAction == RigCurrentAction.LongRange) {
                if (animID == (int)TowerWeaponBase.AttackType.LaynchPhase_ByAnimation_2 || 
                    animID == (int)TowerWeaponBase.AttackType.LaynchPhase_ByAnimation) { // case for EBM
                    CreateWeaponOutPutForLongRangeAttack();
                }
                else if(animID == (int)TowerWeaponBase.AttackType.Idle || 
                        animID == (int)TowerWeaponBase.AttackType.Reload) {
                    if (longRangeAttackTypeID == 1) {
                        ResetLongRangeAttackTimes(1);
                    }
                    else if (longRangeAttackTypeID == 2) {
                        ResetLongRangeAttackTimes(2);
                    }
                    else if (longRangeAttackTypeID == 3) { // case for EBM becuse all of  this should be animation driven
                        ResetLongRangeAttackTimes(3);
                        RemoveFlashes();
                    }
                    GoBackToIdleAfterAttack();
                }
            }
        }
        else if (currentAction != RigCurrentAction.DeadStateProcessed) { // dont move to dead state for a second because actRange gets null ref because of last frame creep dying and it try to get value
            currentAction = RigCurrentAction.Dead;
        }
    }

    //melee functions 

    void CleanMeleeAttackPoints() {
        // Both lists are cleared together so their indexes stay matched.
        meleeAttackPositionSlots.Clear();
        meleeAttackingCreepsSlots.Clear();
    }

    /// <summary>
    /// Makes one free slot per graph neighbour of the node nearest the rig: six neighbours give six
    /// positions, each with an empty id. With no node there are no slots, and every challenge is
    /// refused.
    /// </summary>
    void SetupMeleeAttackPoints() {
        NNInfo nearestNode = AstarPath.active.GetNearest(gameObject.transform.position);
        List<Node> neigList = new List<Node>();
        CleanMeleeAttackPoints();
        if (nearestNode.node != null) {
            Node n = nearestNode.node ;
                n.GetConnections(neigList.Add);
                for (int j = 0; j < neigList.Count; j++)
                {
                    meleeAttackPositionSlots.Add((Vector3) neigList[j].position);
                    meleeAttackingCreepsSlots.Add(string.Empty);
                }
        }
    }

    /// <summary>
    /// Collects the free indexes, picks one at random, writes the creep id into it and returns its
    /// position through foundPos. Example ids ["", "c7", ""]: index 0 or 2 is taken.
    /// </summary>
    bool GetAvailableMeleeAttackPosition(ref Vector3 foundPos, string creepID) {
        List<int> avalSlots = new List<int>();
        for (int i = 0 ; i < meleeAttackingCreepsSlots.Count; i++) {
            if (meleeAttackingCreepsSlots[i].Length == 0) {
                avalSlots.Add(i);
            }
        }
        if (avalSlots.Count > 0) {
            int rand = Random.Range(0, avalSlots.Count);
            foundPos = meleeAttackPositionSlots[avalSlots[rand]];
            meleeAttackingCreepsSlots[avalSlots[rand]] = creepID;
            return true;
        }
        return false;
    }

    // melee functions
    public override bool MeleeChallengeReceived(string creepID, CreepAI2DBase creep, ref Vector3 attackPosition) {
        // Refused while intercepting or calculating a path. Slots are rebuilt only when no
        // challenge is held, so occupied slots survive new challenges. A creep that challenges
        // twice takes a second slot and is listed twice.
        if (currentAction == RigCurrentAction.Intercepting || currentAction == RigCurrentAction.CalculatingPathToMove) {
            return false;
        }
        if (!meleeChallangeAccepted) {
            // setup neighbouring granph positions ex = if hexagonal graph setup 6 attack positions around it
            // setup array og strings to hold creep ids = to represent a structure where a string other than empty means that position is occupide and a creep is represented by creepID
            SetupMeleeAttackPoints();
        }


        if (GetAvailableMeleeAttackPosition(ref attackPosition, creepID)) {
            meleeChallangesReceived.Add(creepID);
            meleeChallangeAccepted = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Drops the short target and the beam, tells each listed creep that is still alive to
    /// withdraw, then clears the list, the accepted flag and every slot.
    /// </summary>
    protected override void RejectAllMeleeChallengesAndIssuesForMovingOrDying() {
        // when terrorized, moving, 
        lockedTargetShortRange = null;
        RemoveFlashes();

        // tell all creeps that challange is not accepted
        if (meleeChallangesReceived.Count > 0) {
            for (int i = 0; i < meleeChallangesReceived.Count; i++) {
                CreepAI2DBase creep = GameManager2D.current.GetCreepByID(meleeChallangesReceived[i]);
                if (creep != null && creep.IsAlive()) {
                    creep.MeleeChallengerWithdrawChallenge(towerID);
                }
            }
        }
        meleeChallangesReceived.Clear();
        meleeChallangeAccepted = false;
        CleanMeleeAttackPoints();
    }

    public override void MeleeChallengerWithdrawChallenge(string creepID) {
        // Removes one listing of the creep; the accepted flag clears only when none are left.
        if (meleeChallangesReceived.Contains(creepID)) {
            meleeChallangesReceived.Remove(creepID);

            if (meleeChallangesReceived.Count == 0) {
                meleeChallangeAccepted = false;
            }
        }

        // Frees the first slot holding this id.
        if (meleeAttackingCreepsSlots.Contains(creepID)) {
            meleeAttackingCreepsSlots[meleeAttackingCreepsSlots.IndexOf(creepID)] = string.Empty; // this creep is attacking held positon not moving to locationPart
        }
    }

    public override bool CanBeTeleported() {
        // if this is true, unit should TELE and the tragetId in the serverAckForSubBoss03Telep shld be this
        return (unitCanBeTeleported && !moveToLocationRequested && !inTeleportedState);
    }

    public override void SubBoss03TeleportInitProcess()
    {
        // Sets the teleport flag first, so MoveToLocationByUserInput ignores commands until
        // SubBoss03Teleport clears it.
        inTeleportedState = true;
        RejectAllMeleeChallengesAndIssuesForMovingOrDying();
    }

    /// <summary>
    /// Jumps to the teleport position and walks back toward the guard-range center. The flag keeps
    /// MoveToLocationDone from moving the guard range to the arrival point.
    /// </summary>
    public override void SubBoss03Teleport(Vector3 teleportPosition)
    {
        RejectAllMeleeChallengesAndIssuesForMovingOrDying();
        currentAction = RigCurrentAction.MovingToLocation;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = walkingAnimationSpeed;
        unitCanBeTeleported = false;
        canAttackTower = false;
        dontAdjustGuardRangeAfterMovingBack = true;// dont take meleeSlot. instead create new MeleeSlot. keep this rig concentrate on its pos
        inTeleportedState = false;

        trans.position = teleportPosition;
        seeker.StartPath(trans.position, guardRangeObj.transform.position);

    }

    public override void DropInCreepEnterScene(CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement)
    {
        // Long range sees every new creep; the short range and guard range get only ground creeps.
        rigLongAttackRange.DropInCreepEnterScene(newCreep);
        if (creepMovement == GameManager2D.UnitMovementType.Ground) {
            rigShortAttackRange.DropInCreepEnterScene(newCreep);
            guardRangeObj.DropInCreepEnterScene(newCreep);
        }
    }

    /// <summary>
    /// Only short attack 1's reload shrinks: base 2 with 0.25 gives 1.5. Animation speed rises by
    /// the percentage, and moving speed by its base times the percentage. A walking animator keeps
    /// its speed here.
    /// </summary>
    public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {
        sheharaZaneEffectApplied = true;
        shortRangeAttackReloadTime1 -= shortRangeAttackReloadTime1Base * rateOfFireIncreasePct;
        otherAnimationsSpeed += 1 * animationSpeedIncreasePct;
        if (!anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")) { // stop walking gets continued after an attack
            anim.speed = otherAnimationsSpeed;
        }
        movingSpeed += movingSpeedBase * movingSpeedIncreasePct;
    }

    /// <summary>
    /// Reload goes back to its base and animation speed is set to 1 rather than reduced; moving
    /// speed drops by the amount the add step gave it.
    /// </summary>
    public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {
        sheharaZaneEffectApplied = false;
        shortRangeAttackReloadTime1 = shortRangeAttackReloadTime1Base;
        otherAnimationsSpeed = 1;
        if (!anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")) { // stop walking gets continued after an attack
            anim.speed = otherAnimationsSpeed;
        }
        movingSpeed -= movingSpeedBase * movingSpeedIncreasePct;
    }

    protected override string Get_Rig_Name() {
        return "THRAXIS";
    }


    /// <summary>
    /// References and slot lists are released before the base cleanup.
    /// </summary>
    public override void OnDestroy()
    {
        rigShortAttackRange = null;
        rigLongAttackRange = null;
        lockedTargetShortRange = null;
        lockedTargetLongRange = null;
        rigEffectApplicatorPrefab = null;
        rigEffectApplicatorObject = null;
        shortRangeMuzzleFlashPrefab = null;
        shortRangeHitEffectPrefab = null;
        N_1 = null;
        N_2 = null;
        B_1 = null;
        B_2 = null;
        W_1 = null;
        W_2 = null;
        W_3 = null;
        F_1 = null;
        F_2 = null;
        F_3 = null;
        F_4 = null;
        S_1 = null;
        S_2 = null;
        XB_2_1 = null;
        XF_2_1 = null;
        electricBeamPrefab = null;
        electricShockObj = null;
        rocketAttackPrefab = null;
        curlingRocketAttackPrefab = null;

        meleeAttackPositionSlots.Clear();
        meleeAttackPositionSlots = null;
        meleeAttackingCreepsSlots.Clear();
        meleeAttackingCreepsSlots = null;
        base.OnDestroy();
    }

}
