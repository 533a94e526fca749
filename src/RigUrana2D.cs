/*
 * Drives a single air unit. It flies to ordered points, limits how often it searches for targets,
 * and fires paired rockets at one nearby creep or heat seekers at up to two distant creeps. It can
 * also fly to a point and drop an area effect there. Update runs a state machine on currentAction,
 * while the animator reports back through AnimationCompleted, which spawns projectiles, starts
 * reload timers and returns the unit to Idle. Attack stats come from comma-separated strings
 * parsed once in InitRig, and move orders that arrive while the unit is busy are stored and
 * replayed from the Idle branch of Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

public class RigUrana2D : RigBase2D {

	/// <summary>
	/// Multiplies the flying speed only on moves ordered with toApplyFieldEffect; it is put back to
	/// 1 when the effect animation ends.
	/// </summary>
	private const float movingToApplyFieldEffectSpeedFactor = 1.5f;
	/// <summary>
	/// Moves shorter than this distance play the short-move sound and longer ones the long-move
	/// sound, as chosen in the three-argument MoveToLocation.
	/// </summary>
	private const float moveDistanceLimitForSound = 2.0f;
	
	/// <summary>
	/// State read every frame by Update and switched by AnimationCompleted and the move methods;
	/// its Idle value is also sent to the animator as AnimState.
	/// </summary>
	public RigCurrentAction currentAction;
	
	//--------- Attack type 1 ----------
	public RigAttackRange rigShortAttackRange;		//Ask URana to attack a nearby creep
	/// <summary>
	/// Creep the paired rockets are aimed at. Its ID is passed to the range searches so the same
	/// creep is preferred, and it is cleared when a move starts or no creep is found.
	/// </summary>
	private CreepAI2DBase lockedTargetShortRange;
	/// <summary>
	/// Seconds between target searches and queued-move checks, so those run about five times a
	/// second rather than every frame.
	/// </summary>
	private float actionSelectInterval = 0.2f;
	private float nextActionSelectTime = 0;
	//----------- Attack type 2 ------------
	private List<CreepAI2DBase> lockedTargetsForLongRange = new List<CreepAI2DBase>();
	//--------------------------------------		
	public Animator shadowAnim;
	private Transform shadowAnimTransform;
	protected float shadowAnimOriginalXScale;

	/// <summary>
	/// Set to 1 by CheckRangeAttackTimeAvailabilityForShortRange and passed to
	/// ResetShortRangeAttackTimes, whose switch handles only 1.
	/// </summary>
	private int shortRangeAttackTypeID = 2;
	private int longRangeAttackTypeID = 1;

	public GameObject bulletPrefab;
	public Transform attackPoint_N1;
	public Transform attackPoint_N2;
	
	public Transform attackPoint_NW1;
	public Transform attackPoint_NW2;
	
	public Transform attackPoint_W1;
	public Transform attackPoint_W2;
	
	public Transform attackPoint_SW1;
	public Transform attackPoint_SW2;
	
	public Transform attackPoint_S1;
	public Transform attackPoint_S2;
	
	public GameObject heatSeekerPrefab;
		
	/// <summary>
	/// Time.time after which the short-range weapon may fire again; it is set one reload after the
	/// attack animation returns to idle.
	/// </summary>
	private float nextShortRangeAttackAvailableTime1;
	private bool shortRangeAttack_1_Available = false;
	private float shortRangeDamageAmount1;
	private float shortRangeAreaOfEffect1;
	private float shortRangeAttackReloadTime1;
	/// <summary>
	/// Reload time as parsed, kept so the rate-of-fire effect can scale from it and later restore
	/// it.
	/// </summary>
	private float shortRangeAttackReloadTime1Base;
	
	private float nextLongRangeAttackAvailableTime1;
	private bool longRangeAttack_1_Available = false;
	private float longRangeDamageAmount1;
	private float longRangeAttackReloadTime1;
	private float longRangeAreaOfEffect1;
	private float longRangeAttackReloadTime1Base;
		
	public GameObject filedEffectApplicator;
	public GameObject groundHitEffectPrefab;
	/// <summary>
	/// Extra speed factor used only in the MovingToLocation branch: 1 normally, 1.5 while flying to
	/// apply the field effect.
	/// </summary>
	private float movingSpeedFactorWhenInFieldEffectMode = 1;
	/// <summary>
	/// Share of speed lost at each movement checkpoint, and also the share of the remaining
	/// distance that sets the next checkpoint.
	/// </summary>
	private float movingSpeedChangeFactor = 0.1f;
	private float shadowAnimOriginalYScale;
	/// <summary>
	/// Raised and lowered by the rate-of-fire effect; it multiplies the speed in both moving
	/// branches of Update.
	/// </summary>
	private float othersEffectOnSpeed = 1.0f;
	
	/// <summary>
	/// Shadow size multiplier, 1 at full size, shrunk and regrown while the field effect plays.
	/// </summary>
	private float shadowAnimScaleFactor = 1.0f;
	
	//Moving variable
	//-----------------------------------
	private  Vector3 currentMovingDirection;
	/// <summary>
	/// Position where the current checkpoint segment began; the distance travelled from here
	/// decides when speed drops again.
	/// </summary>
	private Vector3 rigMovementStartPos;
	private float midMovePointDistance;
	private float mainMidPointDistance;
	protected Vector3 locationToRigMovingMidPoint;
	//-----------------------------------	
	
	//Effect Control Flags
	private bool filedEffectRequested = false;
	//-------------------------------	
	
	private int shadowAnimScaleState = 0; //0-normal state
										  //1-Scale down state
										 //2-Scale up state
	
	//Moving to a location because a request was called while other actions were happening
	private bool moveToLocationRequested = false;
	/// <summary>
	/// Queued destination and its guard-range display flag, stored while the unit is busy and
	/// replayed by the Idle branch of Update.
	/// </summary>
	private bool moveToLocationRequestedShowGuardRange = false;
	private Vector3 moveToLocationRequestedPosition = Vector3.zero;
	//------------------------------
	
	private TrailRenderer trail;
	
	public Transform TPos_N;
	public Transform TPos_NW;
	public Transform TPos_S;
	public Transform TPos_SW;
	public Transform TPos_W;
	
	/// <summary>
	/// Makes SelectWalkAnimation place the trail only once per move; it is set again when a move
	/// starts or ends.
	/// </summary>
	private bool trailRendererPositionNotSet = true;
	//------------------------
	
	
	protected override void Awake() {
		base.Awake();
		//Record aim value for shadow
		shadowAnimTransform = shadowAnim.gameObject.transform;
		shadowAnimOriginalXScale = shadowAnimTransform.localScale.x;
		shadowAnimOriginalYScale= shadowAnimTransform.localScale.y;

		//Set rendering layer for the trail renderer
		trail = gameObject.GetComponentInChildren<TrailRenderer>();
		trail.sortingLayerName = "CreepWeapons";
		trail.sortingOrder = 2;
	}
	
	public override void InitRig(RigInfo rigInfo, COInfo coInfo, int teamId) {
		base.InitRig(rigInfo, coInfo, teamId);
		ProcessOtherParameters();
	}

	/// <summary>
	/// Grows both base ranges by the passive skill percentage: base 4 with 0.25 becomes 4 + 1 = 5.
	/// It then copies them to the live ranges and scales the attack range object to the long
	/// distance before the base logic runs.
	/// </summary>
	protected override void ModifyRigValuesForCustomChanges() { 
		shortRangeAttackDistanceBase = shortRangeAttackDistanceBase + (shortRangeAttackDistanceBase * COPassiveSkillManager2D.current.AirUnitRangeIncreasePercentage());
		longRangeAttackDistanceBase = longRangeAttackDistanceBase + (longRangeAttackDistanceBase * COPassiveSkillManager2D.current.AirUnitRangeIncreasePercentage());

		shortRangeAttackDistance = shortRangeAttackDistanceBase;
		longRangeAttackDistance = longRangeAttackDistanceBase;

		rigAttackRange.transform.localScale = new Vector3(longRangeAttackDistance, longRangeAttackDistance, 1);
	
		base.ModifyRigValuesForCustomChanges();
	}

	/// <summary>
	/// Each attack string is split into segments by '|', and only the first segment is read, as
	/// damage,areaOfEffect,reload. For example "12.5,1.2,3|..." gives damage 12.5, area 1.2 and a 3
	/// second reload. An empty string leaves that attack unavailable, so its availability check
	/// never returns true.
	/// </summary>
	private void ProcessOtherParameters() {
		//Split rig parameters
		char[] splitArrayRigInfo1 = new char[] { '|' };
		char[] splitArrayRigInfo2 = new char[] { ',' };
		
		//Split Attack 1 Parameters
		shortRangeAttack_1_Available = false;
		if(rigInfo.attackParameters1.Length > 0) {
			string[] splitRigInfo1 = rigInfo.attackParameters1.Split(splitArrayRigInfo1);
			// String.Split returns at least one element, so any non-empty string marks the attack
			// available.
			if(splitRigInfo1.Length > 0) {
				shortRangeAttack_1_Available = true;	
			}
			if(shortRangeAttack_1_Available) {
				string[] splitRigInfoAttack1 = splitRigInfo1[0].Split(splitArrayRigInfo2);
				// float.Parse throws if a field is missing or not a number, and it uses '.' as the
				// decimal separator.
				shortRangeDamageAmount1 = float.Parse(splitRigInfoAttack1[0], CultureInfo.InvariantCulture);
				shortRangeAreaOfEffect1 = float.Parse(splitRigInfoAttack1[1], CultureInfo.InvariantCulture);
				shortRangeAttackReloadTime1 = float.Parse(splitRigInfoAttack1[2], CultureInfo.InvariantCulture);
                // Base copy that lets the rate-of-fire effect scale from the parsed value and
                // restore it.
                shortRangeAttackReloadTime1Base = shortRangeAttackReloadTime1;
			}
		}
		
		//Split Attack 2 Parameters
		longRangeAttack_1_Available = false;
		if(rigInfo.attackParameters2.Length > 0) {
			string[] splitRigInfo1 = rigInfo.attackParameters2.Split(splitArrayRigInfo1);
			if(splitRigInfo1.Length > 0) {
				longRangeAttack_1_Available = true;	
			}
			if(longRangeAttack_1_Available) {
				string[] splitRigInfoAttack1 = splitRigInfo1[0].Split(splitArrayRigInfo2);
				longRangeDamageAmount1 = float.Parse(splitRigInfoAttack1[0], CultureInfo.InvariantCulture);
				longRangeAreaOfEffect1 = float.Parse(splitRigInfoAttack1[1], CultureInfo.InvariantCulture);
				longRangeAttackReloadTime1 = float.Parse(splitRigInfoAttack1[2], CultureInfo.InvariantCulture);
                longRangeAttackReloadTime1Base = longRangeAttackReloadTime1;
			}
		}
	}
	
	/// <summary>
	/// Mirrors the body by the sign of direction.x, with zero counting as right, and stores the
	/// signed scale in currentMoveDirectionX. The shadow is rebuilt at its original X and Y scale,
	/// so a Flip also returns the shadow to full size.
	/// </summary>
	protected override void Flip(Vector3 direction) {
		if (direction.x < 0) {
			currentMoveDirectionX = -1 * animOriginalXScale;
			animTransform.localScale = new Vector3(-1 * (animOriginalXScale), animTransform.localScale.y, animTransform.localScale.z);
			shadowAnimTransform.localScale = new Vector3(-1 * shadowAnimOriginalXScale, shadowAnimOriginalYScale, shadowAnimTransform.localScale.z);
		} else if (direction.x >= 0) {
			currentMoveDirectionX = animOriginalXScale;
			animTransform.localScale = new Vector3(animOriginalXScale, animTransform.localScale.y, animTransform.localScale.z);
			shadowAnimTransform.localScale = new Vector3(shadowAnimOriginalXScale, shadowAnimOriginalYScale, shadowAnimTransform.localScale.z);
		}
	}
	
	/// <summary>
	/// Feeds the direction to both the body and shadow animators, with X as an absolute value
	/// because Flip handles left and right. It overwrites currentMoveDirectionX with the raw signed
	/// x, which the firing point choice reads later.
	/// </summary>
	protected override void SelectWalkAnimation(Vector3 direction) {		
		currentMoveDirectionY = direction.y;
		currentMoveDirectionX = direction.x;
		
		float absCurrentMoveDirectionX = Mathf.Abs(currentMoveDirectionX);

		// An exact zero Y is nudged to 0.001, and an exact 0.2 or 0.9 for X becomes 0.21 or 0.91,
		// so these values never sit exactly on those numbers. A value of 0.2 becomes 0.21 and
		// still falls in the same band of the trail choice below.
		if (currentMoveDirectionY == 0) {
			currentMoveDirectionY = 0.001f;
		}
		if(absCurrentMoveDirectionX == 0.2f) {
			absCurrentMoveDirectionX = 0.21f;
		}
		if(absCurrentMoveDirectionX == 0.9f) {
			absCurrentMoveDirectionX = 0.91f;
		}
		
		anim.SetFloat("MoveDirectionY", currentMoveDirectionY);
		anim.SetFloat("MoveDirectionX", absCurrentMoveDirectionX);	
		
		shadowAnim.SetFloat("MoveDirectionY", currentMoveDirectionY);
		shadowAnim.SetFloat("MoveDirectionX", absCurrentMoveDirectionX);

		// Chooses the trail anchor once per move. An absolute x of 0.9 or more uses the side
		// point, 0.2 up to 0.9 the diagonal point and below 0.2 the straight point, with the sign
		// of Y choosing north or south. For example, direction (0.5, -0.86) picks TPos_SW.
		if(trailRendererPositionNotSet) {
			trailRendererPositionNotSet = false;
			Vector3 trailLocation  = Vector3.zero;
			
			if(currentMoveDirectionY >= 0) {
				if(absCurrentMoveDirectionX >= 0.9f) {
					trailLocation = TPos_W.position;
				} else if(absCurrentMoveDirectionX < 0.9f && absCurrentMoveDirectionX >= 0.2f) {
					trailLocation = TPos_NW.position;
				} else {	//absCurrentMoveDirectionX < 0.2f
					trailLocation = TPos_N.position;	
				}
			} else { //currentMoveDirectionY < 0
				if(absCurrentMoveDirectionX >= 0.9f) {
					trailLocation = TPos_W.position;
				} else if(absCurrentMoveDirectionX < 0.9f && absCurrentMoveDirectionX >= 0.2f) {
					trailLocation = TPos_SW.position;
				} else {	//absCurrentMoveDirectionX < 0.2f
					trailLocation = TPos_S.position;	
				}
			}
			trail.transform.position = trailLocation;
		}
	}
	
	/// <summary>
	/// Shrinks the shadow by 5 per second of dt, so from 1 a 0.1 second frame brings it to 0.5
	/// before the floor is applied. The floor is distanceToChangeToNextPathPoint, and the sign of
	/// the moving direction keeps the shadow mirrored like the body.
	/// </summary>
	private void ShadowScaleDown(float dt) {
		shadowAnimScaleFactor -= dt * 5f;
		if(shadowAnimScaleFactor <= distanceToChangeToNextPathPoint) {
			shadowAnimScaleFactor = distanceToChangeToNextPathPoint;
		}
		if(currentMovingDirection.x < 0) {
			shadowAnimTransform.localScale = new Vector3(-1 * shadowAnimOriginalXScale * shadowAnimScaleFactor, shadowAnimOriginalYScale * shadowAnimScaleFactor, shadowAnimTransform.localScale.z);
		} else if(currentMovingDirection.x >= 0) {
			shadowAnimTransform.localScale = new Vector3(shadowAnimOriginalXScale * shadowAnimScaleFactor, shadowAnimOriginalYScale * shadowAnimScaleFactor, shadowAnimTransform.localScale.z);
		}
	}
	
	/// <summary>
	/// Regrows the shadow at 12 per second, faster than it shrank, and caps it at full size 1.
	/// </summary>
	private void ShadowScaleUp(float dt) {
		shadowAnimScaleFactor += dt * 12f;
		if(shadowAnimScaleFactor >= 1) {
			shadowAnimScaleFactor = 1;
		}
		if(currentMovingDirection.x < 0) {
			shadowAnimTransform.localScale = new Vector3(-1 * shadowAnimOriginalXScale * shadowAnimScaleFactor, shadowAnimOriginalYScale * shadowAnimScaleFactor, shadowAnimTransform.localScale.z);
		} else if(currentMovingDirection.x >= 0) {
			shadowAnimTransform.localScale = new Vector3(shadowAnimOriginalXScale * shadowAnimScaleFactor, shadowAnimOriginalYScale * shadowAnimScaleFactor, shadowAnimTransform.localScale.z);
		}
	}
	
	/// <summary>
	/// Snaps the shadow back to full size while keeping its mirroring; this runs when the field
	/// effect ends.
	/// </summary>
	private void ShadowScaleDefault() {
		shadowAnimScaleFactor = 1;
		if(currentMovingDirection.x < 0) {
			shadowAnimTransform.localScale = new Vector3(-1 * shadowAnimOriginalXScale * shadowAnimScaleFactor, shadowAnimOriginalYScale * shadowAnimScaleFactor, shadowAnimTransform.localScale.z);
		} else if(currentMovingDirection.x >= 0) {
			shadowAnimTransform.localScale = new Vector3(shadowAnimOriginalXScale * shadowAnimScaleFactor, shadowAnimOriginalYScale * shadowAnimScaleFactor, shadowAnimTransform.localScale.z);
		}
	}
	
	/// <summary>
	/// Forces the shadow's X parameter to 0.21 at the start of the field effect while keeping the
	/// current Y.
	/// </summary>
	private void SetInitialShadowForSpecialEffect() {
		shadowAnim.SetFloat("MoveDirectionY", currentMoveDirectionY);
		shadowAnim.SetFloat("MoveDirectionX", 0.21f);
	}
	
	/// <summary>
	/// Restores the shadow's direction parameters after the effect, using the same nudging of exact
	/// values as SelectWalkAnimation.
	/// </summary>
	private void SetAfterShadowForSpecialEffect() {
		float absCurrentMoveDirectionX = Mathf.Abs(currentMoveDirectionX);
		
		if (currentMoveDirectionY == 0) {
			currentMoveDirectionY = 0.001f;
		}
		if(absCurrentMoveDirectionX == 0.2f) {
			absCurrentMoveDirectionX = 0.21f;
		}
		if(absCurrentMoveDirectionX == 0.9f) {
			absCurrentMoveDirectionX = 0.91f;
		}
		
		shadowAnim.SetFloat("MoveDirectionY", currentMoveDirectionY);
		shadowAnim.SetFloat("MoveDirectionX", absCurrentMoveDirectionX);
	}
	
	public override bool InformRigEffectActivated() {
		effectIconPoper.RigEffectActivate();
		return true;
	}
	
	public override void InformRigEffectDeactivated() {
		effectIconPoper.RigEffectEnd();
	}
	
	/// <summary>
	/// Orders a flight to location in field-effect mode and hides the icon. The effect itself
	/// starts when MoveToLocationDone finds filedEffectRequested set.
	/// </summary>
	public bool InformApplyRigEffect(Vector3 location) {
		MoveToLocation(location, false, true);
		effectIconPoper.RigEffectEnd();
		return true;
	}
	
	/// <summary>
	/// AnimState 3 plays the effect animation. The animator then calls AnimationCompleted with
	/// effect IDs that apply the hit, regrow the shadow and finish, while shadowAnimScaleState 1
	/// makes Update shrink the shadow in the meantime.
	/// </summary>
	private void StartFieldEffect() {
		currentAction = RigCurrentAction.DoingFieldEffect;
		anim.SetInteger("AnimState", 3);
		anim.speed = otherAnimationsSpeed;
		
		SetInitialShadowForSpecialEffect();
		shadowAnimScaleState = 1;
	}
	
    /// <summary>
    /// Reads effectParameters as damage,areaOfEffect,duration and hands them to a pooled applicator
    /// at the unit's position, tagged with this unit's ID. It also grants experience, spawns the
    /// ground hit visual, plays the hit sound and shakes the camera. float.Parse throws if any of
    /// the three fields is missing.
    /// </summary>
    private void ApplyFieldEffect() { //this method is called by animator after some time has elapsed
   		GameObject g = ObjectPoolManager.CreatePooled(filedEffectApplicator, trans.position, Quaternion.identity);
        RigUranaEffectApplicator applicator = g.GetComponent<RigUranaEffectApplicator>();
		
		string[] splitRigInfo = rigInfo.effectParameters.Split(new char[] { ',' });
		float dmgAmt = float.Parse(splitRigInfo[0], CultureInfo.InvariantCulture);
		float aoe = float.Parse(splitRigInfo[1], CultureInfo.InvariantCulture);
		float dur = float.Parse(splitRigInfo[2], CultureInfo.InvariantCulture);
		applicator.Init(dmgAmt, aoe, dur, "Urana|" + towerID);

        GiveExperienceToCOWhenUsingFieldEffect(teamId);

        ObjectPoolManager.CreatePooled(groundHitEffectPrefab, trans.position, Quaternion.identity);	
		
		AudioManager.current.AU_Urana_Aerius_Hit();
		
		GameManager2D.current.ShakeTheCamera();
    }
	
	private void DisableTrailRenderer() {
		trail.enabled = false;
		trail.time = -1.0f;
	}
	
	private void EnableTrailRenderer() {
		trail.enabled = false;
		trail.time = distanceToChangeToNextPathPoint;
	}
	
	private void SetTrailRenderer() {
		float absCurrentMoveDirectionX = Mathf.Abs(currentMoveDirectionX);
		
		if (currentMoveDirectionY == 0) {
			currentMoveDirectionY = 0.001f;
		}
		if(absCurrentMoveDirectionX == 0.2f) {
			absCurrentMoveDirectionX = 0.21f;
		}
		if(absCurrentMoveDirectionX == 0.9f) {
			absCurrentMoveDirectionX = 0.91f;
		}
	}

	/// <summary>
	/// The ID gets a random suffix from 1000 to 9999, because the int Range upper bound is
	/// exclusive; the ID tags projectiles and the field effect. Resetting both timers here means
	/// neither weapon fires until one reload time has passed.
	/// </summary>
	protected override void Start () {
		towerID = "Urana_" + towerID + "_" + Random.Range(1000, 10000);
		currentAction = RigCurrentAction.Idle;
		initialWalkingAnimationSpeed = 1.0f;
		initialMovingSpeed = 1.0f;
		base.Start();
		ToggleUnitSelectEffect(false);
		SetRangeAttackRange();
		SetGuardRangeRange();
		unitsMeleeAttackReach = 1;
		unitStarted = true;
		
		ResetLongRangeAttackTimes(1);
		ResetShortRangeAttackTimes(1);
		RigHealthChanged();
	}
	
	/// <summary>
	/// Restarts both reload timers when the game begins, so the first shots wait a full reload from
	/// that moment.
	/// </summary>
	public override void GameHasStarted() {
		ResetLongRangeAttackTimes(1);
		ResetShortRangeAttackTimes(1);
	}
	
	/// <summary>
	/// Runs once per frame on currentAction, and only one branch acts per frame. The two attacking
	/// states do nothing here because AnimationCompleted drives them.
	/// </summary>
	protected void Update() {
		if(isAlive) {
			CheckToDisplayAttackRange();
			
			// During the field effect only the shadow changes: scale state 1 shrinks it, 2 grows
			// it and 0 holds it.
			if(currentAction == RigCurrentAction.DoingFieldEffect) {
				if(shadowAnimScaleState == 1) {
					ShadowScaleDown(Time.deltaTime);
				} else if(shadowAnimScaleState == 2) {
					ShadowScaleUp(Time.deltaTime);
				}
			} else if(currentAction == RigCurrentAction.MovingToLocation) {
				currentMovingDirection = (locationToRigMoving - trans.position).normalized;
				Flip(currentMovingDirection);
				SelectWalkAnimation(currentMovingDirection);

				// Speed falls at checkpoints. Each time the unit has travelled 10% of the distance
				// that was left at the last checkpoint, speed drops by 10%, with a floor of 0.5.
				// For example, with speed 4 and 10 units to go, speed is 3.6 after 1 unit and the
				// next checkpoint is 0.9 units on.
				float distanceTravelled = Vector3.Distance(rigMovementStartPos, trans.position);
				if(distanceTravelled >= midMovePointDistance) {
					rigMovementStartPos = trans.position;
					midMovePointDistance = Vector3.Distance(trans.position, locationToRigMoving) * movingSpeedChangeFactor;
					movingSpeed -= movingSpeed *movingSpeedChangeFactor;

					if(movingSpeed <= 0.5f) {
						movingSpeed = 0.5f;
					}
				}
				// MoveTowards never overshoots the target, so the arrival check against
				// distanceToChangeToNextPathPoint below ends the move.
				trans.position = Vector3.MoveTowards(trans.position, locationToRigMoving, movingSpeed * movingSpeedFactorWhenInFieldEffectMode * othersEffectOnSpeed * Time.deltaTime);

				if(Vector3.Distance(trans.position, locationToRigMoving) <= distanceToChangeToNextPathPoint) {
					MoveToLocationDone();
				}
			} else if(currentAction == RigCurrentAction.Intercepting) {

				// Uses the same checkpoint slowdown as MovingToLocation, but without the
				// field-effect factor.
				currentMovingDirection = (locationToRigMoving - trans.position).normalized;
				Flip(currentMovingDirection);
				SelectWalkAnimation(currentMovingDirection);

				float distanceTravelled = Vector3.Distance(rigMovementStartPos, trans.position);
				if(distanceTravelled >= midMovePointDistance) {
					rigMovementStartPos = trans.position;
					midMovePointDistance = Vector3.Distance(trans.position, locationToRigMoving) * movingSpeedChangeFactor;
					movingSpeed -= movingSpeed * movingSpeedChangeFactor;
					
					if(movingSpeed <= 0.5f) {
						movingSpeed = 0.5f;
					}
				}
				trans.position = Vector3.MoveTowards(trans.position, locationToRigMoving, movingSpeed * othersEffectOnSpeed * Time.deltaTime);
				
				if(Vector3.Distance(trans.position, locationToRigMoving) <= distanceToChangeToNextPathPoint) {
					UpdateMoveToCenterTimer();
					ReachedIntercptionPoint();
				}
				
				// While flying to intercept, a shot is tried every actionSelectInterval once the
				// short-range reload is over.
				if(nextActionSelectTime < Time.time) {
					nextActionSelectTime = Time.time + actionSelectInterval;
					CheckForAttackMethodWhileIntercepting();
				}					

			} else if(currentAction == RigCurrentAction.Idle) {

				// Health regenerates only while Idle.
				RegenerateHealth();
					
				//Handle moveTo Action
				if(moveToLocationRequested && nextActionSelectTime < Time.time) {
					nextActionSelectTime = Time.time + actionSelectInterval;
					MoveToLocation(moveToLocationRequestedPosition, moveToLocationRequestedShowGuardRange, filedEffectRequested);
				} else {
					if(nextActionSelectTime < Time.time) {
						nextActionSelectTime = Time.time + actionSelectInterval;
						CheckForAttackMethod(false);
					} else if(!moveToLocationRequested && lockedTargetShortRange == null) {
						CheckToMoveToCenter();
					}
				}
				
			}

		} else { //Urana is not alive
			
			// Death is handled over two frames. The first non-alive Update marks the unit Dead if
			// it is not already; the next one cleans up once and moves to DeadStateProcessed, so
			// the cleanup never repeats.
			if(currentAction == RigCurrentAction.Dead) {
				currentAction = RigCurrentAction.DeadStateProcessed;
				ToggleUnitSelectEffect(false);
				RemoveGuardRangeGroundEffect();
				CleanUpAfterDeath();
				HandleHeath();
			} else {
				if(currentAction != RigCurrentAction.Dead && currentAction != RigCurrentAction.DeadStateProcessed) {
					currentAction = RigCurrentAction.Dead;
				}
			}
		}
	}

	/// <summary>
	/// Group moves skip the ground effect; while the unit is moving, the destination version of the
	/// ground effect is shown.
	/// </summary>
	public override void UserSelectedTower(bool forGroupMovement) {
		if(isAlive) {
			ToggleUnitSelectEffect(true);
			if(!forGroupMovement) {
				if(currentAction == RigCurrentAction.MovingToLocation) {
					ShowGuardRangeGroundEffectForMoving();
				} else {
					ShowGuardRangeGroundEffectAtCurrentGuardRangePosition();
				}
			}
		}
	}
	
	/// <summary>
	/// During a move the guard range ground effect stays visible, and MoveToLocationDone removes it
	/// on arrival.
	/// </summary>
	public override void UnselectUnit() {
		ToggleUnitSelectEffect(false);
		if(currentAction != RigCurrentAction.MovingToLocation) {
			RemoveGuardRangeGroundEffect();
		}
	}
	
	/// <summary>
	/// Damage is scaled by damageReceivedReducePercentage, so 20 with 0.8 takes 16 health. Hits
	/// before unitStarted, or while takeNoDamageMorbiusTheftFieldEffect is set, are ignored. At
	/// zero health or below the unit stops being alive, and Update does the cleanup.
	/// </summary>
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon) {
		if(isAlive) {
			if(unitStarted) {
				if(!takeNoDamageMorbiusTheftFieldEffect) {
					towerHealth -= (damageAmount * damageReceivedReducePercentage);
					RigHealthChanged();
					AudioManager.current.AU_UranaTakeDamage();
					
					if(towerHealth <= 0.0f) {
						StopShowingInformation_On_HUD();
						isAlive = false;
						currentAction = RigCurrentAction.Dead;
					}
				}
			}
		}
	}
	
	private void SetRangeAttackRange() {
		rigShortAttackRange.SetAttackRange(shortRangeAttackDistance);
	}
	
	/// <summary>
	/// Spawns the guard range object at the unit and records its position as the holding position;
	/// many later range checks measure from this object.
	/// </summary>
	private void SetGuardRangeRange() {
		guardRangeObj = ((GameObject)Instantiate(guardRangePrefab, trans.position, Quaternion.identity)).GetComponent<RigGuardRange>();
		guardRangeObj.SetGuardRange(holdingPositionRange, this);
		holdingPosition = guardRangeObj.transform.position;
	}
	
	/// <summary>
	/// Chooses an attack only when the animator is in an idle-tagged state. Heat seekers are tried
	/// first. Otherwise the rockets look for a creep within half the short range, then for one in
	/// the guard range. A creep within the full short range is attacked, one within holding range
	/// of the guard object is intercepted, and otherwise nothing happens this tick.
	/// </summary>
	private void CheckForAttackMethod(bool whileIntercepting) {
		if(!ApplicationManager.StartLevel) {
			return;
		}
		
		AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.IsTag("tag_Idle")) {
			bool attackStatus = false;
			
			//First by default select missile as weapon
			if(CheckRangeAttackTimeAvailabilityForLongRange()) {
				LookForACreepToAttackWithHeatSeeker();
				if(lockedTargetsForLongRange.Count > 0) {
					InitLongRangeAttack();
					attackStatus = true;
				}
			}
			
			if(!attackStatus) {	//phazer Attack
				//Check to see rockets are not Available to atttack then select Rocket
				if(CheckRangeAttackTimeAvailabilityForShortRange()) { //# 1 Select the weapon (its stats)
					// The locked target's ID is passed so the same creep is preferred;
					// string.Empty means no preference.
					CreepAI2DBase creep = null;
					if(lockedTargetShortRange != null) {
						creep = rigShortAttackRange.GetCreepsInRangeShortRangeWeaponForAirUnit(lockedTargetShortRange.GetCreepID(), (shortRangeAttackDistance * 0.5f));
					} else {
						creep = rigShortAttackRange.GetCreepsInRangeShortRangeWeaponForAirUnit(string.Empty, (shortRangeAttackDistance * 0.5f));
					}					
					
					if(creep != null && creep.IsAlive()) {
						InitShortRangeAttack(creep); // We found a creep to attack
					} else {
						//if not Check to see which creep can be attacked by short range weapon
						if(lockedTargetShortRange != null) {
							creep = guardRangeObj.GetCreepInGuardRange(lockedTargetShortRange.GetCreepID());
						} else {
							creep = guardRangeObj.GetCreepInGuardRange(string.Empty);
						}						
						
						if(creep != null) { //make sure creep is not null if in case its an empty manned turrets
							if(creep.IsAlive()) { //make sure the creep is alive
								// Distances subtract CreepColliderAdjustment, so a creep 5.2 away
								// with a 0.4 adjustment counts as 4.8.
								if(Vector3.Distance(trans.position, creep.GetTransform().position) - creep.CreepColliderAdjustment <= shortRangeAttackDistance) {
									InitShortRangeAttack(creep); // We found a creep to attack
								} else {
									//if creep is in holding guard range then also attack
									if(Vector3.Distance(guardRangeObj.transform.position, creep.GetTransform().position) - creep.CreepColliderAdjustment <= holdingPositionRange) {
										InterceptCreepForRangeAttack(creep);
									}
								}
							}
						} else { //In case there are no manned turrets there then set a new target
							lockedTargetShortRange = null;
						}
					} //END MELEE CHECK ELSE
				}
			}
		}
	}
	
	/// <summary>
	/// Interception shots check only the reload time and the near search. Any hit sets
	/// dontAdjustGuardRangeAfterMovingBack, so the guard range stays where it was.
	/// </summary>
	private void CheckForAttackMethodWhileIntercepting() {
		if(!ApplicationManager.StartLevel) {
			return;
		}

		if(nextShortRangeAttackAvailableTime1 < Time.time) {
			CreepAI2DBase creep = null;
			//if not Check to see which creep can be attacked by short range weapon
			creep = rigShortAttackRange.GetCreepsInRangeShortRangeWeaponForAirUnit(string.Empty, (shortRangeAttackDistance * 0.5f));
			if(creep != null) { 
				dontAdjustGuardRangeAfterMovingBack = true;
				InitShortRangeAttack(creep); // We found a creep to attack
			} else {
				lockedTargetShortRange = null;
			}
		}
	}

	/// <summary>
	/// Air creeps are measured from center and other creeps from the transform position. In range,
	/// the unit locks the creep, turns to it and starts the attack animation. Out of range it tries
	/// to intercept, which happens only if the creep is within holding range of the guard object. A
	/// null or dead creep sends the unit back to Idle.
	/// </summary>
	private void InitShortRangeAttack(CreepAI2DBase creep) {
		if(creep != null && creep.IsAlive()) {
			//Make sure If a air unit is too close then we will not take it as target due distance weapon positioning.
			//We check to see air creeps distance from the weapon, no its from the tower ( to avoid ability abuse at the cost of high amount of processing)
			if(creep.creepMovement == GameManager2D.UnitMovementType.Air && Vector3.Distance(center.position, creep.GetCenter()) - creep.CreepColliderAdjustment < shortRangeAttackDistance) {
				lockedTargetShortRange = creep;
				LookAtLockedTarget(lockedTargetShortRange);
				currentAction = RigCurrentAction.AttackingShortRange;
				anim.SetInteger("AnimState", 2);
				anim.speed = otherAnimationsSpeed;
				AudioManager.current.AU_UranaCannon();
			} else if(Vector3.Distance(trans.position, creep.GetCenter()) - creep.CreepColliderAdjustment < shortRangeAttackDistance) {
				lockedTargetShortRange = creep;
				LookAtLockedTarget(lockedTargetShortRange);
				currentAction = RigCurrentAction.AttackingShortRange;
				anim.SetInteger("AnimState", 2);
				anim.speed = otherAnimationsSpeed;
				AudioManager.current.AU_UranaCannon();
			} else {
				lockedTargetShortRange = null;
				InterceptCreepForRangeAttack(creep);
			}
			
		} else {
			lockedTargetShortRange = null;
			GoBackToIdleAfterAttack();
		}
	}
	
	/// <summary>
	/// Called from AnimationCompleted at the firing frame. A dead or null target gets no shot, but
	/// the reload still starts when the animation returns to idle.
	/// </summary>
	private void CreateShortRangeWeaponOutput() {
		if(lockedTargetShortRange != null && lockedTargetShortRange.IsAlive()) {
			LookAtLockedTarget(lockedTargetShortRange);
			
			Vector3 firingPoint1 = Vector3.zero;
			Vector3 firingPoint2 = Vector3.zero;
			
			//Select the attack point start based on missile move direction
			if(currentMoveDirectionY < 0) {
				if(currentMoveDirectionX >= 0.8f) {
					firingPoint1 = attackPoint_W1.position;
					firingPoint2 = attackPoint_W2.position;
				} else if(currentMoveDirectionX <= -0.8f) {
					firingPoint1 = attackPoint_W1.position;
					firingPoint2 = attackPoint_W2.position;
				} else if(currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f) {
					firingPoint1 = attackPoint_SW1.position;
					firingPoint2 = attackPoint_SW2.position;
				} else if(currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f) {
					firingPoint1 = attackPoint_SW1.position;
					firingPoint2 = attackPoint_SW2.position;
				} else { //absCurrentMoveDirectionX < 0.2f
					firingPoint1 = attackPoint_S1.position;
					firingPoint2 = attackPoint_S2.position;
				}
			} else { //currentMoveDirectionY >= 0
				if(currentMoveDirectionX >= 0.8f) {
					firingPoint1 = attackPoint_W1.position;
					firingPoint2 = attackPoint_W2.position;
				} else if(currentMoveDirectionX <= -0.8f) {
					firingPoint1 = attackPoint_W1.position;
					firingPoint2 = attackPoint_W2.position;
				} else if(currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f) {
					firingPoint1 = attackPoint_NW1.position;
					firingPoint2 = attackPoint_NW2.position;
				} else if(currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f) {
					firingPoint1 = attackPoint_NW1.position;
					firingPoint2 = attackPoint_NW2.position;
				} else { //absCurrentMoveDirectionX < 0.2f
					firingPoint1 = attackPoint_N1.position;
					firingPoint2 = attackPoint_N2.position;
				}
			}

			// The second rocket flies parallel to the first for the same distance, because
			// enemyLocation2 is firingPoint2 plus the first shot's vector. Firing points 0.3 apart
			// therefore give two impacts 0.3 apart.
			Vector3 enemyLocation = lockedTargetShortRange.PointWithinCollider();
			Vector3 direction = (enemyLocation - firingPoint1).normalized;
			float dist = Vector3.Distance(enemyLocation, firingPoint1);

			Vector3 enemyLocation2 = firingPoint2 + (direction * dist);

			GameObject g = ObjectPoolManager.CreatePooled(bulletPrefab, firingPoint1, Quaternion.identity);
			RigRocketToPoint rocket = g.GetComponent<RigRocketToPoint>();
			// The critical factor is computed separately for each rocket.
			rocket.Init(enemyLocation,shortRangeDamageAmount * GameManager2D.current.DamageFactorForARigCriticalAttack(lockedTargetShortRange.PointWithinCollider(), criticalAttackDamageFactor, criticalAttackProbability, teamId), shortRangeAreaOfEffect, "Urana|" + towerID);
						
			g = ObjectPoolManager.CreatePooled(bulletPrefab, firingPoint2, Quaternion.identity);
			rocket = g.GetComponent<RigRocketToPoint>();
			rocket.Init(enemyLocation2,shortRangeDamageAmount * GameManager2D.current.DamageFactorForARigCriticalAttack(lockedTargetShortRange.PointWithinCollider(), criticalAttackDamageFactor, criticalAttackProbability, teamId), shortRangeAreaOfEffect, "Urana|" + towerID);
						
			// Experience is granted once per volley, using the base damage rather than the
			// critical-adjusted damage.
			GiveExperienceToCOWhenAttacking(teamId, lockedTargetShortRange.KilledKaAmount, lockedTargetShortRange.LivesTaken, shortRangeDamageAmount);
		}
	}
	
	/// <summary>
	/// Only attack type 1 is handled; any other ID leaves the timer unchanged.
	/// </summary>
	private void ResetShortRangeAttackTimes(int finishedAttack) {
		switch(finishedAttack) {
		case 1:
			nextShortRangeAttackAvailableTime1 = Time.time + shortRangeAttackReloadTime1;
			break;
		}
	}
	
	/// <summary>
	/// Copies attack 1's stats into the shared fields the rockets read, so this must run before
	/// CreateShortRangeWeaponOutput.
	/// </summary>
	private bool CheckRangeAttackTimeAvailabilityForShortRange() {
		if(shortRangeAttack_1_Available && nextShortRangeAttackAvailableTime1 < Time.time) {
			shortRangeAttackTypeID = 1;
			shortRangeDamageAmount = shortRangeDamageAmount1;
			shortRangeAreaOfEffect = shortRangeAreaOfEffect1;
			return true;
		}
		return false;
	}

	public override Vector3 GetPointInsideTower() {
		if(takeNoDamageMorbiusTheftFieldEffect) {
			COMorbiusTheftEffect morbiusTheftCopyEffect = gameObject.GetComponentInChildren<COMorbiusTheftEffect>();
			return morbiusTheftCopyEffect.GetAttackPoint();
		} else {
			Vector2 towerBoxCollider = GetTowerBoxColliderSize();
			float xPoint = towerBoxCollider.x / 2.0f;
			float yPoint = towerBoxCollider.y / 2.0f;
			Vector3 attackPoint =  GetCenter() + new Vector3(Random.Range(-xPoint, xPoint), Random.Range(-yPoint, yPoint), 0);
			return attackPoint;
		}
	}
	
	/// <summary>
	/// Gathers heat seeker targets with air creeps first. If fewer than two are found, every ground
	/// candidate is appended after them. CreateLongRangeWeaponOutput uses at most the first two
	/// live entries, so air targets take precedence.
	/// </summary>
	private void LookForACreepToAttackWithHeatSeeker() {
		List<CreepAI2DBase> tempGroundTargets = null;
		lockedTargetsForLongRange.Clear();
		
		//Check for availability in air first
		lockedTargetsForLongRange = GetAirCreepforAttack();
		
		//If cannot find any in air then target ground
		if(lockedTargetsForLongRange.Count < 2) {
			tempGroundTargets = GetGroundCreepforAttack();
			if(tempGroundTargets.Count > 0) {
				for(int i = 0; i < tempGroundTargets.Count; i++) {
					lockedTargetsForLongRange.Add(tempGroundTargets[i]);
				}
			}
		}
	}
	
	/// <summary>
	/// Keeps ground and stationary creeps that are alive, visible, neither shielded nor invincible,
	/// and farther than 30% of the long range from the center. With range 10, anything within 3
	/// units is skipped. The dictionary is walked from last to first by position.
	/// </summary>
	private List<CreepAI2DBase> GetGroundCreepforAttack() {
		Dictionary<string, CreepAI2DBase> playingCreeps = GameManager2D.current.GetPlayingCreepsDictionary;
		List<CreepAI2DBase> availableTargets = new List<CreepAI2DBase>();

		CreepAI2DBase tempCreep = null;
		for(int creepsLoop = playingCreeps.Count - 1; creepsLoop >= 0; creepsLoop--) {
			tempCreep = playingCreeps.ElementAt(creepsLoop).Value;
			
			if(tempCreep != null && tempCreep.IsAlive() && !tempCreep.IsShieldActive() && !tempCreep.IsInvincible() && tempCreep.isVisible()) {
				if(Vector3.Distance(GetCenter(), tempCreep.GetCenter()) > (0.3f * longRangeAttackDistance)) {
					if(tempCreep.creepMovement == GameManager2D.UnitMovementType.Ground || tempCreep.creepMovement == GameManager2D.UnitMovementType.NOTMoving) {
						availableTargets.Add(tempCreep);
					}
				}
			}
		}
		return availableTargets;
	}
	
	/// <summary>
	/// Air creeps farther than 30% of the long range qualify; shield and visibility are not
	/// checked. A creep under the Korishiya effect is added whatever its movement type and stops
	/// the scan, so it is the last entry.
	/// </summary>
	private List<CreepAI2DBase> GetAirCreepforAttack() {
		Dictionary<string, CreepAI2DBase> playingCreeps = GameManager2D.current.GetPlayingCreepsDictionary;
		List<CreepAI2DBase> availableTargets = new List<CreepAI2DBase>();

		CreepAI2DBase tempCreep = null;
		for(int creepsLoop = playingCreeps.Count - 1; creepsLoop >= 0; creepsLoop--) {
			tempCreep = playingCreeps.ElementAt(creepsLoop).Value;
			
			if(tempCreep != null && tempCreep.IsAlive() && !tempCreep.IsInvincible()) {
				if(Vector3.Distance(GetCenter(), tempCreep.GetCenter()) > (0.3f * longRangeAttackDistance)) {
					if(tempCreep.IsKorishiyaEffectActive()) {
						availableTargets.Add(tempCreep);
						break;
					} else {
						if(tempCreep.creepMovement == GameManager2D.UnitMovementType.Air) {
							availableTargets.Add(tempCreep);
						}
					}
				}
			}
		}
		return availableTargets;
	}
	
	/// <summary>
	/// Only attack type 1 is handled; any other ID leaves the timer unchanged.
	/// </summary>
	private void ResetLongRangeAttackTimes(int finishedAttack) {
		switch(finishedAttack) {
		case 1:
			nextLongRangeAttackAvailableTime1 = Time.time + longRangeAttackReloadTime1;
			break;
		}
	}
	
	/// <summary>
	/// Copies attack 1's stats into the shared fields the heat seekers read.
	/// </summary>
	private bool CheckRangeAttackTimeAvailabilityForLongRange() {
		if(longRangeAttack_1_Available && nextLongRangeAttackAvailableTime1 < Time.time) {
			longRangeAttackTypeID = 1;
			longRangeDamageAmount = longRangeDamageAmount1;
			longRangeAreaOfEffect = longRangeAreaOfEffect1;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Plays the same attack animation as the rockets; currentAction tells AnimationCompleted which
	/// weapon to fire.
	/// </summary>
	private void InitLongRangeAttack() {
		longRangeAttackTypeID = 1;
		currentAction = RigCurrentAction.AttackingLongRange; 
		anim.SetInteger("AnimState", 2);
		anim.speed = otherAnimationsSpeed;
		AudioManager.current.AU_UranaRocket();
	}
	
	/// <summary>
	/// Uses the same direction-based firing point rules as the rockets.
	/// </summary>
	private void CreateLongRangeWeaponOutput() {
		
		Vector3 firingPoint1 = Vector3.zero;
		Vector3 firingPoint2 = Vector3.zero;
			
		//Select the attack point start based on missile move direction
		if(currentMoveDirectionY < 0) {
			if(currentMoveDirectionX >= 0.8f) {
				firingPoint1 = attackPoint_W1.position;
				firingPoint2 = attackPoint_W2.position;
			} else if(currentMoveDirectionX <= -0.8f) {
				firingPoint1 = attackPoint_W1.position;
				firingPoint2 = attackPoint_W2.position;
			} else if(currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f) {
				firingPoint1 = attackPoint_SW1.position;
				firingPoint2 = attackPoint_SW2.position;
			} else if(currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f) {
				firingPoint1 = attackPoint_SW1.position;
				firingPoint2 = attackPoint_SW2.position;
			} else { //absCurrentMoveDirectionX < 0.2f
				firingPoint1 = attackPoint_S1.position;
				firingPoint2 = attackPoint_S2.position;
			}
		} else { //currentMoveDirectionY >= 0
			if(currentMoveDirectionX >= 0.8f) {
				firingPoint1 = attackPoint_W1.position;
				firingPoint2 = attackPoint_W2.position;
			} else if(currentMoveDirectionX <= -0.8f) {
				firingPoint1 = attackPoint_W1.position;
				firingPoint2 = attackPoint_W2.position;
			} else if(currentMoveDirectionX >= 0.2f && currentMoveDirectionX < 0.8f) {
				firingPoint1 = attackPoint_NW1.position;
				firingPoint2 = attackPoint_NW2.position;
			} else if(currentMoveDirectionX <= -0.2f && currentMoveDirectionX > -0.8f) {
				firingPoint1 = attackPoint_NW1.position;
				firingPoint2 = attackPoint_NW2.position;
			} else { //absCurrentMoveDirectionX < 0.2f
				firingPoint1 = attackPoint_N1.position;
				firingPoint2 = attackPoint_N2.position;
			}
		}
		
		// Launches at most two heat seekers: the first live target from firingPoint1 and the
		// second from firingPoint2. Dead or null entries are skipped without being counted, and
		// experience is granted for each seeker launched.
		int targetCountLoop = 0;
		for(int i = 0; i < lockedTargetsForLongRange.Count; i++) { //Look for a good number of creeps that should be taged
			CreepAI2DBase lockedTargetLongRange = lockedTargetsForLongRange[i];
			
			if(lockedTargetLongRange != null && lockedTargetLongRange.IsAlive()) {
				if(targetCountLoop == 0) {
					LookAtLockedTarget(lockedTargetLongRange);
				}
				GameObject g = ObjectPoolManager.CreatePooled(heatSeekerPrefab, (targetCountLoop == 0 ? firingPoint1 : firingPoint2), Quaternion.identity);
				TowerHeatSeeker heatSeeker = g.GetComponent<TowerHeatSeeker>();	
				heatSeeker.Init(lockedTargetLongRange, longRangeDamageAmount, longRangeAreaOfEffect, "Urana|" + towerID);
				
				targetCountLoop += 1; //increment how many targets we have in hand								
				GiveExperienceToCOWhenAttacking(teamId, lockedTargetLongRange.KilledKaAmount, lockedTargetLongRange.LivesTaken, longRangeDamageAmount);
			}
			
			if(targetCountLoop > 1) {
				break;
			}
		}
	}
	
	/// <summary>
	/// Flies halfway toward the creep, so a ground creep 6 units away gives a point 3 units along
	/// the line to it. For air creeps the half distance is measured between centers, but the
	/// direction still uses transform positions. Nothing happens if the creep is outside holding
	/// range of the guard object.
	/// </summary>
	private void InterceptCreepForRangeAttack(CreepAI2DBase creep) {
		if(Vector3.Distance(guardRangeObj.transform.position, creep.GetTransform().position) - creep.CreepColliderAdjustment <= holdingPositionRange) {
			AudioManager.current.AU_UranaMoveShort(true, this);
			currentAction = RigCurrentAction.Intercepting;
			
			float factor = 0;
			if(creep.creepMovement == GameManager2D.UnitMovementType.Ground) {
				factor = Vector3.Distance(creep.GetTransform().position, trans.position) * 0.5f;
			} else {
				factor = Vector3.Distance(creep.GetCenter(), center.position) * 0.5f;
			}
			locationToRigMoving = (creep.GetTransform().position - trans.position).normalized * factor + trans.position;
			movingSpeed = movingSpeedBase;
			rigMovementStartPos = trans.position;
			midMovePointDistance = Vector3.Distance(trans.position, locationToRigMoving) * movingSpeedChangeFactor;
			mainMidPointDistance = Vector3.Distance(trans.position, locationToRigMoving) * 0.5f;
			locationToRigMovingMidPoint = ((locationToRigMoving - trans.position)) * 0.5f;
			
		}
	}
	
	/// <summary>
	/// Ends an intercept in Idle. The guard range is left where it was, so the unit stays tied to
	/// the same holding position.
	/// </summary>
	private void ReachedIntercptionPoint() {
		AudioManager.current.AU_UranaMoveShort(false, this);
		dontAdjustGuardRangeAfterMovingBack = true;
		interceptMovementHappend = true;
		currentAction = RigCurrentAction.Idle;
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = otherAnimationsSpeed;
	}
	
	/// <summary>
	/// User orders are ignored while teleported or during a field-effect flight. Otherwise they
	/// clear dontAdjustGuardRangeAfterMovingBack, so the guard range travels with the unit.
	/// </summary>
	public override void MoveToLocationByUserInput(Vector3 location, bool showGuardRange) {
		if(inTeleportedState) {
			return;
		}
		if(filedEffectRequested) {
			return;
		}
		dontAdjustGuardRangeAfterMovingBack = false;
		MoveToLocation(location, showGuardRange, false);
	}
	
	/// <summary>
	/// Stores the field effect flag first, because the two-argument MoveToLocation and
	/// MoveToLocationDone read it. With the effect, an idle unit flies at 1.5 times speed, and a
	/// unit that is busy queues the point for Update to replay. Without the effect, the flag is
	/// cleared so the two-argument overload runs, and the move sound is then chosen by distance.
	/// </summary>
	public void MoveToLocation(Vector3 location, bool showGuardRange, bool toApplyFieldEffect) {
		
		filedEffectRequested = toApplyFieldEffect;

		if(toApplyFieldEffect) {
			AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);
			AudioManager.current.AU_UranaMoveShort(false, this);
			AudioManager.current.AU_UranaMoveForAerius(true, this);

			if(stateInfo.IsTag("tag_Idle") && currentAction == RigCurrentAction.Idle) {
				movingSpeedFactorWhenInFieldEffectMode = movingToApplyFieldEffectSpeedFactor;
				moveToLocationRequested = false;
				dontAdjustGuardRangeAfterMovingBack = false;
				ActualMoveToLocation(location, showGuardRange);
			} else if (stateInfo.IsTag("tag_Idle") && currentAction == RigCurrentAction.MovingToLocation) {
				currentAction = RigCurrentAction.Idle;
				moveToLocationRequested = true;
				moveToLocationRequestedPosition = location;
				moveToLocationRequestedShowGuardRange = showGuardRange;
			} else {
				moveToLocationRequested = true;
				moveToLocationRequestedPosition = location;
				moveToLocationRequestedShowGuardRange = showGuardRange;
			}
		} else {
			MoveToLocation(location, showGuardRange);
			if(Vector3.Distance(location, trans.position) < moveDistanceLimitForSound) {
				AudioManager.current.AU_UranaMoveShort(false, this);
				AudioManager.current.AU_UranaMoveShort(true, this);
			} else {
				AudioManager.current.AU_UranaMoveShort(false, this);
				AudioManager.current.AU_UranaMoveLong(true, this);
			}
		}
	}

	/// <summary>
	/// Does nothing while a field effect is requested. If the animator and action are idle, it
	/// moves at once. If the unit is moving, it switches to Idle and queues the point; in any other
	/// state, such as attacking, the point waits until Idle.
	/// </summary>
	public override void MoveToLocation(Vector3 location, bool showGuardRange) {
		if(!filedEffectRequested) {
			AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);
			if(stateInfo.IsTag("tag_Idle") && currentAction == RigCurrentAction.Idle) {
				moveToLocationRequested = false;
				ActualMoveToLocation(location, showGuardRange);
			} else if (stateInfo.IsTag("tag_Idle") && currentAction == RigCurrentAction.MovingToLocation) {
				currentAction = RigCurrentAction.Idle;
				moveToLocationRequested = true;
				moveToLocationRequestedPosition = location;
				moveToLocationRequestedShowGuardRange = showGuardRange;
			} else {
				moveToLocationRequested = true;
				moveToLocationRequestedPosition = location;
				moveToLocationRequestedShowGuardRange = showGuardRange;
			}
		}
	}
	
	/// <summary>
	/// Resets speed and checkpoints for the new trip, drops melee and short-range locks, and blocks
	/// tower attacks until arrival. Unless dontAdjustGuardRangeAfterMovingBack is set, the guard
	/// range is parented to the unit and centred on it, so it travels along.
	/// </summary>
	private void ActualMoveToLocation(Vector3 location, bool showGuardRange) {
		locationToRigMoving = location;
		movingSpeed = movingSpeedBase;
		rigMovementStartPos = trans.position;
		midMovePointDistance = Vector3.Distance(trans.position, location) * movingSpeedChangeFactor;
		mainMidPointDistance = Vector3.Distance(trans.position, location) * 0.5f;
		trailRendererPositionNotSet = true;
		interceptMovementHappend = false;
		locationToRigMovingMidPoint = (location - trans.position) * 0.5f;
		if(showGuardRange) {
			ShowGuardRangeGroundEffectForMoving();
		}
		RejectAllMeleeChallengesAndIssuesForMovingOrDying();
		lockedTargetShortRange = null;
		currentAction = RigCurrentAction.MovingToLocation;
		anim.SetInteger("AnimState", 0);
		anim.speed = walkingAnimationSpeed;
		canAttackTower = false;
		if(!dontAdjustGuardRangeAfterMovingBack) {
			//Move the guardrange with tower in parent child
			guardRangeObj.gameObject.transform.parent = trans;													
			guardRangeObj.gameObject.transform.localPosition = Vector3.zero;
		}		
	}
	
	/// <summary>
	/// Detaches the guard range and, for user moves, leaves it and the holding position at the
	/// arrival point. It then sets dontAdjustGuardRangeAfterMovingBack so later automatic moves
	/// keep it there. A pending field effect starts here instead of going Idle, and all move sounds
	/// stop.
	/// </summary>
	private void MoveToLocationDone() {
		interceptMovementHappend = true;
		trailRendererPositionNotSet = true;
		RemoveGuardRangeGroundEffect();
		canAttackTower = true;
		guardRangeObj.gameObject.transform.parent = null;
		if(!dontAdjustGuardRangeAfterMovingBack) {
			guardRangeObj.transform.position = trans.position;
			holdingPosition = trans.position;
		}
		dontAdjustGuardRangeAfterMovingBack = true;
		
		if(filedEffectRequested) {
			StartFieldEffect();
		} else {
			currentAction = RigCurrentAction.Idle;
			anim.speed = otherAnimationsSpeed;
			anim.SetInteger("AnimState", 0);
		}

		AudioManager.current.AU_UranaMoveShort(false, this);
		AudioManager.current.AU_UranaMoveLong(false, this);
		AudioManager.current.AU_UranaMoveForAerius(false, this);

	}
	
	public override bool IsMovingToLocation() {
		return (currentAction == RigCurrentAction.MovingToLocation);
	}

	/// <summary>
	/// Turns body and shadow toward the target through the walking direction logic, which also
	/// updates the direction fields used to pick firing points.
	/// </summary>
	private void LookAtLockedTarget(CreepAI2DBase target) {
		Vector3 direction = (target.GetCenter() - GetCenter()).normalized;
		Flip(direction);
		SelectWalkAnimation(direction);
	}
	
	/// <summary>
	/// Pushes the next target search back by one interval, so a new attack cannot start on the same
	/// frame.
	/// </summary>
	private void GoBackToIdleAfterAttack() {
		nextActionSelectTime = Time.time + actionSelectInterval;
		currentAction = RigCurrentAction.Idle;
		anim.SetInteger("AnimState", (int)currentAction);
		anim.speed = otherAnimationsSpeed;
	}
	
	private IEnumerator WaitForIdle() {
		yield return new WaitForEndOfFrame();
		currentAction = RigCurrentAction.Idle;
	}

	/// <summary>
	/// Animator callback. The attack-completed ID fires whichever weapon currentAction names, and
	/// the attack-to-idle ID starts that weapon's reload and returns the unit to Idle. The effect
	/// IDs apply the hit, regrow the shadow and finally restore speed, flags and shadow. After
	/// death, a call only marks the unit Dead unless cleanup is already done.
	/// </summary>
	public override void AnimationCompleted(int animID) {
		if(isAlive) {
			if(animID == (int) GameManager2D.RigEffectQueueReturnValues.ANIM_Is_AttackCompleted) {						
				if(currentAction == RigCurrentAction.AttackingShortRange) {
					CreateShortRangeWeaponOutput();
				} else if(currentAction == RigCurrentAction.AttackingLongRange) {
					CreateLongRangeWeaponOutput();
				}
			} else if(animID == (int) GameManager2D.RigEffectQueueReturnValues.OTHR_AttackToIdle) {
				if(currentAction == RigCurrentAction.AttackingShortRange) {
					ResetShortRangeAttackTimes(shortRangeAttackTypeID);
				} else if(currentAction == RigCurrentAction.AttackingLongRange) {
					ResetLongRangeAttackTimes(longRangeAttackTypeID);
				}
				GoBackToIdleAfterAttack();
			} else if(animID == (int) GameManager2D.RigEffectQueueReturnValues.ANIM_Is_UranaEffect) {
				shadowAnimScaleState = 0;
				ApplyFieldEffect();
			} else if(animID == (int) GameManager2D.RigEffectQueueReturnValues.ANIM_Is_UranaEffectEnd) {
				SetAfterShadowForSpecialEffect();
				movingSpeedFactorWhenInFieldEffectMode = 1;
				filedEffectRequested = false;
				unitCanBeTeleported = true;
				ShadowScaleDefault();
				GoBackToIdleAfterAttack();
			} else if(animID == (int) GameManager2D.RigEffectQueueReturnValues.OTHR_UranaEffect) {
				shadowAnimScaleState = 2;
			}
		} else if(currentAction != RigCurrentAction.DeadStateProcessed) {
			currentAction = RigCurrentAction.Dead;
		}
	}

	/// <summary>
	/// Always reports that the unit cannot be teleported.
	/// </summary>
	public override bool CanBeTeleported() {
		return false;
	}
	
	/// <summary>
	/// Every new creep is offered to the short attack range, but only ground creeps to the guard
	/// range.
	/// </summary>
	public override void DropInCreepEnterScene(CreepAI2DBase newCreep, GameManager2D.UnitMovementType creepMovement) {
		rigShortAttackRange.DropInCreepEnterScene(newCreep);
		if(creepMovement == GameManager2D.UnitMovementType.Ground) {
			guardRangeObj.DropInCreepEnterScene(newCreep);
		}
	}
	
	/// <summary>
	/// Reload shrinks by a share of the base, so base 2 with 0.25 gives 1.5, and applying it twice
	/// gives 1.0. Animation speed is pushed to the animator only outside walking, because walking
	/// uses walkingAnimationSpeed.
	/// </summary>
	public override void AddEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {
		sheharaZaneEffectApplied = true;
		shortRangeAttackReloadTime1 = shortRangeAttackReloadTime1 - (shortRangeAttackReloadTime1Base * rateOfFireIncreasePct);
		longRangeAttackReloadTime1 = longRangeAttackReloadTime1 - (longRangeAttackReloadTime1Base * rateOfFireIncreasePct);
		otherAnimationsSpeed += 1.0f * animationSpeedIncreasePct;
		if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")) {
			anim.speed = otherAnimationsSpeed;
		}
		othersEffectOnSpeed += movingSpeedIncreasePct;
	}
	
	/// <summary>
	/// Puts reloads and animation speed straight back to their base values, while moving speed is
	/// reduced only by the given share.
	/// </summary>
	public override void RemoveEffect_SheharaZane_IncreaseRateOfFire(float rateOfFireIncreasePct, float animationSpeedIncreasePct, float movingSpeedIncreasePct) {
		sheharaZaneEffectApplied = false;
		
		shortRangeAttackReloadTime1 = shortRangeAttackReloadTime1Base;
		longRangeAttackReloadTime1 = longRangeAttackReloadTime1Base;
		otherAnimationsSpeed = 1.0f;
		if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")) {
			anim.speed = otherAnimationsSpeed;
		}
		othersEffectOnSpeed -= movingSpeedIncreasePct;
	}

	protected override string Get_Rig_Name() {
		return "URANA";
	}

	/// <summary>
	/// Stops the shadow animator and drops references before the base cleanup.
	/// </summary>
	public override void OnDestroy() {

		rigShortAttackRange = null;
		lockedTargetShortRange = null;

		lockedTargetsForLongRange.Clear();
		lockedTargetsForLongRange = null;

		if(shadowAnim != null) {
			shadowAnim.StopPlayback();
		}
		shadowAnim = null;
		shadowAnimTransform = null;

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

		heatSeekerPrefab = null;

		filedEffectApplicator = null;
		groundHitEffectPrefab = null;

		trail = null;

		TPos_N = null;
		TPos_NW = null;
		TPos_S = null;
		TPos_SW = null;
		TPos_W = null;

		base.OnDestroy();
	}	
	
	/// <summary>
	/// Idle is 0, which GoBackToIdleAfterAttack and ReachedIntercptionPoint send to the animator as
	/// AnimState.
	/// </summary>
	public enum RigCurrentAction {
		Idle = 0,
		MovingToLocation = 1,
		AttackingShortRange = 2,
		AttackingLongRange = 3,
		Intercepting = 4,
		CalculatingPathToMove = 5,
		Dead = 6,
		DeadStateProcessed = 7,
		DoingFieldEffect = 8
	}
}
