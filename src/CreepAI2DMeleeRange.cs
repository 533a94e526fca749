using UnityEngine;
using System.Collections.Generic;
using Pathfinding;
using System.Linq;

public class CreepAI2DMeleeRange : CreepAI2DMoving {

	private const float lookForTowerIntervalMin = 0.5f;
	private const float lookForTowerIntervalMax = 1.0f;
	private const int MELEE_ATTACK_ANIM_ID = 3;
	private const int RANGE_ATTACK_ANIM_ID = 2;



	public CreepAttackRange creepMeleeSightRange;
	public CreepAttackRange creepRangeAttackSight;


	private float lookForTowerToAttackTime = 0.0f;
	private List<string> unitsThatAreMeleeAttackingMe;
	private Tower2D lockedTargetMelee = null;
	private Tower2D lockedTargetRange = null;
	private Tower2D tempRangeAttackTower = null;
	private bool rangeAttackLockOn = false;
	private bool meleeAttackLockOn = false;




	private float nextMeleeAttackAvailableTime1 = 0;
	private float nextRangeAttackAvailableTime1 = 0;

	public GameObject pilarAttackManager;
	public GameObject pilarAttackGroundCrack;
	public Transform groundCrackFront;
	public Transform groundCrackBack;
	public GameObject meleeHitReaction;
	public Transform meleePoint_Front;
	public Transform meleePoint_Back;

	private int attackCount = 0;
	private int frequentCount = 4;

	public CreepAI2DMeleeRange() : base() {
	}

	public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId) {
		base.DoInitWithPosition (targetPosition, exitPoint,idForCreep, creepMakerId);
		
		InitPathFinding ();
		SetCreepAttackRadius ();
		
		SeekerStartPath (trans.position, movingFinalDestination);
	}


	protected override void Start ()
	{
		// Start moving towards the target point
		
		
		currentAction = Creep2DCurrentAction.Moving;
		anim.SetInteger ("AnimState", (int)currentAction);
		anim.speed = this.moingAnimationSpeed;
		
		
		
		this.name = "Creep_03_"+creepID;
		
		meleeChallangesReceived = new List<string> ();
		unitsThatAreMeleeAttackingMe = new List<string> ();
		
		base.Start ();
		
		creepMeleeSightRange.ClearAll ();
		creepRangeAttackSight.ClearAll ();

		attackCount = 0;
		// Overrides the field default of 4, so the rage sound cadence comes from the audio manager
		// once Start has run.
		frequentCount = AudioManager.current.frequent_Ragefist;
	}



	protected override void FixedUpdate() {

		if (isAlive) {

			// Update cooldown of an invincible object
			HandleInvincibility ();

			// Update AI
			if (currentAction == Creep2DCurrentAction.Moving ) {
				
				// The path comes back from the seeker asynchronously, so the creep stands still
				// until it arrives.
				if (path == null) {
					//We have no path to move after yet, so quit this update
					return;
				}
				
				if (currentWaypoint >= path.vectorPath.Count) {
					//Quit the update loop
					return;
				}
				
				Vector3 dir = (nextMovePoint - transform.position).normalized;
				

				Flip(dir);
				SelectWalkAnimation(dir);
				
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed*Time.fixedDeltaTime);
				// Check if we are close enough to the next waypoint
				// If we are, proceed to follow the next waypoint
				if (Vector3.Distance (transform.position,nextMovePoint) <= distanceToChangeToNextPathPoint) {
					currentWaypoint++;
					
					
					if (currentWaypoint >= path.vectorPath.Count) {
						return;
					}
					nextMovePoint = path.vectorPath[currentWaypoint];
					
				}
				
				LookForTowerToAttack ();
				
			} else if (currentAction == Creep2DCurrentAction.Intercepting) {
				
				if (path == null) {
					//We have no path to move after yet, so quit this update
					return;
				}
				
				if (currentWaypoint >= path.vectorPath.Count) {
					//Quit the update loop
					return;
				}
				
				Vector3 dir = (nextMovePoint-trans.position).normalized;

								
				Flip(dir);
				
				SelectWalkAnimation(dir);
				
				trans.position = Vector3.MoveTowards(trans.position, nextMovePoint, movingSpeed*Time.fixedDeltaTime);
				// Check if we are close enough to the next waypoint
				// If we are, proceed to follow the next waypoint
				if (Vector3.Distance (trans.position,nextMovePoint) <= distanceToChangeToNextPathPoint) {
					currentWaypoint++;
					
					
					// The last waypoint of an intercept path is the slot given by the ground unit,
					// so reaching it starts the fight.
					if (currentWaypoint >= path.vectorPath.Count) {
						//path reached
						ReachedMeleeFightPoint();
						return;
					}
					nextMovePoint = path.vectorPath[currentWaypoint];
					
				}
				
			} else if (currentAction == Creep2DCurrentAction.Idle) {
				LookForTowerToAttack ();
			}
			
		} else {
			//if it was not dead before and First time things to do at dying
			if(currentAction == Creep2DCurrentAction.Dead) {
				
				// Moved past Dead right away so the cleanup and death sequence run only once. The
				// first dead tick only sets Dead, so cleanup runs on the tick after.
				currentAction = Creep2DCurrentAction.DeadStateProcessed;
				
				//treatment in melee challange
				CleanUpMeleeChallengeReceivedWhenDying();
				
				//first clean up locked tower
				CleanupBeforeDeath();
				
				//death anim
				StartDeathSequence();
				
			} else if(currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed){
				// Catches a creep whose isAlive went false without TakeDamage setting Dead; the
				// cleanup branch then runs on the next fixed update.
				currentAction = Creep2DCurrentAction.Dead;
			}
			
		}
	}

	private void SetCreepAttackRadius() {
		CircleCollider2D cc2D = creepMeleeSightRange.gameObject.GetComponent<CircleCollider2D>();
		cc2D.radius = this.meleeSightRange;

		cc2D = creepRangeAttackSight.gameObject.GetComponent<CircleCollider2D>();
		cc2D.radius = this.rangeAttackDistance;
	}



	/// <summary>
	/// Registers this creep's weight on the tower so the game manager can limit how many creeps
	/// pile on one target. Every call must be matched by ResetLockedTarget.
	/// </summary>
	protected override void SetLockedTarget(Tower2D newTower){
		if (newTower != null) {
			GameManager2D.current.CreepLockedOnToTower(newTower.towerID,this.weight);	
		}
	}

	protected void ResetLockedTarget(Tower2D lockedTw){
		if (lockedTw != null) {
			GameManager2D.current.CreepLockedOffTower(lockedTw.towerID,this.weight);	
		}
	}

	public override void CleanupBeforeDeath() {
		// first clean up locked tower
		if(lockedTargetMelee != null){
			
			meleeAttackLockOn = false;
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
		}
		
		if(lockedTargetRange != null){
			
			rangeAttackLockOn = false;
			ResetLockedTarget(lockedTargetRange);
			lockedTargetRange = null;
		}
		
		base.CleanupBeforeDeath();
	}

	public override void AnimationCompleted(int animID) {
		
		if (isAlive) {
			// Animation event IDs: 300 melee hit frame, 301 melee end, 100 range release frame,
			// 101 range end. They must match the events set on the clips.
			if(animID == 300){
				// melee hit event
				Vector3 handPos = Vector3.zero;
				
				// Negative Y direction means facing front, so front effect points are used; zero
				// or positive uses the back points.
				if(currentMoveDirectionY<0){
					handPos = meleePoint_Front.position;
				}else{
					handPos = meleePoint_Back.position;
				}
				
				ObjectPoolManager.CreatePooled (meleeHitReaction,handPos,Quaternion.identity);
				
			}else if(animID == 301){
				// animation completed melee
				nextMeleeAttackAvailableTime1 = Time.time + meleeAttackReloadTime;
				
				// Both branches go Idle; only the kept branch keeps the lock, so the next
				// LookForTowerToAttack swings again or picks a new target.
				if(DoTowerAliveCheck(lockedTargetMelee) && lockedTargetMelee.TowerNotMovingAndReady() ){
					// keep on doing melee
					LookAtLockedTarget(lockedTargetMelee);
					
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger ("AnimState", (int)currentAction);
					anim.speed = this.otherAnimationSpeed;
					
				}else {
					//something wrong that tower cant be locked target, so back to moving
					
					ResetLockedTarget(lockedTargetMelee);
					
					lockedTargetMelee = null;
					meleeAttackLockOn = false;
					
					
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger ("AnimState", (int)currentAction);
					anim.speed = this.otherAnimationSpeed;
					
				}
				
			}else if(animID == 100){
				// range attack animation at this point of time, do the attack
				if(DoTowerAliveCheck(tempRangeAttackTower) && creepRangeAttackSight.TowerInRange(tempRangeAttackTower.towerID)){
					
					Vector3 pilarPos = Vector3.zero;
					
					if(currentMoveDirectionY<0){
						pilarPos = groundCrackFront.position;
					}else{
						pilarPos = groundCrackBack.position;
					}
					Creep03PilarAttack pilar =  ObjectPoolManager.CreatePooled (pilarAttackManager,tempRangeAttackTower.transform.position,Quaternion.identity).GetComponent<Creep03PilarAttack>();
					
					// Pillar damage goes through Init; melee damage instead is dealt straight away
					// in DoMeleeAttack when the swing begins.
					pilar.Init(tempRangeAttackTower.GetCenter(),rangeDamageAmount,creepID, false);
					
					// ground crack
					ObjectPoolManager.CreatePooled (pilarAttackGroundCrack,pilarPos,Quaternion.identity);
					
					AudioManager.current.AU_Ragefist_range();
					// Rage sound plays on the first attack and every frequentCount-th after it,
					// with melee and range sharing one counter; e.g. with 4 it plays on attacks 0,
					// 4, 8. A frequentCount of zero would throw on the modulo.
					if(attackCount % frequentCount == 0) {
						AudioManager.current.AU_Ragefist();
					}
					attackCount++;
				}
				
				
				// get the animation completed for range attack
			}else if(animID == 101){
				
				// animation completed range
				nextRangeAttackAvailableTime1 = Time.time+ rangeAttackReloadTime;
				
				if(rangeAttackLockOn){
					if(DoTowerAliveCheck(lockedTargetRange) && lockedTargetRange.TowerNotMovingAndReady()){
						
						LookAtLockedTarget(lockedTargetRange);
						
						currentAction = Creep2DCurrentAction.Idle;
						anim.SetInteger ("AnimState", (int)currentAction);
						anim.speed = this.otherAnimationSpeed;
					}else{
						//locked tower not in stock, so set the target off
						
						ResetLockedTarget(lockedTargetRange);
						
						lockedTargetRange = null;
						rangeAttackLockOn = false;
						
						currentAction = Creep2DCurrentAction.Idle;
						anim.SetInteger ("AnimState", (int)currentAction);
						anim.speed = this.otherAnimationSpeed;
					}
				}else{
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger ("AnimState", (int)currentAction);
					anim.speed = this.otherAnimationSpeed;
				}
				
			}
		}
	}

	private void LookAtLockedTarget(Tower2D tw){
	
		
		Vector3 dir = (tw.GetTransform().position - trans.position).normalized;

		
		Flip(dir);
		SelectWalkAnimation(dir);
	}

	// after reload , set what to do
	private void GoBackToWalkFromReload(){
		UpdateLookForTowerToAttackTime();
		if(meleeChallangeAccepted){
			//deciding to attack the tower that challanged for melee
			
		}else if(lockedTargetMelee == null && lockedTargetRange == null){
			currentAction = Creep2DCurrentAction.Moving;
			anim.SetInteger ("AnimState",(int)currentAction);
			anim.speed = this.otherAnimationSpeed;
			
			//ASTAR: path finding
			
			SeekerStartPath (trans.position, movingFinalDestination);
		}
	}
	
	
	#region TAKING_DAMAGE
	
	// Taking damage from weapon
	public override void TakeDamage(string damageCauser,float damageAmount, GameManager2D.UsedWeapon weapon) {
		
		// if not invincible can take damage and the creep is alive
		if (!invincible && isAlive) {
			AudioManager.current.AU_CreepTakeDamage();

			// if can take damage, decrease health amount
			this.CalculateDamage(damageAmount,weapon);

			// if dead, creep will be destroyed in other code
			if( currentHealth <= 0  ) {
				this.deathCauser = damageCauser;
				AudioManager.current.AU_CreepDestroyed();
				this.isAlive = false;
				this.currentAction = Creep2DCurrentAction.Dead;
			}
			
		}
		
	}
	
	
	#endregion
	
	
	
	
	private void UpdateLookForTowerToAttackTime(){
		lookForTowerToAttackTime = Time.time+Random.Range(lookForTowerIntervalMin,lookForTowerIntervalMax);
	}
	
	private bool CheckMeleeAttackTimeAvailability(){
		if(nextMeleeAttackAvailableTime1 < Time.time){
			return true;
		}
		return false;
	}
	
	private bool CheckRangeAttackTimeAvailability(){
		if(nextRangeAttackAvailableTime1 < Time.time){
			return true;
		}
		return false;
	}
	
	private void LookForTowerToAttack(){
		// Target search is throttled to a random 0.5–1.0 s interval so creeps spawned together do
		// not all retarget on the same frame.
		if(lookForTowerToAttackTime < Time.time){

			UpdateLookForTowerToAttackTime();
			
			// The timer still advances while frozen, so a frozen creep checks again only after the
			// next interval.
			if(this.isFrozen){
				return;
			}

			AnimatorStateInfo currentBaseState = anim.GetCurrentAnimatorStateInfo(0);    // set the current state
			
			// Attacks start only from idle or walk states; mid-attack or mid-hit the check is
			// skipped until the next interval.
			if (currentBaseState.IsTag ("tag_Idle") || currentBaseState.IsTag ("tag_Walk")) {
			

				bool inAttackState = false;
				if(CheckMeleeAttackTimeAvailability()){
					
					//get locked towrt for melee attack
					
					if(meleeChallangeAccepted){
						//the tower that recursively meleed, attack me only
						//only you can attack , no other towers coming for me in melee mode
						if(lockedTargetMelee != null){
							inAttackState = true;
							DoMeleeAttack();
							//Check if the target tower is alive
							
						}else{
							//no one attacked me yet
							inAttackState = GetUnitToAttackForAttackStartedList();
						}
						
					}else 
					if(lockedTargetMelee != null){
						//already a target tower is there for melee
						inAttackState = true;
						//start attack by previously locked tower
						DoMeleeAttack();
						
					}else if(lockedTargetRange == null){
						//getting new tower
						Tower2D newTower = creepMeleeSightRange.GetTowerInRange();
						if(newTower != null){
							inAttackState = true;
							ProcessTowerForMeleeAttack(newTower);
						}
					}
				}
				
				//if my target didnt find for melee, and on time for range attack, do range
				if(CheckRangeAttackTimeAvailability() && !inAttackState){
					if(lockedTargetRange == null){
						//no locked target for ranged attack
						
						//find a new target for ranged attack
						
						Tower2D newTower = creepRangeAttackSight.GetTowerInRangeWithSafeDistance(rangeAttackDistance*0.3f);
						
						if(newTower != null){
							inAttackState = true;
							ProcessTowerForRangeAttack(newTower);
						}
						
					}else{
						//there is a locked target for range attack
						ProcessLockedTowerForRangeAttack();
					}
				}


				// Falls back to walking only when nothing is locked and no challenge is open; a
				// re-path is requested each time this happens.
				if( currentAction == Creep2DCurrentAction.Idle && !meleeChallangeAccepted && lockedTargetMelee == null && lockedTargetRange == null){
					//nothing is there? going back to move
					currentAction = Creep2DCurrentAction.Moving;
					anim.SetInteger ("AnimState",(int)currentAction);
					anim.speed = this.moingAnimationSpeed;
					
					//ASTAR: path finding
					
					SeekerStartPath (trans.position, movingFinalDestination);
				}
				
				
			}
		}
	}// end of look for tower to attack
	
	
	private void ProcessTowerForMeleeAttack(Tower2D tw){
		
		// Only a ready, still ground unit under the global attack-weight limit can be challenged;
		// towers are left to range attacks.
		if(lockedTargetMelee == null && tw.IsAlive() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw) && tw.TowerNotMovingAndReady() && tw.towerType == Tower2D.TowerType.GroundUnit ){
			
			// get position
			Tower2DGroundUnit groundUnit = tw.GetComponent<Tower2DGroundUnit>();
			
			Vector3 availableSlotPos = Vector3.zero;
			// The ground unit may refuse when its slots are taken; on refusal nothing is locked
			// and the creep keeps walking.
			if(groundUnit.MeleeChallengeReceived(this.creepID,this, ref availableSlotPos)){
				InterceptTowerForMeleeAttack(groundUnit, availableSlotPos);
			}else{
				//cancel, you are the late one
			}
			
			
			
		}
	}
	
	private void ProcessLockedTowerForRangeAttack(){
		if(lockedTargetRange != null && lockedTargetRange.IsAlive()){
			
			if(lockedTargetRange.towerType == Tower2D.TowerType.Fixed){
				// tower , level in one behavious
				if(creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackAndLeave){
					// attack continue the behaviour
					int attackTryChance = Random.Range(0,100);
					// In AttackAndLeave mode each follow-up shot rolls again; a failed roll
					// releases the tower and walks on.
					if(attackTryChance < attackStopAndMoveonProbability){
						RangeAttackTower(lockedTargetRange);
					}else{
						//stopped probability , continue the non attacking state
						ResetLockedTarget(lockedTargetRange);
						rangeAttackLockOn = false;
						lockedTargetRange = null;
						GoBackToWalkFromReload();
					}
				}else{
					RangeAttackTower(lockedTargetRange);
				}
				
			}else{
				//ground unit, emit only in range
				
				if(Vector3.Distance(trans.position, lockedTargetRange.GetTransform().position) >= (rangeAttackDistance*0.3f) ){
					RangeAttackTower(lockedTargetRange);
				}else{
					//stupidly close already  , no need to attack
					//locked tower not in stock, so set the target off
					
					ResetLockedTarget(lockedTargetRange);
					rangeAttackLockOn = false;
					lockedTargetRange = null;
					
					GoBackToWalkFromReload();
					
				}
			}
			
		}else{
			//locked tower not in stock, so set the target off
			
			ResetLockedTarget(lockedTargetRange);
			
			rangeAttackLockOn = false;
			lockedTargetRange = null;
			GoBackToWalkFromReload();
		}
	}
	
	
	private void ProcessTowerForRangeAttack(Tower2D tw){
		if(tw.IsAlive()){
			
			if(GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw)){

				if(tw.towerType == Tower2D.TowerType.Fixed){
					// level in two behaviours , tower or ground unit
					
					//a castle is coming into view
					if(creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackAndLeave){
						//cause tower dont have attack loop behavior have , so get the shot probability here
						int attackTryChance = Random.Range(0,100);
						if(attackTryChance < decideToAttackProbability){
							// With a melee lock the range lock is left alone, so a creep holds at
							// most one weight claim per target slot, and the shot still fires.
							if(!meleeAttackLockOn){
								SetLockedTarget(tw);
								lockedTargetRange = tw;
								rangeAttackLockOn = true;
								RangeAttackTower(tw);
							}else{
								//already attacking melee way, dont update range lcok
								RangeAttackTower(tw);
							}
						}
					}else{
						
						if(!meleeAttackLockOn){
							SetLockedTarget(tw);
							lockedTargetRange = tw;
							rangeAttackLockOn = true;
							RangeAttackTower(tw);
						}else{
							//already attacking melee way, dont update range lock
							RangeAttackTower(tw);
						}
						
					}
				}else if(tw.towerType == Tower2D.TowerType.GroundUnit){
					
					if(Vector3.Distance(trans.position, tw.GetTransform().position) >= (rangeAttackDistance*0.3f) ){
						if(!meleeAttackLockOn){
							SetLockedTarget(tw);
							lockedTargetRange = tw;
							rangeAttackLockOn = true;
							RangeAttackTower(tw);
						}else{
							//already attacking melee way, dont update range lock
							RangeAttackTower(tw);
						}
					}else{
						//stupidly close already  , no need to attack
					}
					
					
				}
				
				
				
			}
		}
	}
	
	
	private void RangeAttackTower(Tower2D tw){
		if(DoTowerAliveCheck(tw) && CheckDistanceToLockedTowerWithInAttackRange(tw)){
			// start attack now
			
			DoRangeAttack(tw);
		}else{
			// Only an existing range lock is released; a melee-locked creep firing at an unlocked
			// tower has nothing to undo.
			if(rangeAttackLockOn){
				ResetLockedTarget(lockedTargetRange);
				rangeAttackLockOn = false;
				lockedTargetRange = null;
			}
			
		}
	}
	
	
	
	private void DoRangeAttack(Tower2D tw){
		LookAtLockedTarget(tw);
		
		currentAction = Creep2DCurrentAction.Attacking;
		// Range uses state 2 and melee 3 rather than the action enum, so the animator ids and the
		// enum values are separate.
		anim.SetInteger ("AnimState",RANGE_ATTACK_ANIM_ID);
		anim.speed = this.otherAnimationSpeed;
		
		// Stored so the frame-100 event knows whom to hit; the lock itself may change before then.
		tempRangeAttackTower = tw;
	}
	
	
	
	private void CreateRangeWeaponOutput(Tower2D tw){
	}
	
	protected bool CheckDistanceToLockedTowerWithInAttackRange(Tower2D tw){
		
		if(Vector3.Distance(trans.position, tw.GetTransform().position) < rangeAttackDistance){
			return true;
		}
		
		return false;
	}
	
	
	
	
	
	//MELEE ATTACK ORIENTATED METHODS
	
	private void InterceptTowerForMeleeAttack(Tower2DGroundUnit groundUnit, Vector3 availableSlotPos){
		
		currentAction = Creep2DCurrentAction.Intercepting;
		
		SetLockedTarget(groundUnit as Tower2D);
		lockedTargetMelee = groundUnit;
		meleeAttackLockOn = true;
		
		// State 1 is the walk state used while closing in on the slot.
		anim.SetInteger ("AnimState",1);
		anim.speed = this.moingAnimationSpeed;
		
		//ASTAR
		path = null;
		SeekerStartPath (trans.position, availableSlotPos);
	}

	private void ReachedMeleeFightPoint(){
		
		if(lockedTargetMelee != null){
		
			//checked there is a game object that can be locked
			
			lockedTargetMelee.GetComponent<Tower2DGroundUnit>().MeleeAttackByCreepStarted(creepID);
			
			//set to "idle" intil melee attack animation appears
			currentAction = Creep2DCurrentAction.Idle;
			anim.SetInteger ("AnimState",(int)currentAction);
			anim.speed = this.otherAnimationSpeed;
		}else{
			// locked tower doesn't have in its position or doesnt have, come back to track towers
			
			GoBackToWalkFromReload();
		}
	}
	

	
	private void DoMeleeAttack(){
		
		
		//sanity check that locked target is alive
		
		if(DoTowerAliveCheck(lockedTargetMelee)){
			
			LookAtLockedTarget(lockedTargetMelee);
			
			// attack tower , weapon "melee"
			
			lockedTargetMelee.TakeDamage(creepID, meleeDamageAmount,GameManager2D.UsedWeapon.Melee);
			
			//anim
			currentAction = Creep2DCurrentAction.Attacking;
			anim.SetInteger ("AnimState",MELEE_ATTACK_ANIM_ID);
			anim.speed = this.otherAnimationSpeed;
			//can be attacked many times, no safe distance check needed for melee

			AudioManager.current.AU_Ragefist_mle();
			if(attackCount % frequentCount == 0) {
				AudioManager.current.AU_Ragefist();
			}
			attackCount++;
			
		}else{
			
			//if locked tower is dead, come back to default move
			
			ResetLockedTarget(lockedTargetMelee);
			
			lockedTargetMelee = null;
			meleeAttackLockOn = false;
			
		}
	}
	
	
	
	public override bool MeleeChallengeReceived(string towerID, RigBase2D rig){
		//only if still not intercepting
		if(currentAction != Creep2DCurrentAction.Intercepting){
			
			//if its moving , it should turn back to by idle and do melee
			
			meleeChallangesReceived.Add(towerID);
			
			meleeChallangeAccepted = true;
			
			// Only a walking creep is stopped and turned; an attacking or idle creep keeps its
			// current animation.
			if(currentAction == Creep2DCurrentAction.Moving){
				currentAction = Creep2DCurrentAction.Idle;
				
				//rotate character to the challenger location
				Vector3 dir = (rig.GetTransform().position - trans.position).normalized;
				
				Flip(dir);
				//mark default idle that will be idle 
				anim.SetInteger ("AnimState",(int)currentAction);
				anim.speed = this.otherAnimationSpeed;
			}
			
			return true;
			
		}else{
			return false;
		}
		
	}
	
	
	
	// clean defensemelee sign in other defensive units
	
	protected override void CleanUpMeleeChallengeReceivedWhenDying(){
		
		
		//check locked tower for melee , whether it is the target tower or not, clean up the locking
		if(lockedTargetMelee != null && !meleeChallangesReceived.Contains(lockedTargetMelee.towerID)){
			//if so, send the signal to cancel the target on the locked target tower
			lockedTargetMelee.GetComponent<Tower2DGroundUnit>().MeleeChallengerWithdrawChallenge(creepID);
			
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
		}
		
		
		// check any challenges received , if so , notify all the challengers the signal of cancelling
		if(meleeChallangesReceived.Count > 0){
			meleeChallangeAccepted = false;
			for(int i =0;i<meleeChallangesReceived.Count;i++){
				// Towers are looked up by ID because a challenger may already be gone; dead or
				// missing ones get no notice.
				Tower2D tw = GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
				if(tw != null && tw.IsAlive()){
					tw.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
				}
				
			}
		}
	}
	
	
	public override void MeleeChallengerWithdrawChallenge(string towerID){
		if(meleeChallangesReceived.Contains(towerID)){
			meleeChallangesReceived.Remove(towerID);
			if(meleeChallangesReceived.Count == 0){
				meleeChallangeAccepted = false;
			}
		}
		
		if(unitsThatAreMeleeAttackingMe.Contains(towerID)){
			unitsThatAreMeleeAttackingMe.Remove(towerID);
		}
		
		
		
		if(lockedTargetMelee != null && lockedTargetMelee.towerID.Equals(towerID) ){
			// cancel prevvious lock if there is a target being locked
			ResetLockedTarget(lockedTargetMelee);
			lockedTargetMelee = null;
		}
	}
	
	
	public override void MeleeAttackByGroundUnitStarted(string towerID){
		
		if(!unitsThatAreMeleeAttackingMe.Contains(towerID)){
			unitsThatAreMeleeAttackingMe.Add(towerID);
		}
	}
	
	//true, something in the waiting queue
	private bool GetUnitToAttackForAttackStartedList(){
		if(unitsThatAreMeleeAttackingMe.Count > 0){
			
			// Picks a random attacker from the list; the ID lookup may return null, which
			// SetLockedTarget skips but the method still reports true.
			Tower2D tw = GameManager2D.current.GetTowerByID(unitsThatAreMeleeAttackingMe[Random.Range(0, unitsThatAreMeleeAttackingMe.Count)]);
			SetLockedTarget(tw);
			lockedTargetMelee = tw;
			
			return true;
		}else{
			return false;
		}
	}
	
	#region BASE_BATTLE

	public override void BaseBattleDoubleDamage() {
		
		// Doubling is repeated on each call, so two calls make four times the damage.
		meleeDamageAmount = meleeDamageAmount*2;
		rangeDamageAmount = rangeDamageAmount*2;
		
		base.BaseBattleDoubleDamage ();
	}
	#endregion

	public override void OnDestroy ()
	{
		this.creepMeleeSightRange = null;
		this.creepRangeAttackSight = null;
		
		if (this.unitsThatAreMeleeAttackingMe != null) {
			this.unitsThatAreMeleeAttackingMe.Clear ();
			this.unitsThatAreMeleeAttackingMe = null;
		}
		this.lockedTargetMelee = null;
		this.lockedTargetRange = null;
		this.tempRangeAttackTower = null;
		pilarAttackManager = null;
		pilarAttackGroundCrack = null;
		groundCrackFront = null;
		groundCrackBack = null;
		meleeHitReaction = null;
		meleePoint_Front = null;
		meleePoint_Back = null;
		base.OnDestroy ();
	}
}
