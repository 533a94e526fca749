/*
 * Drives one player-controlled ground unit. It fights with up to four short-range tiers and up to
 * two rocket tiers, walks along A* paths, takes on melee challengers and can launch a field-effect
 * applicator. FixedUpdate branches on currentAction and makes at most one attack decision per
 * actionSelectInterval. Animator events arriving through AnimationCompleted spawn the shots,
 * restart cooldowns and return the unit to idle or to the attack pose. Orders that arrive
 * mid-attack are parked in afterAttackPoseAction and stored-position fields, then replayed once
 * the pose ends. Cooldowns read the reload values parsed in InitRig, so parsing must happen before
 * Start or GameHasStarted resets the timers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Pathfinding;
using System.Globalization;


public class RigHawkeye2D : RigBase2D
{
	/// <summary>
	/// FixedUpdate branches on this value, and order handlers and animation events rewrite it. The
	/// Dead and DeadStateProcessed pair makes death cleanup run exactly once.
	/// </summary>
	public RigCurrentAction currentAction;
	
	/// <summary>
	/// Supplies the creeps for short-range shots. SetRangeAttackRange sizes it to
	/// shortRangeAttackDistance in Start, and the long-range object below to
	/// longRangeAttackDistance.
	/// </summary>
	[HideInInspector]
	public RigAttackRange rigShortAttackRange;

    [HideInInspector]
    public RigAttackRange rigLongAttackRange;

    /// <summary>
    /// Earliest Time.time for the next attack decision. With the 0.2 s interval, a decision at t =
    /// 5.0 blocks the next one until after t = 5.2.
    /// </summary>
    private float nextActionSelectTime;
    private float actionSelectInterval = 0.2f;
	
	/// <summary>
	/// Kept between decisions so the creep's ID can be passed to GetCreepsInRange or
	/// GetCreepInGuardRange next time; string.Empty is passed when no target is held.
	/// </summary>
	private CreepAI2DBase lockedTargetShortRange;
    private CreepAI2DBase lockedTargetLongRange;

    public GameObject shortRangeMuzzleFlashPrefab;

    public GameObject shortRangeHitEffectPrefab;

    //------------ Attack Point Transforms
    public Transform B_1_1;
    /// <summary>
    /// The B_ transforms are used when currentMoveDirectionY is zero or positive and the F_ ones
    /// when it is negative. The first digit matches the short-range tier, and each pair gives two
    /// muzzle points, except tier 4, which uses one.
    /// </summary>
    public Transform B_1_2;
    public Transform B_2_1;
    public Transform B_2_2;
    public Transform B_3_1;
    public Transform B_3_2;
    public Transform B_4_1;

    public Transform F_1_1;
    public Transform F_1_2;
    public Transform F_2_1;
    public Transform F_2_2;
    public Transform F_3_1;
    public Transform F_3_2;
    public Transform F_4_1;
    //------------ Attack Point Transforms

    //------------ Attack Points for Long Range Weapons
    public GameObject rocket;

    /// <summary>
    /// Two launch points per vertical facing. currentAttackPoint alternates between them for each
    /// rocket or applicator.
    /// </summary>
    public Transform backLongRangeAttackPoint1;
    public Transform backLongRangeAttackPoint2;
    public Transform frontLongRangeAttackPoint1;
    public Transform frontLongRangeAttackPoint2;
    /// <summary>
    /// Holds 1 or -1. A value of 1 selects point 1 and switches to -1; any other value selects
    /// point 2 and switches back to 1, so consecutive launches alternate.
    /// </summary>
    private int currentAttackPoint = 1;
    //------------ Attack Points for Long Range Weapons
	
	private int shortRangeAttackTypeID = 2;
    /// <summary>
    /// Both type IDs are overwritten by each successful availability check, which picks the tier
    /// the next animation and damage use.
    /// </summary>
    private int longRangeAttackTypeID = 201;

    /// <summary>
    /// Recomputed on every short-range shot. Point 2 is not updated for tier 4, which spawns only
    /// one flash.
    /// </summary>
    private Vector3 currentlySelectedAttackPoint1 = new Vector3();
    private Vector3 currentlySelectedAttackPoint2 = new Vector3();

    //-------------------- Short Range Attack Parameters
    private float nextShortRangeAttackAvailableTime1;
    /// <summary>
    /// Time.time after which each short tier may fire again. Only ResetShortRangeAttackTimes writes
    /// these, and a tier fires only once Time.time is strictly greater.
    /// </summary>
    private float nextShortRangeAttackAvailableTime2;
    private float nextShortRangeAttackAvailableTime3;
    private float nextShortRangeAttackAvailableTime4;
	
	/// <summary>
	/// Set by ProcessOtherParameters from how many '|' groups the short-range string holds. A
	/// disabled tier is never chosen by the availability check.
	/// </summary>
	private bool shortRangeAttack_1_Available = false;
	private float shortRangeDamageAmount1;
	private float shortRangeAttackReloadTime1;
	
	private bool shortRangeAttack_2_Available = false;
	private float shortRangeDamageAmount2;
	private float shortRangeAttackReloadTime2;
	
	private bool shortRangeAttack_3_Available = false;
	private float shortRangeDamageAmount3;
	private float shortRangeAttackReloadTime3;
	
	private bool shortRangeAttack_4_Available = false;
	private float shortRangeDamageAmount4;
	private float shortRangeAttackReloadTime4;

    /// <summary>
    /// Unchanged copies of the parsed reload times. The rate-of-fire effect scales its reductions
    /// by them and restores the live values from them.
    /// </summary>
    private float shortRangeAttackReloadTime1Base;
    private float shortRangeAttackReloadTime2Base;
    private float shortRangeAttackReloadTime3Base;
    private float shortRangeAttackReloadTime4Base;
    //-------------------- Short Range Attack Parameters

    //-------------------- Long Range Attack Parameters
    private float nextLongRangeAttackAvailableTime1;
    /// <summary>
    /// Cooldown deadlines for the two rocket tiers, written by ResetLongRangeAttackTimes.
    /// </summary>
    private float nextLongRangeAttackAvailableTime2;

    private bool longRangeAttack_1_Available = false;
    private float longRangeDamageAmount1;
    private float longRangeAttackReloadTime1;
    /// <summary>
    /// Area passed to the rocket's Init, together with the damage, when this tier is chosen.
    /// </summary>
    private float longRangeAreaOfEffect1;

    private bool longRangeAttack_2_Available = false;
    private float longRangeDamageAmount2;
    private float longRangeAttackReloadTime2;
    private float longRangeAreaOfEffect2;

    private float longRangeAttackReloadTime1Base;
    private float longRangeAttackReloadTime2Base;
    //-------------------- Long Range Attack Parameters

    //---------------------- Melee attack variables
    List<Vector3> meleeAttackPositionSlots = new List<Vector3>();
    /// <summary>
    /// Parallel lists: index i pairs a ground position with the ID of the creep holding it, and
    /// string.Empty marks a free slot.
    /// </summary>
    List<string> meleeAttackingCreepsSlots = new List<string>();
    //---------------------- Melee attack variables

    private bool rigInShortRangeAttackPose = false;
    /// <summary>
    /// Destination and guard-range flag of a move order that could not start yet. It is replayed by
    /// the pose-end event or by the idle branch of FixedUpdate.
    /// </summary>
    private Vector3 newPositionRigShouldMoveAfterExitingAttackPose = Vector3.zero;
    private bool showGuardRangeRigShouldMoveAfterExitingAttackPose = false;
    /// <summary>
    /// What to do once the attack pose ends. Any value other than DoNothing makes CanBeTeleported
    /// return false and makes the next in-pose decision exit the pose.
    /// </summary>
    enum AfterAttackPoseAction
    {
        DoNothing,
        MoveToNewPosition,
        DoLongRangeAttack,
        ApplyFieldEffect
    }
    AfterAttackPoseAction afterAttackPoseAction = AfterAttackPoseAction.DoNothing;


    public GameObject hawkeyeRigEffectApplicatorPrefab;
    /// <summary>
    /// Target point handed to the applicator. It is stored so a queued field effect can be replayed
    /// after the pose ends.
    /// </summary>
    private Vector3 fieldEffectApplyPosition = Vector3.zero;

    //-------------------------------- Field Effect Functions
    public override bool InformRigEffectActivated()
    {
        // Only updates the icon and reports success.
        effectIconPoper.RigEffectActivate();
        return true;
    }

    public override void InformRigEffectDeactivated()
    {
        effectIconPoper.RigEffectEnd();
    }

    /// <summary>
    /// Fires the effect at once only when the animator is in an idle or walk state and the unit is
    /// neither Attacking nor in AttackPose. Every other case stores the location and queues
    /// ApplyFieldEffect. That is replayed either by the pose-end event directly or by the idle
    /// branch calling this method again, which re-checks the same conditions. Returns true on every
    /// path.
    /// </summary>
    public bool InformApplyRigEffect(Vector3 location)    
    {
        effectIconPoper.RigEffectEnd();

        if (rigInShortRangeAttackPose)
        {
            fieldEffectApplyPosition = location;
            afterAttackPoseAction = AfterAttackPoseAction.ApplyFieldEffect;
        }
        else
        {
            AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);
            if (currentState.IsTag("tag_Idle") || currentState.IsTag("tag_Walk"))
            {
                if (currentAction != RigCurrentAction.Attacking && currentAction != RigCurrentAction.AttackPose)
                {
                    afterAttackPoseAction = AfterAttackPoseAction.DoNothing;
                    ActualApplyFieldEffect(location);
                    GiveExperienceToCOWhenUsingFieldEffect(teamId);
                }
                else
                {
                    fieldEffectApplyPosition = location;
                    afterAttackPoseAction = AfterAttackPoseAction.ApplyFieldEffect;
                }
            }
            else
            {
                fieldEffectApplyPosition = location;
                afterAttackPoseAction = AfterAttackPoseAction.ApplyFieldEffect;
            }
        }

        return true;
    }

    /// <summary>
    /// Reuses the rocket tier 1 animation. Because currentAction becomes ApplyingFieldEffect, the
    /// shared LongRangeAttackOutput event spawns the applicator instead of a rocket, and
    /// LongRangeAttackEnd skips the rocket cooldown reset.
    /// </summary>
    private void ActualApplyFieldEffect(Vector3 location)
    {
        fieldEffectApplyPosition = location;
        currentAction = RigCurrentAction.ApplyingFieldEffect;
        // Facing is computed from the unit toward the target point, so the launch animation points
        // at the effect location.
        Vector3 direction = (location - trans.position).normalized;

        Flip(direction);
		SelectWalkAnimation(direction);

        lockedTargetShortRange = null;

        anim.SetInteger("AnimState", (int)RigHawkeyeActions.Attacking);
        anim.SetInteger("AttackType", (int)RigHawkeyeActions.LongRangeAttack);
        anim.SetInteger("RocketAttack", (int)RigHawkeyeActions.LongRangeAttackType1);
        anim.speed = this.otherAnimationsSpeed;
    }

    /// <summary>
    /// Chooses and alternates a launch point exactly as rockets do, then instantiates the
    /// applicator prefab without the pool. It passes rig info, the "Hawkeye|" causer tag and the
    /// stored target point.
    /// </summary>
    private void CreateWeaponOutputForFieldEffect()
    {
        Vector3 position = Vector3.zero;

        if (currentMoveDirectionY < 0.0f)
        {
            if (currentAttackPoint == 1)
            {
                currentAttackPoint = -1;
                position = frontLongRangeAttackPoint1.position;
            }
            else
            {
                currentAttackPoint = 1;
                position = frontLongRangeAttackPoint2.position;
            }
        }
        else
        {
            if (currentAttackPoint == 1)
            {
                currentAttackPoint = -1;
                position = backLongRangeAttackPoint1.position;
            }
            else
            {
                currentAttackPoint = 1;
                position = backLongRangeAttackPoint2.position;
            }
        }

        RigHawkeyeEffectApplicator applicator = ((GameObject)Instantiate(hawkeyeRigEffectApplicatorPrefab, position, Quaternion.identity)).GetComponent<RigHawkeyeEffectApplicator>();
        applicator.Init(rigInfo, "Hawkeye|" + this.towerID, fieldEffectApplyPosition);
    }

    //-------------------------------- Field Effect Functions

    //-------------------------------- Rig Parameter Preprocessing
    public override void InitRig(RigInfo rigInfo, COInfo coInfo, int teamId)
    {
        base.InitRig(rigInfo, coInfo, teamId);

        ProcessOtherParameters();
    }

    /// <summary>
    /// Scales both base distances by the ground-unit range bonus before base processing. For
    /// example, a base of 3.0 with a 0.1 bonus becomes 3.3. The base values themselves are
    /// overwritten, so a second call would compound to 3.63. The shared rigAttackRange object is
    /// scaled to the long distance.
    /// </summary>
    protected override void ModifyRigValuesForCustomChanges()
    {
        longRangeAttackDistanceBase = longRangeAttackDistanceBase + (longRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage());
        longRangeAttackDistance = longRangeAttackDistanceBase;

        shortRangeAttackDistanceBase = shortRangeAttackDistanceBase + (shortRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage());
        shortRangeAttackDistance = shortRangeAttackDistanceBase;

        rigAttackRange.transform.localScale = new Vector3(longRangeAttackDistance, longRangeAttackDistance, 1.0f);

        base.ModifyRigValuesForCustomChanges();
    }
    
    /// <summary>
    /// attackParameters1 holds short tiers separated by '|', each "damage,reload";
    /// attackParameters2 holds rocket tiers, each "damage,area,reload". For example, "10,1.5|20,3"
    /// enables short tiers 1 and 2 with damage 10 and 20 and reloads of 1.5 s and 3 s. Groups
    /// beyond the fourth, or the second for rockets, are ignored. Invariant culture makes '.' the
    /// decimal point whatever the device locale.
    /// </summary>
    private void ProcessOtherParameters()
    {
        char[] charsToWorkWith1 = { '|' };
        char[] charsToWorkWith2 = { ',' };

        shortRangeAttack_1_Available = false;
        shortRangeAttack_2_Available = false;
        shortRangeAttack_3_Available = false;
        shortRangeAttack_4_Available = false;

        // An empty string leaves every tier disabled. A non-empty string always splits into at
        // least one group, so tier 1 is then enabled.
        if (rigInfo.attackParameters1.Length > 0)
        {
            string[] shortRangeAttackParametersAll = rigInfo.attackParameters1.Split(charsToWorkWith1);

            if (shortRangeAttackParametersAll.Length > 3)
            {
                shortRangeAttack_1_Available = true;
                shortRangeAttack_2_Available = true;
                shortRangeAttack_3_Available = true;
                shortRangeAttack_4_Available = true;
            }
            else if (shortRangeAttackParametersAll.Length > 2)
            {
                shortRangeAttack_1_Available = true;
                shortRangeAttack_2_Available = true;
                shortRangeAttack_3_Available = true;
            }
            else if (shortRangeAttackParametersAll.Length > 1)
            {
                shortRangeAttack_1_Available = true;
                shortRangeAttack_2_Available = true;
            }
            else if (shortRangeAttackParametersAll.Length == 1)
            {
                shortRangeAttack_1_Available = true;
            }

            // Each enabled group must contain enough comma-separated fields for the indexes read;
            // otherwise the lookup throws and the later tiers stay unparsed.
            if (shortRangeAttack_1_Available)
            {
                string[] shortRangeAttackParameters1 = shortRangeAttackParametersAll[0].Split(charsToWorkWith2);
                shortRangeDamageAmount1 = float.Parse(shortRangeAttackParameters1[0], CultureInfo.InvariantCulture);
                shortRangeAttackReloadTime1 = float.Parse(shortRangeAttackParameters1[1], CultureInfo.InvariantCulture);
                shortRangeAttackReloadTime1Base = shortRangeAttackReloadTime1;
            }
            if (shortRangeAttack_2_Available)
            {
                string[] shortRangeAttackParameters2 = shortRangeAttackParametersAll[1].Split(charsToWorkWith2);
                shortRangeDamageAmount2 = float.Parse(shortRangeAttackParameters2[0], CultureInfo.InvariantCulture);
                shortRangeAttackReloadTime2 = float.Parse(shortRangeAttackParameters2[1], CultureInfo.InvariantCulture);
                shortRangeAttackReloadTime2Base = shortRangeAttackReloadTime2;
            }
            if (shortRangeAttack_3_Available)
            {
                string[] shortRangeAttackParameters3 = shortRangeAttackParametersAll[2].Split(charsToWorkWith2);
                shortRangeDamageAmount3 = float.Parse(shortRangeAttackParameters3[0], CultureInfo.InvariantCulture);
                shortRangeAttackReloadTime3 = float.Parse(shortRangeAttackParameters3[1], CultureInfo.InvariantCulture);
                shortRangeAttackReloadTime3Base = shortRangeAttackReloadTime3;
            }
            if (shortRangeAttack_4_Available)
            {
                string[] shortRangeAttackParameters4 = shortRangeAttackParametersAll[3].Split(charsToWorkWith2);
                shortRangeDamageAmount4 = float.Parse(shortRangeAttackParameters4[0], CultureInfo.InvariantCulture);
                shortRangeAttackReloadTime4 = float.Parse(shortRangeAttackParameters4[1], CultureInfo.InvariantCulture);
                shortRangeAttackReloadTime4Base = shortRangeAttackReloadTime4;
            }
        }

        longRangeAttack_1_Available = false;
        longRangeAttack_2_Available = false;

        if (rigInfo.attackParameters2.Length > 0)
        {
            string[] longRangeAttackParametersAll = rigInfo.attackParameters2.Split(charsToWorkWith1);

            if (longRangeAttackParametersAll.Length > 1)
            {
                longRangeAttack_1_Available = true;
                longRangeAttack_2_Available = true;
            }
            else if (longRangeAttackParametersAll.Length > 0)
            {
                longRangeAttack_1_Available = true;
            }

            // Field order here is damage, then area, then reload, unlike the two-field short-range
            // groups.
            if (longRangeAttack_1_Available)
            {
                string[] longRangeAttackParameters1 = longRangeAttackParametersAll[0].Split(charsToWorkWith2);
                longRangeDamageAmount1 = float.Parse(longRangeAttackParameters1[0], CultureInfo.InvariantCulture);
                longRangeAreaOfEffect1 = float.Parse(longRangeAttackParameters1[1], CultureInfo.InvariantCulture);
                longRangeAttackReloadTime1 = float.Parse(longRangeAttackParameters1[2], CultureInfo.InvariantCulture);
                longRangeAttackReloadTime1Base = longRangeAttackReloadTime1;
            }
            if (longRangeAttack_2_Available)
            {
                string[] longRangeAttackParameters2 = longRangeAttackParametersAll[1].Split(charsToWorkWith2);
                longRangeDamageAmount2 = float.Parse(longRangeAttackParameters2[0], CultureInfo.InvariantCulture);
                longRangeAreaOfEffect2 = float.Parse(longRangeAttackParameters2[1], CultureInfo.InvariantCulture);
                longRangeAttackReloadTime2 = float.Parse(longRangeAttackParameters2[2], CultureInfo.InvariantCulture);
                longRangeAttackReloadTime2Base = longRangeAttackReloadTime2;
            }
        }
    }
    //-------------------------------- Rig Parameter Preprocessing

    protected override void Flip(Vector3 direction)
	{
		// Mirrors the animation child through the sign of its x scale and mirrors its small x
		// offset with it. An x of exactly zero counts as facing right. currentMoveDirectionX keeps
		// the signed scale, which later chooses the flash rotation.
		if (direction.x < 0.0f )
	    {
            currentMoveDirectionX = -1 * animOriginalXScale;
            animTransform.localScale = new Vector3(-1 * animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
            animTransform.localPosition = new Vector3(-0.05f, 0.47f, 0.0f);
 		}
 		else if (direction.x >= 0.0f)
		{
            currentMoveDirectionX = 1 * animOriginalXScale;
            animTransform.localScale = new Vector3(1 * animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
            animTransform.localPosition = new Vector3(0.05f, 0.47f, 0.0f);
		}
	}
	
	// Use this for initialization
	protected override void Start ()
	{
        // Gives the unit an ID such as "Hawkeye_<towerID>_4821". The random part runs from 1000 to
        // 9999 because the integer upper bound is exclusive. This string is sent with damage and
        // with melee withdrawals.
        meleeChallangesReceived = new List<string>();

        towerID = "Hawkeye_" + towerID + "_" + UnityEngine.Random.Range(1000, 10000).ToString();
		currentAction = RigCurrentAction.Idle;
		
		initialWalkingAnimationSpeed = 1.6f;
        initialMovingSpeed = 2.1f;

		base.Start();
		
		ToggleUnitSelectEffect(false);

        SetRangeAttackRange();
		SetGuardRangeRange();

        this.unitsMeleeAttackReach = 1.0f;
        this.unitStarted = true;

        // Starting every tier's cooldown now stops the unit from firing the instant it appears.
        // Passing the highest tier also resets all lower tiers.
        ResetLongRangeAttackTimes((int)RigHawkeyeActions.LongRangeAttackType2);
        ResetShortRangeAttackTimes((int)RigHawkeyeActions.ShortRangeAttackType4);
        RigHealthChanged();
	}

    /// <summary>
    /// Restarts all cooldowns from the match start, so time spent before it does not count toward
    /// reloads.
    /// </summary>
    public override void GameHasStarted()
    {
        ResetLongRangeAttackTimes((int)RigHawkeyeActions.LongRangeAttackType2);
        ResetShortRangeAttackTimes((int)RigHawkeyeActions.ShortRangeAttackType4);
    }


	// Update is called once per frame
	protected override void FixedUpdate ()
	{
	    // Each physics step runs at most one branch chosen by currentAction. Attacking and
	    // ApplyingFieldEffect have no branch here and wait for animation events to change the
	    // state.
	    if (isAlive)
	    {
            CheckToDisplayAttackRange();
	    
	        if (currentAction == RigCurrentAction.MovingToLocation)
	        {
	            if (path == null) {
	                //We have no path to move after, so we wait until the path is calculated
                	return;
	            }
	
	            // A waypoint index already past the end means arrival was handled, and returning
	            // avoids indexing past vectorPath.
	            if (currentWaypoint >= path.vectorPath.Count)
	            {
                	return;
	            }
	
	            Vector3 dir = (nextMovePoint - trans.position).normalized;
	            Flip(dir);
				SelectWalkAnimation(dir);
	            // MoveTowards does not overshoot. At 2.1 units/s and a 0.02 s step, the unit
	            // advances at most 0.042 units per step.
	            trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
	
	            // Within distanceToChangeToNextPathPoint, the next waypoint becomes the target.
	            // Running off the end finishes the move.
	            if (Vector3.Distance (trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint )
	            {
                	currentWaypoint++;
	                if (currentWaypoint >= path.vectorPath.Count)
	                {
	                    MoveToLocationDone();
	                    return;
	                }
	                nextMovePoint = path.vectorPath[currentWaypoint];
	            }
	        }
	        else if (currentAction == RigCurrentAction.Intercepting)
	        {
	            if (path == null)
	            {
	                //We have no path to move after, so we wait until the path is calculated
	                return;
	            }
	
	            if (currentWaypoint >= path.vectorPath.Count)
	            {
	                return;
	            }
				
	            // Same stepping as a user move, but the end of the path calls
	            // ReachedIntercptionPoint instead of re-anchoring the guard range.
	            Vector3 dir = (nextMovePoint - trans.position).normalized;
	            Flip(dir);
				SelectWalkAnimation(dir);
	            trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
	
	            if (Vector3.Distance (trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint )
	            {
	                currentWaypoint++;
	                if (currentWaypoint >= path.vectorPath.Count)
	                {
	                    ReachedIntercptionPoint();
	                    return;
	                }
	                nextMovePoint = path.vectorPath[currentWaypoint];
	            }
	
	            // whileIntercepting = true skips rockets and further chasing, so only a creep
	            // already inside short range can stop the intercept early by starting the pose.
	            if ( nextActionSelectTime < Time.time )
	            {
	                nextActionSelectTime = Time.time + actionSelectInterval;
	                CheckForAttackMethod(true);
	            }
	        }
	        else if (currentAction == RigCurrentAction.Idle)
	        {
                // Health regenerates only in Idle and AttackPose. Queued orders take priority over
                // new attacks, and only one of these choices runs per step. Between decision
                // ticks, a unit with no target and no accepted melee challenge calls
                // CheckToMoveToCenter.
                RegenerateHealth();

                if (nextActionSelectTime < Time.time && afterAttackPoseAction == AfterAttackPoseAction.ApplyFieldEffect)
                {
                    nextActionSelectTime = Time.time + actionSelectInterval;
                    // Re-entering InformApplyRigEffect re-checks the animator, so the effect is
                    // queued again if the unit is still busy.
                    InformApplyRigEffect(fieldEffectApplyPosition);
                }
                else if (nextActionSelectTime < Time.time && afterAttackPoseAction == AfterAttackPoseAction.MoveToNewPosition)
                {
                    nextActionSelectTime = Time.time + actionSelectInterval;
                    MoveToLocation(newPositionRigShouldMoveAfterExitingAttackPose, showGuardRangeRigShouldMoveAfterExitingAttackPose);
                }
                else if (nextActionSelectTime < Time.time)
                {
                    nextActionSelectTime = Time.time + actionSelectInterval;
                    CheckForAttackMethod(false);
                }
                else if (lockedTargetLongRange == null &&  lockedTargetShortRange == null && !meleeChallangeAccepted)
                {
                    CheckToMoveToCenter();
                }
	        }
            else if (currentAction == RigCurrentAction.AttackPose)
            {
                RegenerateHealth();

                // In the pose, the same throttled decision fires the ready tier, retargets, or
                // exits the pose.
                if (nextActionSelectTime < Time.time)
                {
                    nextActionSelectTime = Time.time + actionSelectInterval;
                    CheckForAttackMethod(false);
                }
                else if (lockedTargetLongRange == null && lockedTargetShortRange == null && !meleeChallangeAccepted)
                {
                    CheckToMoveToCenter();
                }
            }
	    }
	    else
	    {
	        // Death is handled in two steps. A unit found not alive is first marked Dead, here or
	        // in TakeDamage. The next step runs the cleanup once and moves to DeadStateProcessed
	        // so it never repeats.
	        if (currentAction == RigCurrentAction.Dead)
	        {
	            currentAction = RigCurrentAction.DeadStateProcessed;
	            
				ToggleUnitSelectEffect(false);
	            RemoveGuardRangeGroundEffect();

                CleanUpAfterDeath();
                HandleHeath();
	        }
	        else if (currentAction != RigCurrentAction.Dead && currentAction != RigCurrentAction.DeadStateProcessed)
	        {
	            currentAction = RigCurrentAction.Dead;
	        }
	    }		
	}
	
	/// <summary>
	/// While moving, the guard-range marker follows the destination; otherwise it is shown at the
	/// current guard position. Selection for a group move only turns on the selection effect.
	/// </summary>
	public override void UserSelectedTower (bool forGroupMovement)
	{
	    if (isAlive)
	    {
			ToggleUnitSelectEffect(true);
			
	        if (!forGroupMovement)
	        {
	            if (currentAction == RigCurrentAction.MovingToLocation)
	            {
	                ShowGuardRangeGroundEffectForMoving();
				}
				else
				{
					ShowGuardRangeGroundEffectAtCurrentGuardRangePosition();
				}
	        }
	    }
	}
	
	/// <summary>
	/// The marker stays up during a move; MoveToLocationDone removes it on arrival.
	/// </summary>
	public override void UnselectUnit()
	{
		ToggleUnitSelectEffect(false);
	    if (currentAction != RigCurrentAction.MovingToLocation)
		{
	        RemoveGuardRangeGroundEffect();
		}
	}

	/// <summary>
	/// Incoming damage is multiplied by damageReceivedReducePercentage, so 40 damage with a factor
	/// of 0.75 removes 30 health. Damage is ignored before Start finishes, after death, and while
	/// the theft-field flag is set. Reaching zero or below marks the unit dead immediately, and
	/// FixedUpdate then does the cleanup.
	/// </summary>
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{
        if (isAlive && unitStarted && !takeNoDamageMorbiusTheftFieldEffect)
	    {
	        this.towerHealth -= (damageAmount * this.damageReceivedReducePercentage);
            RigHealthChanged();

	        AudioManager.current.AU_HawkeyeTakeDamage();
	        
	        if (towerHealth <= 0.0f )
	        {
                StopShowingInformation_On_HUD();
                isAlive = false;
	            currentAction = RigCurrentAction.Dead;
	        }
	    }
	}
	
	private void SetRangeAttackRange()
	{
		rigShortAttackRange.SetAttackRange(shortRangeAttackDistance);
        rigLongAttackRange.SetAttackRange(longRangeAttackDistance);
	}

	/// <summary>
	/// Spawns the guard-range object at the unit's current spot. The holding position is read back
	/// from it.
	/// </summary>
	private void SetGuardRangeRange()
	{	
		guardRangeObj = ((GameObject)Instantiate(guardRangePrefab, trans.position, Quaternion.identity)).GetComponent<RigGuardRange>();
		guardRangeObj.SetGuardRange(this.holdingPositionRange, this);
		this.holdingPosition = guardRangeObj.transform.position;
	}
	
	/// <summary>
	/// Makes at most one attack decision per interval and does nothing until the level has started.
	/// From idle or walk animation states it prefers a rocket, then a short-range target (entering
	/// the pose), then a guard-range creep it may chase. From the pose animation it exits for any
	/// queued order, fires the ready short tier, or exits so the idle branch can launch a ready
	/// rocket.
	/// </summary>
	private void CheckForAttackMethod(bool whileIntercepting)
	{
        if (!ApplicationManager.StartLevel)
        {
            return;
        }

		bool attackCreep = false;
		
		AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);
		if (currentState.IsTag("tag_Idle") || currentState.IsTag("tag_Walk"))
		{
			if (currentAction == RigCurrentAction.MovingToLocation || currentAction == RigCurrentAction.Intercepting || currentAction == RigCurrentAction.Idle)
			{
	            // Rockets are skipped while intercepting. A found creep is handed on even if dead,
	            // and ProcessCreepForLongRangeAttack clears the lock in that case.
	            if (!whileIntercepting && CheckRangeAttackTimeAvailabilityForLongRange())
	            {
                    CreepAI2DBase creepInLongRange = null;
                    if (lockedTargetLongRange != null)
                    {
                        creepInLongRange = rigLongAttackRange.GetCreepsInRange(lockedTargetLongRange.GetCreepID());
                    }
                    else
                    {
                        creepInLongRange = rigLongAttackRange.GetCreepsInRange(string.Empty);
                    }

	                if (creepInLongRange != null)
	                {
	                    attackCreep = true;
	                    ProcessCreepForLongRangeAttack(creepInLongRange);
	                }
	                else
	                {
	                    lockedTargetLongRange = null;
	                }
	            }

	            // attackCreep skips short range once a rocket has started this tick. The
	            // availability call also picks the tier and damage as a side effect.
	            if (!attackCreep && CheckRangeAttackTimeAvailabilityForShortRange())
	            {
                    CreepAI2DBase creepInShortRange = null;
                    if (lockedTargetShortRange != null)
                    {
                        creepInShortRange = rigShortAttackRange.GetCreepsInRange(lockedTargetShortRange.GetCreepID());
                    }
                    else
                    {
                        creepInShortRange = rigShortAttackRange.GetCreepsInRange(string.Empty);
                    }

	                if (creepInShortRange != null && creepInShortRange.IsAlive())
	                {
	                    lockedTargetShortRange = creepInShortRange;
	                    this.GoToAttackPose();
	                }
	                else if (!whileIntercepting)
	                {
                        // With no creep in weapon range, the search widens to the guard range. A
                        // creep whose edge lies within short distance of trans.position enters the
                        // pose. A farther one is chased unless a melee challenge has been
                        // accepted.
                        if (lockedTargetShortRange != null)
                        {
                            creepInShortRange = guardRangeObj.GetCreepInGuardRange(lockedTargetShortRange.GetCreepID());
                        }
                        else
                        {
                            creepInShortRange = guardRangeObj.GetCreepInGuardRange(string.Empty);
                        }

                        if (creepInShortRange != null)
	                    {
                            if (creepInShortRange.IsAlive())
                            {
                                if ((Vector3.Distance(this.trans.position, creepInShortRange.GetTransform().position) - creepInShortRange.CreepColliderAdjustment) <= this.shortRangeAttackDistance)
                                {
                                    lockedTargetShortRange = creepInShortRange;
                                    this.GoToAttackPose();
                                }
                                else if ( !meleeChallangeAccepted )
                                {
                                    InterceptCreepForRangeAttack(creepInShortRange);                                        
                                }
                            }
	                    }
	                    else
	                    {
	                        lockedTargetShortRange = null;
	                    }
	                }
	            }
			}
		}
		else if (currentState.IsTag("tag_Attack_Pose"))
		{
		    // Any queued order (move, field effect or rocket) ends the pose first, and the
		    // pose-end animation event then carries it out.
		    if (afterAttackPoseAction != AfterAttackPoseAction.DoNothing)
		    {
                ExitAttackPose();
		        return;
		    }

			// Rockets are considered from the pose only when no short tier is off cooldown. A
			// ready tier either fires or, with no target left, exits the pose.
			bool shortRangeAttackReady = false;
			if ( CheckRangeAttackTimeAvailabilityForShortRange() )
			{
			    shortRangeAttackReady = true;
				if (lockedTargetShortRange != null && lockedTargetShortRange.IsAlive())
				{
					this.AttackCreepWithShortRangeWeapon ();
				}
				else
				{
                    CreepAI2DBase creepInShortRange = null;
                    if (lockedTargetShortRange != null)
                    {
                        creepInShortRange = rigShortAttackRange.GetCreepsInRange(lockedTargetShortRange.GetCreepID());
                    }
                    else
                    {
                        creepInShortRange = rigShortAttackRange.GetCreepsInRange(string.Empty);
                    }
					if (creepInShortRange != null && creepInShortRange.IsAlive())
	                {
	                  	lockedTargetShortRange = creepInShortRange;
	                  	this.AttackCreepWithShortRangeWeapon ();
	                }
	                else
	                {
	                    ExitAttackPose();
						return;
					}
			   	}
			}

			if ( !shortRangeAttackReady && CheckRangeAttackTimeAvailabilityForLongRange() )
			{
                CreepAI2DBase creepInLongRange = null;
                if (lockedTargetLongRange != null)
                {
                    creepInLongRange = rigLongAttackRange.GetCreepsInRange(lockedTargetLongRange.GetCreepID());
                }
                else
                {
                    creepInLongRange = rigLongAttackRange.GetCreepsInRange(string.Empty);
                }
                // A rocket target makes the unit leave the pose. After the pose-end event sets
                // Idle, the next idle decision launches the rocket.
                if (creepInLongRange != null)
                {
                    afterAttackPoseAction = AfterAttackPoseAction.DoLongRangeAttack;
                    ExitAttackPose();
					return;
				}
			}
		}
	}

	/// <summary>
	/// Puts the animator into the short-range pose with no shot selected (RangeAttack -1);
	/// AttackCreepWithShortRangeWeapon sets the tier later. Any order left queued in
	/// afterAttackPoseAction is discarded here.
	/// </summary>
	private void GoToAttackPose()
	{
        rigInShortRangeAttackPose = true;
        afterAttackPoseAction = AfterAttackPoseAction.DoNothing;
		currentAction = RigCurrentAction.AttackPose;
		this.LookAtLockedTarget(lockedTargetShortRange);

		anim.SetInteger("AnimState", (int)RigHawkeyeActions.Attacking);
		anim.SetInteger("AttackType", (int)RigHawkeyeActions.ShortRangeAttack);
		anim.SetBool("ExitPose", false);
		anim.SetBool("GoBackAttackPose", false);
		anim.SetInteger("RangeAttack", -1);
        anim.speed = this.otherAnimationsSpeed;
	}
	
	/// <summary>
	/// Clears rigInShortRangeAttackPose and the short lock. Orders arriving after this are still
	/// queued while the animator is outside an idle or walk state or the unit is Attacking or in
	/// AttackPose.
	/// </summary>
	private void ExitAttackPose()
    {
        rigInShortRangeAttackPose = false;

        lockedTargetShortRange = null;

		anim.SetInteger("AnimState", (int)RigHawkeyeActions.NoAction);
		anim.SetInteger("AttackType", (int)RigHawkeyeActions.NoAction);
		anim.SetBool("GoBackAttackPose", false);
		anim.SetInteger("RangeAttack", -1);
		anim.SetBool("ExitPose", true);
        anim.speed = this.otherAnimationsSpeed;
	}
	
	/// <summary>
	/// Runs from the fire animation event. It picks the muzzle set by vertical facing and the flash
	/// rotation by horizontal facing, grants experience, spawns pooled flash and hit effects, then
	/// deals shortRangeDamageAmount times the critical factor from GameManager2D. Nothing happens
	/// if the target died during the wind-up.
	/// </summary>
	private void CreateShortRangeWeaponOutput()
	{
		if(lockedTargetShortRange != null && lockedTargetShortRange.IsAlive())
		{		
			Quaternion effectSpawnRoatation = Quaternion.identity;			
			
			if ( currentMoveDirectionY < 0.0f )
			{
				if (currentMoveDirectionX > 0.0f)
				{
					effectSpawnRoatation = Quaternion.Euler(0.0f, 0.0f, 333.0f);
				}
				else
				{
					effectSpawnRoatation = Quaternion.Euler(0.0f, 0.0f, 210.0f);
				}
		
				if (shortRangeAttackTypeID == (int)RigHawkeyeActions.ShortRangeAttackType1)
				{ currentlySelectedAttackPoint1 = F_1_1.position; currentlySelectedAttackPoint2 = F_1_2.position;}
				else if (shortRangeAttackTypeID == (int)RigHawkeyeActions.ShortRangeAttackType2)
				{ currentlySelectedAttackPoint1 = F_2_1.position; currentlySelectedAttackPoint2 = F_2_2.position;}
				else if (shortRangeAttackTypeID == (int)RigHawkeyeActions.ShortRangeAttackType3)
				{ currentlySelectedAttackPoint1 = F_3_1.position; currentlySelectedAttackPoint2 = F_3_2.position;}
				else if (shortRangeAttackTypeID == (int)RigHawkeyeActions.ShortRangeAttackType4)
				{ currentlySelectedAttackPoint1 = F_4_1.position;}
			}
			else
			{
				if (currentMoveDirectionX > 0.0f)
				{
					effectSpawnRoatation = Quaternion.Euler(0.0f, 0.0f, 27.0f);
				}
				else
				{
					effectSpawnRoatation = Quaternion.Euler(0.0f, 0.0f, 150.0f);
				}
		
				if (shortRangeAttackTypeID == (int)RigHawkeyeActions.ShortRangeAttackType1)
				{ currentlySelectedAttackPoint1 = B_1_1.position; currentlySelectedAttackPoint2 = B_1_2.position;}
				else if (shortRangeAttackTypeID == (int)RigHawkeyeActions.ShortRangeAttackType2)
				{ currentlySelectedAttackPoint1 = B_2_1.position; currentlySelectedAttackPoint2 = B_2_2.position;}
				else if (shortRangeAttackTypeID == (int)RigHawkeyeActions.ShortRangeAttackType3)
				{ currentlySelectedAttackPoint1 = B_3_1.position; currentlySelectedAttackPoint2 = B_3_2.position;}
				else if (shortRangeAttackTypeID == (int)RigHawkeyeActions.ShortRangeAttackType4)
				{ currentlySelectedAttackPoint1 = B_4_1.position;}
			}

			GiveExperienceToCOWhenAttacking(teamId, lockedTargetShortRange.KilledKaAmount, lockedTargetShortRange.LivesTaken, this.shortRangeDamageAmount);

			ObjectPoolManager.CreatePooled (shortRangeMuzzleFlashPrefab, currentlySelectedAttackPoint1, effectSpawnRoatation);
			// Tier 4 has a single muzzle, so it gets only one flash.
			if (shortRangeAttackTypeID != (int)RigHawkeyeActions.ShortRangeAttackType4)
            {
                ObjectPoolManager.CreatePooled (shortRangeMuzzleFlashPrefab, currentlySelectedAttackPoint2, effectSpawnRoatation);
            }
			
			Vector3 effectPoint = lockedTargetShortRange.PointWithinCollider();
			ObjectPoolManager.CreatePooled (shortRangeHitEffectPrefab, effectPoint, Quaternion.identity);

            // The hit point is chosen once and used both for the hit effect and for the
            // critical-hit roll.
            lockedTargetShortRange.TakeDamage("Hawkeye|" + this.towerID, this.shortRangeDamageAmount * GameManager2D.current.DamageFactorForARigCriticalAttack(effectPoint, this.criticalAttackDamageFactor, this.criticalAttackProbability, this.teamId), GameManager2D.UsedWeapon.ShortRange);
			
			AudioManager.current.AU_HawkeyeShortRange();
		}
	}
	
	/// <summary>
	/// Starts the shot animation for the tier already chosen by the availability check. This range
	/// test measures from GetCenter with strict less-than, while the pose entry measured from
	/// trans.position with less-or-equal. A target that fails the test is dropped, leaving the unit
	/// in the pose for the next decision to retarget or exit.
	/// </summary>
	private void AttackCreepWithShortRangeWeapon()
	{
		if (lockedTargetShortRange != null && lockedTargetShortRange.IsAlive() && (Vector3.Distance(this.GetCenter(), lockedTargetShortRange.GetTransform().position) - lockedTargetShortRange.CreepColliderAdjustment) < this.shortRangeAttackDistance)
		{
			this.LookAtLockedTarget(lockedTargetShortRange);
			
			currentAction = RigCurrentAction.Attacking;
			anim.SetBool("GoBackAttackPose", false);				
			anim.SetInteger("RangeAttack", shortRangeAttackTypeID);
            anim.speed = this.otherAnimationsSpeed;
		}
		else
		{
			lockedTargetShortRange = null;
		}
	}
	
	/// <summary>
	/// Finishing tier N restarts the cooldown of tier N and of every lower tier. For example, after
	/// tier 3 at Time.time 10 with reloads 1, 2 and 4 s, tier 1 is ready after 11, tier 2 after 12
	/// and tier 3 after 14, while tier 4 keeps its timer. Unknown IDs change nothing.
	/// </summary>
	private void ResetShortRangeAttackTimes(int finishedAttack)
	{
	    switch (finishedAttack)
	    {
            case (int)RigHawkeyeActions.ShortRangeAttackType4:
                nextShortRangeAttackAvailableTime4 = Time.time + shortRangeAttackReloadTime4;
	            nextShortRangeAttackAvailableTime3 = Time.time + shortRangeAttackReloadTime3;
	            nextShortRangeAttackAvailableTime2 = Time.time + shortRangeAttackReloadTime2;
	            nextShortRangeAttackAvailableTime1 = Time.time + shortRangeAttackReloadTime1;
	            break;
	        case (int)RigHawkeyeActions.ShortRangeAttackType3:
	            nextShortRangeAttackAvailableTime3 = Time.time + shortRangeAttackReloadTime3;
	            nextShortRangeAttackAvailableTime2 = Time.time + shortRangeAttackReloadTime2;
	            nextShortRangeAttackAvailableTime1 = Time.time + shortRangeAttackReloadTime1;
	            break;
	        case (int)RigHawkeyeActions.ShortRangeAttackType2:
	            nextShortRangeAttackAvailableTime2 = Time.time + shortRangeAttackReloadTime2;
	            nextShortRangeAttackAvailableTime1 = Time.time + shortRangeAttackReloadTime1;
	            break;
	        case (int)RigHawkeyeActions.ShortRangeAttackType1:
	            nextShortRangeAttackAvailableTime1 = Time.time + shortRangeAttackReloadTime1;
	            break;
	    }
	}

	/// <summary>
	/// Tries tiers 4 down to 1 and takes the first that is enabled and whose timer has passed. It
	/// writes that tier into shortRangeAttackTypeID and its damage into shortRangeDamageAmount,
	/// which the animation and the shot then use. Returns false, changing nothing, when none
	/// qualifies.
	/// </summary>
	private bool CheckRangeAttackTimeAvailabilityForShortRange()
	{
        if (shortRangeAttack_4_Available && nextShortRangeAttackAvailableTime4 < Time.time)
		{
		    shortRangeAttackTypeID = (int)RigHawkeyeActions.ShortRangeAttackType4;
            shortRangeDamageAmount = shortRangeDamageAmount4;
			return true;
		}
        else if (shortRangeAttack_3_Available && nextShortRangeAttackAvailableTime3 < Time.time)
		{
		    shortRangeAttackTypeID = (int)RigHawkeyeActions.ShortRangeAttackType3;
            shortRangeDamageAmount = shortRangeDamageAmount3;
			return true;
		}
        else if (shortRangeAttack_2_Available && nextShortRangeAttackAvailableTime2 < Time.time)
		{
		    shortRangeAttackTypeID = (int)RigHawkeyeActions.ShortRangeAttackType2;
            shortRangeDamageAmount = shortRangeDamageAmount2;
			return true;
		}
        else if (shortRangeAttack_1_Available && nextShortRangeAttackAvailableTime1 < Time.time)
		{
		    shortRangeAttackTypeID = (int)RigHawkeyeActions.ShortRangeAttackType1;
            shortRangeDamageAmount = shortRangeDamageAmount1;
			return true;
		}
		
		return false;
	}

    /// <summary>
    /// While the theft-field flag is set, the aim point comes from that effect's child component.
    /// Otherwise it is a random point in the collider box around the centre; a 2 by 1 box gives x
    /// offsets in [-1, 1] and y offsets in [-0.5, 0.5].
    /// </summary>
    public override Vector3 GetPointInsideTower()
    {
        if (takeNoDamageMorbiusTheftFieldEffect)
        {
            return (base.gameObject.GetComponentInChildren<COMorbiusTheftEffect>().GetAttackPoint());
        }
        else
        {
            Vector2 towerBoxSize = GetTowerBoxColliderSize();
            float xDim = towerBoxSize.x / 2;
            float yDim = towerBoxSize.y / 2;

            return (GetCenter() + new Vector3(UnityEngine.Random.Range(-xDim, xDim), UnityEngine.Random.Range(-yDim, yDim), 0.0f));
        }
    }

    /// <summary>
    /// Same cascade as the short tiers: finishing tier 2 also restarts tier 1, while tier 1
    /// restarts only itself.
    /// </summary>
    private void ResetLongRangeAttackTimes(int finishedAttack)
    {
        switch (finishedAttack)
        {
            case (int)RigHawkeyeActions.LongRangeAttackType2:
                nextLongRangeAttackAvailableTime2 = Time.time + longRangeAttackReloadTime2;
                nextLongRangeAttackAvailableTime1 = Time.time + longRangeAttackReloadTime1;
                break;
            case (int)RigHawkeyeActions.LongRangeAttackType1:
                nextLongRangeAttackAvailableTime1 = Time.time + longRangeAttackReloadTime1;
                break;
        }
    }

    /// <summary>
    /// Tier 2 is tried before tier 1. The chosen tier's ID, damage and area are written for the
    /// launch that follows.
    /// </summary>
    private bool CheckRangeAttackTimeAvailabilityForLongRange()
    {
        if (longRangeAttack_2_Available && nextLongRangeAttackAvailableTime2 < Time.time)
        {
            longRangeAttackTypeID = (int)RigHawkeyeActions.LongRangeAttackType2;
            longRangeDamageAmount = longRangeDamageAmount2;
            longRangeAreaOfEffect = longRangeAreaOfEffect2;
            return true;
        }
        else if (longRangeAttack_1_Available && nextLongRangeAttackAvailableTime1 < Time.time)
        {
            longRangeAttackTypeID = (int)RigHawkeyeActions.LongRangeAttackType1;
            longRangeDamageAmount = longRangeDamageAmount1;
            longRangeAreaOfEffect = longRangeAreaOfEffect1;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Locks the creep only while it is alive, so a dead creep from the range query never starts an
    /// attack.
    /// </summary>
    private void ProcessCreepForLongRangeAttack(CreepAI2DBase creep)
    {
        if (creep.IsAlive())
        {
            lockedTargetLongRange = creep;
            this.InitLongRangeAttack();
        }
        else
        {
            lockedTargetLongRange = null;
        }
    }

    /// <summary>
    /// Starts the rocket animation for the tier picked by the availability check. The shot itself
    /// is created later by the LongRangeAttackOutput event.
    /// </summary>
    private void InitLongRangeAttack()
    {
        if (lockedTargetLongRange != null && lockedTargetLongRange.IsAlive())
        {
            LookAtLockedTarget(lockedTargetLongRange);

            currentAction = RigCurrentAction.Attacking;
            anim.SetInteger("AnimState", (int)currentAction);
            anim.SetInteger("AttackType", (int)RigHawkeyeActions.LongRangeAttack);
            anim.SetInteger("RocketAttack", longRangeAttackTypeID);
            anim.speed = this.otherAnimationsSpeed;
        }
    }

    /// <summary>
    /// Re-faces the target, alternates the launch point, takes a pooled rocket and aims it at a
    /// point inside the target's collider as it is now, with the chosen tier's damage and area. If
    /// the target died during the wind-up nothing fires, but the end event still restarts the
    /// cooldown.
    /// </summary>
    private void CreateWeaponOutputForLongRangeAttack()
    {
        if (lockedTargetLongRange != null && lockedTargetLongRange.IsAlive())
        {
            LookAtLockedTarget(lockedTargetLongRange);

            Vector3 attackingPointPosition = Vector3.zero;

            if (currentMoveDirectionY < 0.0f)
            {
                if (currentAttackPoint == 1)
                {
                    currentAttackPoint = -1;
                    attackingPointPosition = frontLongRangeAttackPoint1.position;
                }
                else
                {
                    currentAttackPoint = 1;
                    attackingPointPosition = frontLongRangeAttackPoint2.position;
                }
            }
            else
            {
                if (currentAttackPoint == 1)
                {
                    currentAttackPoint = -1;
                    attackingPointPosition = backLongRangeAttackPoint1.position;
                }
                else
                {
                    currentAttackPoint = 1;
                    attackingPointPosition = backLongRangeAttackPoint2.position;
                }
            }

            TowerWeaponBase rocketFired = (ObjectPoolManager.CreatePooled(rocket, attackingPointPosition, Quaternion.identity)).GetComponent<TowerWeaponBase>();
            rocketFired.Init(lockedTargetLongRange.PointWithinCollider(), longRangeDamageAmount, longRangeAreaOfEffect, "Hawkeye|" + towerID);

            GiveExperienceToCOWhenAttacking(teamId, lockedTargetLongRange.KilledKaAmount, lockedTargetLongRange.LivesTaken, this.longRangeDamageAmount);

            AudioManager.current.AU_HawkwyeLongRange();
        }
    }

    private void InterceptCreepForRangeAttack(CreepAI2DBase creep)
	{
		Vector3 movePointForIntercept = Vector3.zero;

		// The destination is the graph node nearest the creep, so the path ends on a walkable node
		// rather than on the creep itself.
		NNInfo nodeToMove = AstarPath.active.GetNearest(creep.GetTransform().position, NNConstraint.Default);
		if (nodeToMove.node != null)
		{
			movePointForIntercept = (Vector3)nodeToMove.node.position;
		}
			
		// A chase starts only for a creep whose edge lies inside holdingPositionRange of the
		// guard-range centre. For example, a range of 3, a distance of 3.4 and an adjustment of
		// 0.5 give 2.9, which is below 3, so the unit intercepts.
		if (Vector3.Distance (this.guardRangeObj.gameObject.transform.position, creep.GetTransform().position) - creep.CreepColliderAdjustment < this.holdingPositionRange)
		{
		    interceptMovementHappend = false;
			currentAction = RigCurrentAction.Intercepting;
			anim.SetInteger("AnimState", (int)RigHawkeyeActions.Walking);
            anim.speed = this.walkingAnimationSpeed;
			seeker.StartPath(trans.position, movePointForIntercept);
		}
	}
	
	/// <summary>
	/// Returning to Idle lets the next idle decision pick the attack. interceptMovementHappend
	/// marks the movement as finished.
	/// </summary>
	private void ReachedIntercptionPoint()
	{
	    interceptMovementHappend = true;
	    
		currentAction = RigCurrentAction.Idle;
		anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = this.otherAnimationsSpeed;
	}
	
	/// <summary>
	/// On arrival the guard range is detached. Unless a teleport return set
	/// dontAdjustGuardRangeAfterMovingBack, it moves with the holding position to the arrival
	/// point. The flag is then cleared so it affects a single move, and teleporting and tower
	/// attacks are allowed again.
	/// </summary>
	private void MoveToLocationDone()
	{
	    interceptMovementHappend = true;
	    
		RemoveGuardRangeGroundEffect();
		
        canAttackTower = true;
        unitCanBeTeleported = true;
        guardRangeObj.gameObject.transform.parent = null;
        if (!this.dontAdjustGuardRangeAfterMovingBack)
        {
            guardRangeObj.transform.position = trans.position;
            holdingPosition = trans.position;
        }
        dontAdjustGuardRangeAfterMovingBack = false;
	    
		currentAction = RigCurrentAction.Idle;
        anim.speed = this.otherAnimationsSpeed;
		anim.SetInteger("AnimState", (int)currentAction);
		AudioManager.current.AU_HawkeyeMove(false, this);
	}
	
	/// <summary>
	/// Clears the teleport-return flag so a player order re-anchors the guard range at its
	/// destination.
	/// </summary>
	public override void MoveToLocationByUserInput(Vector3 location, bool showGuardRange)
    {
        if (inTeleportedState)
        {
            return;
        }
        dontAdjustGuardRangeAfterMovingBack = false;
        MoveToLocation(location, showGuardRange);
    }

    /// <summary>
    /// Moves at once only from an idle or walk animation while not Attacking or in AttackPose. In
    /// every other case the destination is stored, teleporting and tower attacks are blocked right
    /// away, and MoveToNewPosition is queued for the pose-end event or the idle branch. Ignored
    /// entirely while teleported.
    /// </summary>
    public override void MoveToLocation(Vector3 location, bool showGuardRange)
    {
        if (inTeleportedState)
        {
            return;
        }

        if (rigInShortRangeAttackPose)
        {
            unitCanBeTeleported = false;
            canAttackTower = false;
            newPositionRigShouldMoveAfterExitingAttackPose = location;
            showGuardRangeRigShouldMoveAfterExitingAttackPose = showGuardRange;
            afterAttackPoseAction = AfterAttackPoseAction.MoveToNewPosition;
        }
        else
        {
            AnimatorStateInfo currentState = anim.GetCurrentAnimatorStateInfo(0);

            if (currentState.IsTag("tag_Idle") || currentState.IsTag("tag_Walk"))
            {
                if (currentAction != RigCurrentAction.Attacking && currentAction != RigCurrentAction.AttackPose)
                {
                    afterAttackPoseAction = AfterAttackPoseAction.DoNothing;
                    ActualMoveToLocation(location, showGuardRange);
                }
                else
                {
                    unitCanBeTeleported = false;
                    canAttackTower = false;
                    newPositionRigShouldMoveAfterExitingAttackPose = location;
                    showGuardRangeRigShouldMoveAfterExitingAttackPose = showGuardRange;
                    afterAttackPoseAction = AfterAttackPoseAction.MoveToNewPosition;
                }
            }
            else
            {
                unitCanBeTeleported = false;
                canAttackTower = false;
                newPositionRigShouldMoveAfterExitingAttackPose = location;
                showGuardRangeRigShouldMoveAfterExitingAttackPose = showGuardRange;
                afterAttackPoseAction = AfterAttackPoseAction.MoveToNewPosition;
            }
        }
    }

    /// <summary>
    /// Leaving drops all melee challengers and the short lock. Unless returning from a teleport,
    /// the guard-range object is parented to the unit at local zero and travels with it until
    /// MoveToLocationDone detaches it. FixedUpdate waits until a path is available.
    /// </summary>
    public void ActualMoveToLocation(Vector3 location, bool showGuardRange)
    {
        interceptMovementHappend = false;
        locationToRigMoving = location;
        if (showGuardRange)
        {
            ShowGuardRangeGroundEffectForMoving();
        }
        RejectAllMeleeChallengesAndIssuesForMovingOrDying();
        currentAction = RigCurrentAction.MovingToLocation;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = this.walkingAnimationSpeed;
        unitCanBeTeleported = false;
        canAttackTower = false;
        if (!this.dontAdjustGuardRangeAfterMovingBack)
        {
            guardRangeObj.gameObject.transform.parent = trans;
            guardRangeObj.gameObject.transform.localPosition = Vector3.zero;
        }
        seeker.StartPath(trans.position, location);
        AudioManager.current.AU_HawkeyeMove(true, this);
    }

	
	public override bool IsMovingToLocation()
	{
		return (currentAction == RigCurrentAction.MovingToLocation);
	}
	
	/// <summary>
	/// Faces the target using centre-to-centre direction and selects the matching directional
	/// animation.
	/// </summary>
	private void LookAtLockedTarget(CreepAI2DBase target)
	{
		Vector3 dir = (target.GetCenter() - this.GetCenter()).normalized;
		Flip(dir);
		SelectWalkAnimation(dir);
	}

    //===================================== Animation Events
    private void GoBackToIdleAfterAttack()
    {
        // Pushes the next decision one interval (0.2 s) ahead of the return to Idle.
        nextActionSelectTime = Time.time + actionSelectInterval;
        currentAction = RigCurrentAction.Idle;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = this.otherAnimationsSpeed;
    }

    /// <summary>
    /// Animation events drive the attack cycle: the short-range fire event deals damage, and each
    /// short-range end event restarts that tier's cooldowns and returns to the pose. The pose-end
    /// event runs the queued order or goes idle, and the long-range output and end events fire and
    /// then cool down. After death, an event only marks the unit Dead unless cleanup has already
    /// run.
    /// </summary>
    public override void AnimationCompleted(int animID)
    {
        if ( isAlive )
        {
            // One fire event serves every short tier. CreateShortRangeWeaponOutput reads
            // shortRangeAttackTypeID to pick the muzzles.
            if (animID == (int)RigHawkeyeAnimationCompletedEventIDs.ShortRangeAttackType1)
            {
                 CreateShortRangeWeaponOutput();
            }
            else if (animID == (int)RigHawkeyeAnimationCompletedEventIDs.ShortRangeAttackEnd_1)
            {
                ResetShortRangeAttackTimes((int)RigHawkeyeActions.ShortRangeAttackType1);

                currentAction = RigCurrentAction.AttackPose;
                // The pose is re-entered with the current vertical facing, and RangeAttack -1
                // clears the finished shot.
                anim.SetFloat("MoveDirectionY", this.currentMoveDirectionY);
                anim.SetInteger("RangeAttack", -1);
                anim.SetBool("GoBackAttackPose", true);
                anim.speed = this.otherAnimationsSpeed;
            }
            else if (animID == (int)RigHawkeyeAnimationCompletedEventIDs.ShortRangeAttackEnd_2)
            {
                ResetShortRangeAttackTimes((int)RigHawkeyeActions.ShortRangeAttackType2);

                currentAction = RigCurrentAction.AttackPose;
                anim.SetFloat("MoveDirectionY", this.currentMoveDirectionY);
                anim.SetInteger("RangeAttack", -1);
                anim.SetBool("GoBackAttackPose", true);
                anim.speed = this.otherAnimationsSpeed;
            }
            else if (animID == (int)RigHawkeyeAnimationCompletedEventIDs.ShortRangeAttackEnd_3)
            {
                ResetShortRangeAttackTimes((int)RigHawkeyeActions.ShortRangeAttackType3);

                currentAction = RigCurrentAction.AttackPose;
                anim.SetFloat("MoveDirectionY", this.currentMoveDirectionY);
                anim.SetInteger("RangeAttack", -1);
                anim.SetBool("GoBackAttackPose", true);
                anim.speed = this.otherAnimationsSpeed;
            }
            else if (animID == (int)RigHawkeyeAnimationCompletedEventIDs.ShortRangeAttackEnd_4)
            {
                ResetShortRangeAttackTimes((int)RigHawkeyeActions.ShortRangeAttackType4);

                currentAction = RigCurrentAction.AttackPose;
                anim.SetFloat("MoveDirectionY", this.currentMoveDirectionY);
                anim.SetInteger("RangeAttack", -1);
                anim.SetBool("GoBackAttackPose", true);
                anim.speed = this.otherAnimationsSpeed;
            }
            else if (animID == (int)RigHawkeyeAnimationCompletedEventIDs.AttackPoseEndForLongRangeAttack)
            {
                if (afterAttackPoseAction == AfterAttackPoseAction.MoveToNewPosition)
                {
                    afterAttackPoseAction = AfterAttackPoseAction.DoNothing;
                    ActualMoveToLocation(newPositionRigShouldMoveAfterExitingAttackPose, showGuardRangeRigShouldMoveAfterExitingAttackPose);
                }
                else if (afterAttackPoseAction == AfterAttackPoseAction.DoLongRangeAttack)
                {
                    // DoLongRangeAttack only returns to Idle; the rocket is launched by the next
                    // idle decision.
                    afterAttackPoseAction = AfterAttackPoseAction.DoNothing;
                    GoBackToIdleAfterAttack();
                }
                else if (afterAttackPoseAction == AfterAttackPoseAction.ApplyFieldEffect)
                {
                    afterAttackPoseAction = AfterAttackPoseAction.DoNothing;
                    ActualApplyFieldEffect(fieldEffectApplyPosition);
                }
                else
                {
                    GoBackToIdleAfterAttack();
                }
            }
            else if (animID == (int)RigHawkeyeAnimationCompletedEventIDs.LongRangeAttackOutput)
            {
                // One output event serves both rockets and the field effect, told apart by
                // currentAction.
                if (currentAction != RigCurrentAction.ApplyingFieldEffect)
                {
                    CreateWeaponOutputForLongRangeAttack();
                }
                else
                {
                    CreateWeaponOutputForFieldEffect();
                }
            }
            else if (animID == (int)RigHawkeyeAnimationCompletedEventIDs.LongRangeAttackEnd)
            {
                // Using the field effect leaves rocket cooldowns untouched.
                if (currentAction != RigCurrentAction.ApplyingFieldEffect)
                {
                    if (longRangeAttackTypeID == (int)RigHawkeyeActions.LongRangeAttackType1)
                    {
                        ResetLongRangeAttackTimes((int)RigHawkeyeActions.LongRangeAttackType1);
                    }
                    else if (longRangeAttackTypeID == (int)RigHawkeyeActions.LongRangeAttackType2)
                    {
                        ResetLongRangeAttackTimes((int)RigHawkeyeActions.LongRangeAttackType2);
                    }
                }
                GoBackToIdleAfterAttack();
            }
        }
        else if (currentAction != RigCurrentAction.DeadStateProcessed)
        {
            currentAction = RigCurrentAction.Dead;
        }
    }
    //===================================== Animation Events

    //===================================== Melee Attack Related Code

    private void CleanMeleeAttackPoints()
	{
		meleeAttackPositionSlots.Clear();
		meleeAttackingCreepsSlots.Clear();
	}
	
	/// <summary>
	/// Builds one slot per graph node connected to the node nearest the unit, so that node's
	/// connection count caps the number of melee attackers. With no node found, no slots exist and
	/// every challenge is refused.
	/// </summary>
	private void SetupMeleeAttackPoints()
	{
		NNInfo nearestNodeInFormation = AstarPath.active.GetNearest(base.transform.position);
		
		List<Node> connectedNodes = new List<Node>();
		
		CleanMeleeAttackPoints();
		
		if (nearestNodeInFormation.node != null)
		{
			Node nNode = nearestNodeInFormation.node;
			// GetConnections takes a callback, and passing connectedNodes.Add collects every
			// neighbour.
			nNode.GetConnections (connectedNodes.Add);
			for (int i = 0;i < connectedNodes.Count;i++)
			{
				meleeAttackPositionSlots.Add((Vector3)connectedNodes[i].position);
				meleeAttackingCreepsSlots.Add(string.Empty);
			}
		}
	}
	
	/// <summary>
	/// Picks a random free slot. With slots 1 and 3 free, Random.Range(0, 2) chooses between them
	/// because the integer upper bound is exclusive. The slot records the creep ID, and the
	/// position comes back through foundPos. Returns false, leaving foundPos unchanged, when every
	/// slot is taken.
	/// </summary>
	private bool GetAvailableMeleeAttackPosition(ref Vector3 foundPos, string creepID)
	{
		List<int> freePositionsIndices = new List<int>();
		
		for (int i = 0;i < meleeAttackingCreepsSlots.Count;i++)
		{
			if (meleeAttackingCreepsSlots[i].Length == 0)
			{
				freePositionsIndices.Add(i);
			}
		}
		
		if (freePositionsIndices.Count > 0)
		{
            int rand = UnityEngine.Random.Range(0, freePositionsIndices.Count);
            foundPos = meleeAttackPositionSlots[freePositionsIndices[rand]];
            meleeAttackingCreepsSlots[freePositionsIndices[rand]] = creepID;

            return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Refused while intercepting or computing a path. Slots are rebuilt only for the first
	/// challenge after none were accepted, so positions stay fixed while fights go on. A creep that
	/// challenges twice takes a second slot and is listed twice.
	/// </summary>
	public override bool MeleeChallengeReceived(string creepID, CreepAI2DBase creep, ref Vector3 attackPosition)
	{
		if (this.currentAction == RigCurrentAction.Intercepting || this.currentAction == RigCurrentAction.CalculatingPathToMove)
		{
			return false;
		}
	
		if (!meleeChallangeAccepted)
		{
			SetupMeleeAttackPoints();
		}
	
		
		if (GetAvailableMeleeAttackPosition(ref attackPosition, creepID))
		{
			meleeChallangesReceived.Add(creepID);
			meleeChallangeAccepted = true;
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Asks every live challenger to withdraw using this unit's ID, then forgets all challenges and
	/// slots. The short-range lock is also dropped.
	/// </summary>
	protected override void RejectAllMeleeChallengesAndIssuesForMovingOrDying()
	{
	    lockedTargetShortRange = null;
        if (meleeChallangesReceived.Count > 0)
        {
            for (int i = 0; i < meleeChallangesReceived.Count; i++)
            {
                CreepAI2DBase creep =  GameManager2D.current.GetCreepByID(meleeChallangesReceived[i]);
                if (creep != null )
                {
                    if (creep.IsAlive())
                    {
                        creep.MeleeChallengerWithdrawChallenge(towerID);
                    }
                }
            }
        }
        meleeChallangesReceived.Clear();
        meleeChallangeAccepted = false;
		CleanMeleeAttackPoints();		
	}
	
	/// <summary>
	/// Removes one list entry for the creep and frees the first slot it holds. The accepted flag
	/// falls only when no challengers remain.
	/// </summary>
	public override void MeleeChallengerWithdrawChallenge(string creepID)
	{	
		if (meleeChallangesReceived.Contains(creepID))
		{
			meleeChallangesReceived.Remove(creepID);
				
			if (meleeChallangesReceived.Count == 0)
			{
				meleeChallangeAccepted = false;
			}
		}
		
		if (meleeAttackingCreepsSlots.Contains(creepID))
		{
			meleeAttackingCreepsSlots[meleeAttackingCreepsSlots.IndexOf(creepID)] = string.Empty;
		}
	}
	//===================================== Melee Attack Related Code

    //============================================ COHayako's First Map Vision and Subroutine of COMorbiusTheft's First Map Vision
    public override bool CanBeTeleported()
    {
        // A queued order, an ongoing move or attack that has cleared unitCanBeTeleported, or a
        // teleport already in progress each block teleporting.
        return (unitCanBeTeleported && afterAttackPoseAction == AfterAttackPoseAction.DoNothing && !inTeleportedState);
    }

    /// <summary>
    /// Marks a teleport in progress, which makes move orders return early, and ends melee fights
    /// before the position changes.
    /// </summary>
    public override void SubBoss03TeleportInitProcess()
    {
        inTeleportedState = true;
        RejectAllMeleeChallengesAndIssuesForMovingOrDying();
    }

    /// <summary>
    /// Jumps to teleportPosition and walks back to the guard range.
    /// dontAdjustGuardRangeAfterMovingBack keeps the guard range and holding position where they
    /// were, both during the walk (no parenting) and on arrival.
    /// </summary>
    public override void SubBoss03Teleport(Vector3 teleportPosition)
    {
        RejectAllMeleeChallengesAndIssuesForMovingOrDying();

        currentAction = RigCurrentAction.MovingToLocation;
        anim.SetInteger("AnimState", (int)currentAction);
        anim.speed = this.walkingAnimationSpeed;
        canAttackTower = false;
        unitCanBeTeleported = false;
        dontAdjustGuardRangeAfterMovingBack = true;
        inTeleportedState = false;
        trans.position = teleportPosition;
        seeker.StartPath(trans.position, guardRangeObj.transform.position);
    }
    //============================================ COHayako's First Map Vision and Subroutine of COMorbiusTheft's First Map Vision

    //============================================ Drop In Mechanism
    public override void DropInCreepEnterScene(CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement)
    {
        // The long range learns of every new creep, while the short range and guard range learn
        // only of ground creeps.
        rigLongAttackRange.DropInCreepEnterScene(newCreep);

        if (creepMovement == GameManager2D.UnitMovementType.Ground)
        {
            rigShortAttackRange.DropInCreepEnterScene(newCreep);
            guardRangeObj.DropInCreepEnterScene(newCreep);
        }
    }
    //============================================ Drop In Mechanism

    //============================================ Boss battle preset: Shehara Zane
    public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
    {
        // Each call subtracts a share of the base reload, so repeated calls stack linearly: a 2 s
        // base with 0.25 gives 1.5 s, and a second call gives 1.0 s. Animation speed is applied
        // now only when not walking, so the walk speed is not overwritten. Moving speed rises by a
        // share of movingSpeedBase.
        this.sheharaZaneEffectApplied = true;
        
        shortRangeAttackReloadTime1 -= (shortRangeAttackReloadTime1Base * rateOfFireIncreasePct);
        shortRangeAttackReloadTime2 -= (shortRangeAttackReloadTime2Base * rateOfFireIncreasePct);
        shortRangeAttackReloadTime3 -= (shortRangeAttackReloadTime3Base * rateOfFireIncreasePct);
        shortRangeAttackReloadTime4 -= (shortRangeAttackReloadTime4Base * rateOfFireIncreasePct);

        longRangeAttackReloadTime1 -= (longRangeAttackReloadTime1Base * rateOfFireIncreasePct);
        longRangeAttackReloadTime2 -= (longRangeAttackReloadTime2Base * rateOfFireIncreasePct);

        this.otherAnimationsSpeed += (1.0f * animationSpeedIncreasePct);
        if (!anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
        {
            anim.speed = this.otherAnimationsSpeed;
        }
        this.movingSpeed += (this.movingSpeedBase * movingSpeedIncreasePct);
    }

    /// <summary>
    /// Reload times return straight to the parsed bases and otherAnimationsSpeed to 1.0, however
    /// many applications stacked. Moving speed drops by the given share, so it returns to its
    /// earlier value only when the same percentage is passed.
    /// </summary>
    public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct)
    {
        this.sheharaZaneEffectApplied = false;
        
        shortRangeAttackReloadTime1 = shortRangeAttackReloadTime1Base;
        shortRangeAttackReloadTime2 = shortRangeAttackReloadTime2Base;
        shortRangeAttackReloadTime3 = shortRangeAttackReloadTime3Base;
        shortRangeAttackReloadTime4 = shortRangeAttackReloadTime4Base;

        longRangeAttackReloadTime1 = longRangeAttackReloadTime1Base;
        longRangeAttackReloadTime2 = longRangeAttackReloadTime2Base;

        this.otherAnimationsSpeed = 1.0f;
        if (!anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
        {
            anim.speed = this.otherAnimationsSpeed;
        }
        this.movingSpeed -= (this.movingSpeedBase * movingSpeedIncreasePct);
    }
    //============================================ Boss battle preset: Shehara Zane
    
    protected override string Get_Rig_Name()
    {
        return ("HAWKEYE");
    }

    /// <summary>
    /// Drops references to scene objects and prefabs and empties the melee lists before base
    /// cleanup. The lists are set to null afterwards, so no method that touches them may run after
    /// this.
    /// </summary>
    public override void OnDestroy()
    {
        rigShortAttackRange = null;
        rigLongAttackRange = null;
        lockedTargetShortRange = null;
        lockedTargetLongRange = null;

        shortRangeMuzzleFlashPrefab = null;
        shortRangeHitEffectPrefab = null;

        //------------ Attack Point Transforms
        B_1_1 = null;
        B_1_2 = null;
        B_2_1 = null;
        B_2_2 = null;
        B_3_1 = null;
        B_3_2 = null;
        B_4_1 = null;

        F_1_1 = null;
        F_1_2 = null;
        F_2_1 = null;
        F_2_2 = null;
        F_3_1 = null;
        F_3_2 = null;
        F_4_1 = null;
        //------------ Attack Point Transforms

        rocket = null;

        backLongRangeAttackPoint1 = null;
        backLongRangeAttackPoint2 = null;
        frontLongRangeAttackPoint1 = null;
        frontLongRangeAttackPoint2 = null;

        hawkeyeRigEffectApplicatorPrefab = null;

        meleeAttackPositionSlots.Clear();
        meleeAttackPositionSlots = null;
        meleeAttackingCreepsSlots.Clear();
        meleeAttackingCreepsSlots = null;

        base.OnDestroy();
    }

    /// <summary>
    /// States shared by FixedUpdate, order handlers and animation events. ApplyingFieldEffect makes
    /// the long-range output and end events spawn the applicator and skip the rocket cooldown
    /// reset.
    /// </summary>
    public enum RigCurrentAction
    {
        Idle,
        MovingToLocation,
        Attacking,
        Intercepting,
        AttackPose,
        CalculatingPathToMove,
        Dead,
        DeadStateProcessed,
        ApplyingFieldEffect,
    }
}
