/*
 * Runs one ground unit as a per-tick state machine over RigCurrentAction. While Idle it
 * regenerates health, and at most every 0.2 s it either carries out a queued move order or picks
 * an attack, trying melee before its two-point cannon range attack. InitRig parses up to four
 * melee and two range attacks, each with a damage and a reload value, and the availability checks
 * pick the highest-numbered ready one. Animator events in AnimationCompleted apply damage and, on
 * an attack's last event, restart cooldowns and return to Idle. Melee pairing with creeps goes
 * through challenges, attack slots on path nodes and Seeker paths, and every move or teleport
 * first withdraws all of them.
 */
using System;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;
using System.Globalization;

public class RigRei2D : RigBase2D
{
  /// <summary>
  /// The state is read by FixedUpdate, AnimationCompleted and the move and teleport methods. Dead
  /// is a marker: on the next tick FixedUpdate runs death cleanup once and moves on to
  /// DeadStateProcessed, so the cleanup is not repeated.
  /// </summary>
  public enum RigCurrentAction
  {
    Idle = 0,
    MovingToLocation = 1,
    LongRange = 2,
    Melee = 3,
    Reloading = 4,
    Intercepting = 5,
    MeleeWating = 6,
    CalculatingPathToMove = 7,
    Dead = 8,
    DeadStateProcessed = 9,
    Teleported = 10,
  }

	public RigRei2D.RigCurrentAction currentAction;
    public RigAttackRange rigRangeAttackArea;
    public RigAttackRange meleeAttackRange;
    /// <summary>
    /// Set when the melee target was taken straight from meleeAttackRange without a challenge.
    /// GoBackToIdleAfterAttack then drops lockedTargetMelee, so the next selection searches again
    /// instead of sticking to that creep.
    /// </summary>
    private bool attackingEvasiveCreep;
    /// <summary>
    /// Time.time after which the Idle branch may select again. Each selection pushes it
    /// actionSelectInterval ahead, and so does every return to Idle after an attack.
    /// </summary>
    private float nextActionSelectTime;
    /// <summary>
    /// The range target kept between shots. It is cleared when the range area returns nothing or
    /// the creep is found dead.
    /// </summary>
    private CreepAI2DBase lockedTargetRange;
    /// <summary>
    /// The current melee opponent. It is cleared on withdrawal, on the dead-opponent notice, when a
    /// move or teleport rejects all challenges, and after attacks on evasive creeps.
    /// </summary>
    private CreepAI2DBase lockedTargetMelee;
    public Transform backAttackPoint1;
    public Transform backAttackPoint2;
    public Transform frontAttackPoint1;
    public Transform frontAttackPoint2;
    /// <summary>
    /// IDs of creeps that reported starting a melee attack on this unit, with no duplicates.
    /// GetUnitToAttackForAttackStartedList picks one of them at random as a fallback target.
    /// </summary>
    private List<string> unitsThatAreMeleeAttackingMe;
    public GameObject reiRigEffectApplicatorPrefab;
    /// <summary>
    /// Time.time at which the applied field effect expires. CheckToRemoveRigEffectIcon compares
    /// against it only while rigFieldEffectApplied is true.
    /// </summary>
    private float fieldEffectRemoveTime;
    private bool rigFieldEffectApplied;
    /// <summary>
    /// Time.time at which each melee attack is ready again. An attack counts as ready only when its
    /// time is strictly below Time.time, and ResetMeleeAttackTimes moves these forward with
    /// cross-cooldowns.
    /// </summary>
    private float nextMeleeAttackAvailableTime1;
    private float nextMeleeAttackAvailableTime2;
    private float nextMeleeAttackAvailableTime3;
    private float nextMeleeAttackAvailableTime4;
    /// <summary>
    /// The four melee flags and two range flags are set only by ProcessOtherParameters, from how
    /// many '|' segments the attack strings have. A flag left false makes its attack unselectable,
    /// whatever its timer says.
    /// </summary>
    private bool meleeAttack_1_Avaliable;
    private float meleeDamageAmount1;
    private float meleeAttackReloadTime1;
    private bool meleeAttack_2_Avaliable;
    private float meleeDamageAmount2;
    private float meleeAttackReloadTime2;
    private bool meleeAttack_3_Avaliable;
    private float meleeDamageAmount3;
    private float meleeAttackReloadTime3;
    private bool meleeAttack_4_Avaliable;
    private float meleeDamageAmount4;
    private float meleeAttackReloadTime4;
    /// <summary>
    /// The unmodified reload values. The rate-of-fire effect subtracts fractions of these values
    /// and later restores the live reload times to them.
    /// </summary>
    private float meleeAttackReloadTime1Base;
    private float meleeAttackReloadTime2Base;
    private float meleeAttackReloadTime3Base;
    private float meleeAttackReloadTime4Base;
    /// <summary>
    /// Becomes true once the intercept walk ends. From then on the Intercepting branch of
    /// FixedUpdate calls ReachedMeleeFightPoint instead of moving.
    /// </summary>
    private bool reachedMeleeAttackPoint;
    private float nextRangeAttackAvailableTime1;
    private float nextRangeAttackAvailableTime2;
    private bool rangeAttack_1_Avaliable;
    private float rangeDamageAmount1;
    private float rangeAttackReloadTime1;
    private bool rangeAttack_2_Avaliable;
    private float rangeDamageAmount2;
    private float rangeAttackReloadTime2;
    private float rangeAttackReloadTime1Base;
    private float rangeAttackReloadTime2Base;
    public GameObject cannonMuzzleFlash1;
    public GameObject cannonMuzzleFlash2;
    public GameObject cannonHitEffect1;
    public GameObject cannonHitEffect2;
    public GameObject meleeHitEffect;
    public Transform meleePoint_1_1_B;
    public Transform meleePoint_1_1_F;
    public Transform meleePoint_2_1_B;
    public Transform meleePoint_2_2_B;
    public Transform meleePoint_2_3_B;
    public Transform meleePoint_2_1_F;
    public Transform meleePoint_2_2_F;
    public Transform meleePoint_2_3_F;
    public Transform meleePoint_3_1_B;
    public Transform meleePoint_3_1_F;
    public Transform meleePoint_4_1_B;
    public Transform meleePoint_4_1_F;
    /// <summary>
    /// A move order that could not start because the animator was mid-attack. FixedUpdate replays
    /// it through MoveToLocation once actionSelectInterval allows, and while it is pending
    /// CanBeTeleported returns false.
    /// </summary>
    private bool moveToLocationRequested;
    private Vector3 moveToLocationRequestedPosition = Vector3.zero;
    private bool moveToLocationRequestedShowGuardRange;
    /// <summary>
    /// Set when a teleport arrives mid-attack. TryToDoTheTeleport then applies teleportToLocation
    /// on a later tick, once the animator reaches an Idle or Walk state.
    /// </summary>
    private bool moveBackAfterTeleportations;
    /// <summary>
    /// Throttles target selection and queued-move retries to once per 0.2 s of game time, instead
    /// of once per physics tick.
    /// </summary>
    private float actionSelectInterval = 0.2f;
    /// <summary>
    /// The attack chosen by the latest availability check. AnimationCompleted and the damage code
    /// read it later, so it must not change between starting an attack and its final animation
    /// event.
    /// </summary>
    private int meleeAttackTypeID = 1;
    private int rangeAttackTypeID = 2;
    private List<int> attackHolder = new List<int>();
    private Dictionary<int, float> meleeDamageHolder = new Dictionary<int, float>();
    /// <summary>
    /// Parallel lists with one entry per slot: a position next to this unit, and the ID of the
    /// creep holding it. A zero-length ID marks a free slot.
    /// </summary>
    private List<Vector3> meleeAttackPositionSlots = new List<Vector3>();
    private List<string> meleeAttackingCreepsSlots = new List<string>();
    private Vector3 teleportToLocation = Vector3.zero;

    /// <summary>
    /// Shows the effect icon and always reports success.
    /// </summary>
    public override bool InformRigEffectActivated()
    {
        effectIconPoper.RigEffectActivate();
        return true;
    }

    public override void InformRigEffectDeactivated()
    {
        effectIconPoper.RigEffectEnd();
    }

    /// <summary>
    /// Spawns the effect prefab at the given location and starts its timer. Only the first comma
    /// field of effectParameters is used, as a duration in seconds. The same duration goes to the
    /// spawned RigReiGhostFieldEffect and sets fieldEffectRemoveTime; for example "6" at Time.time
    /// 40 gives a remove time of 46.
    /// </summary>
    public bool InformApplyRigEffect(Vector3 location)
    {
        char[] SplitItems = new char[1] { ',' };
        string[] StrArray = this.rigInfo.effectParameters.Split(SplitItems);
        RigReiGhostFieldEffect ghostFieldEffect = ((GameObject)Instantiate(this.reiRigEffectApplicatorPrefab, location, Quaternion.identity)).GetComponent<RigReiGhostFieldEffect>();
        // Parsing uses the invariant culture, so a value such as "2.5" reads the same on any
        // device locale. A non-numeric field makes float.Parse throw before anything is recorded.
        float timeAmount = float.Parse(StrArray[0], CultureInfo.InvariantCulture);
        ghostFieldEffect.InitGhost(timeAmount);
        this.fieldEffectRemoveTime = Time.time + timeAmount;
        this.rigFieldEffectApplied = true;
        this.effectIconPoper.RigEffectEnd();
        return true;
    }

    /// <summary>
    /// Runs every live tick and fires only once, on the first tick after expiry. It clears the flag
    /// before deactivating, so later ticks return at the flag test.
    /// </summary>
    private void CheckToRemoveRigEffectIcon()
    {
        if ((double)this.fieldEffectRemoveTime >= (double)Time.time || !this.rigFieldEffectApplied)
            return;
        this.rigFieldEffectApplied = false;
        this.InformRigEffectDeactivated();
    }

    /// <summary>
    /// The base setup runs first so that rigInfo is set before ProcessOtherParameters reads its
    /// attack strings.
    /// </summary>
    public override void InitRig(RigInfo rigInfo, COInfo coInfo, int teamId)
    {
        base.InitRig(rigInfo, coInfo, teamId);
        this.ProcessOtherParameters();
    }

    /// <summary>
    /// Raises both attack distances by the passive-skill percentage, then copies them into the live
    /// values. For example a base of 4 with 0.1 becomes 4.4. The base values are increased in
    /// place, so each call compounds on the previous result.
    /// </summary>
    protected override void ModifyRigValuesForCustomChanges()
    {
        this.longRangeAttackDistanceBase += this.longRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage();
        this.longRangeAttackDistance = this.longRangeAttackDistanceBase;
        this.shortRangeAttackDistanceBase += this.shortRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage();
        this.shortRangeAttackDistance = this.shortRangeAttackDistanceBase;
        // The range trigger object is scaled to the adjusted short range. This happens before
        // base.ModifyRigValuesForCustomChanges runs.
        this.rigAttackRange.transform.localScale = new Vector3(this.shortRangeAttackDistance, this.shortRangeAttackDistance, 1f);
        base.ModifyRigValuesForCustomChanges();
    }

    /// <summary>
    /// Parses attackParameters1 as '|'-separated "damage,reload" pairs for melee attacks 1 to 4,
    /// and attackParameters2 the same way for range attacks 1 and 2. For example "10,2|20,4"
    /// enables melee 1 (damage 10, reload 2 s) and melee 2 (damage 20, reload 4 s). Segments beyond
    /// the fourth or second are ignored. A segment with fewer than two comma fields throws
    /// IndexOutOfRangeException, and a non-numeric field throws FormatException.
    /// </summary>
    private void ProcessOtherParameters()
    {
        char[] SplitItems1 = new char[1] { '|' };
        char[] SplitItems2 = new char[1] { ',' };
        string[] strArray1 = this.rigInfo.attackParameters1.Split(SplitItems1);
        this.meleeAttack_1_Avaliable = false;
        this.meleeAttack_2_Avaliable = false;
        this.meleeAttack_3_Avaliable = false;
        this.meleeAttack_4_Avaliable = false;
        // The segment count enables attacks 1 to N in order. Split returns at least one element,
        // so attack 1 is always enabled, even for an empty string.
        if (strArray1.Length > 3)
        {
            this.meleeAttack_1_Avaliable = true;
            this.meleeAttack_2_Avaliable = true;
            this.meleeAttack_3_Avaliable = true;
            this.meleeAttack_4_Avaliable = true;
        }
        else if (strArray1.Length > 2)
        {
            this.meleeAttack_1_Avaliable = true;
            this.meleeAttack_2_Avaliable = true;
            this.meleeAttack_3_Avaliable = true;
        }
        else if (strArray1.Length > 1)
        {
            this.meleeAttack_1_Avaliable = true;
            this.meleeAttack_2_Avaliable = true;
        }
        else if (strArray1.Length == 1)
            this.meleeAttack_1_Avaliable = true;
        if (this.meleeAttack_1_Avaliable)
        {
            // The first field is the damage and the second the reload seconds. The reload is also
            // stored as the Base value for the rate-of-fire effect.
            string[] strArray2 = strArray1[0].Split(SplitItems2);
            this.meleeDamageAmount1 = float.Parse(strArray2[0], CultureInfo.InvariantCulture);
            this.meleeAttackReloadTime1 = float.Parse(strArray2[1], CultureInfo.InvariantCulture);
            this.meleeDamageHolder[1] = this.meleeDamageAmount1;
            this.meleeAttackReloadTime1Base = this.meleeAttackReloadTime1;
        }
        if (this.meleeAttack_2_Avaliable)
        {
            string[] strArray2 = strArray1[1].Split(SplitItems2);
            this.meleeDamageAmount2 = float.Parse(strArray2[0], CultureInfo.InvariantCulture);
            this.meleeAttackReloadTime2 = float.Parse(strArray2[1], CultureInfo.InvariantCulture);
            this.meleeDamageHolder[2] = this.meleeDamageAmount2;
            this.meleeAttackReloadTime2Base = this.meleeAttackReloadTime2;
        }
        if (this.meleeAttack_3_Avaliable)
        {
            string[] strArray2 = strArray1[2].Split(SplitItems2);
            this.meleeDamageAmount3 = float.Parse(strArray2[0], CultureInfo.InvariantCulture);
            this.meleeAttackReloadTime3 = float.Parse(strArray2[1], CultureInfo.InvariantCulture);
            this.meleeDamageHolder[3] = this.meleeDamageAmount3;
            this.meleeAttackReloadTime3Base = this.meleeAttackReloadTime3;
        }
        if (this.meleeAttack_4_Avaliable)
        {
            string[] strArray2 = strArray1[3].Split(SplitItems2);
            this.meleeDamageAmount4 = float.Parse(strArray2[0], CultureInfo.InvariantCulture);
            this.meleeAttackReloadTime4 = float.Parse(strArray2[1], CultureInfo.InvariantCulture);
            this.meleeDamageHolder[4] = this.meleeDamageAmount4;
            this.meleeAttackReloadTime4Base = this.meleeAttackReloadTime4;
        }
        // The range string is handled the same way. Two or more segments enable both range
        // attacks; otherwise only the first is enabled.
        string[] strArray3 = this.rigInfo.attackParameters2.Split(SplitItems1);
        this.rangeAttack_1_Avaliable = false;
        this.rangeAttack_2_Avaliable = false;
        if (strArray3.Length > 1)
        {
            this.rangeAttack_1_Avaliable = true;
            this.rangeAttack_2_Avaliable = true;
        }
        else if (strArray3.Length == 1)
            this.rangeAttack_1_Avaliable = true;
        if (this.rangeAttack_1_Avaliable)
        {
            string[] strArray2 = strArray3[0].Split(SplitItems2);
            this.rangeDamageAmount1 = float.Parse(strArray2[0], CultureInfo.InvariantCulture);
            this.rangeAttackReloadTime1 = float.Parse(strArray2[1], CultureInfo.InvariantCulture);
            this.rangeAttackReloadTime1Base = this.rangeAttackReloadTime1;
        }
        // The second range pair is parsed only when a second segment exists.
        if (!this.rangeAttack_2_Avaliable)
            return;
        string[] strArray4 = strArray3[1].Split(SplitItems2);
        this.rangeDamageAmount2 = float.Parse(strArray4[0], CultureInfo.InvariantCulture);
        this.rangeAttackReloadTime2 = float.Parse(strArray4[1], CultureInfo.InvariantCulture);
        this.rangeAttackReloadTime2Base = this.rangeAttackReloadTime2;
    }

    /// <summary>
    /// Creates the per-unit lists, sets the movement and animation speeds, and sets the melee reach
    /// of 1 before base.Start runs. It then builds the guard range and starts the cooldowns, so the
    /// unit does not attack the moment it spawns.
    /// </summary>
    protected override void Start()
    {
        this.meleeChallangesReceived = new List<string>();
        this.unitsThatAreMeleeAttackingMe = new List<string>();
        // Appends a random four-digit suffix, from 1000 to 9999, because Random.Range with ints
        // excludes the upper bound. Creeps and this class match challenges and slots against the
        // resulting ID.
        this.towerID = "Rei_" + this.towerID + "_" + (object) UnityEngine.Random.Range(1000, 10000);
        this.currentAction = RigRei2D.RigCurrentAction.Idle;
        this.initialWalkingAnimationSpeed = 1.5f;
        this.initialMovingSpeed = 1.6f;
        this.unitsMeleeAttackReach = 1f;
        base.Start();
        this.ToggleUnitSelectEffect(false);
        this.SetRangeAttackRange();
        this.SetGuardRangeRange();
        this.unitStarted = true;
        // Using case 3 puts melee 1, 3 and 4 on cooldown but leaves melee 2's time at its default.
        // Using case 2 for range puts both range attacks on cooldown.
        this.ResetMeleeAttackTimes(3);
        this.ResetRangeAttackTimes(2);
        this.RigHealthChanged();
    }

    /// <summary>
    /// Restarts the same cooldowns when play begins, so any waiting before the start does not count
    /// toward them.
    /// </summary>
    public override void GameHasStarted()
    {
        this.ResetMeleeAttackTimes(3);
        this.ResetRangeAttackTimes(2);
    }

    /// <summary>
    /// Each live tick updates the range display, the effect icon expiry and any deferred teleport,
    /// then runs one branch by currentAction. A dead unit goes through Dead, then one cleanup tick,
    /// then DeadStateProcessed.
    /// </summary>
    protected override void FixedUpdate()
    {
        if (this.isAlive)
        {
            this.CheckToDisplayAttackRange();
            this.CheckToRemoveRigEffectIcon();
            this.TryToDoTheTeleport();
            if (this.currentAction == RigRei2D.RigCurrentAction.MovingToLocation)
            {
                // Nothing moves until the Seeker path exists and the animator is in a Walk-tagged
                // state. Waypoints past the end also stop movement.
                if (this.path == null || this.currentWaypoint >= this.path.vectorPath.Count || !this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
                    return;
                Vector3 normalized = (this.nextMovePoint - this.trans.position).normalized;
                this.Flip(normalized);
                this.SelectWalkAnimation(normalized);
                // Steps at movingSpeed per second. For example 1.6 with a 0.02 s fixed step moves
                // 0.032 units per tick, and MoveTowards never passes the waypoint.
                this.trans.position = Vector3.MoveTowards(this.trans.position, this.nextMovePoint, this.movingSpeed * Time.fixedDeltaTime);
                // A queued order takes over here by restarting the path from the current position.
                // Waypoint advancing is skipped on that tick.
                if (this.moveToLocationRequested && (double)this.nextActionSelectTime < (double)Time.time)
                {
                    this.nextActionSelectTime = Time.time + this.actionSelectInterval;
                    this.MoveToLocation(this.moveToLocationRequestedPosition, this.moveToLocationRequestedShowGuardRange);
                }
                else
                {
                    // Within distanceToChangeToNextPathPoint the unit moves to the next waypoint.
                    // Past the last waypoint it finishes the move, which re-centres the guard
                    // range and returns it to Idle.
                    if ((double)Vector3.Distance(this.trans.position, this.nextMovePoint) > (double)distanceToChangeToNextPathPoint)
                        return;
                    ++this.currentWaypoint;
                    if (this.currentWaypoint >= this.path.vectorPath.Count)
                    {
                        this.MoveToLocationDone();
                    }
                    else
                    {
                        this.nextMovePoint = this.path.vectorPath[this.currentWaypoint];
                    }
                }
            }
            else if (this.currentAction == RigRei2D.RigCurrentAction.Intercepting)
            {
                // The intercept walk follows the path the same way. Arriving ends in
                // ReachedMeleeFightPoint instead of MoveToLocationDone.
                if (this.path == null || this.currentWaypoint >= this.path.vectorPath.Count)
                    return;
                // Once arrival has been recorded, each tick calls ReachedMeleeFightPoint again
                // until the state leaves Intercepting.
                if (this.reachedMeleeAttackPoint)
                {
                    this.ReachedMeleeFightPoint();
                }
                else
                {
                    if (!this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
                        return;
                    Vector3 normalized = (this.nextMovePoint - this.trans.position).normalized;
                    this.Flip(normalized);
                    this.SelectWalkAnimation(normalized);
                    this.trans.position = Vector3.MoveTowards(this.trans.position, this.nextMovePoint, this.movingSpeed * Time.fixedDeltaTime);
                    if ((double)Vector3.Distance(this.trans.position, this.nextMovePoint) <= (double)distanceToChangeToNextPathPoint)
                    {
                        ++this.currentWaypoint;
                        if (this.currentWaypoint >= this.path.vectorPath.Count)
                        {
                            this.ReachedMeleeFightPoint();
                            return;
                        }
                        this.nextMovePoint = this.path.vectorPath[this.currentWaypoint];
                    }
                }
            }
            else
            {
                // Only Idle selects actions. The attack states wait for AnimationCompleted to
                // return them to Idle.
                if (this.currentAction != RigRei2D.RigCurrentAction.Idle)
                    return;
                this.RegenerateHealth();
                // A pending move order beats attack selection. Both share the same throttle, so at
                // most one of them runs per interval.
                if (this.moveToLocationRequested && (double)this.nextActionSelectTime < (double)Time.time)
                {
                    this.nextActionSelectTime = Time.time + this.actionSelectInterval;
                    this.MoveToLocation(this.moveToLocationRequestedPosition, this.moveToLocationRequestedShowGuardRange);
                }
                else if ((double)this.nextActionSelectTime < (double)Time.time)
                {
                    this.nextActionSelectTime = Time.time + this.actionSelectInterval;
                    this.CheckForAttackMethod();
                }
            }
        }
        else if (this.currentAction == RigRei2D.RigCurrentAction.Dead)
        {
            // Setting DeadStateProcessed first makes this cleanup run only once, even if later
            // ticks or animation events arrive.
            this.currentAction = RigRei2D.RigCurrentAction.DeadStateProcessed;
            this.ToggleUnitSelectEffect(false);
            this.RemoveGuardRangeGroundEffect();
            this.InformRigEffectDeactivated();
            this.CleanUpAfterDeath();
            this.HandleHeath();
        }
        else
        {
            // Reached when the unit is no longer alive but not yet marked Dead. Marking it Dead
            // here sends the next tick into the cleanup branch.
            if (this.currentAction == RigRei2D.RigCurrentAction.Dead || this.currentAction == RigRei2D.RigCurrentAction.DeadStateProcessed)
                return;
            this.currentAction = RigRei2D.RigCurrentAction.Dead;
        }
    }

    /// <summary>
    /// Dead units ignore selection. Group selection shows only the select effect; single selection
    /// also shows the guard range, at the destination while moving or at the current guard position
    /// otherwise.
    /// </summary>
    public override void UserSelectedTower(bool forGroupMovement)
    {
        if (!this.isAlive)
            return;
        this.ToggleUnitSelectEffect(true);
        if (forGroupMovement)
            return;
        if (this.currentAction == RigRei2D.RigCurrentAction.MovingToLocation)
            this.ShowGuardRangeGroundEffectForMoving();
        else
            this.ShowGuardRangeGroundEffectAtCurrentGuardRangePosition();
    }

    /// <summary>
    /// While moving, the guard range marker stays visible after deselection. MoveToLocationDone
    /// removes it on arrival.
    /// </summary>
    public override void UnselectUnit()
    {
        this.ToggleUnitSelectEffect(false);
        if (this.currentAction == RigRei2D.RigCurrentAction.MovingToLocation)
            return;
        this.RemoveGuardRangeGroundEffect();
    }

    /// <summary>
    /// Ignores damage before Start finishes, after death, and while the field-effect immunity flag
    /// is set. A hit that brings health to 0 or below hides the HUD info and marks the unit Dead,
    /// and FixedUpdate does the rest.
    /// </summary>
    public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
    {
        if (!this.isAlive || !this.unitStarted || this.takeNoDamageMorbiusTheftFieldEffect)
            return;
        // The incoming amount is scaled by the reduction factor. For example 20 damage with a
        // factor of 0.8 removes 16 health.
        this.towerHealth -= damageAmount * this.damageReceivedReducePercentage;
        this.RigHealthChanged();
        AudioManager.current.AU_ReiTakeDamage();
        if ((double)this.towerHealth > 0.0)
            return;
        this.StopShowingInformation_On_HUD();
        this.isAlive = false;
        this.currentAction = RigRei2D.RigCurrentAction.Dead;
    }

    private void SetRangeAttackRange()
    {
        this.rigRangeAttackArea.SetAttackRange(this.shortRangeAttackDistance);
    }

    /// <summary>
    /// The guard range object is created at the unit's position. holdingPosition starts there and
    /// is the anchor for all later engagement-distance checks.
    /// </summary>
    private void SetGuardRangeRange()
    {
        this.guardRangeObj = ((GameObject)Instantiate(this.guardRangePrefab, this.trans.position, Quaternion.identity)).GetComponent<RigGuardRange>();
        this.guardRangeObj.SetGuardRange(this.holdingPositionRange, (RigBase2D) this);
        this.holdingPosition = this.guardRangeObj.transform.position;
    }

    /// <summary>
    /// Runs only once the level has started, and only in Idle with an Idle-tagged animator. If a
    /// melee attack is ready, it uses the current opponent, else a creep inside meleeAttackRange,
    /// else a known attacker or a challenge to a guard-range creep. The range attack is tried only
    /// when that melee logic took no action; flag records this.
    /// </summary>
    private void CheckForAttackMethod()
    {
        if (!ApplicationManager.StartLevel)
            return;
        if (this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Idle") && this.currentAction == RigRei2D.RigCurrentAction.Idle)
        {
            bool flag = false;
            if (this.CheckMeleeAttackTimeAvailability())
            {
                // A held challenge counts first: a dead opponent is dropped, then the creep in
                // reach is tried, then the list of creeps already attacking this unit.
                if (this.meleeChallangeAccepted)
                {
                    if (this.lockedTargetMelee != null && !this.lockedTargetMelee.IsAlive())
                        this.lockedTargetMelee = (CreepAI2DBase) null;
                    if (this.lockedTargetMelee != null)
                    {
                        flag = true;
                        this.DoMeleeAttack();
                    }
                    else
                    {
                        // A creep already within melee reach is hit directly without a challenge
                        // and marked evasive, so the lock is released after one attack.
                        CreepAI2DBase ofRangeForMeleeAttack = this.meleeAttackRange.GetCreepsInRangeForMeleeAttack();
                        if (ofRangeForMeleeAttack != null)
                        {
                            flag = true;
                            this.attackingEvasiveCreep = true;
                            this.lockedTargetMelee = ofRangeForMeleeAttack;
                            this.DoMeleeAttack();
                        }
                        else
                            flag = this.GetUnitToAttackForAttackStartedList();
                    }
                }
                else if (this.lockedTargetMelee != null)
                {
                    flag = true;
                    this.DoMeleeAttack();
                }
                else
                {
                    CreepAI2DBase creepAi2DBase = (CreepAI2DBase) null;
                    CreepAI2DBase ofRangeForMeleeAttack = this.meleeAttackRange.GetCreepsInRangeForMeleeAttack();
                    if (ofRangeForMeleeAttack != null)
                    {
                        flag = true;
                        this.attackingEvasiveCreep = true;
                        this.lockedTargetMelee = ofRangeForMeleeAttack;
                        this.DoMeleeAttack();
                    }
                    else
                    {
                        // With no challenge held and nothing in reach, the guard range offers a
                        // creep, prioritising enemy towers. A challenge is sent only if that creep
                        // is alive and close enough.
                        CreepAI2DBase ofRangeWithPriority = this.guardRangeObj.GetCreepsInRangeWithPriorityOnEnemyTowers();
                        Vector3 zero1 = Vector3.zero;
                        Vector3 zero2 = Vector3.zero;
                        // Fixed creeps are measured at their groundPosition and moving creeps at
                        // their transform. The collider adjustment is subtracted first. For
                        // example with range 3, distance 3.4 and adjustment 0.5: 2.9 ≤ 3, so a
                        // challenge is issued.
                        if (ofRangeWithPriority != null && ofRangeWithPriority.IsAlive() && (double)Vector3.Distance(this.guardRangeObj.transform.position, ofRangeWithPriority.GetCreepType() != CreepAI2DBase.CreepType.MovingCreep ? ofRangeWithPriority.GetComponent<CreepAI2DFixed>().groundPosition : ofRangeWithPriority.GetTransform().position) - (double)ofRangeWithPriority.CreepColliderAdjustment <= (double)this.holdingPositionRange)
                        {
                            flag = true;
                            this.IssueMeleeChallenge(ofRangeWithPriority);
                        }
                    }
                }
            }
            // If the range area returns no creep, the range lock is cleared so the next search
            // starts fresh.
            if (this.CheckRangeAttackTimeAvailability() && !flag)
            {
                CreepAI2DBase x = !((UnityEngine.Object) this.lockedTargetRange != (UnityEngine.Object) null) ? this.rigRangeAttackArea.GetCreepsInRange(string.Empty) : this.rigRangeAttackArea.GetCreepsInRange(this.lockedTargetRange.GetCreepID());
                if (x != null)
                    this.ProcessCreepForRangeAttack(x);
                else
                    this.lockedTargetRange = (CreepAI2DBase) null;
            }
        }
    }

    /// <summary>
    /// Finishing range attack 2 also delays attack 1, while attack 1 delays only itself. For
    /// example with reloads of 1 s and 5 s, finishing attack 2 at Time.time 10 makes attack 1 ready
    /// after 11 and attack 2 after 15.
    /// </summary>
    private void ResetRangeAttackTimes(int finishedAttack)
    {
        switch (finishedAttack)
        {
            case 1:
                this.nextRangeAttackAvailableTime1 = Time.time + this.rangeAttackReloadTime1;
                break;
            case 2:
                this.nextRangeAttackAvailableTime2 = Time.time + this.rangeAttackReloadTime2;
                this.nextRangeAttackAvailableTime1 = Time.time + this.rangeAttackReloadTime1;
                break;
        }
    }

    /// <summary>
    /// Prefers attack 2 whenever it is ready. Besides the result it records the chosen type and
    /// loads longRangeDamageAmount, so both must be read after this call and before the shot.
    /// </summary>
    private bool CheckRangeAttackTimeAvailability()
    {
        if (this.rangeAttack_2_Avaliable && (double)this.nextRangeAttackAvailableTime2 < (double)Time.time)
        {
            this.rangeAttackTypeID = 2;
            this.longRangeDamageAmount = this.rangeDamageAmount2;
            return true;
        }
        if (!this.rangeAttack_1_Avaliable || (double)this.nextRangeAttackAvailableTime1 >= (double)Time.time)
            return false;
        this.rangeAttackTypeID = 1;
        this.longRangeDamageAmount = this.rangeDamageAmount1;
        return true;
    }

    /// <summary>
    /// A dead creep only clears the lock; the unit stays Idle and searches again at the next
    /// interval.
    /// </summary>
    private void ProcessCreepForRangeAttack(CreepAI2DBase creep)
    {
        if (creep.IsAlive())
        {
            this.lockedTargetRange = creep;
            this.InitShortRangeAttack();
        }
        else
            this.lockedTargetRange = (CreepAI2DBase) null;
    }

    /// <summary>
    /// Turns toward the target and plays one range animation for either attack type. Which damage
    /// and effects apply is decided later, from rangeAttackTypeID, when the fire event arrives.
    /// </summary>
    private void InitShortRangeAttack()
    {
        this.LookAtLockedTarget(this.lockedTargetRange);
        this.currentAction = RigRei2D.RigCurrentAction.LongRange;
        this.DoAttackAnimation(1, 2, 1);
    }

    /// <summary>
    /// Fires both barrels: two muzzle flashes, then one damage hit and impact effect on the locked
    /// target. The selected type picks the damage and effect prefabs. If the target was cleared
    /// during the animation, only the flashes appear.
    /// </summary>
    private void CreateWeaponOutputForShortRangeAttack()
    {
        Vector3 zero1 = Vector3.zero;
        Vector3 zero2 = Vector3.zero;
        Quaternion identity1 = Quaternion.identity;
        Vector3 position;
        Vector3 point2;
        Quaternion identity2;
        // A negative Y direction uses the front muzzle points, otherwise the back ones. The X sign
        // then picks one of four fixed flash rotations.
        if ((double)this.currentMoveDirectionY < 0.0)
        {
            position = this.frontAttackPoint1.position;
            point2 = this.frontAttackPoint2.position;
            identity2 = (double)this.currentMoveDirectionX <= 0.0 ? Quaternion.Euler(0.0f, 0.0f, 210f) : Quaternion.Euler(0.0f, 0.0f, 333f);
        }
        else
        {
            position = this.backAttackPoint1.position;
            point2 = this.backAttackPoint2.position;
            identity2 = (double)this.currentMoveDirectionX <= 0.0 ? Quaternion.Euler(0.0f, 0.0f, 150f) : Quaternion.Euler(0.0f, 0.0f, 27f);
        }
        if (this.rangeAttackTypeID == 1)
        {
            ObjectPoolManager.CreatePooled(this.cannonMuzzleFlash1, position, identity2);
            ObjectPoolManager.CreatePooled(this.cannonMuzzleFlash1, point2, identity2);
            if (!(this.lockedTargetRange != null))
                return;
            Vector3 colliderBoundBox = this.lockedTargetRange.PointWithinCollider();
            // Damage is the type's base damage times the critical factor from GameManager2D,
            // evaluated at a random point inside the target's collider. The "Rei|" prefix plus
            // towerID identifies the damage source.
            this.lockedTargetRange.TakeDamage("Rei|" + this.towerID, (float) ((double) this.rangeDamageAmount1 * (double) GameManager2D.current.DamageFactorForARigCriticalAttack(colliderBoundBox, this.criticalAttackDamageFactor, this.criticalAttackProbability, this.teamId)), GameManager2D.UsedWeapon.ShortRange);
            ObjectPoolManager.CreatePooled(this.cannonHitEffect1, colliderBoundBox, Quaternion.identity);
            AudioManager.current.AU_ReiShortRange();
            // Experience is credited with the base damage, before the critical factor.
            this.GiveExperienceToCOWhenAttacking(this.teamId, this.lockedTargetRange.KilledKaAmount, this.lockedTargetRange.LivesTaken, this.rangeDamageAmount1);
        }
        else
        {
            ObjectPoolManager.CreatePooled(this.cannonMuzzleFlash2, position, identity2);
            ObjectPoolManager.CreatePooled(this.cannonMuzzleFlash2, point2, identity2);
            if (!(this.lockedTargetRange != null))
                return;
            Vector3 colliderBoundBox = this.lockedTargetRange.PointWithinCollider();
            this.lockedTargetRange.TakeDamage("Rei|" + this.towerID, (float) ((double) this.rangeDamageAmount2 * (double) GameManager2D.current.DamageFactorForARigCriticalAttack(colliderBoundBox, this.criticalAttackDamageFactor, this.criticalAttackProbability, this.teamId)), GameManager2D.UsedWeapon.ShortRange);
            ObjectPoolManager.CreatePooled(this.cannonHitEffect2, colliderBoundBox, Quaternion.identity);
            AudioManager.current.AU_ReiShortRange();
            this.GiveExperienceToCOWhenAttacking(this.teamId, this.lockedTargetRange.KilledKaAmount, this.lockedTargetRange.LivesTaken, this.rangeDamageAmount2);
        }
    }

    /// <summary>
    /// Under the immunity effect, attackers are pointed at the effect's own attack point. Otherwise
    /// it returns a random point in the unit's box: for a 2×1 collider, x varies by ±1 and y by
    /// ±0.5 around GetCenter.
    /// </summary>
    public override Vector3 GetPointInsideTower()
    {
        if (this.takeNoDamageMorbiusTheftFieldEffect)
            return this.gameObject.GetComponentInChildren<COMorbiusTheftEffect>().GetAttackPoint();
        Vector2 towerBoxColliderSize = this.GetTowerBoxColliderSize();
        float x = towerBoxColliderSize.x / 2f;
        float y = towerBoxColliderSize.y / 2f;
        return this.GetCenter() + new Vector3(UnityEngine.Random.Range(-x, x), UnityEngine.Random.Range(-y, y), 0.0f);
    }

    /// <summary>
    /// Ends a move. Teleporting and tower attacks are allowed again, the guard range is detached
    /// from the unit, and, unless this was the walk back after a teleport, the guard range and
    /// holdingPosition are re-centred on the arrival point. The flag is reset here, so it affects
    /// only one move.
    /// </summary>
    private void MoveToLocationDone()
    {
        this.interceptMovementHappend = true;
        this.RemoveGuardRangeGroundEffect();
        this.canAttackTower = true;
        this.unitCanBeTeleported = true;
        this.guardRangeObj.gameObject.transform.parent = (Transform) null;
        if (!this.dontAdjustGuardRangeAfterMovingBack)
        {
            this.guardRangeObj.transform.position = this.trans.position;
            this.holdingPosition = this.guardRangeObj.transform.position;
        }
        this.dontAdjustGuardRangeAfterMovingBack = false;
        this.currentAction = RigRei2D.RigCurrentAction.Idle;
        this.EndWalkingAnimation();
        AudioManager.current.AU_ReiMove(false, this);
    }

    /// <summary>
    /// Player orders are ignored during a teleport. They also clear the keep-guard-range flag, so
    /// the new destination becomes the new holding position.
    /// </summary>
    public override void MoveToLocationByUserInput(Vector3 location, bool showGuardRange)
    {
        if (this.inTeleportedState)
            return;
        this.dontAdjustGuardRangeAfterMovingBack = false;
        this.MoveToLocation(location, showGuardRange);
    }

    /// <summary>
    /// Starts the move at once only when the animator is in an Idle or Walk state and no attack is
    /// in progress. Otherwise the order is stored, replacing any earlier one, and teleporting and
    /// tower attacks are blocked until FixedUpdate replays it.
    /// </summary>
    public override void MoveToLocation(Vector3 location, bool showGuardRange)
    {
        if (this.inTeleportedState)
            return;
        if (this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Idle") || this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
        {
            if (this.currentAction != RigRei2D.RigCurrentAction.LongRange && this.currentAction != RigRei2D.RigCurrentAction.Melee)
            {
                this.moveToLocationRequested = false;
                this.ActualMoveToLocation(location, showGuardRange);
                return;
            }
        }
        this.unitCanBeTeleported = false;
        this.canAttackTower = false;
        this.moveToLocationRequested = true;
        this.moveToLocationRequestedPosition = location;
        this.moveToLocationRequestedShowGuardRange = showGuardRange;
    }

    /// <summary>
    /// Withdraws every melee pairing before walking, so no creep keeps waiting on a unit that has
    /// left. The path is requested from the Seeker, and FixedUpdate follows it once it exists.
    /// </summary>
    private void ActualMoveToLocation(Vector3 location, bool showGuardRange)
    {
        this.interceptMovementHappend = false;
        this.locationToRigMoving = location;
        if (showGuardRange)
            this.ShowGuardRangeGroundEffectForMoving();
        this.RejectAllMeleeChallengesAndIssuesForMovingOrDying();
        this.currentAction = RigRei2D.RigCurrentAction.MovingToLocation;
        this.StartWalkingAnimation();
        this.unitCanBeTeleported = false;
        this.canAttackTower = false;
        // The guard range is parented to the unit so it travels along. After a teleport it stays
        // where it was, because the walk's target is that spot.
        if (!this.dontAdjustGuardRangeAfterMovingBack)
        {
            this.guardRangeObj.gameObject.transform.parent = this.trans;
            this.guardRangeObj.gameObject.transform.localPosition = Vector3.zero;
        }
        this.seeker.StartPath(this.trans.position, location);
        AudioManager.current.AU_ReiMove(true, this);
    }

    public override bool IsMovingToLocation()
    {
        return this.currentAction == RigRei2D.RigCurrentAction.MovingToLocation;
    }

    /// <summary>
    /// Sets the animator parameters that select an attack: stance, type (1 melee, 2 range) and ID.
    /// Playback switches to otherAnimationsSpeed so the rate-of-fire effect shortens attacks.
    /// </summary>
    private void DoAttackAnimation(int attackStance, int attackType, int attackID)
    {
        this.anim.SetBool("endAttack", false);
        this.anim.SetInteger("attackStance", attackStance);
        this.anim.SetInteger("attackType", attackType);
        this.anim.SetInteger("attackID", attackID);
        this.anim.speed = this.otherAnimationsSpeed;
    }

    /// <summary>
    /// Resets the attack parameters to -1 and restores walking speed. Without this the animator
    /// would keep replaying the last attack.
    /// </summary>
    private void EndAttack()
    {
        this.anim.SetBool("endAttack", true);
        this.anim.SetInteger("attackStance", -1);
        this.anim.SetInteger("attackType", -1);
        this.anim.SetInteger("attackID", -1);
        this.anim.speed = this.walkingAnimationSpeed;
    }

    /// <summary>
    /// Walking uses walkingAnimationSpeed, which is separate from the attack playback speed.
    /// </summary>
    private void StartWalkingAnimation()
    {
        this.anim.SetBool("startWalk", true);
        this.anim.SetBool("endWalk", false);
        this.anim.speed = this.walkingAnimationSpeed;
    }

    private void EndWalkingAnimation()
    {
        this.anim.SetBool("startWalk", false);
        this.anim.SetBool("endWalk", true);
        this.anim.speed = this.walkingAnimationSpeed;
    }

    /// <summary>
    /// Faces the target by the same flip and direction logic as walking. This also updates the move
    /// direction that picks muzzle and melee hit points.
    /// </summary>
    private void LookAtLockedTarget(CreepAI2DBase target)
    {
        Vector3 normalized = (target.GetTransform().position - this.trans.position).normalized;
        this.Flip(normalized);
        this.SelectWalkAnimation(normalized);
    }

    private void LookAtLockedPosition(Vector3 target)
    {
        Vector3 normalized = (target - this.trans.position).normalized;
        this.Flip(normalized);
        this.SelectWalkAnimation(normalized);
    }

    /// <summary>
    /// Returns to Idle after any attack or aborted attack. A one-shot evasive lock is released, and
    /// selection is delayed by one interval so the animator can leave the attack state first.
    /// </summary>
    private void GoBackToIdleAfterAttack()
    {
        if (this.attackingEvasiveCreep)
        {
            this.attackingEvasiveCreep = false;
            this.lockedTargetMelee = (CreepAI2DBase) null;
        }
        this.nextActionSelectTime = Time.time + this.actionSelectInterval;
        this.currentAction = RigRei2D.RigCurrentAction.Idle;
        this.EndAttack();
    }

    /// <summary>
    /// Does nothing if the opponent is gone or dead. Otherwise it applies meleeDamageAmount, loaded
    /// by CheckMeleeAttackTimeAvailability for the current attack, times the critical factor at the
    /// hit point.
    /// </summary>
    private void CauseDamageToCreep(Vector3 attackPoint)
    {
        if (!(this.lockedTargetMelee != null) || !this.lockedTargetMelee.IsAlive())
            return;
        AudioManager.current.AU_ReiShortRange();
        this.lockedTargetMelee.TakeDamage("Rei|" + this.towerID, (float) ((double) this.meleeDamageAmount * (double) GameManager2D.current.DamageFactorForARigCriticalAttack(attackPoint, this.criticalAttackDamageFactor, this.criticalAttackProbability, this.teamId)), GameManager2D.UsedWeapon.Melee);
    }

    /// <summary>
    /// Animator events drive all combat effects. Events arriving after death only ensure the Dead
    /// marker is set, unless cleanup has already run.
    /// </summary>
    public override void AnimationCompleted(int animID)
    {
        if (this.isAlive)
        {
            if (this.currentAction == RigRei2D.RigCurrentAction.LongRange)
            {
                // In range mode, event 2011 fires the cannon and event 201 starts the cooldown and
                // returns to Idle. Any other ID is ignored.
                if (animID == 2011)
                {
                    this.CreateWeaponOutputForShortRangeAttack();
                }
                else
                {
                    if (animID != 201)
                        return;
                    this.ResetRangeAttackTimes(this.rangeAttackTypeID);
                    this.GoBackToIdleAfterAttack();
                }
            }
            else
            {
                if (this.currentAction != RigRei2D.RigCurrentAction.Melee)
                    return;
                Vector3 attackPoint = Vector3.zero;
                if (animID == 1011)
                {
                    // Each hit event uses the back hit point when facing up (Y ≥ 0) and the front
                    // one otherwise. It spawns the hit effect there and applies damage.
                    attackPoint = (double) this.currentMoveDirectionY >= 0.0 ? this.meleePoint_1_1_B.position : this.meleePoint_1_1_F.position;
                    ObjectPoolManager.CreatePooled(this.meleeHitEffect, attackPoint, Quaternion.identity);
                    this.CauseDamageToCreep(attackPoint);
                }
                else if (animID == 1021)
                {
                    // Attack 2 has three hit events (1021 to 1023), so it can damage the target up
                    // to three times per use. The other attacks have one each.
                    attackPoint = (double) this.currentMoveDirectionY >= 0.0 ? this.meleePoint_2_1_B.position : this.meleePoint_2_1_F.position;
                    ObjectPoolManager.CreatePooled(this.meleeHitEffect, attackPoint, Quaternion.identity);
                    this.CauseDamageToCreep(attackPoint);
                }
                else if (animID == 1022)
                {
                    attackPoint = (double) this.currentMoveDirectionY >= 0.0 ? this.meleePoint_2_2_B.position : this.meleePoint_2_2_F.position;
                    ObjectPoolManager.CreatePooled(this.meleeHitEffect, attackPoint, Quaternion.identity);
                    this.CauseDamageToCreep(attackPoint);
                }
                else if (animID == 1023)
                {
                    attackPoint = (double) this.currentMoveDirectionY >= 0.0 ? this.meleePoint_2_3_B.position : this.meleePoint_2_3_F.position;
                    ObjectPoolManager.CreatePooled(this.meleeHitEffect, attackPoint, Quaternion.identity);
                    this.CauseDamageToCreep(attackPoint);
                }
                else if (animID == 1031)
                {
                    attackPoint = (double) this.currentMoveDirectionY >= 0.0 ? this.meleePoint_3_1_B.position : this.meleePoint_3_1_F.position;
                    ObjectPoolManager.CreatePooled(this.meleeHitEffect, attackPoint, Quaternion.identity);
                    this.CauseDamageToCreep(attackPoint);
                }
                else if (animID == 1041)
                {
                    attackPoint = (double) this.currentMoveDirectionY >= 0.0 ? this.meleePoint_4_1_B.position : this.meleePoint_4_1_F.position;
                    ObjectPoolManager.CreatePooled(this.meleeHitEffect, attackPoint, Quaternion.identity);
                    this.CauseDamageToCreep(attackPoint);
                }
                // Events 101 to 104 end melee attacks 1 to 4, each restarting its own cooldown set
                // before returning to Idle.
                if (animID == 101)
                {
                    this.ResetMeleeAttackTimes(1);
                    this.GoBackToIdleAfterAttack();
                }
                else if (animID == 102)
                {
                    this.ResetMeleeAttackTimes(2);
                    this.GoBackToIdleAfterAttack();
                }
                else if (animID == 103)
                {
                    this.ResetMeleeAttackTimes(3);
                    this.GoBackToIdleAfterAttack();
                }
                else
                {
                    if (animID != 104)
                        return;
                    this.ResetMeleeAttackTimes(4);
                    this.GoBackToIdleAfterAttack();
                }
            }
        }
        else if (this.currentAction != RigRei2D.RigCurrentAction.DeadStateProcessed)
            this.currentAction = RigRei2D.RigCurrentAction.Dead;
    }

    /// <summary>
    /// Applies cross-cooldowns after an attack ends. Finishing 1 delays 1 and 4; finishing 2 delays
    /// all four; finishing 3 delays 3, 1 and 4; finishing 4 delays only 4. For example after attack
    /// 2 at t = 10 with reloads 1, 3, 5 and 8, the ready times are 11, 13, 15 and 18.
    /// </summary>
    private void ResetMeleeAttackTimes(int finishedAttack)
    {
        switch (finishedAttack)
        {
            case 1:
                this.nextMeleeAttackAvailableTime1 = Time.time + this.meleeAttackReloadTime1;
                this.nextMeleeAttackAvailableTime4 = Time.time + this.meleeAttackReloadTime4;
                break;
            case 2:
                this.nextMeleeAttackAvailableTime2 = Time.time + this.meleeAttackReloadTime2;
                this.nextMeleeAttackAvailableTime1 = Time.time + this.meleeAttackReloadTime1;
                this.nextMeleeAttackAvailableTime3 = Time.time + this.meleeAttackReloadTime3;
                this.nextMeleeAttackAvailableTime4 = Time.time + this.meleeAttackReloadTime4;
                break;
            case 3:
                this.nextMeleeAttackAvailableTime3 = Time.time + this.meleeAttackReloadTime3;
                this.nextMeleeAttackAvailableTime1 = Time.time + this.meleeAttackReloadTime1;
                this.nextMeleeAttackAvailableTime4 = Time.time + this.meleeAttackReloadTime4;
                break;
            case 4:
                this.nextMeleeAttackAvailableTime4 = Time.time + this.meleeAttackReloadTime4;
                break;
        }
    }

    /// <summary>
    /// Checks from attack 4 down to attack 1 and takes the first enabled one whose ready time has
    /// passed. Besides the result it sets meleeAttackTypeID and meleeDamageAmount, which
    /// DoMeleeAttack and CauseDamageToCreep read later.
    /// </summary>
    private bool CheckMeleeAttackTimeAvailability()
    {
        if (this.meleeAttack_4_Avaliable && (double)this.nextMeleeAttackAvailableTime4 < (double)Time.time)
        {
            this.meleeAttackTypeID = 4;
            this.meleeDamageAmount = this.meleeDamageAmount4;
            return true;
        }
        if (this.meleeAttack_3_Avaliable && (double)this.nextMeleeAttackAvailableTime3 < (double)Time.time)
        {
            this.meleeAttackTypeID = 3;
            this.meleeDamageAmount = this.meleeDamageAmount3;
            return true;
        }
        if (this.meleeAttack_2_Avaliable && (double)this.nextMeleeAttackAvailableTime2 < (double)Time.time)
        {
            this.meleeAttackTypeID = 2;
            this.meleeDamageAmount = this.meleeDamageAmount2;
            return true;
        }
        if (!this.meleeAttack_1_Avaliable || (double)this.nextMeleeAttackAvailableTime1 >= (double)Time.time)
            return false;
        this.meleeAttackTypeID = 1;
        this.meleeDamageAmount = this.meleeDamageAmount1;
        return true;
    }

    private void CleanMeleeAttackPoints()
    {
        this.meleeAttackPositionSlots.Clear();
        this.meleeAttackingCreepsSlots.Clear();
    }

    /// <summary>
    /// Rebuilds the slots from the graph neighbours of the pathfinding node nearest the unit, one
    /// free slot per connected node. With no nearest node the lists stay empty, so later challenges
    /// are refused.
    /// </summary>
    private void SetupMeleeAttackPoints()
    {
        NNInfo nearest = AstarPath.active.GetNearest(this.transform.position);
        List<Node> nodeList = new List<Node>();
        this.CleanMeleeAttackPoints();
        if (nearest.node == null)
            return;
        nearest.node.GetConnections(new NodeDelegate(nodeList.Add));
        for (int index = 0; index < nodeList.Count; ++index)
        {
            this.meleeAttackPositionSlots.Add((Vector3) nodeList[index].position);
            this.meleeAttackingCreepsSlots.Add(string.Empty);
        }
    }

    /// <summary>
    /// Picks a random free slot, reserves it for creepID and returns its position through foundPos.
    /// It returns false when every slot is taken, leaving foundPos unchanged.
    /// </summary>
    private bool GetAvailableMeleeAttackPosition(ref Vector3 foundPos, string creepID)
    {
        List<int> intList = new List<int>();
        for (int index = 0; index < this.meleeAttackingCreepsSlots.Count; ++index)
        {
            if (this.meleeAttackingCreepsSlots[index].Length == 0)
                intList.Add(index);
        }
        if (intList.Count <= 0)
            return false;
        int index1 = UnityEngine.Random.Range(0, intList.Count);
        foundPos = this.meleeAttackPositionSlots[intList[index1]];
        this.meleeAttackingCreepsSlots[intList[index1]] = creepID;
        return true;
    }

    /// <summary>
    /// Returns the slot closest to the creep. It returns 0 when the list is empty or no slot is
    /// nearer than 10000 units.
    /// </summary>
    private int AllocateAttackPointForThisCreep(CreepAI2DBase creep)
    {
        float a1 = 10000f;
        int num = 0;
        for (int index = 0; index < this.meleeAttackPositionSlots.Count; ++index)
        {
            float a2 = Vector3.Distance(creep.GetTransform().position, this.meleeAttackPositionSlots[index]);
            if ((double) a2 < (double) a1)
            {
                a1 = a2;
                num = index;
            }
        }
        return num;
    }

    /// <summary>
    /// Refuses challenges while intercepting or calculating a path. The first accepted challenge
    /// builds slots around the current position, and later ones share them until a move or
    /// rejection clears them. Acceptance requires a free slot, whose position is passed back to the
    /// creep.
    /// </summary>
    public override bool MeleeChallengeReceived(string creepID, CreepAI2DBase creep, ref Vector3 attackPosition)
    {
        if (this.currentAction == RigRei2D.RigCurrentAction.Intercepting || this.currentAction == RigRei2D.RigCurrentAction.CalculatingPathToMove)
            return false;
        if (!this.meleeChallangeAccepted)
            this.SetupMeleeAttackPoints();
        if (!this.GetAvailableMeleeAttackPosition(ref attackPosition, creepID))
            return false;
        this.meleeChallangesReceived.Add(creepID);
        this.meleeChallangeAccepted = true;
        return true;
    }

    /// <summary>
    /// Intercepts only if the creep accepts. A refusal leaves the unit Idle to try again at the
    /// next interval.
    /// </summary>
    public override void IssueMeleeChallenge(CreepAI2DBase creep)
    {
        if (!creep.MeleeChallengeReceived(this.towerID, (RigBase2D) this))
            return;
        this.InterceptCreepForMeleeAttack(creep);
    }

    /// <summary>
    /// Fights in place when the creep is within reach. Otherwise it picks a fight point: for tower
    /// creeps, the pathfinding node nearest their rig position closest to holdingPosition; for
    /// other creeps, a neighbour node of the creep. It then walks there unless the creep has left
    /// the guard range.
    /// </summary>
    private void InterceptCreepForMeleeAttack(CreepAI2DBase creepInRange)
    {
        Vector3 zero1 = Vector3.zero;
        Vector3 position = creepInRange.GetCreepType() != CreepAI2DBase.CreepType.MovingCreep ? creepInRange.GetComponent<CreepAI2DFixed>().groundPosition : creepInRange.GetTransform().position;
        // Within reach the walk is skipped and the arrival logic runs directly.
        if ((double) Vector3.Distance(this.trans.position, position) < (double) this.unitsMeleeAttackReach)
        {
            this.lockedTargetMelee = creepInRange;
            this.reachedMeleeAttackPoint = false;
            this.ReachedMeleeFightPoint();
        }
        else
        {
            Vector3 meleeFightPoint;
            // Null entries in PositionsArrayForRig are skipped. If none remain, or no pathfinding
            // node lies near the chosen one, it falls back to the moving-creep choice.
            if (creepInRange.GetCreepType() == CreepAI2DBase.CreepType.TowerCreep)
            {
                CreepAI2DFixed component = creepInRange.GetComponent<CreepAI2DFixed>();
                Transform[] positionsArrayForRig = component.PositionsArrayForRig;
                if (positionsArrayForRig.Length > 0)
                {
                    float num = 100000f;
                    int index1 = -1;
                    for (int index2 = 0; index2 < positionsArrayForRig.Length; ++index2)
                    {
                        if (positionsArrayForRig[index2] != null)
                        {
                            float distance = Vector3.Distance(positionsArrayForRig[index2].position, this.holdingPosition);
                            if ((double) distance < (double) num)
                            {
                                num = distance;
                                index1 = index2;
                            }
                        }
                    }
                    if (index1 != -1)
                    {
                        NNInfo nearest = AstarPath.active.GetNearest(positionsArrayForRig[index1].position);
                        meleeFightPoint = nearest.node == null ? this.PickNearMeleeAttackPointAgainstMovingCreep(position) : (Vector3) nearest.node.position;
                    }
                    else
                        meleeFightPoint = this.PickNearMeleeAttackPointAgainstMovingCreep(position);
                }
                else
                    meleeFightPoint = this.PickNearMeleeAttackPointAgainstMovingCreep(position);
            }
            else
                meleeFightPoint = this.PickNearMeleeAttackPointAgainstMovingCreep(position);
            // A creep outside the guard range, after the collider adjustment, gets its challenge
            // withdrawn, and the unit does not move.
            if ((double) Vector3.Distance(this.holdingPosition, position) - (double) creepInRange.CreepColliderAdjustment >= (double) this.holdingPositionRange)
            {
                creepInRange.MeleeChallengerWithdrawChallenge(this.towerID);
            }
            else
            {
                this.currentAction = RigRei2D.RigCurrentAction.Intercepting;
                this.lockedTargetMelee = creepInRange;
                this.StartWalkingAnimation();
                // The old path is cleared so FixedUpdate waits for the new path instead of
                // following the previous one.
                this.path = (Path) null;
                this.interceptMovementHappend = false;
                this.reachedMeleeAttackPoint = false;
                this.seeker.StartPath(this.trans.position, meleeFightPoint);
            }
        }
    }

    /// <summary>
    /// Returns the neighbour of the creep's nearest pathfinding node that is closest to
    /// holdingPosition, so the unit fights on the side nearer its post. It throws when there is no
    /// nearest node or that node has no connections.
    /// </summary>
    private Vector3 PickNearMeleeAttackPointAgainstMovingCreep(Vector3 enemyPos)
    {
        NNInfo nearest = AstarPath.active.GetNearest(enemyPos);
        List<Node> nodeList = new List<Node>();
        if (nearest.node == null)
            throw new Exception("Melee fight position not found for Dozer");
        nearest.node.GetConnections(new NodeDelegate(nodeList.Add));
        float a1 = 100000f;
        int index1 = -1;
        for (int index2 = 0; index2 < nodeList.Count; ++index2)
        {
            float a2 = Vector3.Distance((Vector3) nodeList[index2].position, this.holdingPosition);
            if ((double) a2 < (double) a1)
            {
                a1 = a2;
                index1 = index2;
            }
        }
        if (index1 != -1)
            return (Vector3) nodeList[index1].position;
        throw new Exception("Melee fight position not found");
    }

    /// <summary>
    /// Records arrival and tells the opponent the melee has started. If the animator is already in
    /// an Idle-tagged state it stops here, leaving currentAction unchanged; otherwise it switches
    /// to Idle and starts the attack immediately.
    /// </summary>
    private void ReachedMeleeFightPoint()
    {
        this.interceptMovementHappend = true;
        this.EndWalkingAnimation();
        this.reachedMeleeAttackPoint = true;
        if ((UnityEngine.Object) this.lockedTargetMelee != (UnityEngine.Object) null)
            this.lockedTargetMelee.MeleeAttackByGroundUnitStarted(this.towerID);
        if (this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Idle"))
            return;
        this.currentAction = RigRei2D.RigCurrentAction.Idle;
        this.InitMeleeAttackFromInterceptPoint();
    }

    /// <summary>
    /// Rebuilds the slots around the fight point and reserves the one nearest the opponent. This
    /// treats the engagement as an accepted challenge, so later selection goes through the
    /// challenge path.
    /// </summary>
    private void InitMeleeAttackFromInterceptPoint()
    {
        if (this.lockedTargetMelee != null)
        {
            this.SetupMeleeAttackPoints();
            this.meleeChallangeAccepted = true;
            int index = this.AllocateAttackPointForThisCreep(this.lockedTargetMelee);
            this.meleeAttackingCreepsSlots[index] = this.lockedTargetMelee.GetCreepID();
            this.DoMeleeAttack();
        }
        else
            this.GoBackToIdleAfterAttack();
    }

    /// <summary>
    /// Starts the selected melee attack only against a living opponent that is inside the guard
    /// range or within reach. Otherwise it abandons the attempt through GoBackToIdleAfterAttack.
    /// </summary>
    private void DoMeleeAttack()
    {
        if (this.lockedTargetMelee != null && this.lockedTargetMelee.IsAlive())
        {
            Vector3 zero = Vector3.zero;
            Vector3 position = this.lockedTargetMelee.GetCreepType() != CreepAI2DBase.CreepType.MovingCreep ? this.lockedTargetMelee.GetComponent<CreepAI2DFixed>().groundPosition : this.lockedTargetMelee.GetTransform().position;
            // The guard-range test uses the same collider adjustment as the challenge check. The
            // reach test lets the unit hit a creep right next to it even at the guard edge.
            if ((double) Vector3.Distance(this.guardRangeObj.transform.position, position) - (double) this.lockedTargetMelee.CreepColliderAdjustment < (double) this.holdingPositionRange || (double) Vector3.Distance(this.trans.position, position) < (double) this.unitsMeleeAttackReach)
            {
                this.LookAtLockedPosition(position);
                this.currentAction = RigRei2D.RigCurrentAction.Melee;
                // Attacks 3 and 4 use stance 2 and attacks 1 and 2 use stance 1. The attack ID
                // selects the animation, whose events AnimationCompleted handles.
                this.DoAttackAnimation(this.meleeAttackTypeID >= 3 ? 2 : 1, 1, this.meleeAttackTypeID);
                float amount = 0.0f;
                if (this.meleeAttackTypeID == 1)
                {
                    amount = this.meleeDamageAmount1;
                    AudioManager.current.AU_ReiMele_1();
                }
                else if (this.meleeAttackTypeID == 2)
                {
                    amount = this.meleeDamageAmount2;
                    AudioManager.current.AU_ReiMele_2();
                }
                else if (this.meleeAttackTypeID == 3)
                {
                    amount = this.meleeDamageAmount3;
                    AudioManager.current.AU_ReiMele_3();
                }
                else if (this.meleeAttackTypeID == 4)
                {
                    amount = this.meleeDamageAmount4;
                    AudioManager.current.AU_ReiMele_1();
                }
                // Experience is credited when the swing starts, using the base damage of the
                // selected attack.
                this.GiveExperienceToCOWhenAttacking(this.teamId, this.lockedTargetMelee.KilledKaAmount, this.lockedTargetMelee.LivesTaken, amount);
            }
            else
                this.GoBackToIdleAfterAttack();
        }
        else
            this.GoBackToIdleAfterAttack();
    }

    /// <summary>
    /// Ends every melee pairing before a move or teleport. An opponent this unit challenged, which
    /// is not in the received list, gets a withdrawal. Every living challenger is released, then
    /// any remaining opponent. Finally acceptance and slots are cleared, so the next challenge
    /// rebuilds them at the new position.
    /// </summary>
    protected override void RejectAllMeleeChallengesAndIssuesForMovingOrDying()
    {
        // An opponent that challenged this unit is not withdrawn here; the loop over received
        // challenges covers it.
        if ((UnityEngine.Object) this.lockedTargetMelee != (UnityEngine.Object) null && !this.meleeChallangesReceived.Contains(this.lockedTargetMelee.GetCreepID()))
        {
            this.lockedTargetMelee.MeleeChallengerWithdrawChallenge(this.towerID);
            this.lockedTargetMelee = (CreepAI2DBase) null;
        }
        // The attacker list is cleared only when challenges exist. Otherwise it keeps its entries.
        if (this.meleeChallangesReceived.Count > 0)
        {
            for (int index = 0; index < this.meleeChallangesReceived.Count; ++index)
            {
                CreepAI2DBase creepById = GameManager2D.current.GetCreepByID(this.meleeChallangesReceived[index]);
                if ((UnityEngine.Object) creepById != (UnityEngine.Object) null && creepById.IsAlive())
                    creepById.MeleeChallengerWithdrawChallenge(this.towerID);
            }
            this.meleeChallangesReceived.Clear();
            this.unitsThatAreMeleeAttackingMe.Clear();
        }
        if ((UnityEngine.Object) this.lockedTargetMelee != (UnityEngine.Object) null && this.lockedTargetMelee.IsAlive())
        {
            this.lockedTargetMelee.MeleeChallengerWithdrawChallenge(this.towerID);
            this.lockedTargetMelee = (CreepAI2DBase) null;
        }
        this.meleeChallangeAccepted = false;
        this.CleanMeleeAttackPoints();
    }

    /// <summary>
    /// Records an attacker once; repeated reports from the same creep are ignored.
    /// </summary>
    public override void MeleeAttackByCreepStarted(string creepID)
    {
        if (this.unitsThatAreMeleeAttackingMe.Contains(creepID))
            return;
        this.unitsThatAreMeleeAttackingMe.Add(creepID);
    }

    /// <summary>
    /// Locks a random living attacker and returns true without attacking. Next interval that lock
    /// leads straight to DoMeleeAttack. With no living attacker, acceptance is cleared only when no
    /// received challenger is still alive. A false result lets the range attack run this interval.
    /// </summary>
    private bool GetUnitToAttackForAttackStartedList()
    {
        if (this.unitsThatAreMeleeAttackingMe.Count > 0)
        {
            CreepAI2DBase creepById = GameManager2D.current.GetCreepByID(this.unitsThatAreMeleeAttackingMe[UnityEngine.Random.Range(0, this.unitsThatAreMeleeAttackingMe.Count)]);
            if ((UnityEngine.Object) creepById != (UnityEngine.Object) null && creepById.IsAlive())
            {
                this.lockedTargetMelee = creepById;
                return true;
            }
        }
        if (this.meleeChallangeAccepted)
        {
            if (this.meleeChallangesReceived.Count > 0)
            {
                for (int index = 0; index < this.meleeChallangesReceived.Count; ++index)
                {
                    CreepAI2DBase creepById = GameManager2D.current.GetCreepByID(this.meleeChallangesReceived[index]);
                    if ((UnityEngine.Object) creepById != (UnityEngine.Object) null && creepById.IsAlive())
                        return false;
                }
            }
            this.meleeChallangeAccepted = false;
        }
        return false;
    }

    public override void CreepIChallengedForMeleeIsDead()
    {
        this.lockedTargetMelee = (CreepAI2DBase) null;
    }

    /// <summary>
    /// Removes the creep from every structure: challenges (clearing acceptance when none remain),
    /// attackers, its slot and the lock. A creep can leave at any time without stranding the unit.
    /// </summary>
    public override void MeleeChallengerWithdrawChallenge(string creepID)
    {
        if (this.meleeChallangesReceived.Contains(creepID))
        {
            this.meleeChallangesReceived.Remove(creepID);
            if (this.meleeChallangesReceived.Count == 0)
                this.meleeChallangeAccepted = false;
        }
        if (this.unitsThatAreMeleeAttackingMe.Contains(creepID))
            this.unitsThatAreMeleeAttackingMe.Remove(creepID);
        // Frees the slot by blanking its ID instead of removing it, so the parallel position list
        // keeps the same indexes.
        if (this.meleeAttackingCreepsSlots.Contains(creepID))
            this.meleeAttackingCreepsSlots[this.meleeAttackingCreepsSlots.IndexOf(creepID)] = string.Empty;
        if (!(this.lockedTargetMelee != null) || !this.lockedTargetMelee.GetCreepID().Equals(creepID))
            return;
        this.lockedTargetMelee = (CreepAI2DBase) null;
    }

    /// <summary>
    /// Refused while moving, while a queued order is pending or during a teleport.
    /// </summary>
    public override bool CanBeTeleported()
    {
        return this.unitCanBeTeleported && !this.moveToLocationRequested && !this.inTeleportedState;
    }

    /// <summary>
    /// From here until SubBoss03Teleport, move orders are ignored and no melee pairing remains.
    /// </summary>
    public override void SubBoss03TeleportInitProcess()
    {
        this.inTeleportedState = true;
        this.RejectAllMeleeChallengesAndIssuesForMovingOrDying();
    }

    /// <summary>
    /// Moves the unit to teleportPosition and walks it back to the guard range, which keeps its old
    /// spot. If the unit is mid-attack, the jump is deferred to TryToDoTheTeleport. Teleporting
    /// stays disabled until the walk back completes.
    /// </summary>
    public override void SubBoss03Teleport(Vector3 teleportPosition)
    {
        this.RejectAllMeleeChallengesAndIssuesForMovingOrDying();
        this.unitCanBeTeleported = false;
        this.dontAdjustGuardRangeAfterMovingBack = true;
        this.inTeleportedState = false;
        if (this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Idle") || this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
        {
            if (this.currentAction != RigRei2D.RigCurrentAction.LongRange && this.currentAction != RigRei2D.RigCurrentAction.Melee)
            {
                this.trans.position = teleportPosition;
                this.moveToLocationRequested = false;
                this.ActualMoveToLocation(this.guardRangeObj.transform.position, false);
                return;
            }
        }
        this.moveBackAfterTeleportations = true;
        this.teleportToLocation = teleportPosition;
    }

    /// <summary>
    /// Applies a deferred teleport on the first tick the animator is in an Idle or Walk state and
    /// no attack is active. It then discards any queued order and walks back to the guard range.
    /// </summary>
    private void TryToDoTheTeleport()
    {
        if (!this.moveBackAfterTeleportations || !(this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Idle") || this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")) || (this.currentAction == RigRei2D.RigCurrentAction.LongRange || this.currentAction == RigRei2D.RigCurrentAction.Melee))
            return;
        this.trans.position = this.teleportToLocation;
        this.moveBackAfterTeleportations = false;
        this.moveToLocationRequested = false;
        this.ActualMoveToLocation(this.guardRangeObj.transform.position, false);
    }

    /// <summary>
    /// The range area learns of every dropped-in creep. The guard range, which drives melee
    /// challenges, learns only of ground movers.
    /// </summary>
    public override void DropInCreepEnterScene(CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement)
    {
        this.rigRangeAttackArea.DropInCreepEnterScene(newCreep);
        if (creepMovement != GameManager2D.UnitMovementType.Ground)
            return;
        this.guardRangeObj.DropInCreepEnterScene(newCreep);
    }

    /// <summary>
    /// Shortens reload times by fractions of their base values. For example a 2 s base with 0.25
    /// becomes 1.5 s. It also speeds up attack animations and movement. Repeated calls lower the
    /// values again, because each subtracts from the current value.
    /// </summary>
    public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
    {
        this.sheharaZaneEffectApplied = true;
        this.meleeAttackReloadTime1 -= this.meleeAttackReloadTime1Base * rateOfFireIncreasePct;
        this.meleeAttackReloadTime2 -= this.meleeAttackReloadTime2Base * rateOfFireIncreasePct;
        this.meleeAttackReloadTime3 -= this.meleeAttackReloadTime3Base * rateOfFireIncreasePct;
        this.rangeAttackReloadTime1 -= this.rangeAttackReloadTime1Base * rateOfFireIncreasePct;
        this.rangeAttackReloadTime2 -= this.rangeAttackReloadTime2Base * rateOfFireIncreasePct;
        // Walking keeps its own speed. The new playback speed is applied now only if the unit is
        // not walking; otherwise the next attack applies it.
        this.otherAnimationsSpeed += 1f * animationSpeedIncreasePct;
        if (!this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
            this.anim.speed = this.otherAnimationsSpeed;
        this.movingSpeed += this.movingSpeedBase * movingSpeedIncreasePct;
    }

    /// <summary>
    /// Restores reload times and attack playback speed to their base values, regardless of the
    /// percentages. Movement is reduced by the given percentage of its base.
    /// </summary>
    public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
    {
        this.sheharaZaneEffectApplied = false;
        this.meleeAttackReloadTime1 = this.meleeAttackReloadTime1Base;
        this.meleeAttackReloadTime2 = this.meleeAttackReloadTime2Base;
        this.meleeAttackReloadTime3 = this.meleeAttackReloadTime3Base;
        this.rangeAttackReloadTime1 = this.rangeAttackReloadTime1Base;
        this.rangeAttackReloadTime2 = this.rangeAttackReloadTime2Base;
        this.otherAnimationsSpeed = 1f;
        if (!this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
            this.anim.speed = this.otherAnimationsSpeed;
        this.movingSpeed -= this.movingSpeedBase * movingSpeedIncreasePct;
    }

    protected override string Get_Rig_Name()
    {
        return "SHAKTHI";
    }

    /// <summary>
    /// Releases references to scene objects, prefabs and lists before base cleanup runs.
    /// </summary>
    public override void OnDestroy()
    {
        this.rigRangeAttackArea = (RigAttackRange) null;
        this.meleeAttackRange = (RigAttackRange) null;
        this.lockedTargetRange = (CreepAI2DBase) null;
        this.lockedTargetMelee = (CreepAI2DBase) null;
        this.backAttackPoint1 = (Transform) null;
        this.backAttackPoint2 = (Transform) null;
        this.frontAttackPoint1 = (Transform) null;
        this.frontAttackPoint2 = (Transform) null;
        if (this.unitsThatAreMeleeAttackingMe != null)
        {
            this.unitsThatAreMeleeAttackingMe.Clear();
            this.unitsThatAreMeleeAttackingMe = (List<string>) null;
        }
        this.reiRigEffectApplicatorPrefab = (GameObject) null;
        this.cannonMuzzleFlash1 = (GameObject) null;
        this.cannonMuzzleFlash2 = (GameObject) null;
        this.cannonHitEffect1 = (GameObject) null;
        this.cannonHitEffect2 = (GameObject) null;
        this.meleeHitEffect = (GameObject) null;
        this.meleePoint_1_1_B = (Transform) null;
        this.meleePoint_1_1_F = (Transform) null;
        this.meleePoint_2_1_B = (Transform) null;
        this.meleePoint_2_2_B = (Transform) null;
        this.meleePoint_2_3_B = (Transform) null;
        this.meleePoint_2_1_F = (Transform) null;
        this.meleePoint_2_2_F = (Transform) null;
        this.meleePoint_2_3_F = (Transform) null;
        this.meleePoint_3_1_B = (Transform) null;
        this.meleePoint_3_1_F = (Transform) null;
        this.meleePoint_4_1_B = (Transform) null;
        this.meleePoint_4_1_F = (Transform) null;
        this.attackHolder.Clear();
        this.attackHolder = (List<int>) null;
        this.meleeDamageHolder.Clear();
        this.meleeDamageHolder = (Dictionary<int, float>) null;
        this.meleeAttackPositionSlots.Clear();
        this.meleeAttackPositionSlots = (List<Vector3>) null;
        this.meleeAttackingCreepsSlots.Clear();
        this.meleeAttackingCreepsSlots = (List<string>) null;
        base.OnDestroy();
    }
}
