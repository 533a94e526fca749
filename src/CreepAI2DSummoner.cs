/*
 * Drives a creep that walks an A* path toward its final destination, fights ground-unit towers in
 * melee and now and then spawns another creep at a nearby graph node. FixedUpdate advances a state
 * machine held in currentAction: Moving and Intercepting follow the current path, Moving and Idle
 * poll LookForTowerToAttack, and the Dead state runs the death sequence once. Attacks and summons
 * only switch the animator; the damage, effects, spawning and return to walking happen later in
 * AnimationCompleted as animation events arrive. Towers call back through MeleeChallengeReceived,
 * MeleeAttackByGroundUnitStarted and MeleeChallengerWithdrawChallenge, which keep the challenge
 * list, the attacker list and lockedTarget in step.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;
using System.Globalization;

/// <summary>
/// Creep AI 2 d summoner.
/// Behaviors:
/// - move
/// - melee attack
/// - summon other creep
/// </summary>
public class CreepAI2DSummoner : CreepAI2DMoving
{

	/// <summary>
	/// Pooled effect spawned at an attack point on each melee hit event (IDs 100 and 101), whether
	/// or not the target is still alive.
	/// </summary>
	public GameObject meleeHitReaction;

	/// <summary>
	/// The 1 pair is used by hit event 100 and the 2 pair by hit event 101; Front is chosen while
	/// currentMoveDirectionY is negative, Back otherwise.
	/// </summary>
	public Transform attackPointBack1;
	public Transform attackPointFront1;

	public Transform attackPointBack2;
	public Transform attackPointFront2;

	/// <summary>
	/// Spawn positions for the mist effect of event 301: summonF while moving down (layer
	/// EffectsOnUnits), summonB otherwise (layer GroundEffects).
	/// </summary>
	public Transform summonB;
	public Transform summonF;

	public GameObject summonPointPrefab;
	public GameObject summonMagicMistPrefab;

	[HideInInspector]
	private CreepSight creepRange;
	
	/// <summary>
	/// Bounds in seconds of the random delay between two tower searches, so a search runs every 0.5
	/// to 1 s rather than every physics step.
	/// </summary>
	private const  float lookForTowerIntervalMin = 0.5F;
	private const  float lookForTowerIntervalMax = 1F;
	
	private float lookForTowerToAttackTime;
	/// <summary>
	/// Absolute Time.time stamps; both start at 0, so the first check allows a melee attack and a
	/// summon at once.
	/// </summary>
	private float nextMeleeAttackAvailableTime, nextSummonAvailableTime;
	
	/// <summary>
	/// The summon reload time.
	/// Don't let the creep use summon to fast
	/// </summary>
	private float summonReloadTime;

	/// <summary>
	/// The units that are melee attacking me.
	/// </summary>
	private List<string> unitsThatAreMeleeAttackingMe;
	/// <summary>
	/// Set to -1 or 1 by Flip and used as the x scale of the summon mist, so the effect mirrors
	/// with the creep.
	/// </summary>
	private float summonDirection;
	private int attackCount;
	/// <summary>
	/// Every frequentCount-th melee attack also plays the voice clip; Start replaces this default
	/// with the value from AudioManager.
	/// </summary>
	private int frequentCount=4;
	// Use this for initialization
	public override void DoInitWithPosition (Vector3 targetPosition,Vector3 exitPoint , string idForCreep,string creepMakerId)
	{
		base.DoInitWithPosition (targetPosition, exitPoint,idForCreep,creepMakerId);
		// Order matters: the summon reload must be parsed and the CreepSight found before the
		// first path is requested.
		ProcessOtherParameters();
		InitPathFinding();
		SetCreepAttackRadius();
		SeekerStartPath(trans.position, movingFinalDestination);
	}
	
	private void ProcessOtherParameters(){
		// otherParameters must hold a float string, such as "6.5", for the summon reload in
		// seconds. float.Parse throws on null or malformed text.
		summonReloadTime = float.Parse(otherParameters, CultureInfo.InvariantCulture);
	}
	
	protected override void Start(){

		currentAction = Creep2DCurrentAction.Moving;
		anim.SetInteger("AnimState",(int)currentAction);
		anim.speed = moingAnimationSpeed;
		
		gameObject.name = "Creep11_"+creepID;

		meleeChallangesReceived = new List<string>();
		unitsThatAreMeleeAttackingMe = new List<string>();
		base.Start();

		// creepRange is only assigned in SetCreepAttackRadius, so DoInitWithPosition must have run
		// before Start gets here.
		creepRange.ClearAll();
		attackCount = 0;
		frequentCount = AudioManager.current.frequent_Clawcaller;
	}

	protected override void FixedUpdate (){
		
		if(isAlive){

			HandleInvincibility();

			if(currentAction == Creep2DCurrentAction.Moving){
				
				// With no path yet, or the last waypoint passed, the creep stands still and, in
				// this state, skips the tower search too.
				if(path == null || currentWaypoint >= path.vectorPath.Count){
					return;
				}
				
				Vector3 dir = (nextMovePoint - transform.position).normalized;
				Flip(dir);
				SelectWalkAnimation(dir);
				
				trans.position = Vector3.MoveTowards(trans.position,nextMovePoint,movingSpeed*Time.fixedDeltaTime);
				if(Vector3.Distance (transform.position,nextMovePoint) <= distanceToChangeToNextPathPoint){
					
					currentWaypoint += 1;
					if(currentWaypoint >= path.vectorPath.Count){
						// Reaching the last waypoint returns before the tower search, so a creep
						// at its destination stops searching in this state.
						return;
					}
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
				
				LookForTowerToAttack();
				
			}else if(currentAction == Creep2DCurrentAction.Intercepting){
				
				if(path == null || currentWaypoint >= path.vectorPath.Count){
					return;
				}
				
				Vector3 dir = (nextMovePoint - trans.position).normalized;
				Flip(dir);
				SelectWalkAnimation(dir);
				
				trans.position = Vector3.MoveTowards(trans.position,nextMovePoint,movingSpeed*Time.fixedDeltaTime);
				if(Vector3.Distance (trans.position,nextMovePoint) <= distanceToChangeToNextPathPoint){
					
					currentWaypoint += 1;
					if(currentWaypoint >= path.vectorPath.Count){
						// The end of an intercept path is the melee slot the tower handed out, so
						// arriving here starts the fight.
						ReachedMeleeFightPoint();
						return;
					}
					nextMovePoint = path.vectorPath[currentWaypoint];
				}
				
			}else if(currentAction == Creep2DCurrentAction.Idle){
				
				// States not handled here (Attacking, MeleeWating) advance only through animation
				// events or tower callbacks.
				LookForTowerToAttack();
			}

		}else if(currentAction == Creep2DCurrentAction.Dead){

			// Switching to DeadStateProcessed first keeps the cleanup and death sequence to a
			// single run.
			currentAction = Creep2DCurrentAction.DeadStateProcessed;
			CleanUpMeleeChallengeReceivedWhenDying();
			CleanupBeforeDeath();
			StartDeathSequence();

		}else if(currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed){
			
			// Any death that did not set Dead itself is moved to Dead here and processed on the
			// next physics step.
			currentAction = Creep2DCurrentAction.Dead;
		}
	}
	
	protected override void Flip(Vector3 direction){

		// A zero direction (Vector3.normalized gives zero for tiny vectors) has x equal to 0 and
		// so faces right.
		if(direction.x < 0){
			
			animTransform.localScale = new Vector3(-1*animOriginalXScale,animTransform.localScale.y,animTransform.localScale.z);
			animTransform.localPosition = new Vector3(-0.1f,animTransform.localPosition.y,0f);
			summonDirection = -1;

		}else if(direction.x >= 0){
			
			animTransform.localScale = new Vector3(animOriginalXScale,animTransform.localScale.y,animTransform.localScale.z);
			animTransform.localPosition = new Vector3(distanceToChangeToNextPathPoint,animTransform.localPosition.y,0f);
			summonDirection = 1;
		}
	}
	
	private void SetCreepAttackRadius(){
		creepRange = gameObject.GetComponentInChildren<CreepSight>();
		CircleCollider2D circle2D = creepRange.gameObject.GetComponent<CircleCollider2D>();
		// The CreepSight circle decides which towers GetTowerInRange can report, so its radius
		// equals the melee sight range.
		circle2D.radius = this.meleeSightRange;
	}
	
	public override void AnimationCompleted(int animID){

		if(isAlive){

			if(animID == 3){
				
				// Event 3 closes a summon; the reload counts from here, e.g. summonReloadTime 6.5
				// at Time.time 20 allows the next summon after 26.5.
				nextSummonAvailableTime = Time.time + summonReloadTime;
				GoBackToWalkFromSummon();
				
			} else if(animID == 300){
				// Places the summon point only; the summoned creep itself comes from the
				// SummonerPoint.
				PutSummonedCreepOnGame();
				
			} else if(animID == 301){
				
				Vector3 pos = Vector3.zero;
				string effectsLayer = "EffectsOnUnits";
				if(currentMoveDirectionY < 0){
					pos = summonF.position;
				} else{
					pos = summonB.position;
					effectsLayer = "GroundEffects";
				}
				
				GameObject smPtc = ObjectPoolManager.CreatePooled(summonMagicMistPrefab,pos,Quaternion.identity);
				smPtc.GetComponent<SpriteRenderer>().sortingLayerName = effectsLayer;
				smPtc.transform.localScale = new Vector3(summonDirection,1,1);
				
			}else if(animID == 100){
				
				
				Vector3 pos = Vector3.zero;
				if(currentMoveDirectionY < 0){
					pos = attackPointFront1.position;
				} else{
					pos = attackPointBack1.position;
				}
				
				ObjectPoolManager.CreatePooled(meleeHitReaction,pos,Quaternion.identity);
				if(lockedTarget != null && lockedTarget.IsAlive()){
					lockedTarget.TakeDamage(creepID,meleeDamageAmount,GameManager2D.UsedWeapon.Melee);
				}
				
			} else if(animID == 101){
				
				Vector3 pos = Vector3.zero;
				if(currentMoveDirectionY < 0){
					pos = attackPointFront2.position;
				} else{
					pos = attackPointBack2.position;
				}
				
				ObjectPoolManager.CreatePooled(meleeHitReaction,pos,Quaternion.identity);
				if(lockedTarget != null && lockedTarget.IsAlive()){
					lockedTarget.TakeDamage(creepID,meleeDamageAmount,GameManager2D.UsedWeapon.Melee);
				}
				
			} else if(animID == 2){
				
				// Event 2 ends a melee cycle: if the tower is still valid the creep idles with the
				// reload running, and the Idle branch of FixedUpdate attacks again once it
				// expires.
				if(DoTowerAliveCheck() && lockedTarget.TowerNotMovingAndReady()){
					LookAtLockedTarget();
					nextMeleeAttackAvailableTime = Time.time + meleeAttackReloadTime;
					currentAction = Creep2DCurrentAction.Idle;
					anim.SetInteger("AnimState",(int)currentAction);
					anim.speed = otherAnimationSpeed;
				}else{
					
					GoBackToWalkFromReload();
				}
			}
		}
	}
	
	private void LookAtLockedTarget(){
		
		Vector3 dir = (lockedTarget.GetTransform().position - trans.position).normalized;
		Flip(dir);
		SelectWalkAnimation(dir);	
	}
	
	private void PerformCheckToGoBackToWalk(){
		
		// Only an idle creep with no accepted challenge and no locked target resumes walking; an
		// engaged creep keeps waiting.
		if(currentAction == Creep2DCurrentAction.Idle && ! meleeChallangeAccepted && lockedTarget == null){
			
			UpdateLookForTowerToAttackTime();
			
			currentAction = Creep2DCurrentAction.Moving;
			anim.SetInteger("AnimState",(int)currentAction);
			anim.speed = moingAnimationSpeed;
			
			SeekerStartPath(trans.position,movingFinalDestination);
			
		}

	}
	
	protected void GoBackToWalkFromSummon(){
		
		UpdateLookForTowerToAttackTime();
		
		// A creep still engaged idles instead of walking, using AnimState 0 directly; AttackType
		// -1 clears the summon selection.
		if(meleeChallangeAccepted || lockedTarget != null){
			
			currentAction = Creep2DCurrentAction.Idle;
			anim.SetInteger("AnimState",0);
			anim.SetInteger("AttackType",-1);
			anim.speed = otherAnimationSpeed;
			
		}else{
			
			currentAction = Creep2DCurrentAction.Moving;
			LateProcessIntermediateTarget();
			
			anim.SetInteger("AnimState",(int)currentAction);
			anim.SetInteger("AttackType",-1);
			anim.speed = moingAnimationSpeed;
			
			SeekerStartPath(trans.position,movingFinalDestination);
		}
	}
	
	private void GoBackToWalkFromReload(){
		
		UpdateLookForTowerToAttackTime();
		
		// The target is cleared first, so the creep never walks off still locked on a tower.
		ResetLockedTarget();
		
		// While a challenge is accepted, the creep goes idle and waits for the challenger.
		if(meleeChallangeAccepted){
			
			currentAction = Creep2DCurrentAction.Idle;
			anim.SetInteger("AnimState",(int)currentAction);
			anim.SetInteger("AttackType",-1);
			anim.speed = otherAnimationSpeed;
			
		}else{
			
			currentAction = Creep2DCurrentAction.Moving;
			anim.SetInteger("AnimState",(int)currentAction);
			anim.SetInteger("AttackType",-1);
			anim.speed = moingAnimationSpeed;
			
			SeekerStartPath(trans.position,movingFinalDestination);
		}
	}

	public override void TakeDamage (string damageCauser,float damageAmount,GameManager2D.UsedWeapon weapon){
		
		if(!invincible && isAlive){
			// Damage is ignored while invincible or once dead, so a killing blow is counted once.
			AudioManager.current.AU_CreepTakeDamage();
			CalculateDamage(damageAmount,weapon);
			if(currentHealth <= 0){
				
				deathCauser = damageCauser;
				isAlive = false;
				AudioManager.current.AU_CreepDestroyed();
				// Only flags the death; FixedUpdate runs the cleanup and death sequence on its
				// next step.
				currentAction = Creep2DCurrentAction.Dead;
			}
		}
	}
	
	/// <summary>
	/// Updates the look for tower to attack time.
	/// </summary>
	private void UpdateLookForTowerToAttackTime(){
		
		lookForTowerToAttackTime = Time.time +	Random.Range(lookForTowerIntervalMin,lookForTowerIntervalMax);
	}

	/// <summary>
	/// Looks for tower to attack.use a timer to limit the frequency for look up
	/// </summary>
	private void LookForTowerToAttack(){

		if(lookForTowerToAttackTime < Time.time ){

			// The timer is renewed before the frozen check, so a frozen creep simply retries after
			// the next interval.
			UpdateLookForTowerToAttackTime();

			// frost bitten
			if(isFrozen){
				return;
			}

			AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);
			// Searching only from idle or walk animation states keeps an attack or summon already
			// playing from being cut short.
			if(stateInfo.IsTag("tag_Idle") || stateInfo.IsTag("tag_Walk")) {
				
				// Despite its name, a true value means a melee attack was started this check, and
				// it blocks the summon below.
				bool okayForSummon = false;
				if(nextMeleeAttackAvailableTime < Time.time){
					
					if(meleeChallangeAccepted){
						
						if(lockedTarget != null){
							
							okayForSummon = true;
							DoMeleeAttack();
							
						}else{
							
							// Picks a random unit among those already hitting this creep; true
							// whenever that list was non-empty.
							okayForSummon = GetUnitToAttackForAttackStartedList();
						}
						
					}else if(lockedTarget != null){

						DoMeleeAttack();
						okayForSummon = true;
						
					}else{
						
						Tower2D tw = creepRange.GetTowerInRange();
						if(tw != null){
							ProcessTowerForMeleeAttack(tw);

						}else{
							
							PerformCheckToGoBackToWalk();
						}
					}
				}

				// A summon needs its reload over, no melee start this check, no invincibility, and
				// room for another creep in the level.
				if(nextSummonAvailableTime < Time.time && !okayForSummon && !invincible && GameManager2D.current.CanCreepAddedToLevel()){
					StartSummon();
				}
			}
		}
		
	}
	
	/// <summary>
	/// Processes the tower for melee attack.
	/// </summary>
	/// <param name="tw">Tw.</param>
	private void ProcessTowerForMeleeAttack(Tower2D tw){
		
		// Only an alive, ready ground-unit tower whose attack weight the GameManager2D allows can
		// be challenged, and only when no target is locked.
		if(lockedTarget == null && tw.IsAlive() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw) &&
			tw.TowerNotMovingAndReady() && tw.towerType == Tower2D.TowerType.GroundUnit
		  ){
			
			Tower2DGroundUnit towerGroundUnit = tw.GetComponent<Tower2DGroundUnit>();
			Vector3 availableSlotPos = Vector3.zero;
			// The tower fills availableSlotPos through ref when it accepts; a refusal leaves the
			// creep on its current course.
			if(towerGroundUnit.MeleeChallengeReceived(creepID,this,ref availableSlotPos)){
				InterceptTowerForMeleeAttack(towerGroundUnit,availableSlotPos);
			}else{
				
				// cannot challenge this tower because all slots are used up
				// do nothing
			}
		}
	}
	
	/// <summary>
	/// Starts the summon.
	/// </summary>
	private void StartSummon(){

		currentAction = Creep2DCurrentAction.Attacking;
		anim.SetInteger("AnimState",(int)currentAction);
		anim.SetInteger("AttackType",(int)GameDefinitions.CreepAttackType.Summon);
		anim.speed = otherAnimationSpeed;
	}
	
	/// <summary>
	/// Puts the summoned creep on game.
	/// </summary>
	private void PutSummonedCreepOnGame(){
		
		// The summon point goes on a node linked to the node nearest the creep; with no nearest
		// node or no links, nothing spawns and no sound plays.
		NNInfo info = AstarPath.active.GetNearest(transform.position);
		List<Node> connections =new List<Node>();;
		if(info.node != null){
			
			Node n1 = info.node;
			n1.GetConnections(connections.Add);

			if(connections.Count > 0){

				// The integer Random.Range excludes its upper bound, so with 3 links the index is
				// 0, 1 or 2.
				Node n2 = connections[Random.Range(0,connections.Count)];
				
				GameObject smPntObj = ObjectPoolManager.CreatePooled(
					summonPointPrefab,(Vector3)n2.position,Quaternion.identity);
				SummonerPoint smPnt = smPntObj.GetComponent<SummonerPoint>();
				
				// int.Parse throws if markerID is not an integer string.
				int markerID = int.Parse(this.markerID); // use the value of this unit, set from wave json
				smPnt.Init(markerID,movingFinalDestination,GameDefinitions.CreepID.New9);
				AudioManager.current.AU_Clawcaller_summon();
			}

		}
	}
	
	/// <summary>
	/// Interecpts the tower for melee attack.
	/// </summary>
	/// <param name="tw">Tw.</param>
	private void InterceptTowerForMeleeAttack(Tower2DGroundUnit groundUnit,Vector3 availableSlotPos){
		
		currentAction = Creep2DCurrentAction.Intercepting;

		lockedTarget = groundUnit;
		SetLockedTarget(groundUnit);

		anim.SetInteger("AnimState",1);
		anim.speed = moingAnimationSpeed;
		
		// Clearing the path makes the Intercepting branch wait until a path is set again, so the
		// creep does not keep walking the old route.
		path = null;
		SeekerStartPath(trans.position,availableSlotPos);	
	}

	private void ReachedMeleeFightPoint(){
		if(DoTowerAliveCheck()){
			
			// Tells the tower the fight started; the Idle branch then attacks lockedTarget once
			// the melee reload allows.
			lockedTarget.GetComponent<Tower2DGroundUnit>().MeleeAttackByCreepStarted(creepID);

			currentAction = Creep2DCurrentAction.Idle;

			anim.SetInteger("AnimState",(int)Creep2DCurrentAction.Idle);
			anim.speed = otherAnimationSpeed;
			
		}else{
			
			GoBackToWalkFromReload();
		}
	}
	
	/// <summary>
	/// Dos the melee attack.
	/// </summary>
	private void DoMeleeAttack(){
		
		if(DoTowerAliveCheck()){
			
			LookAtLockedTarget();
			
			currentAction = Creep2DCurrentAction.Attacking;
			anim.SetInteger("AnimState",(int)currentAction);
			anim.SetInteger("AttackType",(int)GameDefinitions.CreepAttackType.MeleeAttack);
			anim.speed = otherAnimationSpeed;
			
			// plays the attack sound
			AudioManager.current.AU_Clawcaller_mele();
			// plays clawcaller voice sounds
			if(attackCount % frequentCount == 0){
				AudioManager.current.AU_Clawcaller();
			}
			attackCount++;
			
		}else{
			
			GoBackToWalkFromReload();
		}
	}
	
	/// <summary>
	/// Melees the challenge received.
	/// Called from Tower that is being attacked.
	/// </summary>
	/// <param name="towerID">Tower I.</param>
	public override bool MeleeChallengeReceived(string towerID, RigBase2D rig){
		
		// A creep already heading to another tower's slot refuses, and the challenger must look
		// elsewhere.
		if(currentAction == Creep2DCurrentAction.Intercepting){
			
			return false;
		}
		
		// Add does not check for duplicates, so a repeated challenge from one tower adds a second
		// entry, and a single withdrawal removes only one.
		meleeChallangesReceived.Add(towerID);
		meleeChallangeAccepted = true;
		if(currentAction == Creep2DCurrentAction.Moving){
			
			currentAction = Creep2DCurrentAction.MeleeWating;
			
			Vector3 dir = (rig.GetTransform().position - trans.position).normalized;
			Flip(dir);
			anim.SetInteger("AnimState",0);
			anim.speed = otherAnimationSpeed;
		}
		
		// true if the count up is accept, we just accept all
		return true;
	}

	/// <summary>
	/// Cleans up melee challenge received when dying.
	/// </summary>
	protected override void CleanUpMeleeChallengeReceivedWhenDying(){
		
		// A locked target missing from the challenge list was challenged by this creep, so its own
		// challenge is withdrawn.
		if(lockedTarget != null && ! meleeChallangesReceived.Contains(lockedTarget.towerID)){
			
			lockedTarget.GetComponent<Tower2DGroundUnit>().MeleeChallengerWithdrawChallenge(creepID);
			ResetLockedTarget();
		}
		
		if(meleeChallangesReceived.Count > 0){
			
			meleeChallangeAccepted = false;
			for(int i =0;i<meleeChallangesReceived.Count;i++){
				
				Tower2D tw = GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
				if(tw != null && tw.IsAlive()){
					
					tw.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
				}
			}
		}
	}
	
	
	/// <summary>
	/// Melees the challenger withdraw challenge.
	/// Called from Tower that is being attacked.
	/// When the tower is dead by other unit, or is killed by other unit.
	/// </summary>
	/// <param name="towerID">Tower I.</param>
	public override void MeleeChallengerWithdrawChallenge(string towerID){
		
		if(meleeChallangesReceived.Contains(towerID)){
			
			meleeChallangesReceived.Remove(towerID);
			
			// The accepted flag drops only when no challenger is left.
			if(meleeChallangesReceived.Count == 0){
				
				meleeChallangeAccepted = false;
			}
		}
		
		if(unitsThatAreMeleeAttackingMe.Contains(towerID)){
			
			unitsThatAreMeleeAttackingMe.Remove(towerID);
		}
		
		if(lockedTarget != null && lockedTarget.towerID.Equals(towerID)){
			
			ResetLockedTarget();
		}
	}
	
	public override void MeleeAttackByGroundUnitStarted(string towerID){
		
		if(!unitsThatAreMeleeAttackingMe.Contains(towerID)){
			
			unitsThatAreMeleeAttackingMe.Add(towerID);
		}
		
		// A waiting creep strikes back at once, without going through the timed tower search.
		if(lockedTarget == null && currentAction == Creep2DCurrentAction.MeleeWating){
			
			SetLockedTarget(GameManager2D.current.GetTowerByID(towerID));
			DoMeleeAttack();
		}
	}
	
	private bool GetUnitToAttackForAttackStartedList(){
		
		Tower2D tw = null;
		if(unitsThatAreMeleeAttackingMe.Count > 0){
			
			tw = GameManager2D.current.GetTowerByID(unitsThatAreMeleeAttackingMe[Random.Range(0,unitsThatAreMeleeAttackingMe.Count)]);
			SetLockedTarget(tw);
			DoMeleeAttack();
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Bases the battle double damage.
	/// </summary>
	public override void BaseBattleDoubleDamage(){
		
		// Doubles the range damage here, e.g. 10 becomes 20, before the base class handles the
		// rest.
		rangeDamageAmount = rangeDamageAmount*2;
		base.BaseBattleDoubleDamage();
	}
	
	public override void OnDestroy ()
	{
		creepRange = null;
		
		// The list is cleared and dropped here; the base OnDestroy still runs last.
		if(unitsThatAreMeleeAttackingMe != null){
			
			unitsThatAreMeleeAttackingMe.Clear();
			unitsThatAreMeleeAttackingMe = null;
		}

		meleeHitReaction = null;
		attackPointBack1 = null;
		attackPointFront1 = null;
		attackPointBack2 = null;
		attackPointFront2 = null;
		summonB = null;
		summonF = null;
		summonPointPrefab = null;
		summonMagicMistPrefab = null;

		base.OnDestroy ();
	}
}
