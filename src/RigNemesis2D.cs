/*
 * Drives one player-controlled combat unit as a timed state machine: each physics tick,
 * FixedUpdate either walks a computed path, picks an attack every 0.2 s, or runs a one-time death
 * cleanup, depending on currentAction. Attack, move and field-effect requests are accepted only
 * while the animator is in an idle- or walk-tagged state and no attack is running; otherwise they
 * are queued in flag/position fields and replayed from the Idle branch. Animation events
 * (AnimationCompleted and the GoBackToIdle methods) spawn projectiles, start reload timers and
 * return the unit to Idle. Attack stats come from separator-delimited strings parsed once in
 * InitRig, and melee attackers reserve positions on the path-graph nodes around the unit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public class RigNemesis2D : RigBase2D {

	/// <summary>
	/// States of the unit's state machine. Idle (0) and MovingToLocation (1) are also cast to int
	/// and sent straight to the animator's AnimState parameter, so their numeric order matters.
	/// Dead is set when health runs out; FixedUpdate then runs cleanup once and moves to
	/// DeadStateProcessed so it does not repeat.
	/// </summary>
	public enum RigCurrentAction {
		Idle = 0,
		MovingToLocation,
		Attacking,
		ShortRange,
		LongRange,
		Intercepting,
		MeleeWating,
		CalculatingPathToMove,
		ApplyingFieldEffect,
		Dead,
		DeadStateProcessed
	};
	
	/// <summary>
	/// Single source of truth for what the unit is doing; FixedUpdate, the request methods and the
	/// animation callbacks all branch on it.
	/// </summary>
	public RigCurrentAction currentAction;
	
	/// <summary>
	/// Trigger sensor used to find creeps for the chain (short-range) attack; its radius is set
	/// from shortRangeAttackDistance in Start.
	/// </summary>
	public RigAttackRange rigShortAttackRange;
	/// <summary>
	/// Sensor used for the rocket/beam (long-range) attacks; it is queried with half of
	/// longRangeAttackDistance and is also fed air creeps in DropInCreepEnterScene.
	/// </summary>
	public RigAttackRange rigLongAttackRange;
	
	/// <summary>
	/// Reset to false whenever an attack finishes.
	/// </summary>
	private bool attackingEvasiveCreep = false;
	/// <summary>
	/// Earliest Time.time at which FixedUpdate may run another selection step; pushed forward by
	/// actionSelectInterval each time one runs.
	/// </summary>
	private float nextActionSelectTime;
	/// <summary>
	/// Throttle for target selection and for replaying queued requests, in seconds: with 0.2 at
	/// most five checks per second.
	/// </summary>
	private float actionSelectInterval = 0.2f;
	
	/// <summary>
	/// Creep chosen for the chain attack; its ID is passed back to the sensors so the same target
	/// can be looked up again on the next selection.
	/// </summary>
	private CreepAI2DBase lockedTargetShortRange = null;
	/// <summary>
	/// Creep chosen for the rocket or beam attack; cleared when the long-range sensor returns
	/// nothing.
	/// </summary>
	private CreepAI2DBase lockedTargetLongRange = null;
	
	//effect items
    public GameObject rigEffectApplicatorPrefab;

    /// <summary>
    /// Set when a field-effect request arrives while the unit is busy; the Idle branch of
    /// FixedUpdate replays it once the animator is idle or walking.
    /// </summary>
    private bool filedEffectRequested = false;
    /// <summary>
    /// Target point of the pending or running field effect, read by OutputFieldEffect when the
    /// animation event fires.
    /// </summary>
    private Vector3 filedEffectRequestedLocation;
	
    /// <summary>
    /// Spawn points for the field effect: OutputFieldEffect uses F when the unit faces down-screen
    /// (negative Y direction) and B otherwise.
    /// </summary>
    public Transform AttField_B;
    public Transform AttField_F;
	
	//long range attack application points
    public Transform N_1;
    /// <summary>
    /// Paired rocket launch points for each facing bucket; rockets 1 and 2 leave from the _1 point
    /// and rockets 3 and 4 from the _2 point.
    /// </summary>
    public Transform N_2;

    public Transform B_1;
    public Transform B_2;

    public Transform W_1;
    public Transform W_2;

    public Transform F_1;
    public Transform F_2;

    public Transform S_1;
    public Transform S_2;

    /// <summary>
    /// Muzzle points for the chain and beam attacks, picked by the same facing buckets as the
    /// rocket points.
    /// </summary>
    public Transform AttackPoint_B, AttackPoint_F, AttackPoint_N, AttackPoint_S, AttackPoint_W;
	
	//sort range attack items
	private float nextShortRangeAttackAvailableTime1 = 0f;
	/// <summary>
	/// True when attackParameters1 supplied the chain attack; gates
	/// CheckRangeAttackTimeAvailabilityForShortRange.
	/// </summary>
	private bool shortRangeAttack_1_Available = false;
	/// <summary>
	/// Parsed chain-attack stats: damage, reload seconds and the range passed to the chain
	/// applicator.
	/// </summary>
	private float shortRangeDamageAmount1 = 0f;
	private float shortRangeAttackReloadTime1 = 0f;
	private float shortRangeAttackRange1 = 0f;
	
	/// <summary>
	/// Unmodified reload time, kept so the rate-of-fire effect can scale from it and restore it.
	/// </summary>
	private float shortRangeAttackReloadTime1Base = 0f;
	
	/// <summary>
	/// Which short-range attack is selected; only type 1 produces output in
	/// CreateWeaponOutputForShortRangeAttack.
	/// </summary>
	private int shortRangeAttackTypeID = 2;
	public GameObject chainAttackPrefab;
	
	//long range attack items
	public GameObject cannonBeamPrefab;
	
	/// <summary>
	/// Cooldown deadlines for the two long-range attacks, compared against Time.time.
	/// </summary>
	private float nextLongRangeAttackAvailableTime1 = 0f;
	private float nextLongRangeAttackAvailableTime2 = 0f;
	
	/// <summary>
	/// Attack 1 is the four-rocket volley (damage, area of effect, reload) and attack 2 is the beam
	/// (damage, reload).
	/// </summary>
	private bool longRangeAttack_1_Avaliable = false;
	
	private float longRangeDamageAmount1 = 0f;
	private float longRangeAttackReloadTime1 = 0f;
	private float longRangeAreaOfEffect1 = 0f;
	
	private bool longRangeAttack_2_Avaliable = false;
	
	private float longRangeDamageAmount2 = 0f;
	private float longRangeAttackReloadTime2 = 0f;
	
	/// <summary>
	/// 1 = rocket volley, 2 = beam; set by CheckRangeAttackTimeAvailabilityForLongRange just before
	/// an attack starts.
	/// </summary>
	private int longRangeAttackTypeID = 1;
	
	/// <summary>
	/// Unmodified long-range reload times as parsed.
	/// </summary>
	private float longRangeAttackReloadTime1Base = 0f;
	private float longRangeAttackReloadTime2Base = 0f;
	
	//rocket exploding prefab
	public GameObject rocketAttackPrefab;
	
	//move requests
	private bool moveToLocationRequested;
	/// <summary>
	/// Pending move request, stored while the unit cannot start moving; replayed from the Idle
	/// branch of FixedUpdate.
	/// </summary>
	private bool moveToLocationRequestedShowGuardRange;
	private Vector3 moveToLocationRequestedPosition = Vector3.zero;
	
	//melee attack positions
	private List<Vector3> meleeAttackPositionSlots = new List<Vector3>();
	/// <summary>
	/// Parallel to meleeAttackPositionSlots: index i holds the ID of the creep that reserved
	/// position i, or a zero-length string when it is free.
	/// </summary>
	private List<string> meleeAttackingCreepsSlots = new List<string>();
	
	/// <summary>
	/// Only shows the effect icon; always reports success.
	/// </summary>
	public override bool InformRigEffectActivated() {
		effectIconPoper.RigEffectActivate();
		return true;
	}

	public override void InformRigEffectDeactivated() {
		effectIconPoper.RigEffectEnd();
	}
	
	/// <summary>
	/// Starts the field effect at once when the animator is idle or walking and no short- or
	/// long-range attack is running; otherwise it records the location and FixedUpdate retries it.
	/// The effect icon is ended in both cases, and the method always returns true.
	/// </summary>
	public bool InformApplyRigEffect(Vector3 location) {
		AnimatorStateInfo stateInfo = this.anim.GetCurrentAnimatorStateInfo(0);
        if (stateInfo.IsTag("tag_Idle") || stateInfo.IsTag("tag_Walk")) {
			if (this.currentAction != RigCurrentAction.LongRange && this.currentAction != RigCurrentAction.ShortRange) {
				filedEffectRequested = false;
				ActualApplyFieldEffect(location);
			} else {
				filedEffectRequested = true;
				filedEffectRequestedLocation = location;
			}
		} else {
			filedEffectRequested = true;
			filedEffectRequestedLocation = location;
		}
		effectIconPoper.RigEffectEnd();
		return true;
	}
	
	/// <summary>
	/// Only turns the unit and starts animation state 4; the effect itself is spawned later by
	/// animation event 444 in AnimationCompleted, which calls OutputFieldEffect.
	/// </summary>
	private void ActualApplyFieldEffect(Vector3 location) {
		filedEffectRequestedLocation = location;
		this.currentAction = RigCurrentAction.ApplyingFieldEffect;
		
		Vector3 direction = (location - this.trans.position).normalized;
		Flip(direction);
 		SelectWalkAnimation(direction);
		
        this.anim.SetInteger("AnimState", 4);
        this.anim.speed = this.otherAnimationsSpeed;
	}
	
	/// <summary>
	/// Called from animation event 444 while in ApplyingFieldEffect. effectParameters must hold at
	/// least three comma-separated numbers, parsed with the invariant culture; they are passed to
	/// Init in the order index 1, 0, 2. The current health ratio (health / base health) is passed
	/// along too, e.g. 50 of 200 gives 0.25.
	/// </summary>
	private void OutputFieldEffect() {
		char[] paramSeperatorChar = { ',' };
		string[] effectParameters = this.rigInfo.effectParameters.Split(paramSeperatorChar);
		
		Vector3 position = Vector3.zero;
		if (this.currentMoveDirectionY < 0) { //front
			position = AttField_F.position;
		} else { //back
			position = AttField_B.position;
		}
		
		RigNemesisEffect fieldEffect = ObjectPoolManager.CreatePooled(this.rigEffectApplicatorPrefab, position, Quaternion.identity).GetComponent<RigNemesisEffect>();
		fieldEffect.Init(filedEffectRequestedLocation, "Nemesis|" + this.towerID, this.towerHealth/this.towerBaseHealth, float.Parse(effectParameters[1], CultureInfo.InvariantCulture), 
			float.Parse(effectParameters[0], CultureInfo.InvariantCulture), float.Parse(effectParameters[2], CultureInfo.InvariantCulture), criticalAttackDamageFactor);
		
		//give experiece for CO
		GiveExperienceToCOWhenUsingFieldEffect(this.teamId);
	}
	
	/// <summary>
	/// Base setup runs first so rigInfo is assigned before ProcessOtherParameters reads its attack
	/// strings.
	/// </summary>
	public override void InitRig(RigInfo rigInfo, COInfo coInfo, int teamId) {
		base.InitRig(rigInfo, coInfo, teamId);
		
		ProcessOtherParameters();
	}
	
	/// <summary>
	/// Both ranges grow by the passive-skill percentage before the base adjustment runs, e.g. a
	/// base of 4 with 0.25 becomes 5. The range object's scale is set to the new short range.
	/// </summary>
	protected override void ModifyRigValuesForCustomChanges() {
		this.longRangeAttackDistanceBase = this.longRangeAttackDistanceBase + this.longRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage();
		this.longRangeAttackDistance = longRangeAttackDistanceBase;
		
		this.shortRangeAttackDistanceBase = this.shortRangeAttackDistanceBase + this.shortRangeAttackDistanceBase * COPassiveSkillManager2D.current.GroundUnitRangeIncreasePercentage();
		this.shortRangeAttackDistance = shortRangeAttackDistanceBase;
		this.rigAttackRange.transform.localScale = new Vector3(this.shortRangeAttackDistance, this.shortRangeAttackDistance, 1f);
		
		base.ModifyRigValuesForCustomChanges();
	}
	
	/// <summary>
	/// Reads the attack strings: segments are separated by '|' and values inside a segment by ','.
	/// attackParameters1 "10,2,3" gives chain damage 10, reload 2 s, range 3. attackParameters2
	/// "20,1.5,6|40,8" enables both long attacks: rockets with damage 20, area 1.5, reload 6, and
	/// beam with damage 40, reload 8; with only one segment just the rockets are enabled. An empty
	/// string leaves the attack disabled; a segment with too few values throws.
	/// </summary>
	private void ProcessOtherParameters() {
		char[] paramSeperatorChar = { '|' };
		char[] attackSeperatorChar = { ',' };
		
		this.shortRangeAttack_1_Available = false;
		if (this.rigInfo.attackParameters1.Length > 0) {
			string[] sortRangeAttack1Parameters = this.rigInfo.attackParameters1.Split(paramSeperatorChar);
			// Split on a non-empty string yields at least one element, so this holds whenever the
			// string is non-empty.
			if (sortRangeAttack1Parameters.Length > 0) {
				this.shortRangeAttack_1_Available = true;
			}
						
			if (this.shortRangeAttack_1_Available) {
				//damage amount, reaload time, range
				string[] sortRangeAttack = sortRangeAttack1Parameters[0].Split(attackSeperatorChar);
				this.shortRangeDamageAmount1 = float.Parse(sortRangeAttack[0], CultureInfo.InvariantCulture);
				this.shortRangeAttackReloadTime1 = float.Parse(sortRangeAttack[1], CultureInfo.InvariantCulture);
				this.shortRangeAttackRange1 = float.Parse(sortRangeAttack[2], CultureInfo.InvariantCulture);
				
				this.shortRangeAttackReloadTime1Base = this.shortRangeAttackReloadTime1;
			}
		}
		
		this.longRangeAttack_1_Avaliable = false;
		this.longRangeAttack_2_Avaliable = false;
		if (this.rigInfo.attackParameters2.Length > 0) {
			string[] longRangeAttack1Parameters = this.rigInfo.attackParameters2.Split(paramSeperatorChar);
			// Two or more segments mean both the rocket volley and the beam are present.
			if (longRangeAttack1Parameters.Length > 1) {
				longRangeAttack_1_Avaliable = true;
				longRangeAttack_2_Avaliable = true;
			} else if (longRangeAttack1Parameters.Length > 0) {
				longRangeAttack_1_Avaliable = true;
			}
			
			
			if (longRangeAttack_1_Avaliable) {
				//damage amount, AOE, reload time
				string[] longRangeAttack = longRangeAttack1Parameters[0].Split(attackSeperatorChar);
				this.longRangeDamageAmount1 = float.Parse(longRangeAttack[0], CultureInfo.InvariantCulture);
				this.longRangeAreaOfEffect1 = float.Parse(longRangeAttack[1], CultureInfo.InvariantCulture);
				this.longRangeAttackReloadTime1 = float.Parse(longRangeAttack[2], CultureInfo.InvariantCulture);
				
				this.longRangeAttackReloadTime1Base = this.longRangeAttackReloadTime1;
			}
			
			if (longRangeAttack_2_Avaliable) {
				//damage amount, reload time
				string[] longRangeAttack = longRangeAttack1Parameters[1].Split(attackSeperatorChar);
				this.longRangeDamageAmount2 = float.Parse(longRangeAttack[0], CultureInfo.InvariantCulture);
				this.longRangeAttackReloadTime2 = float.Parse(longRangeAttack[1], CultureInfo.InvariantCulture);
				
				this.longRangeAttackReloadTime2Base = this.longRangeAttackReloadTime2;
			}
		}
	}
	
	/// <summary>
	/// Sets the walk/move/reach values before base.Start runs, then builds the range sensors and
	/// the guard range object, which need the distances already computed.
	/// </summary>
	protected override void Start() {
		meleeChallangesReceived = new List<string>();
		// Makes the ID unique per instance by adding a random number from 1000 to 9999 (the
		// integer upper bound is exclusive); this ID is used in damage sources and melee messages.
		towerID = "Nemesis_" + towerID + "_" + UnityEngine.Random.Range(1000,10000).ToString();
		currentAction = RigCurrentAction.Idle;
		
        this.initialWalkingAnimationSpeed = 1.5f;
        this.initialMovingSpeed = 1f;
        this.unitsMeleeAttackReach = 1;
        base.Start();
		
		ToggleUnitSelectEffect(false);
		SetRangeAttackRange();
		SetGuardRangeRange();
		
		// TakeDamage ignores hits until this flag is set.
		unitStarted = true;
		RigHealthChanged();
	}
	
	/// <summary>
	/// Runs once per physics step. Moving and Intercepting follow the path one waypoint at a time;
	/// Idle regenerates health and, at most every actionSelectInterval, replays a queued field
	/// effect first, then a queued move, then picks an attack. When dead, the first tick only marks
	/// Dead and the next runs the one-time cleanup.
	/// </summary>
	protected override void FixedUpdate() {
        if (this.isAlive) {
			CheckToDisplayAttackRange();
			if (this.currentAction == RigCurrentAction.MovingToLocation) {
				// path stays null until the seeker returns a result.
				if (path == null) {
					//just wait if a path is still being calculated
					return;
				}
		
                // Guards the index after the final waypoint until MoveToLocationDone replaces the
                // state.
                if (currentWaypoint >= path.vectorPath.Count) {
					return;
				}
				Vector3 direction = (nextMovePoint - this.trans.position).normalized;
				Flip(direction);
				
				// Step length is speed times the physics step, e.g. speed 1 at 0.02 s moves 0.02
				// units per tick.
				trans.position = Vector3.MoveTowards(this.trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);
				

                SelectWalkAnimation(direction);

                float dist = Vector3.Distance(this.trans.position, nextMovePoint);
				// A waypoint counts as reached within distanceToChangeToNextPathPoint, so the unit
				// never has to land exactly on it.
				if (dist <= distanceToChangeToNextPathPoint) {
					currentWaypoint++;
					if (currentWaypoint >= path.vectorPath.Count) {
						MoveToLocationDone();
					} else {
						nextMovePoint = path.vectorPath[currentWaypoint];
					}
				}
			} else if (this.currentAction == RigCurrentAction.Intercepting) {
				if (path == null) {
					//just wait if a path is still being calculated
					return;
				}
				
                if (currentWaypoint >= path.vectorPath.Count) {
					return;
				}
				Vector3 direction = (nextMovePoint - this.trans.position).normalized;
				Flip(direction);
				
				trans.position = Vector3.MoveTowards(this.trans.position, nextMovePoint, movingSpeed * Time.fixedDeltaTime);

				SelectWalkAnimation(direction);

                float dist = Vector3.Distance(this.trans.position, nextMovePoint);
				if (dist <= distanceToChangeToNextPathPoint) {
					currentWaypoint++;
					if (currentWaypoint >= path.vectorPath.Count) {
						ReachedIntercptionPoint();
						return;
					} else {
						nextMovePoint = path.vectorPath[currentWaypoint];
					}
				}
				
				// While intercepting the unit keeps looking for targets, but CheckForAttackMethod
				// is told not to fire rockets or start another interception.
				if (nextActionSelectTime < Time.time) {
					nextActionSelectTime = Time.time + actionSelectInterval;
					CheckForAttackMethod(true);
				}
			} else if (this.currentAction == RigCurrentAction.Idle) {
				RegenerateHealth();
				
				// A queued field effect wins over a queued move and over attacking; the return
				// keeps the other steps from running on this tick.
				if (this.filedEffectRequested && nextActionSelectTime < Time.time) {
					nextActionSelectTime = Time.time + actionSelectInterval;
					
					AnimatorStateInfo stateInfo = this.anim.GetCurrentAnimatorStateInfo(0);
					// If the animator is still leaving an attack, the request stays queued and is
					// retried after the next interval.
					if (stateInfo.IsTag("tag_Idle") || stateInfo.IsTag("tag_Walk")) {
						filedEffectRequested = false;
						ActualApplyFieldEffect(this.filedEffectRequestedLocation);
					}
					return;
				}
				// Replays a move requested while busy; MoveToLocation may queue it again if the
				// animator is still not idle.
				if (this.moveToLocationRequested && nextActionSelectTime < Time.time) {
					nextActionSelectTime = Time.time + actionSelectInterval;
					MoveToLocation(this.moveToLocationRequestedPosition, this.moveToLocationRequestedShowGuardRange);
					return;
				}
				if (nextActionSelectTime < Time.time) {
					nextActionSelectTime = Time.time + actionSelectInterval;
					CheckForAttackMethod(false);
				} else {
					//keep it somewhere
					if (this.lockedTargetShortRange == null && !this.meleeChallangeAccepted) {
						CheckToMoveToCenter();
					}
				}
			}
		} else {
			// Cleanup runs exactly once: the state moves to DeadStateProcessed first so later
			// ticks skip this block.
			if (this.currentAction == RigCurrentAction.Dead) {
				this.currentAction = RigCurrentAction.DeadStateProcessed;
				ToggleUnitSelectEffect(false);
				RemoveGuardRangeGroundEffect();
                this.InformRigEffectDeactivated();
				CleanUpAfterDeath();
				
				HandleHeath();
			} else {
				// Reached when isAlive was cleared elsewhere without setting Dead; marks it so the
				// next tick runs the cleanup.
				if (this.currentAction != RigCurrentAction.Dead && this.currentAction != RigCurrentAction.DeadStateProcessed) {
					this.currentAction = RigCurrentAction.Dead;
				}
			}
		}
    }

	//user selected tower
	public override void UserSelectedTower(bool forGroupMovement) {
		// During a group move the guard range ground marker is not shown for this unit.
		if (isAlive) {
			ToggleUnitSelectEffect(true);
			
			if (!forGroupMovement) { //individual unit selecting Ground effect
				if (this.currentAction == RigCurrentAction.MovingToLocation) {
					ShowGuardRangeGroundEffectForMoving();
				} else {
					ShowGuardRangeGroundEffectAtCurrentGuardRangePosition();
				}
			}
		}
	}
	
	//hide unit selection indicators
	public override void UnselectUnit() {
		ToggleUnitSelectEffect(false);
		
		// A moving unit keeps its ground marker until MoveToLocationDone removes it.
		if (this.currentAction != RigCurrentAction.MovingToLocation) {
			RemoveGuardRangeGroundEffect();
		}
	}
	
	//from creep
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon) {
		// Damage is scaled by damageReceivedReducePercentage, e.g. 100 with 0.8 removes 80 health.
		// Hits are ignored before Start finishes, after death, or while
		// takeNoDamageMorbiusTheftFieldEffect is set.
		if (this.isAlive && unitStarted && !takeNoDamageMorbiusTheftFieldEffect) {
			this.towerHealth = this.towerHealth - (damageAmount * this.damageReceivedReducePercentage);
			RigHealthChanged();
			AudioManager.current.AU_NemesisTakeDamage();
			if (this.towerHealth <= 0) {
				StopShowingInformation_On_HUD();
				this.isAlive = false;
				this.currentAction = RigCurrentAction.Dead;
			}
		}
	}
	
	private void SetRangeAttackRange() {
		this.rigShortAttackRange.SetAttackRange(this.shortRangeAttackDistance);
		this.rigLongAttackRange.SetAttackRange(longRangeAttackDistance);
	}
	
	private void SetGuardRangeRange() {
		// The guard range is a separate scene object; holdingPosition starts at the unit's spawn
		// position.
		this.guardRangeObj = ((GameObject)(Instantiate(this.guardRangePrefab, this.trans.position, Quaternion.identity))).GetComponent<RigGuardRange>();
		this.guardRangeObj.SetGuardRange(this.holdingPositionRange, this);
		holdingPosition = this.guardRangeObj.transform.position;
	}
	
	/// <summary>
	/// Called only from FixedUpdate, every actionSelectInterval, in the Idle and Intercepting
	/// branches. When the level has started and the animator is idle or walking, it tries the
	/// long-range attack first (not while intercepting), then the chain attack on a creep in
	/// short-range, then a creep inside the guard range: attacked at once if within short range,
	/// otherwise intercepted unless a melee challenge is accepted.
	/// </summary>
	private void CheckForAttackMethod(bool whileIntercepting) {
		if (!ApplicationManager.StartLevel) {
			return;
		}
		
		bool attacked = false;
		AnimatorStateInfo stateInfo = this.anim.GetCurrentAnimatorStateInfo(0);
        if (stateInfo.IsTag("tag_Idle") || stateInfo.IsTag("tag_Walk")) {
			if (this.currentAction == RigCurrentAction.MovingToLocation || this.currentAction == RigCurrentAction.Intercepting || this.currentAction == RigCurrentAction.Idle) {
				//lock attacking targets
				//check on aerial attacking first, if failed try with long range attack
				if (CheckRangeAttackTimeAvailabilityForLongRange()) {
					if (!whileIntercepting) {//can't aerial attack while intercepting
						CreepAI2DBase creep = null;
						if (this.lockedTargetLongRange != null) {
							// Searches with half the long-range distance, passing the previous
							// target's ID when one is locked.
							creep = this.rigLongAttackRange.GetCreepsInRangeShortRangeWeaponForAirUnit(this.lockedTargetLongRange.GetCreepID(), this.longRangeAttackDistance * 0.5f);
						} else {
							creep = this.rigLongAttackRange.GetCreepsInRangeShortRangeWeaponForAirUnit(string.Empty, this.longRangeAttackDistance * 0.5f);
						}
						if (creep != null) {
							attacked = true;
							ProcessCreepForLongRangeAttack(creep);
						} else {
							this.lockedTargetLongRange = null;
						}
							
					}
				}
					
				if (!attacked) {
					if (CheckRangeAttackTimeAvailabilityForShortRange()) {
						CreepAI2DBase creep = null;
						if (this.lockedTargetShortRange != null) {
							creep = this.rigShortAttackRange.GetCreepsInRange(this.lockedTargetShortRange.GetCreepID());
						} else {
							creep = this.rigShortAttackRange.GetCreepsInRange(string.Empty);
						}
						
						// A dead creep from the sensor is treated like no creep, so the search
						// falls through to the guard range.
						if (creep != null && creep.IsAlive()) {
							this.lockedTargetShortRange = creep;
							InitShortRangeAttack();
						} else {
							//searching for a new creep
							if (!whileIntercepting) {
								if (this.lockedTargetShortRange != null) {
									creep = this.guardRangeObj.GetCreepInGuardRange(this.lockedTargetShortRange.GetCreepID());
								} else {
									creep = this.guardRangeObj.GetCreepInGuardRange(string.Empty);
								}
								
								if (creep != null) {
									if (creep.IsAlive()) {
										// The creep's collider adjustment is subtracted so large
										// creeps count as in range sooner, e.g. distance 5 minus 1
										// against short range 4 passes.
										if ((Vector3.Distance(this.trans.position, creep.GetCenter()) - creep.CreepColliderAdjustment) <= this.shortRangeAttackDistance) {
											//already in range
											this.lockedTargetShortRange = creep;
											InitShortRangeAttack();
										} else {
											if (!this.meleeChallangeAccepted) {
												InterceptCreepForRangeAttack(creep);
											}
										}
									}
								} else {
									this.lockedTargetShortRange = null;
								}
							}
						}
					}
				}
			}
		}
    }
	
	/// <summary>
	/// Only attack 1 exists; the cooldown starts when the attack animation finishes, not when it
	/// fires.
	/// </summary>
	private void ResetShortRangeAttackTimes(int finishedAttack) {
		switch (finishedAttack) {
		case 1:
			this.nextShortRangeAttackAvailableTime1 = Time.time + this.shortRangeAttackReloadTime1;
			break;
		}
	}
	
	/// <summary>
	/// Also loads the selected attack's damage into the shared shortRangeDamageAmount read by the
	/// output step.
	/// </summary>
	private bool CheckRangeAttackTimeAvailabilityForShortRange() {
		if (this.shortRangeAttack_1_Available && this.nextShortRangeAttackAvailableTime1 < Time.time) {
			this.shortRangeAttackTypeID = 1;
			this.shortRangeDamageAmount = this.shortRangeDamageAmount1;
			return true;
		}
		return false;
	}
	
	private void InitShortRangeAttack() {
		CreateWeaponOutputForShortRangeAttack();
	}
	
	/// <summary>
	/// Buckets the facing: |x| at least 0.8 uses the W point, 0.2 up to 0.8 uses F when facing
	/// down-screen (y below 0) or B otherwise, and below 0.2 uses S or N. For example direction
	/// (0.5, -0.87) selects AttackPoint_F.
	/// </summary>
	private void CreateWeaponOutputForShortRangeAttack() {
		if (this.lockedTargetShortRange != null && this.lockedTargetShortRange.IsAlive()) {
			LookAtLockedTarget(this.lockedTargetShortRange);
            this.anim.SetInteger("AnimState", 3);
            this.anim.speed = this.otherAnimationsSpeed;
          
            this.currentAction = RigCurrentAction.ShortRange;
			
			if (this.shortRangeAttackTypeID == 1) {
				Transform location = null;
				if (this.currentMoveDirectionY < 0) { //front
					if (this.currentMoveDirectionX >= 0.8f) {
						location = AttackPoint_W;
					} else if (this.currentMoveDirectionX <= -0.8f) {
						location = AttackPoint_W;
					} else if (this.currentMoveDirectionX >= 0.2f && this.currentMoveDirectionX < 0.8f) {
						location = AttackPoint_F;
					} else if (this.currentMoveDirectionX <= -0.2f && this.currentMoveDirectionX > -0.8f) {
						location = AttackPoint_F;
					} else {
						location = AttackPoint_S;
					}
				} else { //back
					if (this.currentMoveDirectionX >= 0.8f) {
						location = AttackPoint_W;
					} else if (this.currentMoveDirectionX <= -0.8f) {
						location = AttackPoint_W;
					} else if (this.currentMoveDirectionX >= 0.2f && this.currentMoveDirectionX < 0.8f) {
						location = AttackPoint_B;
					} else if (this.currentMoveDirectionX <= -0.2f && this.currentMoveDirectionX > -0.8f) {
						location = AttackPoint_B;
					} else {
						location = AttackPoint_N;
					}
				}
				
				//give experiece for CO
    			GiveExperienceToCOWhenAttacking(this.teamId, this.lockedTargetShortRange.KilledKaAmount, this.lockedTargetShortRange.LivesTaken, this.shortRangeDamageAmount1);
				
				// The applicator receives this unit and the locked target; damage, chain range and
				// the "Nemesis|" + ID source string are passed on.
				NemesisChainAttackApplicator chainAtack = ObjectPoolManager.CreatePooled(this.chainAttackPrefab, location.position, Quaternion.identity).GetComponent<NemesisChainAttackApplicator>();
				chainAtack.Init(this.lockedTargetShortRange, "Nemesis|" + this.towerID, this.shortRangeDamageAmount, this.shortRangeAttackRange1, this);
				AudioManager.current.AU_NemesisChain();
			}
		}
	}
	
	//will come from animation event
	public void GoBackToIdleStateFromChainAttack() {
		if (this.currentAction == RigCurrentAction.ShortRange) {
			this.currentAction = RigCurrentAction.Idle;
			ResetShortRangeAttackTimes(1);
			GoBackToIdleAfterAttack();
		}
	}
	
	//long range attack
	public void GoBackToIdleStateFromCannonBeamAttack() {
		if (this.currentAction == RigCurrentAction.LongRange) {
			this.currentAction = RigCurrentAction.Idle;
			ResetLongRangeAttackTimes(2);
			GoBackToIdleAfterAttack();
		}
	}
	
	/// <summary>
	/// Case 2 sets both deadlines, case 1 only the rocket deadline; e.g. at time 10 with reloads 6
	/// and 8, the rockets become ready after 16 and the beam after 18.
	/// </summary>
	private void ResetLongRangeAttackTimes(int finishedAttack) {
		switch (finishedAttack) {
		case 2:
			this.nextLongRangeAttackAvailableTime2 = Time.time + this.longRangeAttackReloadTime2;
            this.nextLongRangeAttackAvailableTime1 = Time.time + this.longRangeAttackReloadTime1;
			break;
		case 1:
            this.nextLongRangeAttackAvailableTime1 = Time.time + this.longRangeAttackReloadTime1;
			break;
		}
	}
	
	/// <summary>
	/// The beam is checked first, so when both are ready the beam is chosen. The chosen attack's
	/// damage (and the rocket area) is copied into the shared fields used when the attack fires.
	/// </summary>
	private bool CheckRangeAttackTimeAvailabilityForLongRange() {
		if (this.longRangeAttack_2_Avaliable && this.nextLongRangeAttackAvailableTime2 < Time.time) {
			this.longRangeAttackTypeID = 2;
			this.longRangeDamageAmount = this.longRangeDamageAmount2;
			
			return true;
		}
		if (this.longRangeAttack_1_Avaliable && this.nextLongRangeAttackAvailableTime1 < Time.time) {
			this.longRangeAttackTypeID = 1;
			this.longRangeDamageAmount = this.longRangeDamageAmount1;
			this.longRangeAreaOfEffect = this.longRangeAreaOfEffect1;
			
			return true;
		}
		return false;
	}
	
	private void ProcessCreepForLongRangeAttack
(CreepAI2DBase creep) {
		if (creep != null && creep.IsAlive()) {
			this.lockedTargetLongRange = creep;
			InitLongRangeAttack();
		} else {
			this.lockedTargetLongRange = null;
		}
		
	}
	
	/// <summary>
	/// Rockets only start animation state 2 and fire later on animation event 222; the beam fires
	/// immediately.
	/// </summary>
	private void InitLongRangeAttack() {
		this.currentAction = RigCurrentAction.LongRange;
		LookAtLockedTarget(this.lockedTargetLongRange);
		if (this.longRangeAttackTypeID == 1) {
            this.anim.SetInteger("AnimState", 2);
            this.anim.speed = this.otherAnimationsSpeed;
		} else if (this.longRangeAttackTypeID == 2) {
			CreateWeaponOutPutForLongRangeAttack();
		}
	}
	
	/// <summary>
	/// For rockets, four projectiles aim at random points spread over the target's collider: in
	/// four vertical bands from top to bottom when facing diagonally, or in four horizontal bands
	/// when facing nearly straight up or down (isSideWay). For the beam, damage is applied to the
	/// target at once, scaled by the critical-hit factor, while the beam object is only spawned as
	/// the visual.
	/// </summary>
	private void CreateWeaponOutPutForLongRangeAttack() {
		if (this.lockedTargetLongRange != null && this.lockedTargetLongRange.IsAlive()) {
			if (this.longRangeAttackTypeID == 1) {
				LookAtLockedTarget(this.lockedTargetLongRange);
				
				Vector3 dest1Position = Vector3.zero;
				Vector3 dest2Position = Vector3.zero;
				int isSideWay = 0;
				
				// Same facing buckets as the chain attack, with the W, F/B and S/N launch point
				// pairs.
				if (this.currentMoveDirectionY < 0) { //front
					if (this.currentMoveDirectionX >= 0.8f) {
						dest1Position = W_1.position;
						dest2Position = W_2.position;
					} else if (this.currentMoveDirectionX <= -0.8f) {
						dest1Position = W_1.position;
						dest2Position = W_2.position;
					} else if (this.currentMoveDirectionX >= 0.2f && this.currentMoveDirectionX < 0.8f) {
						dest1Position = F_1.position;
						dest2Position = F_2.position;
					} else if (this.currentMoveDirectionX <= -0.2f && this.currentMoveDirectionX > -0.8f) {
						dest1Position = F_1.position;
						dest2Position = F_2.position;
					} else { //side position
						dest1Position = S_1.position;
						dest2Position = S_2.position;
						isSideWay = 1;
					}
				} else { //back
					if (this.currentMoveDirectionX >= 0.8f) {
						dest1Position = W_1.position;
						dest2Position = W_2.position;
					} else if (this.currentMoveDirectionX <= -0.8f) {
						dest1Position = W_1.position;
						dest2Position = W_2.position;
					} else if (this.currentMoveDirectionX >= 0.2f && this.currentMoveDirectionX < 0.8f) {
						dest1Position = B_1.position;
						dest2Position = B_2.position;
					} else if (this.currentMoveDirectionX <= -0.2f && this.currentMoveDirectionX > -0.8f) {
						dest1Position = B_1.position;
						dest2Position = B_2.position;
					} else { //back or up
						dest1Position = N_1.position;
						dest2Position = N_2.position;
						isSideWay = 1;
					}
				}
				
				 //give experiece for CO
    			GiveExperienceToCOWhenAttacking(this.teamId, this.lockedTargetLongRange.KilledKaAmount, this.lockedTargetLongRange.LivesTaken, this.longRangeDamageAmount);
				
				// With a box 2 wide and 4 high, non-sideways rocket 4 aims x in [-2, 2] and y in
				// [2, 4] from the target center.
				Vector2 bodySize = this.lockedTargetLongRange.GetCreepBoxColliderSize();
				Vector3 destination1, destination2, destination3, destination4;
				destination1 = destination2 = destination3 = destination4 = Vector3.zero;
				if (isSideWay == 0) {
					destination4 = this.lockedTargetLongRange.GetCenter() + new Vector3(UnityEngine.Random.Range(-bodySize.x, bodySize.x), UnityEngine.Random.Range(bodySize.y/2, bodySize.y), 0);
					destination3 = this.lockedTargetLongRange.GetCenter() + new Vector3(UnityEngine.Random.Range(-bodySize.x, bodySize.x), UnityEngine.Random.Range(0, bodySize.y/2), 0);
					destination2 = this.lockedTargetLongRange.GetCenter() + new Vector3(UnityEngine.Random.Range(-bodySize.x, bodySize.x), UnityEngine.Random.Range(-bodySize.y/2, 0), 0);
					destination1 = this.lockedTargetLongRange.GetCenter() + new Vector3(UnityEngine.Random.Range(-bodySize.x, bodySize.x), UnityEngine.Random.Range(-bodySize.y/2, -bodySize.y), 0);
				} else {
					destination4 = this.lockedTargetLongRange.GetCenter() + new Vector3(UnityEngine.Random.Range(-bodySize.x, bodySize.x/2), UnityEngine.Random.Range(-bodySize.y, bodySize.y), 0);
					destination3 = this.lockedTargetLongRange.GetCenter() + new Vector3(UnityEngine.Random.Range(-bodySize.x/2, 0), UnityEngine.Random.Range(-bodySize.y, bodySize.y), 0);
					destination2 = this.lockedTargetLongRange.GetCenter() + new Vector3(UnityEngine.Random.Range(0, bodySize.x/2), UnityEngine.Random.Range(-bodySize.y, bodySize.y), 0);
					destination1 = this.lockedTargetLongRange.GetCenter() + new Vector3(UnityEngine.Random.Range(bodySize.x/2, bodySize.x), UnityEngine.Random.Range(-bodySize.y, bodySize.y), 0);
				}
				
				NemesisRocket newRocket = ObjectPoolManager.CreatePooled(this.rocketAttackPrefab, dest1Position, Quaternion.identity).GetComponent<NemesisRocket>();
				newRocket.Init(destination1, this.longRangeDamageAmount, this.longRangeAreaOfEffect, "Nemesis|" + this.towerID);
				
				newRocket = ObjectPoolManager.CreatePooled(this.rocketAttackPrefab, dest1Position, Quaternion.identity).GetComponent<NemesisRocket>();
				newRocket.Init(destination2, this.longRangeDamageAmount, this.longRangeAreaOfEffect, "Nemesis|" + this.towerID);
				
				newRocket = ObjectPoolManager.CreatePooled(this.rocketAttackPrefab, dest2Position, Quaternion.identity).GetComponent<NemesisRocket>();
				newRocket.Init(destination3, this.longRangeDamageAmount, this.longRangeAreaOfEffect, "Nemesis|" + this.towerID);
				
				newRocket = ObjectPoolManager.CreatePooled(this.rocketAttackPrefab, dest2Position, Quaternion.identity).GetComponent<NemesisRocket>();
				newRocket.Init(destination4, this.longRangeDamageAmount, this.longRangeAreaOfEffect, "Nemesis|" + this.towerID);

				AudioManager.current.AU_NemesisMultiRocket();
			} else if (this.longRangeAttackTypeID == 2) {
				LookAtLockedTarget(this.lockedTargetLongRange);
				
                this.anim.SetInteger("AnimState", 3);
                this.anim.speed = this.otherAnimationsSpeed;
				Transform location = null;
				if (this.currentMoveDirectionY < 0) { //front
					if (this.currentMoveDirectionX >= 0.8f) {
						location = AttackPoint_W;
					} else if (this.currentMoveDirectionX <= -0.8f) {
						location = AttackPoint_W;
					} else if (this.currentMoveDirectionX >= 0.2f && this.currentMoveDirectionX < 0.8f) {
						location = AttackPoint_F;
					} else if (this.currentMoveDirectionX <= -0.2f && this.currentMoveDirectionX > -0.8f) {
						location = AttackPoint_F;
					} else {
						location = AttackPoint_S;
					}
				} else { //back
					if (this.currentMoveDirectionX >= 0.8f) {
						location = AttackPoint_W;
					} else if (this.currentMoveDirectionX <= -0.8f) {
						location = AttackPoint_W;
					} else if (this.currentMoveDirectionX >= 0.2f && this.currentMoveDirectionX < 0.8f) {
						location = AttackPoint_B;
					} else if (this.currentMoveDirectionX <= -0.2f && this.currentMoveDirectionX > -0.8f) {
						location = AttackPoint_B;
					} else {
						location = AttackPoint_N;
					}
				}
				
				
				//give experiece for CO
    			GiveExperienceToCOWhenAttacking(this.teamId, this.lockedTargetLongRange.KilledKaAmount, this.lockedTargetLongRange.LivesTaken, this.longRangeDamageAmount);
				NemesisCannonBeam cannonAttack = ObjectPoolManager.CreatePooled(this.cannonBeamPrefab, location.position, Quaternion.identity).GetComponent<NemesisCannonBeam>();
				cannonAttack.Init(this.lockedTargetLongRange, this);
				this.lockedTargetLongRange.TakeDamage("Nemesis|" + this.towerID, this.longRangeDamageAmount*GameManager2D.current.DamageFactorForARigCriticalAttack(this.lockedTargetLongRange.PointWithinCollider(), criticalAttackDamageFactor, criticalAttackProbability, teamId), GameManager2D.UsedWeapon.LongRange);
				AudioManager.current.AU_NemesisBeam();
			}
		}
	}
	
	/// <summary>
	/// While the theft effect flag is set, attacks aim at the child effect's point instead of the
	/// unit. Otherwise a random point within half the collider size of the center is returned, e.g.
	/// size (2, 4) gives x in [-1, 1] and y in [-2, 2].
	/// </summary>
	public override Vector3 GetPointInsideTower() {
		if (takeNoDamageMorbiusTheftFieldEffect) {
			return this.gameObject.GetComponentInChildren<COMorbiusTheftEffect>().GetAttackPoint();
		}
		
		Vector2 size = GetTowerBoxColliderSize();
		float sizeX = size.x / 2;
		float sizeY = size.y / 2;
		return GetCenter() + new Vector3(UnityEngine.Random.Range(-sizeX, sizeX), UnityEngine.Random.Range(-sizeY, sizeY), 0);
	}
	
	//rigs intercption
	private void InterceptCreepForRangeAttack(CreepAI2DBase creep) {
		Vector3 closestPoint = Vector3.zero;
		Pathfinding.NNInfo constraint = AstarPath.active.GetNearest (creep.GetTransform().position, Pathfinding.NNConstraint.Default);
        if (constraint.node != null) {
        	closestPoint = (Vector3)constraint.node.position;
        }

        if (Vector3.Distance(this.guardRangeObj.gameObject.transform.position, creep.GetTransform().position) - creep.CreepColliderAdjustment < holdingPositionRange) {
        	interceptMovementHappend = false;
        	this.currentAction = RigCurrentAction.Intercepting;
        	this.anim.SetInteger("AnimState", 1);
        	this.anim.speed = this.walkingAnimationSpeed;
            this.seeker.StartPath(trans.position, closestPoint);
        }
	}
	
	/// <summary>
	/// Arrival returns the unit to Idle so the next selection tick can attack from here.
	/// </summary>
	private void ReachedIntercptionPoint() {
		interceptMovementHappend = true;
		this.currentAction = RigCurrentAction.Idle;
		this.anim.SetInteger("AnimState", (int)this.currentAction);
		this.anim.speed = this.otherAnimationsSpeed;
	}
	
	/// <summary>
	/// Unparents the guard range and, unless the move was the return after a teleport, places it
	/// and the holding position at the arrival point. The flag is cleared here so it affects only
	/// one move.
	/// </summary>
	private void MoveToLocationDone() {
		interceptMovementHappend = true;
		RemoveGuardRangeGroundEffect();
		this.canAttackTower = true;
		this.unitCanBeTeleported = true;
		this.guardRangeObj.gameObject.transform.parent = null;
		if (!this.dontAdjustGuardRangeAfterMovingBack) {
			this.guardRangeObj.transform.position = this.trans.position;
			this.holdingPosition = this.trans.position;
		}
		this.dontAdjustGuardRangeAfterMovingBack = false;
		
		this.currentAction = RigCurrentAction.Idle;
		this.anim.speed = this.otherAnimationsSpeed;
		this.anim.SetInteger("AnimState", (int)this.currentAction);
		AudioManager.current.AU_NemesisMove(false, this);
	}
	
	/// <summary>
	/// Ignored while a teleport is in progress; user moves always relocate the guard range.
	/// </summary>
	public override void MoveToLocationByUserInput(Vector3 location, bool showGuardRange) {
		if (this.inTeleportedState) return;
		dontAdjustGuardRangeAfterMovingBack = false;
		MoveToLocation(location, showGuardRange);
	}
	
	/// <summary>
	/// Starts the move only when the animator is idle or walking and the unit is not attacking or
	/// applying a field effect; otherwise the request is stored and teleport and tower attacks are
	/// blocked until it runs.
	/// </summary>
	public override void MoveToLocation(Vector3 location, bool showGuardRange) {
		AnimatorStateInfo stateInfo = this.anim.GetCurrentAnimatorStateInfo(0);
        if (stateInfo.IsTag("tag_Idle") || stateInfo.IsTag("tag_Walk")) {
			if (this.currentAction != RigCurrentAction.ShortRange && this.currentAction != RigCurrentAction.LongRange && this.currentAction != RigCurrentAction.ApplyingFieldEffect) {
				this.moveToLocationRequested = false;
				ActualMoveToLocation(location, showGuardRange);
			} else {
				this.unitCanBeTeleported = false;
				this.canAttackTower = false;
				this.moveToLocationRequested = true;
				this.moveToLocationRequestedPosition = location;
				this.moveToLocationRequestedShowGuardRange = showGuardRange;
			}
		} else {
			this.unitCanBeTeleported = false;
			this.canAttackTower = false;
			this.moveToLocationRequested = true;
			this.moveToLocationRequestedPosition = location;
			this.moveToLocationRequestedShowGuardRange = showGuardRange;
		}
	}
	
	/// <summary>
	/// Melee challenges are dropped before leaving. The guard range is parented to the unit so it
	/// travels along, unless this is the return after a teleport.
	/// </summary>
	private void ActualMoveToLocation(Vector3 location, bool showGuardRange) {
		interceptMovementHappend = false;
		this.locationToRigMoving = location;
		if (showGuardRange) {
			ShowGuardRangeGroundEffectForMoving();
		}
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		this.currentAction = RigCurrentAction.MovingToLocation;
		this.anim.SetInteger("AnimState", (int)this.currentAction);
		this.anim.speed = this.walkingAnimationSpeed;
		this.unitCanBeTeleported = false;
		this.canAttackTower = false;
		if (!this.dontAdjustGuardRangeAfterMovingBack) {
			this.guardRangeObj.gameObject.transform.parent = trans;
			this.guardRangeObj.gameObject.transform.localPosition = Vector3.zero;
		}
		this.seeker.StartPath(trans.position, location);
		AudioManager.current.AU_NemesisMove(true, this);
	}
	
	public override bool IsMovingToLocation() {
		return this.currentAction == RigCurrentAction.MovingToLocation;
	}
	
	private void LookAtLockedTarget(CreepAI2DBase target) {
		Vector3 direction = (target.GetCenter() - GetCenter()).normalized;
		Flip(direction);
		SelectWalkAnimation(direction);
	}
	
	/// <summary>
	/// Stores the raw direction for the attack-point buckets. A Y of exactly 0 becomes 0.001, so
	/// horizontal facing counts as back, and the X sent to the animator is nudged off exactly 0.2
	/// and 0.8.
	/// </summary>
	protected override void SelectWalkAnimation(Vector3 direction) {
		this.currentMoveDirectionY = direction.y;
		this.currentMoveDirectionX = direction.x;
		float newX = Mathf.Abs(this.currentMoveDirectionX);
		if (this.currentMoveDirectionY == 0) {
			this.currentMoveDirectionY = 0.001f;
		}
		if (newX == 0.2f) {
			newX = 0.21f;
		}
		
		if (newX == 0.8f) {
			newX = 0.81f;
		}
		this.anim.SetFloat("MoveDirectionY", this.currentMoveDirectionY);
		this.anim.SetFloat("MoveDirectionX", newX);
	}
	
	/// <summary>
	/// Pushing nextActionSelectTime forward makes the unit wait one interval before choosing its
	/// next action.
	/// </summary>
	private void GoBackToIdleAfterAttack() {
		if (this.attackingEvasiveCreep) {
			this.attackingEvasiveCreep = false;
		}
		
		nextActionSelectTime = Time.time + actionSelectInterval;
        this.currentAction = RigCurrentAction.Idle;
        this.anim.SetInteger("AnimState", (int)this.currentAction);
        this.anim.speed = this.otherAnimationsSpeed;
	}
	
	/// <summary>
	/// Dispatches animation events by ID: in ApplyingFieldEffect, 444 spawns the effect and 4 ends
	/// it; in LongRange, 222 fires the rockets and 102 ends the attack, restarting the rocket
	/// cooldown only for the volley. Events arriving after death only mark the state Dead unless
	/// cleanup already ran.
	/// </summary>
	public override void AnimationCompleted(int animID) {
		if (this.isAlive) {
			switch (this.currentAction) {
			case RigCurrentAction.ApplyingFieldEffect:
				switch (animID) {
				case 444:
					OutputFieldEffect();
					break;
				case 4:
					GoBackToIdleAfterAttack();
					break;
				}
				break;
			case RigCurrentAction.LongRange:
				switch (animID) {
				case 222:
					CreateWeaponOutPutForLongRangeAttack();
					break;
				case 102:
					if (this.longRangeAttackTypeID == 1) {
						ResetLongRangeAttackTimes(1);
					}
					GoBackToIdleAfterAttack();
					break;
				}
				break;
			}
		} else if (this.currentAction != RigCurrentAction.DeadStateProcessed) {
			this.currentAction = RigCurrentAction.Dead;
		}
	}
	
	private void CleanMeleeAttackPoints() {
		meleeAttackPositionSlots.Clear();
		meleeAttackingCreepsSlots.Clear();
	}
	
	#region "Standard implementation for melee combat"
	//melee combat methods
	private void SetupMeleeAttackPoints() {
		Pathfinding.NNInfo constraint = AstarPath.active.GetNearest(base.transform.position);
		List<Pathfinding.Node> otherPoints = new List<Pathfinding.Node>();
		
		CleanMeleeAttackPoints();
		if (constraint.node != null) {
			Pathfinding.Node closestLocationNode = constraint.node;
        	closestLocationNode.GetConnections(new Pathfinding.NodeDelegate(otherPoints.Add));
        	for (int i = 0; i < otherPoints.Count; i++) {
        		meleeAttackPositionSlots.Add((Vector3)otherPoints[i].position);
        		meleeAttackingCreepsSlots.Add(string.Empty);
        	}
		}
	}
	
	//should be called only by melee attacker.
	private bool GetAvailableMeleeAttackPosition(ref Vector3 foundPos, string creepID) {
		List <int> availableSlots = new List<int>();
		for (int i = 0; i < meleeAttackingCreepsSlots.Count; i++) {
			if (meleeAttackingCreepsSlots[i].Length == 0) {
				availableSlots.Add(i);
			}
		}
		
		if (availableSlots.Count > 0) {
			int randomPoint = UnityEngine.Random.Range(0, availableSlots.Count);
			foundPos = meleeAttackPositionSlots[availableSlots[randomPoint]];
			meleeAttackingCreepsSlots[availableSlots[randomPoint]] = creepID;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Slots are rebuilt only when no challenge is active, so existing reservations survive new
	/// challenges. On success the creep is recorded as a challenger and attackPosition holds its
	/// reserved spot.
	/// </summary>
	public override bool MeleeChallengeReceived(string creepID, CreepAI2DBase creep, ref Vector3 attackPosition) {
		//return true if reserved an attack area,
		//creepID: is the reserved creep
		//attackPosition: rezerved position
		if (this.currentAction == RigCurrentAction.Intercepting || this.currentAction == RigCurrentAction.CalculatingPathToMove) {
			return false;//can't do meele combat while intercepting/CalculatingPathToMove
		}
		if (!this.meleeChallangeAccepted) {
			SetupMeleeAttackPoints();
		}
		if (GetAvailableMeleeAttackPosition(ref attackPosition, creepID)) {
			this.meleeChallangesReceived.Add(creepID);
			this.meleeChallangeAccepted = true;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Tells each still-living challenger to withdraw, then clears challengers, slots and the chain
	/// target so the unit is free to move, teleport or die.
	/// </summary>
	protected override void RejectAllMeleeChallengesAndIssuesForMovingOrDying() {
		this.lockedTargetShortRange = null;
		
		if (this.meleeChallangesReceived.Count > 0) {
			for (int i = 0; i < this.meleeChallangesReceived.Count; i++) {
				//send message to each attacker
				CreepAI2DBase creepAttacker = GameManager2D.current.GetCreepByID(this.meleeChallangesReceived[i]);
				if (creepAttacker != null && creepAttacker.IsAlive()) {
					creepAttacker.MeleeChallengerWithdrawChallenge(this.towerID);
				}
			}
		}
		this.meleeChallangesReceived.Clear();
		this.meleeChallangeAccepted = false;
		CleanMeleeAttackPoints();
	}
	
	//implementation for creep response
	public override void MeleeChallengerWithdrawChallenge(string creepID) {
		if (this.meleeChallangesReceived.Contains(creepID)) {
			this.meleeChallangesReceived.Remove(creepID);
			if (this.meleeChallangesReceived.Count == 0) {
				this.meleeChallangeAccepted = false;
			}
		}
		
		//silencing remove of attacking period
		if (meleeAttackingCreepsSlots.Contains(creepID)) {
			meleeAttackingCreepsSlots[meleeAttackingCreepsSlots.IndexOf(creepID)] = string.Empty;
		}
	}
	#endregion

	/// <summary>
	/// Blocked while a move is queued, mid-move (unitCanBeTeleported false) or already teleporting.
	/// </summary>
	public override bool CanBeTeleported() {
		return this.unitCanBeTeleported && !this.moveToLocationRequested && ! this.inTeleportedState;
	}
	
	public override void SubBoss03TeleportInitProcess() {
		this.inTeleportedState = true;
		
		//release before combat staff
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
	}
	
	/// <summary>
	/// Jumps to the teleport position and paths back to the guard range object;
	/// dontAdjustGuardRangeAfterMovingBack keeps the guard range where it was when that walk
	/// finishes.
	/// </summary>
	public override void SubBoss03Teleport(Vector3 teleportPosition) {
		//release before combat staff
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		
		this.currentAction = RigCurrentAction.MovingToLocation;
		this.anim.SetInteger("AnimState", (int)this.currentAction);
		this.anim.speed = this.walkingAnimationSpeed;
		this.canAttackTower = false;
		this.unitCanBeTeleported = false;
		this.dontAdjustGuardRangeAfterMovingBack = true;
		this.inTeleportedState = false;
		this.trans.position = teleportPosition;
		this.seeker.StartPath(this.trans.position, this.guardRangeObj.transform.position);
	}
	
	/// <summary>
	/// Every new creep goes to the long-range sensor; only ground creeps go to the chain sensor and
	/// the guard range.
	/// </summary>
	public override void DropInCreepEnterScene(CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement) {
		rigLongAttackRange.DropInCreepEnterScene(newCreep);
		if (creepMovement == GameManager2D.UnitMovementType.Ground) {
			rigShortAttackRange.DropInCreepEnterScene(newCreep);
			guardRangeObj.DropInCreepEnterScene(newCreep);
		}	
	}
	
	/// <summary>
	/// Shortens the chain reload by a share of the base, e.g. base 2 s with 0.25 gives 1.5 s, and
	/// raises attack animation speed and moving speed. A running walk animation keeps its own
	/// speed.
	/// </summary>
	public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {
		this.sheharaZaneEffectApplied = true;
		this.shortRangeAttackReloadTime1 -= (this.shortRangeAttackReloadTime1Base * rateOfFireIncreasePct);
		this.otherAnimationsSpeed += (1 * animationSpeedIncreasePct);
		if (!this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")) {
			this.anim.speed = this.otherAnimationsSpeed;
		}
		this.movingSpeed += (this.movingSpeedBase * movingSpeedIncreasePct);
	}
	
	/// <summary>
	/// Reload time and animation speed are reset to base values rather than reduced by the
	/// percentages; moving speed is reduced by the same amount that was added.
	/// </summary>
	public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {
		this.sheharaZaneEffectApplied = false;
		this.shortRangeAttackReloadTime1 = this.shortRangeAttackReloadTime1Base;
		this.otherAnimationsSpeed = 1f;
		if (!this.anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")) {
			this.anim.speed = this.otherAnimationsSpeed;
		}
		this.movingSpeed -= (this.movingSpeedBase * movingSpeedIncreasePct);
	}

	protected override string Get_Rig_Name()
	{
		return "NEMESIS";
	}

	/// <summary>
	/// Drops scene and prefab references and empties the melee lists before the base cleanup.
	/// </summary>
	public override void OnDestroy()
	{
		this.rigShortAttackRange = null;
		this.rigLongAttackRange = null;
		this.lockedTargetShortRange = null;
		this.lockedTargetLongRange = null;
		this.rigEffectApplicatorPrefab = null;
		this.AttField_B = null;
		this.AttField_F = null;
		this.N_1 = null;
		this.N_2 = null;
		this.B_1 = null;
		this.B_2 = null;
		this.W_1 = null;
		this.W_2 = null;
		this.F_1 = null;
		this.F_2 = null;
		this.S_1 = null;
		this.S_2 = null;
		this.AttackPoint_B = null;
		this.AttackPoint_F = null;
		this.AttackPoint_N = null;
		this.AttackPoint_S = null;
		this.AttackPoint_W = null;
		this.chainAttackPrefab = null;
		this.cannonBeamPrefab = null;
		this.rocketAttackPrefab = null;
		this.meleeAttackPositionSlots.Clear();
		this.meleeAttackPositionSlots = null;
		this.meleeAttackingCreepsSlots.Clear();
		this.meleeAttackingCreepsSlots = null;
		base.OnDestroy();
	}
}
