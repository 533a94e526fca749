/*
 * Drives one ground unit each physics step through a RigCurrentAction state machine. While moving,
 * intercepting or charging, it follows the seeker's path waypoint by waypoint. While idle, it
 * makes a decision every actionSelectInterval: a pending charge, then a pending move order, then
 * attack selection. Attacks only start animations; AnimationCompleted later spawns the projectile
 * or deals the melee hit and restarts the reload timers. Melee fights are agreed with creeps
 * through challenge, accept and withdraw calls backed by slot lists around the unit's grid node.
 * The field effect parses effectParameters, charges to a location at raised speed, then raises
 * damage and scales reloads until its timer runs out.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;
using System.Globalization;

public class RigKnuckles2D : RigBase2D {

	/// <summary>
	/// Values are cast to int and sent as the animator's "AnimState" parameter, so reordering or
	/// inserting members changes which animator state each action plays. Dead marks a death that
	/// FixedUpdate has not yet cleaned up; DeadStateProcessed marks that cleanup has already run.
	/// </summary>
	public enum RigCurrentAction{
		Idle,
		MovingToLocation,
		ShortRange,
		Melee,
		Intercepting,
		CalculatingPathToMove,
		Dead,
		DeadStateProcessed,
		GoingToFieldEffectLocation
	}
	
	/// <summary>
	/// Minimum gap in seconds between idle decisions in FixedUpdate; GoBackToIdleAfterAttack also
	/// pushes the next decision this far past the end of an attack.
	/// </summary>
	private float actionSelectInterval = 0.2f;
	protected RigCurrentAction currentAction = RigCurrentAction.Idle;
	
	/// <summary>
	/// Queried for range-attack targets and sized to shortRangeAttackDistance in Start;
	/// meleeAttackRange supplies creeps already within melee reach.
	/// </summary>
	public RigAttackRange rigRangeAttackArea;
   	public RigAttackRange meleeAttackRange;
   	
   	/// <summary>
   	/// True when lockedTargetMelee was taken straight from melee reach rather than through a
   	/// challenge; GoBackToIdleAfterAttack then drops that target so the next decision picks again.
   	/// </summary>
   	private bool attackingEvasiveCreep = false;
   	
   	private float nextActionSelectTime;
	
	private CreepAI2DBase lockedTargetRange;
	private CreepAI2DBase lockedTargetMelee;
	
	/// <summary>
	/// IDs added by MeleeAttackByCreepStarted without duplicates;
	/// GetUnitToAttackForAttackStartedList picks one of them at random to hit back.
	/// </summary>
	private List<string> unitsThatAreMeleeAttackingMe;
	
	
	/// <summary>
	/// Sent as the animator's "AttackType" parameter; CheckRangeAttackTimeAvailability sets the
	/// range ID, and CreateWeaponOutput reads it to choose spawn points.
	/// </summary>
	private int meleeAttackTypeID = 1;
	private int rangeAttackTypeID = 2;
	
	//Melee Attack Parameters
	private float nextMeleeAttackAvailableTime1 = 0;
	/// <summary>
	/// Melee values come from attackParameters1; the Base copy keeps the parsed reload so removing
	/// the rate-of-fire boost can restore it.
	/// </summary>
	private bool meleeAttack_1_Avaliable = false;
	private float meleeDamageAmount1 = 0;
	private float meleeAttackReloadTime1 = 0;
	private float meleeAttackReloadTime1Base = 0;
	
	
	
	//Range Attack Parameters
	private float nextRangeAttackAvailableTime1 = 0;
	/// <summary>
	/// Absolute Time.time values after which each range attack may fire again; attack 2 is checked
	/// first.
	/// </summary>
	private float nextRangeAttackAvailableTime2 = 0;
	private bool rangeAttack_1_Avaliable = false;
	private float rangeDamageAmount1 = 0;
	private float rangeAttackReloadTime1 = 0;
	private float rangeAttackAreaOfEffect1 = 0;
	
	
	private bool rangeAttack_2_Avaliable = false;
	private float rangeDamageAmount2 = 0;
	private float rangeAttackReloadTime2 = 0;
	private float rangeAttackAreaOfEffect2 = 0;
	/// <summary>
	/// Parsed reloads kept unchanged so the rate-of-fire boost can scale from them and restore
	/// them.
	/// </summary>
	private float rangeAttackReloadTime1Base = 0;
	private float rangeAttackReloadTime2Base = 0;

	/// <summary>
	/// Projectile spawn points: the F transforms are used when currentMoveDirectionY is below zero,
	/// the B transforms otherwise.
	/// </summary>
	public Transform rangeAttack1_F_1;
	public Transform rangeAttack1_B_1;

	public Transform rangeAttack2_F_1;
	public Transform rangeAttack2_B_1;

	public GameObject meleeHitEffect;
	public Transform meleePoint_1_1_B;
	public Transform meleePoint_1_1_F;
	
	/// <summary>
	/// Parallel lists: entry i of the creep list holds the ID of the creep using position i, and an
	/// empty string marks the slot as free.
	/// </summary>
	private List<Vector3> meleeAttackPositionSlots = new List<Vector3>(); 
	private List<string> meleeAttackingCreepsSlots = new List<string>();

	public GameObject shortRangeAttackEffectPrefab;
	public GameObject shortRangeAttackEffectNormalPrefab;

	/// <summary>
	/// AnotherState means no effect; GoToFieldEffectState means a charge is pending or under way;
	/// InFieldEffectState lasts from arrival until filedEffectRemoveTime.
	/// </summary>
	private enum KnuclesFiledEffectStatus{
		AnotherState,GoToFieldEffectState,InFieldEffectState
	}

	private KnuclesFiledEffectStatus knuclesEffectStatus = KnuclesFiledEffectStatus.AnotherState;

	Vector3 fieldEffectAppliedLocation = Vector3.zero;
	
	/// <summary>
	/// Filled from effectParameters in FixedInformApplyRigEffect: speed multiplier for the charge,
	/// damage multiplier, reload multiplier and duration in seconds.
	/// </summary>
	private float moveFactorToFiledEffectLocation;
	private float damgeIncreasePctWhenInFieldEffect;
	private float realoadReducePctWhenInFieldEffect;
	private float filedEffectDuration;
	
	/// <summary>
	/// Time.time at which FixedUpdate drops InFieldEffectState; set on arrival, not on activation.
	/// </summary>
	private float filedEffectRemoveTime;
	// The part of movingSpeed that Shehara Zane's boost still adds; a speed reset to base drops it.
	private float sheharaZaneMovingSpeedIncrease = 0;

	/// <summary>
	/// Cleared on arrival at the effect location; while false during the effect,
	/// CheckForAttackMethod forces attack 2, and CreateWeaponOutput sets it after that first
	/// attack-2 output.
	/// </summary>
	private bool rangeAttackDoneAfterMovingToFiledEffectPosition = false;

	/// <summary>
	/// A move order that came in during an attack animation; the Idle branch of FixedUpdate retries
	/// it, and a later order overwrites the stored one.
	/// </summary>
	private bool moveToLocationRequested;
	private bool moveToLocationRequestedShowGuardRange;
	private Vector3 moveToLocationRequestedPosition = Vector3.zero;
	
	/// <summary>
	/// ProcessOtherParameters reads rigInfo's attack strings, so it runs after the base
	/// initialisation.
	/// </summary>
	public override void InitRig(RigInfo rigInfo,COInfo coInfo,int teamId)
	{
		base.InitRig(rigInfo,coInfo,teamId);
		ProcessOtherParameters();
	}
	
	/// <summary>
	/// Both attack ranges grow by the passive percentage, e.g. base 3 with 0.1 gives 3.3;
	/// rigAttackRange is scaled to the new short distance before the base adjustments run.
	/// </summary>
	protected override void ModifyRigValuesForCustomChanges()
	{
		//Modify Range
		longRangeAttackDistanceBase = longRangeAttackDistanceBase + (longRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage());
		longRangeAttackDistance = longRangeAttackDistanceBase;
		shortRangeAttackDistanceBase = shortRangeAttackDistanceBase + (shortRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage ());
		shortRangeAttackDistance = shortRangeAttackDistanceBase;
		rigAttackRange.transform.localScale = new Vector3 (shortRangeAttackDistance,shortRangeAttackDistance,1.0f);
		
		base.ModifyRigValuesForCustomChanges ();
	}

	/// <summary>
	/// attackParameters1 holds '|'-separated "damage,reload" entries and enables melee only when
	/// there is exactly one. attackParameters2 holds "damage,reload,area" entries: one entry
	/// enables attack 1, two or more enable both and use the first two. For "8,2,0.5|20,6,1.2",
	/// attack 1 is damage 8, reload 2, area 0.5 and attack 2 is damage 20, reload 6, area 1.2.
	/// InvariantCulture makes '.' the decimal point on any device; a non-numeric or missing field
	/// throws.
	/// </summary>
	private void ProcessOtherParameters()
	{
		char [] firstSplitter = new char[1]{'|'};
		char [] secondSplitter = new char[1]{','};
		meleeAttack_1_Avaliable = false;
		
		// An empty string leaves melee disabled; a non-empty string without '|' splits into one
		// element.
		if(rigInfo.attackParameters1.Length>0)
		{
			string [] attack1Array = rigInfo.attackParameters1.Split(firstSplitter);
			if(attack1Array.Length == 1)
			{
				meleeAttack_1_Avaliable = true;
			}
			if(meleeAttack_1_Avaliable)
			{
				string [] att1Strings = attack1Array[0].Split(secondSplitter);
				
				meleeDamageAmount1 = float.Parse(att1Strings[0], CultureInfo.InvariantCulture);
				meleeAttackReloadTime1 = float.Parse (att1Strings[1], CultureInfo.InvariantCulture);
				meleeAttackReloadTime1Base = meleeAttackReloadTime1;
			}
		}
		
		rangeAttack_1_Avaliable = false;
		rangeAttack_2_Avaliable = false;
		
		
		if(rigInfo.attackParameters2.Length>0)
		{
			string [] attack2Array = rigInfo.attackParameters2.Split(firstSplitter);
			if(attack2Array.Length>1)
			{
				rangeAttack_1_Avaliable = true;
				rangeAttack_2_Avaliable = true;
				
			}
			else if(attack2Array.Length == 1)
			{
				rangeAttack_1_Avaliable = true;
			}
			if(rangeAttack_1_Avaliable)
			{
				string [] att1Strings = attack2Array[0].Split(secondSplitter);
				rangeDamageAmount1 = float.Parse(att1Strings[0], CultureInfo.InvariantCulture);
				rangeAttackReloadTime1 = float.Parse(att1Strings[1], CultureInfo.InvariantCulture);
				rangeAttackReloadTime1Base = rangeAttackReloadTime1;
				rangeAttackAreaOfEffect1 = float.Parse(att1Strings[2], CultureInfo.InvariantCulture);
			}
			
			if(rangeAttack_2_Avaliable)
			{
				string [] att2Strings = attack2Array[1].Split(secondSplitter);
				rangeDamageAmount2 = float.Parse(att2Strings[0], CultureInfo.InvariantCulture);	
				rangeAttackReloadTime2 = float.Parse(att2Strings[1], CultureInfo.InvariantCulture);
				rangeAttackReloadTime2Base = rangeAttackReloadTime2;
				rangeAttackAreaOfEffect2 = float.Parse(att2Strings[2], CultureInfo.InvariantCulture);
				
			}
			// Starts the short-range values at attack 2; CheckRangeAttackTimeAvailability
			// overwrites them with whichever attack is ready.
			shortRangeDamageAmount = rangeDamageAmount2;
			shortRangeAreaOfEffect = rangeAttackAreaOfEffect2;
			
		}
	}
	
	void SetRangeAttackRange()
	{
		rigRangeAttackArea.SetAttackRange(shortRangeAttackDistance);
	}

	/// <summary>
	/// The sign of direction.x picks facing, with x equal to zero counting as facing right; the
	/// sprite is mirrored through its scale and shifted to a matching local offset, and
	/// currentMoveDirectionX keeps the signed scale.
	/// </summary>
	protected override void Flip (Vector3 direction)
	{
		if(direction.x<0)
		{
			currentMoveDirectionX = -1f * animOriginalXScale;
			animTransform.localScale = new Vector3(-1f*animOriginalXScale,animTransform.localScale.y,animTransform.localScale.z);
			animTransform.localPosition = new Vector3 (-0.35f,animTransform.localPosition.y,0f);
		}
		else if (direction.x>=0)
		{
			currentMoveDirectionX = animOriginalXScale;
			animTransform.localScale = new Vector3(animOriginalXScale,animTransform.localScale.y,animTransform.localScale.z);
			animTransform.localPosition = new Vector3 (0.2f,animTransform.localPosition.y,0f);
		}
	}


	/// <summary>
	/// Refuses while teleported or while an effect is already pending or active. Otherwise it
	/// removes any rate-of-fire boost component found on a child and shows the effect icon; the
	/// return value tells the caller whether activation was accepted.
	/// </summary>
	public override bool InformRigEffectActivated ()
	{
		if(inTeleportedState)
		{
			return false;
		}
		if(knuclesEffectStatus != KnuclesFiledEffectStatus.AnotherState ){
			return false;
		}
		
		if(base.gameObject.GetComponentInChildren<COSheharaZaneEffect>()!=null)
		{
			base.gameObject.GetComponentInChildren<COSheharaZaneEffect>().RemoveEffect();
		}
		effectIconPoper.RigEffectActivate ();

		return true;
	}
	
	public override void InformRigEffectDeactivated()
	{
		effectIconPoper.RigEffectEnd ();
	}

	
	/// <summary>
	/// The icon is ended before the checks, so it is hidden even when the request is refused.
	/// </summary>
	public bool InformApplyRigEffect(Vector3 location)
	{
		effectIconPoper.RigEffectEnd ();
		if(inTeleportedState)
		{
			return false;
		}

		if(knuclesEffectStatus != KnuclesFiledEffectStatus.AnotherState ){
			return false;
		}

		FixedInformApplyRigEffect (location);
		return true;
	}

	/// <summary>
	/// effectParameters is "moveFactor,damageFactor,reloadFactor,duration"; "2,1.5,0.5,8" charges
	/// at twice base speed, multiplies damage by 1.5, halves reloads and lasts 8 seconds. The
	/// charge starts at once only when the animator is in an idle or walk state and the action is
	/// Idle, MovingToLocation or Intercepting. Otherwise the status becomes GoToFieldEffectState,
	/// teleport and tower attacks are blocked, and the Idle branch of FixedUpdate calls this method
	/// again every actionSelectInterval, re-parsing, until it can start.
	/// </summary>
	private void FixedInformApplyRigEffect(Vector3 location){
		fieldEffectAppliedLocation = location;
		
		char [] firstSplitter = new char[1]{','};

		string [] rowValus = rigInfo.effectParameters.Split(firstSplitter);
		moveFactorToFiledEffectLocation = float.Parse (rowValus[0], CultureInfo.InvariantCulture);
		damgeIncreasePctWhenInFieldEffect = float.Parse (rowValus[1], CultureInfo.InvariantCulture);
		realoadReducePctWhenInFieldEffect = float.Parse (rowValus[2], CultureInfo.InvariantCulture);
		filedEffectDuration = float.Parse (rowValus[3], CultureInfo.InvariantCulture);
		
		AnimatorStateInfo currentAinmState = anim.GetCurrentAnimatorStateInfo(0);
		if( (currentAinmState.IsTag("tag_Idle") || currentAinmState.IsTag("tag_Walk")) &&
		    (currentAction == RigCurrentAction.Idle || 
		 	currentAction == RigCurrentAction.MovingToLocation || 
		 	currentAction == RigCurrentAction.Intercepting)){

			StartMoveToFieldEffectLocation ();
		}else{
			unitCanBeTeleported = false;
			canAttackTower = false;
			knuclesEffectStatus = KnuclesFiledEffectStatus.GoToFieldEffectState;
		}
	}

	/// <summary>
	/// Drops all melee engagements and sets speed to base times the factor; the boost share is
	/// zeroed because speed was reset. Walk animation speed scales against initialMovingSpeed: base
	/// 1.6 with factor 2 gives 3.2, and 3.2 × 0.75 / 1.6 = 1.5. The guard range is parented to the
	/// unit so it travels along. With path nulled, FixedUpdate waits until a new path is assigned.
	/// </summary>
	private void StartMoveToFieldEffectLocation(){
		currentAction = RigCurrentAction.GoingToFieldEffectLocation;
		knuclesEffectStatus = KnuclesFiledEffectStatus.GoToFieldEffectState;

		interceptMovementHappend = false;
		locationToRigMoving = fieldEffectAppliedLocation;
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		//Set Speeds
		movingSpeed = movingSpeedBase * moveFactorToFiledEffectLocation;
		sheharaZaneMovingSpeedIncrease = 0;
		walkingAnimationSpeed = ((movingSpeed*0.75f)/initialMovingSpeed);
		
		anim.SetInteger ("AnimState",4);
		anim.speed = walkingAnimationSpeed;
		canAttackTower = false;
		unitCanBeTeleported = false;
		dontAdjustGuardRangeAfterMovingBack = false;
		guardRangeObj.gameObject.transform.parent = this.trans;
		guardRangeObj.gameObject.transform.localPosition = Vector3.zero;
		path = null;
		seeker.StartPath (trans.position, fieldEffectAppliedLocation);
		AudioManager.current.AU_Knuckles_chargeWalk(true,this);
	}

	/// <summary>
	/// Arrival: the guard range is detached and left at the arrival point, which becomes
	/// holdingPosition. The effect timer starts here, and the special-attack flag is cleared so the
	/// next decision fires attack 2.
	/// </summary>
	private void MoveToFieldEffectLocationDone(){
		unitCanBeTeleported = true;
		dontAdjustGuardRangeAfterMovingBack = false;
		canAttackTower = true;
		knuclesEffectStatus = KnuclesFiledEffectStatus.InFieldEffectState;
		
		interceptMovementHappend = true;
		RemoveGuardRangeGroundEffect();
		guardRangeObj.gameObject.transform.parent = null;
		guardRangeObj.transform.position = trans.position;
		holdingPosition = trans.position;
		
		currentAction = RigCurrentAction.Idle;
		movingSpeed = movingSpeedBase;
		sheharaZaneMovingSpeedIncrease = 0;
		SetWalkingAnimationSpeed();
		
		filedEffectRemoveTime = Time.time + filedEffectDuration;

		rangeAttackDoneAfterMovingToFiledEffectPosition = false;

		anim.speed = otherAnimationsSpeed;
		anim.SetInteger ("AnimState",(int)currentAction);
		AudioManager.current.AU_Knuckles_chargeWalk(false,this);
	}

	/// <summary>
	/// Cancels a pending or active effect when a move order or teleport interrupts it, restoring
	/// base speed.
	/// </summary>
	private void ResetFieldEffectParameters(){
		movingSpeed = movingSpeedBase;
		sheharaZaneMovingSpeedIncrease = 0;
		SetWalkingAnimationSpeed();
		knuclesEffectStatus = KnuclesFiledEffectStatus.AnotherState;
	}
	
	public bool IsFieldEffectInPlay()
	{
		return (knuclesEffectStatus == KnuclesFiledEffectStatus.GoToFieldEffectState || knuclesEffectStatus == KnuclesFiledEffectStatus.InFieldEffectState);
	}
	
	/// <summary>
	/// The lists exist before base.Start runs. towerID gets a prefix and a random 1000–9999 suffix,
	/// because Random.Range with ints excludes its upper bound. The guard range is created after
	/// base.Start, and the reload timers start at once, so the first attacks wait a full reload.
	/// </summary>
	protected override void Start () {
		
		meleeChallangesReceived = new List<string>();
		unitsThatAreMeleeAttackingMe = new List<string>();
		
		towerID = "Knuckles_"+towerID+"_"+UnityEngine.Random.Range(1000,10000).ToString();
		currentAction = RigCurrentAction.Idle;
		
		initialWalkingAnimationSpeed = 1.5f;
		initialMovingSpeed = 1.6f;
		
		unitsMeleeAttackReach = 1.0f * 1f;

		base.Start();
		ToggleUnitSelectEffect(false);
		SetRangeAttackRange();
		SetGuardRangeRange();
		unitStarted = true;
		
		ResetMeleeAttackTimes(1);
		ResetRangeAttackTimes (2);
		RigHealthChanged();
	}
	   
	/// <summary>
	/// Restarts every reload timer when play begins, so reloads count from the start of the game.
	/// </summary>
	public override void GameHasStarted()
	{
		ResetMeleeAttackTimes(1);
		ResetRangeAttackTimes (2);
	}

	/// <summary>
	/// The three path-following branches differ only in the arrival handler. Each step moves at
	/// most movingSpeed × fixedDeltaTime toward nextMovePoint, e.g. 1.6 × 0.02 = 0.032 units.
	/// Within distanceToChangeToNextPathPoint the waypoint advances, and passing the last one calls
	/// the handler.
	/// </summary>
	protected override void FixedUpdate () {
		if(isAlive){
			CheckToDisplayAttackRange();
			// Effect expiry is checked on every live step, whatever the current action.
			if(knuclesEffectStatus == KnuclesFiledEffectStatus.InFieldEffectState && filedEffectRemoveTime < Time.time)
			{
				knuclesEffectStatus = KnuclesFiledEffectStatus.AnotherState;
			}

			if(currentAction ==RigCurrentAction.GoingToFieldEffectLocation)
			{
				if(path == null)
				{
					return;
				}
				// Nothing moves once the path is used up; the state is left to the arrival
				// handler.
				if(currentWaypoint >= path.vectorPath.Count)
					return;
				
				Vector3 dir = (nextMovePoint - trans.position).normalized;
				Flip (dir);
				
				SelectWalkAnimation(dir);
				trans.position = Vector3.MoveTowards(trans.position,nextMovePoint,movingSpeed * Time.fixedDeltaTime);
				
				
				if(Vector3.Distance(trans.position,nextMovePoint) <= distanceToChangeToNextPathPoint)
				{
					currentWaypoint = currentWaypoint + 1;
					if(currentWaypoint >= path.vectorPath.Count)
					{
						MoveToFieldEffectLocationDone();
					}
					else
					{
						nextMovePoint = path.vectorPath[currentWaypoint];
					}
				}
			}
			else if(currentAction == RigCurrentAction.MovingToLocation)
			{
				if(path == null)
				{
					return;
				}
				if(currentWaypoint >= path.vectorPath.Count)
					return;
				
				Vector3 dir = (nextMovePoint - trans.position).normalized;
				Flip (dir);
				
				SelectWalkAnimation(dir);
				trans.position = Vector3.MoveTowards(trans.position,nextMovePoint,movingSpeed * Time.fixedDeltaTime);
				
				
				if(Vector3.Distance(trans.position,nextMovePoint) <= distanceToChangeToNextPathPoint)
				{
					currentWaypoint = currentWaypoint + 1;
					if(currentWaypoint >= path.vectorPath.Count)
					{
						MoveToLocationDone();
					}
					else
					{
						nextMovePoint = path.vectorPath[currentWaypoint];
					}
				}
			}
			else if(currentAction == RigCurrentAction.Intercepting)
			{
				if(path == null)
				{
					return;
				}
				if(currentWaypoint >= path.vectorPath.Count)
					return;
				
				Vector3 dir = (nextMovePoint - trans.position).normalized;
				Flip (dir);
				
				SelectWalkAnimation(dir);
				trans.position = Vector3.MoveTowards(trans.position,nextMovePoint,movingSpeed * Time.fixedDeltaTime);
				
				
				if(Vector3.Distance(trans.position,nextMovePoint) <= distanceToChangeToNextPathPoint)
				{
					currentWaypoint = currentWaypoint + 1;
					if(currentWaypoint >= path.vectorPath.Count)
					{
						ReachedMeleeFightPoint();
					}
					else
					{
						nextMovePoint = path.vectorPath[currentWaypoint];
					}
				}
			}
			else if(currentAction == RigCurrentAction.Idle)
			{
				// Health regenerates only while idle. Once the decision timer has expired, the
				// order is a pending charge, then a pending move, then attack selection;
				// CheckToMoveToCenter runs only between decisions and only with no targets and no
				// accepted challenge.
				RegenerateHealth();
				if(nextActionSelectTime < Time.time && knuclesEffectStatus == KnuclesFiledEffectStatus.GoToFieldEffectState)
				{
					nextActionSelectTime = Time.time + actionSelectInterval;
					FixedInformApplyRigEffect(fieldEffectAppliedLocation);
				}
				else if(nextActionSelectTime < Time.time && moveToLocationRequested)
				{
					nextActionSelectTime = Time.time + actionSelectInterval;
					MoveToLocation(moveToLocationRequestedPosition,moveToLocationRequestedShowGuardRange);
				}
				else if(nextActionSelectTime < Time.time)
				{
					nextActionSelectTime = Time.time + actionSelectInterval;
					CheckForAttackMethod();
				}
				else if(lockedTargetMelee == null && lockedTargetRange == null && !meleeChallangeAccepted)
				{
					CheckToMoveToCenter();
				}
			}
		}
		else
		{
			// A unit that died in another state is first switched to Dead; the next step runs
			// cleanup and moves to DeadStateProcessed, so cleanup happens exactly once.
			if(currentAction == RigCurrentAction.Dead)
			{
				currentAction = RigCurrentAction.DeadStateProcessed;
				ToggleUnitSelectEffect(false);
				RemoveGuardRangeGroundEffect();
				CleanUpAfterDeath();
				HandleHeath();
			}
			else if(currentAction != RigCurrentAction.Dead && currentAction != RigCurrentAction.DeadStateProcessed)
			{
				currentAction = RigCurrentAction.Dead;
			}
		}
	}

	protected override void CleanUpAfterDeath()
	{
		knuclesEffectStatus = KnuclesFiledEffectStatus.AnotherState;
		base.CleanUpAfterDeath();
	}

	/// <summary>
	/// Group selection shows only the select effect; a single selection also shows the guard range,
	/// at its moving form while walking to a location.
	/// </summary>
	public override void UserSelectedTower(bool forGroupMovement)
	{
		if(isAlive)
		{
			ToggleUnitSelectEffect(true);
			if(!forGroupMovement)
			{
				if(currentAction == RigCurrentAction.MovingToLocation)
				{
					ShowGuardRangeGroundEffectForMoving ();
				}
				else
				{
					ShowGuardRangeGroundEffectAtCurrentGuardRangePosition();
				}
			}
		}
	}

	/// <summary>
	/// While walking to a location the guard range ground effect stays visible; MoveToLocationDone
	/// removes it on arrival.
	/// </summary>
	public override void UnselectUnit()
	{
		ToggleUnitSelectEffect(false);
		if(currentAction != RigCurrentAction.MovingToLocation)
		{
			RemoveGuardRangeGroundEffect ();
		}
	}
	
	/// <summary>
	/// Damage is scaled by damageReceivedReducePercentage, e.g. 10 × 0.8 = 8, and is ignored before
	/// Start has finished or while the no-damage flag is set. At zero or below the unit is marked
	/// dead and FixedUpdate does the cleanup.
	/// </summary>
	public override void TakeDamage(string damageCauser,float damageAmount,GameManager2D.UsedWeapon weapon)
	{
		if(isAlive && unitStarted)
		{
			if(!takeNoDamageMorbiusTheftFieldEffect)
			{
				towerHealth -= (damageAmount * damageReceivedReducePercentage) ;
				RigHealthChanged();

				AudioManager.current.AU_KnucklesTakeDamage ();
				if(towerHealth <= 0)
				{
					StopShowingInformation_On_HUD();
					isAlive = false;
					currentAction = RigCurrentAction.Dead;
				}
			}

		}
	}
	
	/// <summary>
	/// The guard range object is created at the unit's position, and holdingPosition is taken from
	/// it.
	/// </summary>
	void SetGuardRangeRange()
	{
		GameObject RangeAttackSphere = (GameObject)Instantiate(guardRangePrefab,trans.position,Quaternion.identity);
		guardRangeObj = RangeAttackSphere.GetComponent<RigGuardRange>();
		guardRangeObj.SetGuardRange(holdingPositionRange,this);
		holdingPosition = guardRangeObj.transform.position;
	}
	
	/// <summary>
	/// Runs only once the level has started and only from an idle or walk animator state. It tries
	/// melee first and sets dontCheckRangeAttack when a melee action was chosen, so the same
	/// decision cannot also start a range attack.
	/// </summary>
	private void CheckForAttackMethod()
	{
		if(!ApplicationManager.StartLevel)
			return;

		AnimatorStateInfo currentAinmState = anim.GetCurrentAnimatorStateInfo(0);
		if( (currentAinmState.IsTag("tag_Idle") || currentAinmState.IsTag("tag_Walk")) &&
		   (currentAction==RigCurrentAction.Idle || currentAction == RigCurrentAction.MovingToLocation || currentAction == RigCurrentAction.Intercepting))
		{
			// Right after arriving at the effect location, attack 2 is forced without checking
			// timers or targets.
			if(knuclesEffectStatus == KnuclesFiledEffectStatus.InFieldEffectState && !rangeAttackDoneAfterMovingToFiledEffectPosition )
			{
				InitReachedLocationSpecialAttack();
			}
			else
			{
				bool dontCheckRangeAttack = false;
				if(CheckMeleeAttackTimeAvailability())
				{
					// With an accepted challenge: keep hitting a live locked target, else take a
					// creep in melee reach, else fall back to the creeps already attacking this
					// unit.
					if(meleeChallangeAccepted)
					{
						if(lockedTargetMelee!= null && !lockedTargetMelee.IsAlive())
						{
							lockedTargetMelee = null;
						}
						if(lockedTargetMelee != null)
						{
							dontCheckRangeAttack = true;
							DoMeleeAttack();
						}
						else
						{
							CreepAI2DBase possibleCreep = meleeAttackRange.GetCreepsInRangeForMeleeAttack();
							if(possibleCreep != null)
							{
								dontCheckRangeAttack = true;
								attackingEvasiveCreep = true;
								lockedTargetMelee = possibleCreep;
								DoMeleeAttack();
							}
							else
							{
								dontCheckRangeAttack = GetUnitToAttackForAttackStartedList();
							}
						}
					}
					else//Evasive Melee Attack
					{
						if(lockedTargetMelee != null)
						{
							dontCheckRangeAttack = true;
							DoMeleeAttack();
						}
						else
						{
							CreepAI2DBase finalCreepInRangeMelee = null;
							finalCreepInRangeMelee = meleeAttackRange.GetCreepsInRangeForMeleeAttack();
							if(finalCreepInRangeMelee!=null)
							{
								dontCheckRangeAttack = true;
								
								attackingEvasiveCreep = true;
								lockedTargetMelee = finalCreepInRangeMelee;
								DoMeleeAttack();
							}
							else
							{
								finalCreepInRangeMelee = guardRangeObj.GetCreepsInRangeWithPriorityOnEnemyTowers();
								Vector3 checkPosition = Vector3.zero;
								if(finalCreepInRangeMelee != null && finalCreepInRangeMelee.IsAlive())
								{
									// Fixed creeps are measured from their groundPosition, moving
									// creeps from their transform.
									if(finalCreepInRangeMelee.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep)
									{
										checkPosition = finalCreepInRangeMelee.GetTransform().position;
									}
									else
									{
										checkPosition = ((CreepAI2DFixed)finalCreepInRangeMelee.GetComponent<CreepAI2DFixed>()).groundPosition;
									}
									
									if( (Vector3.Distance(guardRangeObj.transform.position,checkPosition) - finalCreepInRangeMelee.CreepColliderAdjustment) <= holdingPositionRange)
									{
										dontCheckRangeAttack = true;
										//Melee Attack
										IssueMeleeChallenge(finalCreepInRangeMelee);
									}
								}
							}
						}
					}
				}
				
				// The availability check runs before the flag, so it also sets the chosen range
				// type and values when melee was chosen. Passing the locked target's ID lets the
				// area keep the same target; an empty string means there is no preference.
				if(CheckRangeAttackTimeAvailability() && !dontCheckRangeAttack)
				{
					CreepAI2DBase checkPriorityCreep = null;
					if(lockedTargetRange != null)
					{
						checkPriorityCreep = rigRangeAttackArea.GetCreepsInRange(lockedTargetRange.GetCreepID());
					}
					else
					{
						checkPriorityCreep = rigRangeAttackArea.GetCreepsInRange(string.Empty);
					}
					
					if(checkPriorityCreep != null)
					{
						ProcessCreepForRangeAttack(checkPriorityCreep);
					}
					else
					{
						lockedTargetRange = null;
					}
				}
			}
		}
	}
	
	//Range Attack
	
	private void ResetRangeAttackTimes(int finishedAttack)
	{
		float reloadFactor = 1f;
		if(knuclesEffectStatus == KnuclesFiledEffectStatus.InFieldEffectState){
			reloadFactor = realoadReducePctWhenInFieldEffect;
		}

		switch(finishedAttack)
		{
			case 2:
				nextRangeAttackAvailableTime2 = Time.time + rangeAttackReloadTime2 * reloadFactor;
				nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1 * reloadFactor;
			break;
			case 1:
				nextRangeAttackAvailableTime1 = Time.time + rangeAttackReloadTime1 * reloadFactor;
			break;
		}
	}
	
	/// <summary>
	/// Attack 2 wins when both are ready. The damage and area chosen here are the ones
	/// CreateWeaponOutput uses later.
	/// </summary>
	private bool CheckRangeAttackTimeAvailability()
	{
		if(rangeAttack_2_Avaliable && nextRangeAttackAvailableTime2 < Time.time)
		{
			rangeAttackTypeID = 2;
			shortRangeDamageAmount = rangeDamageAmount2;
			shortRangeAreaOfEffect = rangeAttackAreaOfEffect2;

			return true;
		}
		if(rangeAttack_1_Avaliable && nextRangeAttackAvailableTime1 < Time.time)
		{
			rangeAttackTypeID = 1;
			shortRangeDamageAmount = rangeDamageAmount1;
			shortRangeAreaOfEffect = rangeAttackAreaOfEffect1;

			return true;
		}
		return false;
	}
	
	private void ProcessCreepForRangeAttack(CreepAI2DBase creep)
	{
		if(creep.IsAlive())
		{
			lockedTargetRange = creep;
			InitShortRangeAttack();
		}
		else
		{
			lockedTargetRange = null;
		}
	}
	
	/// <summary>
	/// Only starts the animation; the projectile comes from AnimationCompleted. Experience is
	/// granted now, based on the chosen damage.
	/// </summary>
	private void InitShortRangeAttack()
	{
		LookAtLockedTarget(lockedTargetRange);
		currentAction = RigCurrentAction.ShortRange;
		anim.SetInteger ("AnimState",(int)currentAction);
		
		anim.SetInteger ("AttackType",rangeAttackTypeID);
			
		anim.speed = otherAnimationsSpeed;
		GiveExperienceToCOWhenAttacking(teamId,lockedTargetRange.KilledKaAmount,lockedTargetRange.LivesTaken,shortRangeDamageAmount);
	}

	/// <summary>
	/// Used for the arrival attack, so it skips target lookup, turning and experience, and always
	/// chooses attack 2.
	/// </summary>
	private void InitReachedLocationSpecialAttack(){
		rangeAttackTypeID  = 2;
		shortRangeDamageAmount = rangeDamageAmount2;
		shortRangeAreaOfEffect = rangeAttackAreaOfEffect2;
		currentAction = RigCurrentAction.ShortRange;
		anim.SetInteger ("AnimState",(int)currentAction);
		
		anim.SetInteger ("AttackType",rangeAttackTypeID);
		
		anim.speed = otherAnimationsSpeed;
	}

	
	/// <summary>
	/// The spawn point follows attack type and vertical facing. During the effect, the boosted
	/// prefab deals damage times the effect factor, e.g. 20 × 1.5 = 30, and the first attack-2
	/// output after arrival also plays the kick sound and shakes the camera once.
	/// </summary>
	private void CreateWeaponOutput()
	{
		Vector3 spawnPosition = Vector3.zero;
		if(rangeAttackTypeID == 1)
		{
			if(currentMoveDirectionY < 0)
			{
				spawnPosition = rangeAttack1_F_1.position;
			}
			else
			{
				spawnPosition = rangeAttack1_B_1.position;
			}
		}
		else
		{
			if(currentMoveDirectionY < 0)
			{
				spawnPosition = rangeAttack2_F_1.position;
			}
			else
			{
				spawnPosition = rangeAttack2_B_1.position;
			}
		}

		if(knuclesEffectStatus == KnuclesFiledEffectStatus.InFieldEffectState){
			KnucklesShortRangeAttack bullet = ((GameObject)(ObjectPoolManager.CreatePooled(shortRangeAttackEffectPrefab,spawnPosition,Quaternion.identity))).GetComponent<KnucklesShortRangeAttack>();
			bullet.Init(shortRangeAreaOfEffect,shortRangeDamageAmount * damgeIncreasePctWhenInFieldEffect,"Knuckles|"+towerID,true);

			if(!rangeAttackDoneAfterMovingToFiledEffectPosition && rangeAttackTypeID == 2)
			{
				rangeAttackDoneAfterMovingToFiledEffectPosition = true;
				AudioManager.current.AU_Knuckles_Pummel_Kick();
				GameManager2D.current.ShakeTheCamera();
			}
		}else{
			KnucklesShortRangeAttack bullet = ((GameObject)(ObjectPoolManager.CreatePooled(shortRangeAttackEffectNormalPrefab,spawnPosition,Quaternion.identity))).GetComponent<KnucklesShortRangeAttack>();
			AudioManager.current.AU_Knuckles_mle_DoubleLeg();
			bullet.Init(shortRangeAreaOfEffect,shortRangeDamageAmount,"Knuckles|"+towerID,false);
		}
	}
	
	/// <summary>
	/// Under the no-damage effect, the point comes from that effect; otherwise it is a random point
	/// in the collider box around the center, e.g. a 2×1 box gives offsets within ±1 on x and ±0.5
	/// on y.
	/// </summary>
	public override Vector3 GetPointInsideTower()
	{
		if(takeNoDamageMorbiusTheftFieldEffect)
		{
			return gameObject.GetComponentInChildren<COMorbiusTheftEffect>().GetAttackPoint();
		}
		else
		{
			Vector2 colliderSize = GetTowerBoxColliderSize();
			float halfX = colliderSize.x / 2f;
			float halfY = colliderSize.y / 2f;
			return GetCenter() + new Vector3(UnityEngine.Random.Range(-halfX,halfX),UnityEngine.Random.Range(-halfY,halfY),0);
		}
	}
	
	/// <summary>
	/// The guard range is detached on arrival. After a teleport walk-back,
	/// dontAdjustGuardRangeAfterMovingBack leaves it where it was; otherwise it moves to the
	/// arrival point. The flag is cleared either way.
	/// </summary>
	void MoveToLocationDone()
	{
		interceptMovementHappend = true;
		RemoveGuardRangeGroundEffect();
		canAttackTower = true;
		unitCanBeTeleported = true;
		guardRangeObj.gameObject.transform.parent = null;
		if(!dontAdjustGuardRangeAfterMovingBack)
		{
			guardRangeObj.transform.position = trans.position;
			holdingPosition = trans.position;
		}
		dontAdjustGuardRangeAfterMovingBack = false;
		currentAction = RigCurrentAction.Idle;
		anim.speed = otherAnimationsSpeed;
		anim.SetInteger ("AnimState",(int)currentAction);
		AudioManager.current.AU_Knuckles_walk(false,this);
	}
	
	/// <summary>
	/// Clears the teleport walk-back flag so a player order always carries the guard range along.
	/// </summary>
	public override void MoveToLocationByUserInput(Vector3 location,bool showGuardRange)
	{
		if(inTeleportedState)
		{
			return;
		}

		if(knuclesEffectStatus == KnuclesFiledEffectStatus.GoToFieldEffectState)
		{
			return;
		}

		dontAdjustGuardRangeAfterMovingBack = false;
		MoveToLocation(location,showGuardRange);
	}
	
	/// <summary>
	/// Ignored while teleported or charging. During an attack animation the order is stored instead
	/// of run, and teleport and tower attacks stay blocked until FixedUpdate retries it from Idle.
	/// </summary>
	public override void MoveToLocation(Vector3 location,bool showGuardRange)
	{
		if(inTeleportedState)
		{
			return;
		}

		if(knuclesEffectStatus == KnuclesFiledEffectStatus.GoToFieldEffectState)
		{
			return;
		}

		AnimatorStateInfo currentAinmState = anim.GetCurrentAnimatorStateInfo(0);
		if( (currentAinmState.IsTag("tag_Idle") || currentAinmState.IsTag("tag_Walk")) && (currentAction!=RigCurrentAction.Melee && currentAction!=RigCurrentAction.ShortRange) )
		{
			moveToLocationRequested = false;
			ActualMoveToLocation(location,showGuardRange);
		}
		else
		{
			unitCanBeTeleported = false;
			canAttackTower = false;
			moveToLocationRequested = true;
			moveToLocationRequestedPosition = location;
			moveToLocationRequestedShowGuardRange = showGuardRange;
		}
	}
	
	/// <summary>
	/// Cancels any effect, releases every melee engagement and starts the walk; the guard range is
	/// parented to the unit unless this is the walk back after a teleport.
	/// </summary>
	void ActualMoveToLocation(Vector3 location,bool showGuardRange)
	{
		//This reset is used to reset filed effect when this rig is moving if the filed effect method is selected
		if(knuclesEffectStatus != KnuclesFiledEffectStatus.AnotherState )
		{
			ResetFieldEffectParameters();
		}

		currentAction = RigCurrentAction.MovingToLocation;
		interceptMovementHappend = false;
		locationToRigMoving = location;
		if(showGuardRange)
		{
			ShowGuardRangeGroundEffectForMoving();
		}
		RejectAllMeleeChallengesAndIssuesForMovingOrDying ();
		
		anim.SetInteger ("AnimState",(int)currentAction);
		anim.speed = walkingAnimationSpeed;
		unitCanBeTeleported = false;
		canAttackTower = false;
		if(!dontAdjustGuardRangeAfterMovingBack)
		{
			guardRangeObj.gameObject.transform.parent = this.trans;
			guardRangeObj.gameObject.transform.localPosition = Vector3.zero;
		}
		seeker.StartPath (trans.position,location);
		AudioManager.current.AU_Knuckles_walk(true,this);
	}
	
	public override bool IsMovingToLocation()
	{
		return currentAction == RigCurrentAction.MovingToLocation;
	}
	
	void LookAtLockedTarget(CreepAI2DBase target)
	{
		Vector3 dir = (target.GetTransform().position - trans.position).normalized;
		Flip (dir);
		SelectWalkAnimation(dir);
	}
	
	void LookAtLockedPosition(Vector3 target)
	{
		Vector3 dir = (target - trans.position).normalized;
		Flip (dir);
		SelectWalkAnimation(dir);
	}
	
	/// <summary>
	/// The next decision waits actionSelectInterval after the attack ends.
	/// </summary>
	private void GoBackToIdleAfterAttack()
	{
		if(attackingEvasiveCreep)
		{
			attackingEvasiveCreep = false;
			lockedTargetMelee = null;
		}
		nextActionSelectTime = Time.time + actionSelectInterval;
		currentAction = RigCurrentAction.Idle;
		anim.SetInteger ("AnimState",(int)currentAction);
		anim.speed = otherAnimationsSpeed;
	}
	
	/// <summary>
	/// Only a live locked target is hit. During the effect, damage uses the non-random critical
	/// factor with the effect's damage multiplier; otherwise it uses the critical factor with this
	/// unit's critical damage and probability.
	/// </summary>
	private void CauseDamageToCreep(Vector3 attackPoint)
	{
		if(lockedTargetMelee != null && lockedTargetMelee.IsAlive())
		{
			ObjectPoolManager.CreatePooled(meleeHitEffect,lockedTargetMelee.GetTransform().position,Quaternion.identity);
			if(knuclesEffectStatus == KnuclesFiledEffectStatus.InFieldEffectState){
				lockedTargetMelee.TakeDamage("Knuckles|"+towerID,meleeDamageAmount * GameManager2D.current.DamageFactorForARigCriticalAttackNotRandom(attackPoint,damgeIncreasePctWhenInFieldEffect),GameManager2D.UsedWeapon.Melee);
				AudioManager.current.AU_Knuckles_Pummel_Kick ();
			}else{
				lockedTargetMelee.TakeDamage("Knuckles|"+towerID,meleeDamageAmount * GameManager2D.current.DamageFactorForARigCriticalAttack(attackPoint,criticalAttackDamageFactor,criticalAttackProbability,teamId),GameManager2D.UsedWeapon.Melee);
				AudioManager.current.AU_Knuckles_mle_SingleLeg();
			}

		}
	}
	
	/// <summary>
	/// In ShortRange, 101 fires and reloads attack 1 and 102 does so for attack 2; every callback
	/// in that state then returns to Idle. In Melee, 8011 lands the hit at the facing-dependent
	/// point and 201 restarts the melee reload and returns to Idle. For a dead unit, any callback
	/// pushes the state to Dead until cleanup has run.
	/// </summary>
	public override void AnimationCompleted (int animID)
	{
		if(isAlive)
		{
			if(currentAction==RigCurrentAction.ShortRange)
			{
				if(animID==101)
				{
					CreateWeaponOutput();
					ResetRangeAttackTimes(1);
				}
				if(animID==102)
				{
					CreateWeaponOutput();
					ResetRangeAttackTimes(2);
				}
				GoBackToIdleAfterAttack();
			}
			else if(currentAction == RigCurrentAction.Melee)
			{
				Vector3 attackPoint = Vector3.zero;
				if(animID==8011)
				{
					if(currentMoveDirectionY < 0)
					{
						attackPoint = meleePoint_1_1_F.position; //And Get Directional Melee Attack Points
					}
					else
					{
						attackPoint = meleePoint_1_1_B.position; //And Get Directional Melee Attack Points
					}
					CauseDamageToCreep(attackPoint);
				}
				
				if(animID == 201)
				{
					ResetMeleeAttackTimes(1);
					GoBackToIdleAfterAttack();
				}
			}
		}
		else if(currentAction != RigCurrentAction.DeadStateProcessed)
		{
			currentAction = RigCurrentAction.Dead;
		}
	}
	
	//Melee
	private void ResetMeleeAttackTimes(int finishedAttack)
	{
		float reloadFactor = 1f;
		if(knuclesEffectStatus == KnuclesFiledEffectStatus.InFieldEffectState){
			reloadFactor = realoadReducePctWhenInFieldEffect;
		}
		nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime1 * reloadFactor;
	}
	
	/// <summary>
	/// Also copies the chosen melee damage into meleeDamageAmount, which CauseDamageToCreep uses.
	/// </summary>
	private bool CheckMeleeAttackTimeAvailability()
	{
		if(meleeAttack_1_Avaliable && nextMeleeAttackAvailableTime1 < Time.time)
		{
			meleeAttackTypeID = 1;
			meleeDamageAmount = meleeDamageAmount1;
			return true;
		}
		return false;
	}
	
	private void CleanMeleeAttackPoints()
	{
		meleeAttackPositionSlots.Clear();
		meleeAttackingCreepsSlots.Clear();
	}
	
	/// <summary>
	/// Builds one slot for each connection of the grid node nearest the unit, so eight neighbours
	/// give eight free slots; the old slots are dropped first.
	/// </summary>
	private void SetupMeleeAttackPoints()
	{
		NNInfo nearestNode = AstarPath.active.GetNearest(base.transform.position);
		List<Node> nodes = new List<Node>();
		CleanMeleeAttackPoints();
		if(nearestNode.node!=null)
		{
			Node node = nearestNode.node as GridNode;
			node.GetConnections(nodes.Add);
			
			for (int i=0;i<nodes.Count;i++)
			{
				meleeAttackPositionSlots.Add((Vector3)(nodes[i].position));
				meleeAttackingCreepsSlots.Add(string.Empty);
			}
		}
	}
	
	/// <summary>
	/// Picks a random free slot, claims it for creepID and returns its position through foundPos;
	/// returns false when every slot is taken or none exist.
	/// </summary>
	private bool GetAvailableMeleeAttackPosition(ref Vector3 foundPos,string creepID)
	{
		List<int> freePos = new List<int>();
		for(int i=0;i<meleeAttackingCreepsSlots.Count;i++)
		{
			if(meleeAttackingCreepsSlots[i].Length == 0)
			{
				freePos.Add(i);
			}
		}
		
		if(freePos.Count > 0)
		{
			int fetchPos = UnityEngine.Random.Range(0,freePos.Count);
			foundPos = meleeAttackPositionSlots[freePos[fetchPos]];
			meleeAttackingCreepsSlots[freePos[fetchPos]] = creepID;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Returns the index of the slot nearest the creep, or 0 if no slot is closer than the starting
	/// value.
	/// </summary>
	private int AllocateAttackPointForThisCreep(CreepAI2DBase creep)
	{
		float mindis = 10000;
		int allocatedPoint = 0;
		for(int i=0;i<meleeAttackPositionSlots.Count;i++)
		{
			float dis = Vector3.Distance(creep.GetTransform().position,meleeAttackPositionSlots[i]);
			
			if(dis < mindis)
			{
				mindis = dis;
				allocatedPoint = i;
			}
		}
		return allocatedPoint;
	}
	
	/// <summary>
	/// Refuses challenges while intercepting or computing a path. The first accepted challenge
	/// rebuilds the slots around the current position; later ones reuse them until they are all
	/// taken.
	/// </summary>
	public override bool MeleeChallengeReceived (string creepID,CreepAI2DBase creep,ref Vector3 attackPosition)
	{
		if(currentAction == RigCurrentAction.Intercepting || currentAction == RigCurrentAction.CalculatingPathToMove)
		{
			return false;
		}
		else
		{
			if(!meleeChallangeAccepted)
			{
				SetupMeleeAttackPoints();
			}
			if(GetAvailableMeleeAttackPosition(ref attackPosition,creepID))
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
	}
	
	/// <summary>
	/// The creep decides whether to accept; only on acceptance does this unit go after it.
	/// </summary>
	public override void IssueMeleeChallenge (CreepAI2DBase creep)
	{
		if(creep.MeleeChallengeReceived(towerID,this))
		{
			InterceptCreepForMeleeAttack(creep);
		}
	}
	
	
	/// <summary>
	/// A creep already within unitsMeleeAttackReach is fought on the spot. Otherwise a tower
	/// creep's rig position nearest holdingPosition is snapped to its nearest grid node, and other
	/// cases fall back to the creep's neighbour node nearest holdingPosition. The unit walks there
	/// only if the creep stays inside the guard range; otherwise the challenge is withdrawn.
	/// </summary>
	private void InterceptCreepForMeleeAttack(CreepAI2DBase creepInRange)
	{
		Vector3 checkPosition = Vector3.zero;
		if(creepInRange.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep)
		{
			checkPosition = creepInRange.GetTransform().position;
		}
		else
		{
			checkPosition = ((CreepAI2DFixed)creepInRange.GetComponent<CreepAI2DFixed>()).groundPosition;
		}
		
		if(Vector3.Distance(trans.position,checkPosition) < unitsMeleeAttackReach)
		{
			lockedTargetMelee = creepInRange;
			ReachedMeleeFightPoint();
		}
		else
		{
			Vector3 fightPos = Vector3.zero;
			
			if(creepInRange.GetCreepType() == CreepAI2DBase.CreepType.TowerCreep)
			{
				CreepAI2DFixed towerCreep = (CreepAI2DFixed)creepInRange.GetComponent<CreepAI2DFixed>();
				Transform [] positions = towerCreep.PositionsArrayForRig;
				if(positions.Length>0)
				{
					float checkMinDis = 100000;
					int checkMinIndex = -1;
					for(int i=0;i<positions.Length;i++)
					{
						if(positions[i]!=null)
						{
							float dis = Vector3.Distance(positions[i].position,holdingPosition);
							if(dis < checkMinDis)
							{
								checkMinDis = dis;
								checkMinIndex = i;
							}
						}
					}
					
					if(checkMinIndex != -1)
					{
						NNInfo nearestNode = AstarPath.active.GetNearest(positions[checkMinIndex].position);
						if(nearestNode.node!=null)
						{
							fightPos = (Vector3)nearestNode.node.position;
						}
						else
						{
							//Not Found, So Go For Fly Checking
							fightPos = PickNearMeleeAttackPointAgainstMovingCreep(checkPosition);
						}
					}
					else
					{
						//Could Not Select A live Position,So Go For Fly Checking
						fightPos = PickNearMeleeAttackPointAgainstMovingCreep(checkPosition);
					}
				}
				else
				{
					//Could Not Select A live Position,So Go For Fly Checking
					fightPos = PickNearMeleeAttackPointAgainstMovingCreep(checkPosition);
				}
			}
			else
			{
				fightPos = PickNearMeleeAttackPointAgainstMovingCreep(checkPosition);
			}
			
			if(Vector3.Distance(holdingPosition,checkPosition) - creepInRange.CreepColliderAdjustment < holdingPositionRange)//If it stays in guard range
			{
				currentAction = RigCurrentAction.Intercepting;
				lockedTargetMelee = creepInRange;
				// The animator plays the walk through the MovingToLocation value while the action
				// stays Intercepting.
				anim.SetInteger("AnimState",(int)RigCurrentAction.MovingToLocation);
				anim.speed = walkingAnimationSpeed;
				path = null;
				interceptMovementHappend = false;
				seeker.StartPath(trans.position,fightPos);
			}
			else
			{
				creepInRange.MeleeChallengerWithdrawChallenge(towerID);
			}
		}
	}
	
	/// <summary>
	/// Chooses the neighbour of the creep's nearest grid node that is closest to holdingPosition,
	/// and throws when there is no node or it has no connections.
	/// </summary>
	private Vector3 PickNearMeleeAttackPointAgainstMovingCreep(Vector3 enemyPos)
	{
		NNInfo nearestNode = AstarPath.active.GetNearest(enemyPos);
		List<Node> nodes = new List<Node>();
		
		if(nearestNode.node!=null)
		{
			Node node = nearestNode.node as GridNode;
			node.GetConnections(nodes.Add);
			
			float mindis = 100000;
			int selectedIndex=-1;
			for(int i=0;i<nodes.Count;i++)
			{
				float dis = Vector3.Distance((Vector3)(nodes[i].position),holdingPosition);
				if(dis < mindis)
				{
					mindis = dis;
					selectedIndex = i;
				}
			}
			
			if(selectedIndex != -1)
			{
				return (Vector3)(nodes[selectedIndex].position);
			}
			else
			{
				throw new System.Exception("Melee fight position not found");
			}
			
			
		}
		else
		{
			throw new System.Exception("Melee fight position not found for Dozer");
		}
	}
	
	/// <summary>
	/// Tells the creep the fight has started, rebuilds the slots around the new position and claims
	/// the slot nearest the creep before attacking; with no target it returns to Idle.
	/// </summary>
	private void ReachedMeleeFightPoint()
	{
		interceptMovementHappend = true;
		if(lockedTargetMelee!=null)
		{
			lockedTargetMelee.MeleeAttackByGroundUnitStarted(towerID);
			SetupMeleeAttackPoints();
			meleeChallangeAccepted = true;

			int allocatedSlot = AllocateAttackPointForThisCreep(lockedTargetMelee);
			meleeAttackingCreepsSlots[allocatedSlot] = lockedTargetMelee.GetCreepID();
			DoMeleeAttack();
		}
		else
		{
			GoBackToIdleAfterAttack();
		}
	}
	
	/// <summary>
	/// A target stays valid while it is inside the guard range after collider adjustment, or within
	/// melee reach of the unit; otherwise it is dropped and the unit goes idle.
	/// </summary>
	private void DoMeleeAttack()
	{
		if(lockedTargetMelee != null && lockedTargetMelee.IsAlive())
		{
			Vector3 checkPosition = Vector3.zero;
			if(lockedTargetMelee.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep)
			{
				checkPosition = lockedTargetMelee.GetTransform().position;
			}
			else
			{
				checkPosition = ((CreepAI2DFixed)lockedTargetMelee.GetComponent<CreepAI2DFixed>()).groundPosition;
			}
			
			if(Vector3.Distance(guardRangeObj.transform.position,checkPosition) - lockedTargetMelee.CreepColliderAdjustment < holdingPositionRange || Vector3.Distance(trans.position,checkPosition) < unitsMeleeAttackReach)
			{
				LookAtLockedPosition(checkPosition);
				currentAction = RigCurrentAction.Melee;
				anim.SetInteger ("AnimState",(int)currentAction);
				anim.SetInteger ("AttackType",meleeAttackTypeID);
				anim.speed = otherAnimationsSpeed;
				anim.SetInteger ("AnimState",(int)currentAction);
				float dmgAmount = 0;
				if(meleeAttackTypeID == 1)
				{
					dmgAmount = meleeDamageAmount1;
				}
				
				GiveExperienceToCOWhenAttacking(teamId,lockedTargetMelee.KilledKaAmount,lockedTargetMelee.LivesTaken,dmgAmount);
			}
			else
			{
				lockedTargetMelee = null;
				GoBackToIdleAfterAttack();
			}
		}
		else
		{
			lockedTargetMelee = null;
			GoBackToIdleAfterAttack();
		}
	}
	
	/// <summary>
	/// Withdraws from a target this unit challenged itself, from every live creep that challenged
	/// it, and from any live locked target. It then clears the challenge and attacker lists, the
	/// slots and the range target. Moves, charges and teleports call it first.
	/// </summary>
	protected override void RejectAllMeleeChallengesAndIssuesForMovingOrDying()
	{
		if(lockedTargetMelee != null && !meleeChallangesReceived.Contains(lockedTargetMelee.GetCreepID()))
		{
			lockedTargetMelee.MeleeChallengerWithdrawChallenge(towerID);
		}

		if(meleeChallangesReceived.Count > 0)
		{
			for(int i=0;i<meleeChallangesReceived.Count;i++)
			{
				CreepAI2DBase tempCreep = GameManager2D.current.GetCreepByID(meleeChallangesReceived[i]);
				if(tempCreep != null && tempCreep.IsAlive())
				{
					tempCreep.MeleeChallengerWithdrawChallenge(towerID);
				}
			}
			meleeChallangesReceived.Clear();
			unitsThatAreMeleeAttackingMe.Clear();
		}
		
		if(lockedTargetMelee != null && lockedTargetMelee.IsAlive())
		{
			lockedTargetMelee.MeleeChallengerWithdrawChallenge(towerID);
			lockedTargetMelee = null;
		}
		
		meleeChallangeAccepted = false;
		CleanMeleeAttackPoints();
		lockedTargetRange = null;
	}
	
	public override void MeleeAttackByCreepStarted (string creepID)
	{
		if(!unitsThatAreMeleeAttackingMe.Contains(creepID))
		{
			unitsThatAreMeleeAttackingMe.Add(creepID);
		}
	}
	
	//After Checking All Flags This option is picked as final result
	private bool GetUnitToAttackForAttackStartedList()
	{
		if(unitsThatAreMeleeAttackingMe.Count > 0)
		{
			CreepAI2DBase creepSelected = GameManager2D.current.GetCreepByID(unitsThatAreMeleeAttackingMe[UnityEngine.Random.Range(0,unitsThatAreMeleeAttackingMe.Count)]);
			if(creepSelected != null && creepSelected.IsAlive())
			{
				lockedTargetMelee = creepSelected;
				return true;
			}
		}
		
		if(meleeChallangeAccepted)
		{
			if(meleeChallangesReceived.Count > 0)
			{
				for(int i=0;i<meleeChallangesReceived.Count;i++)
				{
					CreepAI2DBase creepSelected = GameManager2D.current.GetCreepByID(meleeChallangesReceived[i]);
					if(creepSelected != null && creepSelected.IsAlive())
					{
						return false;
					}
				}
			}
			meleeChallangeAccepted = false;
		}
		return false;
	}
	
	public override void CreepIChallengedForMeleeIsDead ()
	{
		lockedTargetMelee = null;
	}
	
	/// <summary>
	/// Frees the creep's slot and list entries; the accepted flag clears when the last challenger
	/// leaves.
	/// </summary>
	public override void MeleeChallengerWithdrawChallenge(string creepID)
	{
		if(meleeChallangesReceived.Contains(creepID))
		{
			meleeChallangesReceived.Remove(creepID);
			if(meleeChallangesReceived.Count == 0)
			{
				meleeChallangeAccepted = false;
			}
		}
		if(unitsThatAreMeleeAttackingMe.Contains(creepID))
		{
			unitsThatAreMeleeAttackingMe.Remove(creepID);
		}
		if(meleeAttackingCreepsSlots.Contains(creepID))
		{
			meleeAttackingCreepsSlots[meleeAttackingCreepsSlots.IndexOf(creepID)] = string.Empty;
		}
		if(lockedTargetMelee != null && lockedTargetMelee.GetCreepID().Equals(creepID))
		{
			lockedTargetMelee = null;
		}
	}
	
	/// <summary>
	/// Also refuses while a move order or a charge is pending.
	/// </summary>
	public override bool CanBeTeleported()
	{
		return unitCanBeTeleported && !moveToLocationRequested && !inTeleportedState && !(knuclesEffectStatus == KnuclesFiledEffectStatus.GoToFieldEffectState);
	}
	
	/// <summary>
	/// Marking the unit teleported makes it ignore move and effect requests until SubBoss03Teleport
	/// finishes.
	/// </summary>
	public override void SubBoss03TeleportInitProcess()
	{
		inTeleportedState = true;
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
	}
	
	/// <summary>
	/// Moves the unit at once, then walks it back to its guard range;
	/// dontAdjustGuardRangeAfterMovingBack keeps the guard range from moving on arrival.
	/// </summary>
	public override void SubBoss03Teleport(Vector3 teleportPosition)
	{
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		
		//This reset is used to reset filed effect when this rigis moving if the filed effect method is selected
		if(knuclesEffectStatus != KnuclesFiledEffectStatus.AnotherState )
		{
			ResetFieldEffectParameters();
		}

		currentAction = RigCurrentAction.MovingToLocation;
		anim.SetInteger ("AnimState",(int)currentAction);
		anim.speed = walkingAnimationSpeed;

		trans.position = teleportPosition;
		canAttackTower = false;
		unitCanBeTeleported = false;

		dontAdjustGuardRangeAfterMovingBack = true;
		inTeleportedState = false;
		seeker.StartPath (trans.position,guardRangeObj.transform.position);

	}
	
	/// <summary>
	/// The range area sees every new creep; the guard range sees only ground creeps.
	/// </summary>
	public override void DropInCreepEnterScene(CreepAI2DBase newCreep,GameManager2D.UnitMovementType creepMovement)
	{
		rigRangeAttackArea.DropInCreepEnterScene(newCreep);
		if(creepMovement == GameManager2D.UnitMovementType.Ground)
		{
			guardRangeObj.DropInCreepEnterScene(newCreep);
		}
	}
	
	/// <summary>
	/// Each application subtracts a share of the base reload, so it stacks: base 2 with 0.25 gives
	/// 1.5, then 1.0. Animation speed is applied at once unless walking. The speed share is tracked
	/// so removal can undo it.
	/// </summary>
	public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct,float animationSpeedIncreasePct,float movingSpeedIncreasePct)
	{
		sheharaZaneEffectApplied = true;
		
		meleeAttackReloadTime1 = meleeAttackReloadTime1 - (meleeAttackReloadTime1Base*rateOfFireIncreasePct);
		
		rangeAttackReloadTime1 = rangeAttackReloadTime1 - (rangeAttackReloadTime1Base*rateOfFireIncreasePct);
		rangeAttackReloadTime2 = rangeAttackReloadTime2 - (rangeAttackReloadTime2Base*rateOfFireIncreasePct);
		otherAnimationsSpeed = otherAnimationsSpeed + ((1.0f)*animationSpeedIncreasePct);
		if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
		{
			anim.speed = otherAnimationsSpeed;
		}
		sheharaZaneMovingSpeedIncrease = sheharaZaneMovingSpeedIncrease + (movingSpeedBase * movingSpeedIncreasePct);
		movingSpeed = movingSpeed + (movingSpeedBase * movingSpeedIncreasePct);
	}
	
	/// <summary>
	/// Reloads go back to their base values and animation speed to 1. With base speed 1.6 and 0.2,
	/// the boost added 0.32, and 0.32 is subtracted here.
	/// </summary>
	public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct,float animationSpeedIncreasePct,float movingSpeedIncreasePct)
	{
		sheharaZaneEffectApplied = false;
		meleeAttackReloadTime1 = meleeAttackReloadTime1Base;
		
		rangeAttackReloadTime1 = rangeAttackReloadTime1Base;
		rangeAttackReloadTime2 = rangeAttackReloadTime2Base;
		otherAnimationsSpeed = 1.0f;
		if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk"))
		{
			anim.speed = otherAnimationsSpeed;
		}
		// Moving speed is reduced by the boost it still holds, so other speed changes made in
		// between are kept; a move order or the charge has already reset the boost away.
		movingSpeed = movingSpeed - sheharaZaneMovingSpeedIncrease;
		sheharaZaneMovingSpeedIncrease = 0;
	}
	
	protected override string Get_Rig_Name()
	{
		return "KNUCKLES";
	}
	
	/// <summary>
	/// Drops the held references and slot lists before the base teardown.
	/// </summary>
	public override void OnDestroy()
	{
		rigRangeAttackArea = null;
   		meleeAttackRange = null;
   	
		lockedTargetRange = null;
		lockedTargetMelee = null;
	
		if(unitsThatAreMeleeAttackingMe!= null)
		{
			unitsThatAreMeleeAttackingMe.Clear();
		}
		unitsThatAreMeleeAttackingMe = null;
	
		rangeAttack1_F_1 = null;
		rangeAttack1_B_1 = null;

		rangeAttack2_F_1 = null;
		rangeAttack2_B_1 = null;
		meleeHitEffect = null;
		meleePoint_1_1_B = null;
		meleePoint_1_1_F = null;
		meleeAttackPositionSlots.Clear();
		meleeAttackPositionSlots = null;
		meleeAttackingCreepsSlots.Clear();
		meleeAttackingCreepsSlots = null;

		shortRangeAttackEffectPrefab = null;
		shortRangeAttackEffectNormalPrefab = null;

		base.OnDestroy();
	}
}
