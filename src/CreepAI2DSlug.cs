/*
 * Drives a slug enemy that walks a path toward its final destination, drops lava pits behind it
 * while walking, and fights ground units in melee. Each physics tick, FixedUpdate advances a state
 * machine (Moving, Intercepting, Idle and the death states), while animation events reaching
 * AnimationCompleted apply melee hits and decide what follows an attack. A throttled search picks
 * an attack type from two reload timers and gets a target in one of two ways: it approaches a
 * tower in sight range itself, or it accepts challenges from ground units. The challenge and
 * attacker ID lists kept here are unwound when a challenger withdraws or the slug dies. Damage,
 * burn and reload values are parsed from a '|'-separated parameter string on every pooled spawn.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class CreepAI2DSlug : CreepAI2DMoving
{
		/// <summary>
		/// Bounds of the random delay between two target searches, so a search runs at most once
		/// every 0.5 to 1 seconds.
		/// </summary>
		private const float lookForTowerIntervalMin = 0.5f;
		private const float lookForTowerIntervalMax = 1.0f;
		private const string animStateStr = "AnimState";
		private const string attackTypeStr = "AttackType";
		private const string idleAnimationTagStr = "tag_Idle";
		private const string walkAnimationTagStr = "tag_Walk";
		// Animation event IDs: the two hits of melee attack 1, the end of melee attack 1, and the hit
		// that ends melee attack 2.
		private const int meleeAttack_1_1_AnimID = 1011;
		private const int meleeAttack_1_2_AnimID = 1012;
		private const int meleeAttack_1_AnimID = 201;
		private const int meleeAttack_2_AnimID = 202;
		public CreepAttackRange creepMeleeSightRange;
		/// <summary>
		/// Time.time after which LookForTowerToAttack may run its next search;
		/// UpdateLookForTowerToAttackTime pushes it forward.
		/// </summary>
		private float lookForTowerToAttackTime;
		/// <summary>
		/// IDs of ground units that reported they started attacking this slug, each stored once; a
		/// random one becomes the target when a challenge is accepted but nothing is locked.
		/// </summary>
		private List<string> unitsThatAreMeleeAttackingMe;

		public GameObject splashBurnApplicator;
		private float lavaBurnDamageAmount;
		private float lavaBurnInterval;
		private float lavaBurnDuration;
		/// <summary>
		/// Time.time after which the next lava pit may be dropped; it is reset to now plus
		/// lavaBurnInterval after each drop.
		/// </summary>
		private float nextLavaPitTime;
	
		private float meleeDamageAmount1;
		private float meleeAttackReloadTime1;
		private float meleeDamageAmount2;
		private float meleeAttackReloadTime2;
		private float nextMeleeAttackAvailableTime1;
		private float nextMeleeAttackAvailableTime2;
		/// <summary>
		/// Which melee attack the animator plays next (1 or 2), chosen in
		/// CheckMeleeAttackTimeAvailability and passed to the AttackType parameter.
		/// </summary>
		private int meleeAttackTypeID = 1;
		public GameObject meleeHitReaction;
		public Transform melee_2_Front;
		public Transform melee_2_Back;
		public Transform melee_1_1_Front;
		public Transform melee_1_1_Back;
		public Transform melee_1_2_Front;
		public Transform melee_1_2_Back;

		/// <summary>
		/// Number of landed hits, used with frequentCount to play the creature sound on every
		/// frequentCount-th hit; for example, with 4 it plays on hits 0, 4, 8 and so on.
		/// </summary>
		protected int attackCount;
		protected int frequentCount = 4;

		public Transform lavaDrop_Front;
		public Transform lavaDrop_Back;

		//called by object pool
		public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId){
				// The order matters: the base init runs first, the parameters must be parsed
				// before anything uses damage or reload values, and the sight collider radius is
				// set before the first path request.
				base.DoInitWithPosition(targetPosition,exitPoint,idForCreep,creepMakerId);
				ProcessOtherParameters();
				InitPathFinding();
				SetCreepAttackRadius();
				SeekerStartPath(trans.position,movingFinalDestination);
		}

		private void ProcessOtherParameters(){
				char[] charArr1 = new char[]{'|'};
				char[] charArr2 = new char[]{','};
				// otherParameters is expected as three '|' groups:
				// "burnDamage,burnInterval,burnDuration|melee1Damage,melee1Reload|melee2Damage,melee2Reload",
				// for example "5,2,3|20,1.5|40,4". Missing groups throw IndexOutOfRangeException
				// and bad numbers throw FormatException. float.Parse uses the invariant culture.
				string[] mainParam = otherParameters.Split(charArr1);

				string[] mainParam_0 = mainParam[0].Split(charArr2);
				lavaBurnDamageAmount = float.Parse(mainParam_0[0], CultureInfo.InvariantCulture);
				lavaBurnInterval = float.Parse(mainParam_0[1], CultureInfo.InvariantCulture);
				lavaBurnDuration = float.Parse(mainParam_0[2], CultureInfo.InvariantCulture);

				mainParam_0 = mainParam[1].Split(charArr2);		
				meleeDamageAmount1 = float.Parse(mainParam_0[0], CultureInfo.InvariantCulture);
				meleeAttackReloadTime1 = float.Parse(mainParam_0[1], CultureInfo.InvariantCulture);
		
				mainParam_0 = mainParam[2].Split(charArr2);
				meleeDamageAmount2 = float.Parse(mainParam_0[0], CultureInfo.InvariantCulture);
				meleeAttackReloadTime2 = float.Parse(mainParam_0[1], CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Resets per-spawn state for a pooled instance: both ID lists are recreated empty, the
		/// sight range is cleared, and the first lava pit waits one full lavaBurnInterval.
		/// </summary>
		protected override void Start(){
				currentAction = Creep2DCurrentAction.Moving;
				anim.SetInteger(animStateStr,(int)currentAction);
				anim.speed = moingAnimationSpeed;
				gameObject.name = "Creep_23_"+creepID;
				meleeChallangesReceived = new List<string>();
				unitsThatAreMeleeAttackingMe = new List<string> ();

				base.Start();

				creepMeleeSightRange.ClearAll();
			
				nextLavaPitTime = Time.time + lavaBurnInterval;
				attackCount = 0;
				// frequentCount is the modulo divisor for the hit sound, so it must be non-zero or
				// the modulo in AnimationCompleted throws DivideByZeroException.
				frequentCount = AudioManager.current.frequent_CR_23;
		}


		/// <summary>
		/// Moving and Intercepting both follow the current path, but only Moving searches for
		/// targets on the way, and only Intercepting acts on reaching the path end. Once the slug
		/// is no longer alive, any state first becomes Dead, and the next tick processes Dead
		/// exactly once by moving on to DeadStateProcessed.
		/// </summary>
		protected override void FixedUpdate(){
				if(isAlive){
						HandleInvincibility();

						if(currentAction == Creep2DCurrentAction.Moving){
								// A null path means a path request is still pending, so the slug
								// stands still until the seeker supplies one.
								if(path == null){
										return;
								}
								if(currentWaypoint >= path.vectorPath.Count){ 
										return;
								}
			 
								Vector3 dir = (nextMovePoint-transform.position).normalized;
								Flip(dir);
								SelectWalkAnimation(dir);
							
								trans.position = Vector3.MoveTowards(trans.position,nextMovePoint,movingSpeed * Time.fixedDeltaTime);

								if(Vector3.Distance (transform.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
										currentWaypoint++;
										// On stepping past the last waypoint the tick ends before
										// LookForTowerToAttack, and later ticks return at the
										// earlier check, so a slug that has finished its path no
										// longer searches.
										if (currentWaypoint >= path.vectorPath.Count) { 
												return;
										}
										nextMovePoint = path.vectorPath[currentWaypoint];
								}

								LookForTowerToAttack();
						}else if(currentAction == Creep2DCurrentAction.Intercepting){
								if(path == null){
										return;
								}
								if(currentWaypoint >= path.vectorPath.Count){ 
										return;
								}

								Vector3 dir = (nextMovePoint-trans.position).normalized; 
								Flip(dir);
								SelectWalkAnimation(dir);

								trans.position = Vector3.MoveTowards(trans.position,nextMovePoint,movingSpeed * Time.fixedDeltaTime);

								if(Vector3.Distance (trans.position, nextMovePoint) <= distanceToChangeToNextPathPoint) {
										currentWaypoint++;
										if (currentWaypoint >= path.vectorPath.Count) { 
												// The end of an intercept path is the slot position
												// the ground unit handed out, so arriving there
												// starts the fight.
												ReachedMeleeFightPoint();
												return;
										}
										nextMovePoint = path.vectorPath[currentWaypoint];
								}
						}else if(currentAction == Creep2DCurrentAction.Idle){
								LookForTowerToAttack();
						}
				}else if(currentAction == Creep2DCurrentAction.Dead){
						currentAction = Creep2DCurrentAction.DeadStateProcessed;
						CleanUpMeleeChallengeReceivedWhenDying();
						CleanupBeforeDeath();
						StartDeathSequence();
				}else if(currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed){
						currentAction = Creep2DCurrentAction.Dead;	
				}
		}

		/// <summary>
		/// Drops a pooled lava pit at the front or back point, depending on whether the slug is
		/// moving down (negative Y) or up. It is only called from the throttled search, so pits are
		/// at least lavaBurnInterval apart; for example, an interval of 2 spaces them 2 to 3
		/// seconds apart.
		/// </summary>
		private void CheckToPutLavaPit(){
				if(nextLavaPitTime < Time.time){
						Vector3 lavaDropPoint = Vector3.zero;
						if(currentMoveDirectionY < 0){
								lavaDropPoint = lavaDrop_Front.position;
						}else{
								lavaDropPoint = lavaDrop_Back.position;
						}
						GameObject lavaPit = ObjectPoolManager.CreatePooled(splashBurnApplicator,lavaDropPoint,Quaternion.identity);
						SlugLavaPit slugLavaPitInstance = lavaPit.GetComponent<SlugLavaPit>();
						slugLavaPitInstance.Init(lavaBurnDamageAmount,lavaBurnDuration,creepID);
						AudioManager.current.AU_CR_23_lavaPit();
						nextLavaPitTime = Time.time + lavaBurnInterval;
				}
		}

		/// <summary>
		/// Matches the melee sight trigger to meleeSightRange so GetTowerInRange sees towers only
		/// within that radius.
		/// </summary>
		private void SetCreepAttackRadius(){
				CircleCollider2D circCol = creepMeleeSightRange.gameObject.GetComponent<CircleCollider2D>();
				circCol.radius = meleeSightRange;
		}

		//called by animation event
		public override void AnimationCompleted(int animID){
				// Events 1011 and 1012 are the two hits of attack 1, and 201 marks its end. Event
				// 202 is both the hit and the end of attack 2, so that branch also restarts the
				// timers and chooses the next state.
				if(isAlive){
						if(animID == meleeAttack_1_1_AnimID){
								Vector3 creteTakenHitPoint = Vector3.zero;
								if(currentMoveDirectionY < 0){
										creteTakenHitPoint = melee_1_1_Front.position;
								}else{
										creteTakenHitPoint = melee_1_1_Back.position;
								}

								if(DoTowerAliveCheck())
								{
										// meleeDamageAmount was copied from the amount for the
										// chosen attack type when the attack was selected.
										lockedTarget.TakeDamage (creepID, meleeDamageAmount,GameManager2D.UsedWeapon.Melee);
										ObjectPoolManager.CreatePooled(meleeHitReaction,creteTakenHitPoint,Quaternion.identity);
										AudioManager.current.AU_CR_23_melee_01();
										if (attackCount % frequentCount == 0) {
												AudioManager.current.AU_CR_23();
										}
										attackCount++;
								}
						}else if(animID == meleeAttack_1_2_AnimID){
								Vector3 creteTakenHitPoint = Vector3.zero;
								if(currentMoveDirectionY < 0){
										creteTakenHitPoint = melee_1_2_Front.position;
								}else{
										creteTakenHitPoint = melee_1_2_Back.position;
								}

								if(DoTowerAliveCheck())
								{
										lockedTarget.TakeDamage (creepID, meleeDamageAmount,GameManager2D.UsedWeapon.Melee);
										ObjectPoolManager.CreatePooled(meleeHitReaction,creteTakenHitPoint,Quaternion.identity);
										AudioManager.current.AU_CR_23_melee_01();
										if (attackCount % frequentCount == 0) {
												AudioManager.current.AU_CR_23();
										}
										attackCount++;
								}
						}else if(animID == meleeAttack_2_AnimID){
								// Finishing attack 2 restarts both reload timers, so attack 1 is
								// also blocked for its own reload time.
								ResetMeleeAttackTimes(2);
								Vector3 creteTakenHitPoint = Vector3.zero;
								if(currentMoveDirectionY < 0){
										creteTakenHitPoint = melee_2_Front.position;
								}else{
										creteTakenHitPoint = melee_2_Back.position;
								}

								// This hit effect spawns even when the target is already gone;
								// when the target is alive, a second one spawns below.
								ObjectPoolManager.CreatePooled(meleeHitReaction,creteTakenHitPoint,Quaternion.identity);


								if(DoTowerAliveCheck()){
										lockedTarget.TakeDamage (creepID, meleeDamageAmount,GameManager2D.UsedWeapon.Melee);
										ObjectPoolManager.CreatePooled(meleeHitReaction,creteTakenHitPoint,Quaternion.identity);
										AudioManager.current.AU_CR_23_melee_02();
										if (attackCount % frequentCount == 0) {
												AudioManager.current.AU_CR_23();
										}
										attackCount++;
								}
					
								// When the target is still alive and ready, the slug stays Idle
								// facing it, and the next search attacks again once a timer
								// allows. Otherwise it drops the target and resumes walking,
								// unless a challenge is still accepted.
								if(DoTowerAliveCheck() && lockedTarget.TowerNotMovingAndReady()){
										LookAtLockedTarget();
										currentAction = Creep2DCurrentAction.Idle;
										anim.SetInteger(animStateStr,(int)currentAction);
										anim.speed = otherAnimationSpeed;
								}else{
										currentAction = Creep2DCurrentAction.Idle;
										anim.SetInteger(animStateStr,(int)currentAction);
										anim.speed = otherAnimationSpeed;
										GoBackToWalkFromReload();
								}
						}else if(animID == meleeAttack_1_AnimID){
								ResetMeleeAttackTimes(1);

								if(DoTowerAliveCheck() && lockedTarget.TowerNotMovingAndReady()){
										LookAtLockedTarget();
										currentAction = Creep2DCurrentAction.Idle;
										anim.SetInteger(animStateStr,(int)currentAction);
										anim.speed = otherAnimationSpeed;
								}else{
										currentAction = Creep2DCurrentAction.Idle;
										anim.SetInteger(animStateStr,(int)currentAction);
										anim.speed = otherAnimationSpeed;
										GoBackToWalkFromReload();
								}
						}
				}
		}

		private void LookAtLockedTarget(){
				Vector3 dir = (lockedTarget.GetTransform().position-trans.position).normalized;
				Flip(dir);
				SelectWalkAnimation(dir);
		}

		/// <summary>
		/// Resumes walking only from Idle, with no accepted challenge and no target, and requests a
		/// fresh path from the current position to the final destination.
		/// </summary>
		private void PerformCheckToGoBackToWalk(){
				if(currentAction == Creep2DCurrentAction.Idle && !meleeChallangeAccepted && lockedTarget == null){
						UpdateLookForTowerToAttackTime();
						currentAction = Creep2DCurrentAction.Moving;
						anim.SetInteger(animStateStr,(int)currentAction);
						anim.speed = moingAnimationSpeed;
						SeekerStartPath(trans.position,movingFinalDestination);
				}
		}

		/// <summary>
		/// Always drops the target and reschedules the search. With an accepted challenge the slug
		/// keeps its current state, so the next search can pick a unit from the attackers list
		/// instead of walking away.
		/// </summary>
		private void GoBackToWalkFromReload(){
				UpdateLookForTowerToAttackTime();
				ResetLockedTarget();
				if(meleeChallangeAccepted){
				}else{	
						currentAction = Creep2DCurrentAction.Moving;
						anim.SetInteger(animStateStr,(int)currentAction);
						anim.speed = moingAnimationSpeed;
						SeekerStartPath(trans.position,movingFinalDestination);
				}
		}

		/// <summary>
		/// Hits are ignored while invincible or already dead. Lethal damage records the causer and
		/// sets Dead, and FixedUpdate then runs the death sequence.
		/// </summary>
		public override void TakeDamage(string damageCauser, float damageAmount,GameManager2D.UsedWeapon weapon){
				if(!invincible && isAlive){
						AudioManager.current.AU_SubBossTakeDamage();
						CalculateDamage(damageAmount,weapon);

						if(currentHealth <= 0){
								deathCauser = damageCauser;
								AudioManager.current.AU_SubBossDestroyed();
								isAlive = false;
								currentAction = Creep2DCurrentAction.Dead;
						}
				}
		}

		private void UpdateLookForTowerToAttackTime(){
				lookForTowerToAttackTime = Time.time + (Random.Range(lookForTowerIntervalMin,lookForTowerIntervalMax));
		}

		/// <summary>
		/// For example, with reloads of 1.5 and 4 and attack 2 ending at time 10, attack 1 becomes
		/// available after 11.5 and attack 2 after 14.
		/// </summary>
		private void ResetMeleeAttackTimes(int finishedAttack){
				switch (finishedAttack) {
				case 2:
						nextMeleeAttackAvailableTime2 = Time.time+meleeAttackReloadTime2;
						nextMeleeAttackAvailableTime1 = Time.time+meleeAttackReloadTime1;
						break;
				case 1:
						nextMeleeAttackAvailableTime1 = Time.time+meleeAttackReloadTime1;
						break;
				}
		}

		/// <summary>
		/// When both attacks are ready, each is picked on a roll of 0 to 99, with under 50 giving
		/// attack 2, so each has a 50% chance. When only one is ready, attack 2 is checked first.
		/// The choice sets meleeAttackTypeID and meleeDamageAmount as side effects, even if no
		/// attack follows.
		/// </summary>
		private bool CheckMeleeAttackTimeAvailability(){
				if(nextMeleeAttackAvailableTime1 < Time.time && nextMeleeAttackAvailableTime2 < Time.time ){
						if(Random.Range(0,100) < 50 ){
								meleeAttackTypeID = 2;
								meleeDamageAmount = meleeDamageAmount2;
								return true;
						}else{
								meleeAttackTypeID = 1;
								meleeDamageAmount = meleeDamageAmount1;
								return true;
						}
				}else{
						if(nextMeleeAttackAvailableTime2 < Time.time){
								meleeAttackTypeID = 2;
								meleeDamageAmount = meleeDamageAmount2;
								return true;
						}else if(nextMeleeAttackAvailableTime1 < Time.time){
								meleeAttackTypeID = 1;
								meleeDamageAmount = meleeDamageAmount1;
								return true;
						}else{
								return false;	// both not available
						}
				}
		}

		private void LookForTowerToAttack(){
				// The next search is scheduled before the frozen check, so a frozen slug skips
				// searches without running them every tick.
				if(lookForTowerToAttackTime < Time.time){
						UpdateLookForTowerToAttackTime();
						if(isFrozen){
								return;
						}

						var currentStateInfo = anim.GetCurrentAnimatorStateInfo(0);

						// Searches only while the animator is in a state tagged idle or walk, so a
						// playing attack animation is never interrupted.
						if(currentStateInfo.IsTag(idleAnimationTagStr) || currentStateInfo.IsTag(walkAnimationTagStr)){
								if(currentAction == Creep2DCurrentAction.Idle || currentAction == Creep2DCurrentAction.Moving){
										// With no attack type off reload, no target is sought or
										// approached at all; only the lava check below still runs.
										if(CheckMeleeAttackTimeAvailability()){
												if(meleeChallangeAccepted){
														if(lockedTarget != null){
																DoMeleeAttack();
														}else{
																GetUnitToAttackForAttackStartedList();
														}
												}else{
														if(lockedTarget != null){
																DoMeleeAttack();
														}else{
																Tower2D tw = creepMeleeSightRange.GetTowerInRange();
																if(tw != null){
																		ProcessTowerForMeleeAttack(tw);
																}else{
																		PerformCheckToGoBackToWalk();
																}
														}
												}
										}

										// Lava is dropped only while actually walking with no
										// target, so the slug never drops lava mid-fight or while
										// intercepting.
										if(currentStateInfo.IsTag(walkAnimationTagStr) && currentAction == Creep2DCurrentAction.Moving && lockedTarget == null){
												CheckToPutLavaPit();
										}
								}
						}
				}
		}
		//melee attack
		private void ProcessTowerForMeleeAttack(Tower2D tw){
				// The tower must be alive, within the game's attack-weight limit, ready, and a
				// ground unit. The unit then fills availableSlotPos by ref and returns false if it
				// refuses the challenge.
				if(lockedTarget == null && tw.IsAlive() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw) && tw.TowerNotMovingAndReady() && tw.towerType == Tower2D.TowerType.GroundUnit){
						Tower2DGroundUnit groundUnit = tw.GetComponent<Tower2DGroundUnit>();
						Vector3 availableSlotPos = Vector3.zero;
						if(groundUnit.MeleeChallengeReceived(creepID,this,ref availableSlotPos)){
								InterceptTowerForMeleeAttack(groundUnit,availableSlotPos);
						}else{
						}
				}	
		}

		/// <summary>
		/// Sets path to null so FixedUpdate stops moving until the new path to the slot arrives.
		/// Unless the slug is slowed or frozen, it runs at four times base speed while approaching.
		/// </summary>
		private void InterceptTowerForMeleeAttack(Tower2DGroundUnit groundUnit,Vector3 availableSlotPos){
				currentAction = Creep2DCurrentAction.Intercepting;
				SetLockedTarget(groundUnit);
				lockedTarget = groundUnit;
				anim.SetInteger(animStateStr,1);	// move towards that target
				anim.speed = moingAnimationSpeed;
				path = null;
				if(!isSpeedReduced && !isFrozen){
						movingSpeed = movingSpeedBase * 4;
						if(anim.GetCurrentAnimatorStateInfo(0).IsTag(walkAnimationTagStr)){
								anim.speed = moingAnimationSpeed;
						}else{
								anim.speed = otherAnimationSpeed;
						}
				}
				SeekerStartPath(trans.position,availableSlotPos);
		}

		/// <summary>
		/// Restores base speed unless a slow or freeze is in effect. If the target survived the
		/// approach, it is told the attack started and the slug idles, so the next search attacks
		/// it; otherwise the slug returns to walking.
		/// </summary>
		private void ReachedMeleeFightPoint(){
				if(!isSpeedReduced && !isFrozen){
						movingSpeed = movingSpeedBase;
						SetWalkingAnimationSpeed();

						if(anim.GetCurrentAnimatorStateInfo(0).IsTag(walkAnimationTagStr)){
								anim.speed = moingAnimationSpeed;
						}else{
								anim.speed = otherAnimationSpeed;
						}
				}

				if(DoTowerAliveCheck()){
						lockedTarget.GetComponent<Tower2DGroundUnit>().MeleeAttackByCreepStarted(creepID);
						currentAction = Creep2DCurrentAction.Idle;
						anim.SetInteger(animStateStr,0);
						anim.speed = otherAnimationSpeed;
				}else{
						GoBackToWalkFromReload();
				}
		}

		/// <summary>
		/// Attacking with a live target switches the animator to the attack selected in
		/// CheckMeleeAttackTimeAvailability; the resulting animation events drive
		/// AnimationCompleted.
		/// </summary>
		private void DoMeleeAttack(){
				if(DoTowerAliveCheck()){
						LookAtLockedTarget();
						currentAction = Creep2DCurrentAction.Attacking;
						anim.SetInteger(animStateStr,(int)currentAction);
						anim.SetInteger(attackTypeStr,meleeAttackTypeID);	
						anim.speed = otherAnimationSpeed;
				}else{
						GoBackToWalkFromReload();
				}
		}

		//melee attack
		public override bool MeleeChallengeReceived(string towerID,RigBase2D rig){
				// A slug on its way to its own target refuses new challenges, and the caller sees
				// false.
				if(currentAction == Creep2DCurrentAction.Intercepting){
						return false;
				}
				// The ID is added without a duplicate check. Only a Moving slug stops to wait, and
				// it faces the challenger; in other states the slug keeps doing what it was doing.
				meleeChallangesReceived.Add(towerID);	
				meleeChallangeAccepted = true;
				if(currentAction == Creep2DCurrentAction.Moving){
						currentAction = Creep2DCurrentAction.MeleeWating;
						Vector3 dir = (rig.GetTransform().position-trans.position).normalized;
						Flip(dir);
						anim.SetInteger(animStateStr,0);
						anim.speed = otherAnimationSpeed;
				}
				return true;
		}
	
		protected override void CleanUpMeleeChallengeReceivedWhenDying(){
				// A target the slug approached on its own, not one that challenged it, is released
				// by withdrawing the slug's challenge to that unit.
				if(lockedTarget != null && !meleeChallangesReceived.Contains(lockedTarget.towerID)){
						lockedTarget.GetComponent<Tower2DGroundUnit>().MeleeChallengerWithdrawChallenge(creepID);
						ResetLockedTarget();
				}
				// Every challenger that is still alive is told this slug died, so it can let go of
				// the fight.
				if(meleeChallangesReceived.Count > 0){
						meleeChallangeAccepted = false;
						Tower2D tw;
						for(int i = 0;i < meleeChallangesReceived.Count;++i){			
								tw = GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
								if(tw != null && tw.IsAlive()){
										tw.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
								}
						}
				}
		}
	
		//melee attack
		public override void MeleeChallengerWithdrawChallenge(string towerID){
				// List.Remove deletes only the first matching entry, and the accepted flag clears
				// only when no challenges remain.
				if(meleeChallangesReceived.Contains(towerID)){
						meleeChallangesReceived.Remove(towerID);
						if(meleeChallangesReceived.Count == 0){
								meleeChallangeAccepted = false;
						}
				}else{
						
				}
				if(unitsThatAreMeleeAttackingMe.Contains(towerID)){
						unitsThatAreMeleeAttackingMe.Remove(towerID);
				}

				if(lockedTarget != null && lockedTarget.towerID.Equals(towerID)){
						ResetLockedTarget();
				}
		
				// A slug left waiting with no remaining challengers resumes walking.
				if(currentAction == Creep2DCurrentAction.MeleeWating && !meleeChallangeAccepted){
						GoBackToWalkFromReload();
				}
		}

		public override void MeleeAttackByGroundUnitStarted(string towerID){
				if(!unitsThatAreMeleeAttackingMe.Contains(towerID)){
						unitsThatAreMeleeAttackingMe.Add(towerID);
				}
				// The first unit to start attacking a waiting slug becomes its target. The slug
				// turns Idle so the next search can attack back.
				if(lockedTarget == null && currentAction == Creep2DCurrentAction.MeleeWating){
						SetLockedTarget(GameManager2D.current.GetTowerByID(towerID));
						currentAction = Creep2DCurrentAction.Idle;
						anim.SetInteger(animStateStr,(int)currentAction);	
						anim.speed = otherAnimationSpeed;
				}
		}

		private void GetUnitToAttackForAttackStartedList(){
				if(unitsThatAreMeleeAttackingMe.Count > 0){
						// Random.Range with ints excludes the upper bound, so any stored index can
						// be picked and none past the end.
						Tower2D tw = GameManager2D.current.GetTowerByID(unitsThatAreMeleeAttackingMe[Random.Range(0,unitsThatAreMeleeAttackingMe.Count)]);
						SetLockedTarget(tw);
				}
		}

		//double damage of creep / base battle
		public override void BaseBattleDoubleDamage(){
				// The doubled base amounts take effect at the next attack selection, which copies
				// them into meleeDamageAmount; for example, 20 becomes 40.
				meleeDamageAmount1 = meleeDamageAmount1 * 2;
				meleeDamageAmount2 = meleeDamageAmount2 * 2;
				base.BaseBattleDoubleDamage();
		}

		/// <summary>
		/// Clears the ID list and drops the scene references held here before the base cleanup
		/// runs.
		/// </summary>
		public override void OnDestroy(){
				creepMeleeSightRange = null;
				if(unitsThatAreMeleeAttackingMe != null){
						unitsThatAreMeleeAttackingMe.Clear();
						unitsThatAreMeleeAttackingMe = null;
				}
				splashBurnApplicator = null;
				meleeHitReaction = null;
				melee_2_Front = null;
				melee_2_Back = null;
				melee_1_1_Front = null;
				melee_1_1_Back = null;
				melee_1_2_Front = null;
				melee_1_2_Back = null;
				lavaDrop_Front = null;
				lavaDrop_Back = null;
				base.OnDestroy();
		}
}
