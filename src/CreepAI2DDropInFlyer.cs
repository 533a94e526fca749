/*
 * A flying creep that appears partway along its route, drops onto the ground, walks the rest of
 * the path and fires mortar shots at towers it passes. DoInitWithPosition requests a path to the
 * exit. OnPathComplete moves the creep to a random waypoint in the middle of that path. Start
 * hides the shadow and health bar and raises the sprite. The Formation animation callback (id 800)
 * starts the fall, which FixedUpdate animates until EndDropInSequence switches to Moving. While
 * moving, the creep scans its CreepSight every 0.5–1 s, and a locked target drives an Attacking →
 * Reloading loop through AnimationCompleted ids 0 and 2. While dropIn is true, damage, slowing and
 * freezing are ignored.
 */
using UnityEngine;
using System;
using Pathfinding;

public class CreepAI2DDropInFlyer : CreepAI2DMoving {
    // LookForTower intervals.
    private const float lookForTowerIntervalMin=0.5f;
    private const float lookForTowerIntervalMax=1f;
    
    /// <summary>
    /// The child CreepSight found by SetCreepAttackRadius. Start dereferences it, so
    /// DoInitWithPosition must have run before Start.
    /// </summary>
    private CreepSight creepRange;
    /// <summary>
    /// The Time.time after which the next tower scan may run. UpdateLookForTowerToAttackTime pushes
    /// it 0.5–1 s ahead.
    /// </summary>
    private float lookForTowerToAttackTime;
    protected float currentAttackDuration;
    /// <summary>
    /// Set when an attack animation ends (callback 2) to Time.time plus rangeAttackReloadTime.
    /// FixedUpdate in the Reloading state calls AttackAgain once Time.time passes it.
    /// </summary>
    protected float reloadFinishTime;
    
    public GameObject projectilePrefab;
    public Transform backAttackPoint;
    public Transform frontAttackPoint;
    
    // drop in related.
    private const float dropInStartYPosition=2f;
    /// <summary>
    /// Stays true from DoInitWithPosition until EndDropInSequence. While it is set, OnPathComplete
    /// relocates the creep mid-path, TakeDamage does nothing, slowing is skipped and FreezCreep
    /// returns false.
    /// </summary>
    private bool dropIn=true;
    /// <summary>
    /// The local sprite Y at which the fall stops. Start overwrites this default with the sprite's
    /// local Y scale.
    /// </summary>
    private float dropInEndYPosition=0.74f;
    public Animator shadowAnim;
    private Transform shadowAnimTransform;
    protected float shadowAnimOriginalXScale;
    private float currentMoveDirectionX;
    public GameObject healthBarObj;
    /// <summary>
    /// Set by StartDropInSequence and cleared by EndDropInSequence. FixedUpdate lowers the sprite
    /// only while it is true.
    /// </summary>
    private bool fallDownStarted;
    public BoxCollider2D flyerCollider;
    /// <summary>
    /// Counts shots fired. With frequentCount 4, the extra Goldtail sound plays on shots 0, 4, 8
    /// and so on. Start resets the count and replaces frequentCount with AudioManager's value.
    /// </summary>
    protected int attackCount;
    protected int frequentCount=4;

	/// <summary>
	/// Caches the shadow transform and its original X scale so Flip can mirror the shadow together
	/// with the sprite.
	/// </summary>
	protected override void Awake () {
        base.Awake();
        
        shadowAnimTransform=shadowAnim.gameObject.transform;
        shadowAnimOriginalXScale=shadowAnimTransform.localScale.x;
        
        creepColliderAdjustment=0.3f;
	}
	
    /// <summary>
    /// The path is only requested here. Placement and the first move target are set later, when the
    /// result arrives in OnPathComplete. Resetting dropIn makes that arrival a drop-in placement
    /// rather than an ordinary re-path.
    /// </summary>
    public override void DoInitWithPosition(Vector3 targetPosition,Vector3 exitPoint,string idForCreep,string creepMakerId){
        base.DoInitWithPosition(targetPosition,exitPoint,idForCreep,creepMakerId);
        
        InitPathFinding();
        
        SetCreepAttackRadius();
        
        dropIn=true;
        invincible=false;

        AudioManager.current.AU_Goldtail_appear();
        
        movingFinalDestination=exitPoint;
        SeekerStartPath(trans.position,exitPoint);
    }
    
    /// <summary>
    /// A path with an error is ignored completely, so neither the position nor the waypoint
    /// changes.
    /// </summary>
    protected override void OnPathComplete(Path p) {
        if (!p.error) {
            base.OnPathComplete(p);
            
            if(dropIn){
                // The drop index is an int Random.Range whose upper bound is exclusive. With 20
                // waypoints, left is 5 and right is 14, so the creep lands on waypoint 5 to 13.
                // With a single waypoint both bounds give index 0.
                int left25percent=Mathf.FloorToInt(path.vectorPath.Count*0.25f);
                int right70percent=Mathf.CeilToInt(path.vectorPath.Count*0.7f);
                
                int calculateMoveDest=UnityEngine.Random.Range(left25percent,right70percent);
                
                // reset this flyers position with a little offset.
                trans.position=path.vectorPath[calculateMoveDest]+new Vector3(0.15f*GameManager2D.GetPlusOrMinus(),0.15f*GameManager2D.GetPlusOrMinus(),0f);
                
                // Aim at the waypoint after the drop point. With a very short path the drop point
                // may be the last waypoint, so the index is kept within the list.
                currentWaypoint=Mathf.Min(calculateMoveDest+1,path.vectorPath.Count-1);
                // The creep then moves toward the waypoint right after its landing spot, so it
                // does not walk back along the part of the path it skipped.
                nextMovePoint=path.vectorPath[currentWaypoint];
            }else{
                // On a re-path after landing, the creep follows the new path from its first
                // waypoint.
                currentWaypoint=0;
                nextMovePoint=path.vectorPath[currentWaypoint];
            }
        }
    }
    
    /// <summary>
    /// Lifts only the sprite child to local Y 2. The root transform stays on the path, and the fall
    /// lowers the sprite back to dropInEndYPosition.
    /// </summary>
    private void SetInitialDropInPosition(){
        animTransform.localPosition=new Vector3(animTransform.localPosition.x,dropInStartYPosition,animTransform.localPosition.z);
    }
    
    /// <summary>
    /// The shadow sprite and the health bar are hidden and shown together, so neither is visible
    /// during the fall.
    /// </summary>
    private void ToggleShadow(bool show){
        shadowAnim.gameObject.GetComponent<SpriteRenderer>().enabled=show;
        healthBarObj.SetActive(show);
    }
    
    /// <summary>
    /// Called from the Formation animation's completion callback. It faces the creep toward its
    /// first move target before the fall, then sets fallDownStarted so FixedUpdate begins lowering
    /// the sprite.
    /// </summary>
    private void StartDropInSequence(){
        Vector3 direction=(nextMovePoint-trans.position).normalized;
        Flip(direction);
        anim.SetFloat("MoveDirectionY",(direction.y));
        anim.speed=otherAnimationSpeed;
        
        fallDownStarted=true;
    }
    
    /// <summary>
    /// Snaps the sprite to the exact end height, because the per-step descent can overshoot it. It
    /// moves the collider centre back from 800 to 0.81 and switches to Moving. It registers the
    /// creep with GameManager2D as having entered. Clearing dropIn last makes the creep open to
    /// damage, slowing and freezing from then on.
    /// </summary>
    private void EndDropInSequence(){
        fallDownStarted=false;
        animTransform.localPosition=new Vector3(animTransform.localPosition.x,dropInEndYPosition,animTransform.localPosition.z);
        ToggleShadow(true);
        flyerCollider.center=new Vector2(flyerCollider.center.x,0.81f);
        currentAction=Creep2DCurrentAction.Moving;
        anim.SetInteger("AnimState",((int)currentAction));
        anim.speed=moingAnimationSpeed;
        
        GameManager2D.current.DropInCreepEnterScene(this,creepMovement);
        
        dropIn=false;
    }
    
    /// <summary>
    /// Mirrors the sprite and the shadow by negating their original X scales. A direction with X
    /// equal to 0 counts as facing right.
    /// </summary>
    protected override void Flip(Vector3 direction){
        if(direction.x<0){
            currentMoveDirectionX=-1f*animOriginalXScale;
            animTransform.localScale=new Vector3(-1f*animOriginalXScale,animTransform.localScale.y,animTransform.localScale.z);
            shadowAnimTransform.localScale=new Vector3(-1f*shadowAnimOriginalXScale,shadowAnimTransform.localScale.y,shadowAnimTransform.localScale.z);
        }else if(direction.x>=0){
            currentMoveDirectionX=animOriginalXScale;
            animTransform.localScale=new Vector3(animOriginalXScale,animTransform.localScale.y,animTransform.localScale.z);
            shadowAnimTransform.localScale=new Vector3(shadowAnimOriginalXScale,shadowAnimTransform.localScale.y,shadowAnimTransform.localScale.z);
        }
    }

    /// <summary>
    /// Only a non-zero Y is stored in currentMoveDirectionY, so purely horizontal movement keeps
    /// the previous up or down facing. CreateWeapoinOutput reads its sign to choose the launch
    /// point.
    /// </summary>
    protected override void SelectWalkAnimation(Vector3 direction){
        if(direction.y!=0f){
            currentMoveDirectionY=direction.y;
        }

        anim.SetFloat("MoveDirectionY",direction.y);
        shadowAnim.SetFloat("MoveDirectionY",direction.y);
    }

    /// <summary>
    /// The state must be EnteringScene before base.Start, so FixedUpdate and AnimationCompleted
    /// treat the creep as still arriving.
    /// </summary>
    protected override void Start() {
        currentAction=Creep2DCurrentAction.EnteringScene;
        anim.Play("Formation");
        anim.speed=otherAnimationSpeed;
        gameObject.name="Creep09_"+creepID;
        
        base.Start();
        
        StopInvincibility();
        
        creepRange.ClearAll();
        
        // Uses the sprite's local Y scale as the landing height, replacing the field default.
        dropInEndYPosition=animTransform.localScale.y;
        
        ToggleShadow(false);
        
        SetInitialDropInPosition();
        
        fallDownStarted=false;
        // Moves the collider centre 800 units up, away from the creep's position, for the whole
        // fall. EndDropInSequence sets it back to 0.81.
        flyerCollider.center=new Vector2(flyerCollider.center.x,800f);
        
        attackCount=0;
        frequentCount=AudioManager.current.frequent_Goldtail;
    }

	/// <summary>
	/// A dead creep takes two fixed steps. If the state is not yet Dead, it is set to Dead. On the
	/// next step Dead becomes DeadStateProcessed and cleanup runs, so the cleanup runs only once.
	/// </summary>
	protected override void FixedUpdate () {
        if(isAlive){
            if(currentAction==Creep2DCurrentAction.EnteringScene){
                if(fallDownStarted){
                    // The sprite falls 10 units per second. With a fixedDeltaTime of 0.02 and an
                    // end height of 0.74, a fall from 2 takes 7 steps (2 − 7 × 0.2 = 0.6) before
                    // EndDropInSequence snaps it to 0.74.
                    animTransform.localPosition-=new Vector3(0f,Time.fixedDeltaTime*10f,0f);
                    
                    if(animTransform.localPosition.y<=dropInEndYPosition){
                        EndDropInSequence();
                    }
                }
            }else if(currentAction==Creep2DCurrentAction.Moving){
                if(path==null){
                    return;
                }
                
                if (currentWaypoint >= path.vectorPath.Count) {
                    //End of path has been reached
                    return;
                }
                
                Vector3 direction=(nextMovePoint-trans.position).normalized;
                
                Flip(direction);
                SelectWalkAnimation(direction);

                trans.position = Vector3.MoveTowards (trans.position,nextMovePoint, movingSpeed * Time.fixedDeltaTime);
                
                // The waypoint advances once the creep is within distanceToChangeToNextPathPoint.
                // Past the last waypoint, the early return also skips the tower scan.
                if (Vector3.Distance (trans.position,nextMovePoint) <= distanceToChangeToNextPathPoint) {
	                currentWaypoint++;
	                
                    if (currentWaypoint >= path.vectorPath.Count) {
                        //End of path has been reached
                        return;
                    }

                    nextMovePoint=path.vectorPath[currentWaypoint];
                }
                
                // Towers are scanned only in the Moving state. Attacking and Reloading are driven
                // by AnimationCompleted and the reload timer.
                LookForTowerToAttack();
            }else if(currentAction==Creep2DCurrentAction.Reloading){
                if(reloadFinishTime<Time.time){
                    AttackAgain();
                }
            }
        }else{
            if(currentAction==Creep2DCurrentAction.Dead){
                currentAction=Creep2DCurrentAction.DeadStateProcessed;
                
                CleanupBeforeDeath();
                
                StartDeathSequence();
            }else if(currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed){
                currentAction=Creep2DCurrentAction.Dead;
            }
        }
	}
    
    /// <summary>
    /// Gives the sight trigger circle a radius equal to rangeAttackDistance, so "in sight" and "in
    /// attack range" match for fixed towers.
    /// </summary>
    private void SetCreepAttackRadius(){
        creepRange=gameObject.GetComponentInChildren<CreepSight>();
        CircleCollider2D colliderCircle=creepRange.gameObject.GetComponent<CircleCollider2D>();
        colliderCircle.radius=rangeAttackDistance;
    }
    
    /// <summary>
    /// Returns a random point within a third of the collider size on each side of the centre. A
    /// width of 0.9 gives an X offset between −0.3 and 0.3.
    /// </summary>
    public override Vector3 PointWithinCollider(){
        // I'm using the collider size to calculate it.
        Vector2 boundHolder=GetCreepBoxColliderSize();
        
        float x=boundHolder.x/3f;
        float y=boundHolder.y/3f;
        
        return center.position+new Vector3((-1f*x)+(UnityEngine.Random.Range(0f,2f*x)),(-1f*y)+(UnityEngine.Random.Range(0f,2f*y)),0f);
    }
    
    /// <summary>
    /// Uses the full collider size as the offset, so the point can fall anywhere in a box twice the
    /// collider's size, outside the collider itself.
    /// </summary>
    public override Vector3 PointAroundCollider(){
        // I'm using the collider size to calculate it.
        Vector2 boundHolder=GetCreepBoxColliderSize();
        
        float x1=boundHolder.x;
        float y1=boundHolder.y;
        
        return center.position+new Vector3((-1f*x1)+(UnityEngine.Random.Range(0f,2f*x1)),(-1f*y1)+(UnityEngine.Random.Range(0f,2f*y1)),0f);
    }
    
    public override void ReduceCreepMovingSpeed(float speedFactor){
        if(dropIn){
            return;
        }
        
        base.ReduceCreepMovingSpeed(speedFactor);
    }
    
    public override bool FreezCreep(){
        if(dropIn){
            return false;
        }
        
        return base.FreezCreep();
    }
    
    ////////// Encounter Section Starts
    public override void TakeDamage(string damageCauser,float damageAmount,GameManager2D.UsedWeapon weapon){
        // Dropping in blocks all damage. When health reaches 0 or less, the creep is only marked
        // dead here, and FixedUpdate runs the cleanup and death sequence.
        if(isAlive && !dropIn){
            AudioManager.current.AU_CreepTakeDamage();
            
            CalculateDamage(damageAmount,weapon);
            
            if(currentHealth<=0){
                deathCauser=damageCauser;
                AudioManager.current.AU_CreepDestroyed();
                
                isAlive=false;
                currentAction=Creep2DCurrentAction.Dead;
            }
        }
    }
    
    private void UpdateLookForTowerToAttackTime(){
        lookForTowerToAttackTime=Time.time+UnityEngine.Random.Range(lookForTowerIntervalMin,lookForTowerIntervalMax);
    }
    
    /// <summary>
    /// The timer is refreshed before the frozen check, so a frozen creep still waits a full 0.5–1 s
    /// interval before its next scan.
    /// </summary>
    private void LookForTowerToAttack(){
        if(lookForTowerToAttackTime<Time.time){
            UpdateLookForTowerToAttackTime();
            
            if(isFrozen){
                return;
            }
            
            Tower2D twr=creepRange.GetTowerInRange();
            if(twr!=null){
                ProcessTowerToAttack(twr);
            }
        }
    }
    
    private bool CheckDistanceToLockedTowerWithInAttackRange(){
        return (Vector3.Distance(trans.position,lockedTarget.GetTransform().position)<rangeAttackDistance);
    }
    
    /// <summary>
    /// A new target is considered only when none is locked and GameManager2D's attack-weight check
    /// passes. For a fixed tower with AttackAndLeave, a roll of 0–99 must be below
    /// decideToAttackProbability, so 30 gives a 30% chance. Other behaviours always lock on. A
    /// ground unit must also be within rangeAttackDistance, boundary included.
    /// </summary>
    private void ProcessTowerToAttack(Tower2D tw){
        if(lockedTarget == null && tw.IsAlive() && tw.TowerNotMovingAndReady() && GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw)){
            if(tw.towerType == Tower2D.TowerType.Fixed){
                if(creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackAndLeave){
                    int rnd=UnityEngine.Random.Range(0,100);
                    if(rnd<decideToAttackProbability){
                        SetLockedTarget(tw);
                        AttackFirstTime();
                    }
                }else{
                    SetLockedTarget(tw);
                    AttackFirstTime();
                }
            }else if(tw.towerType == Tower2D.TowerType.GroundUnit && tw.TowerNotMovingAndReady() && (Vector3.Distance(trans.position,tw.GetTransform().position)<=rangeAttackDistance)){
                SetLockedTarget(tw);
                AttackFirstTime();
            }
        }
    }
    
    /// <summary>
    /// Repeats the checks at the moment of attacking. For a ground unit the range test here is
    /// strict (&lt;), unlike the inclusive test in ProcessTowerToAttack. If any check fails, the
    /// lock is dropped and the creep keeps moving.
    /// </summary>
    private void AttackFirstTime(){
        if(DoTowerAliveCheck()){
            if(lockedTarget.towerType==Tower2D.TowerType.Fixed){
                DoTheAttacking();
            }else if(lockedTarget.towerType==Tower2D.TowerType.GroundUnit && lockedTarget.TowerNotMovingAndReady() && CheckDistanceToLockedTowerWithInAttackRange()){
                DoTheAttacking();
            }else{
                ResetLockedTarget();
            }
        }else{
            ResetLockedTarget();
        }
    }
    
    /// <summary>
    /// After a reload, AttackTillEnd keeps firing at a fixed tower. AttackAndLeave continues only
    /// when the roll beats attackStopAndMoveonProbability, so 40 leaves rolls 41–99, a 59% chance.
    /// Any other behaviour returns to moving. A ground unit must still be stationary and in range.
    /// </summary>
    private void AttackAgain(){
        if(DoTowerAliveCheck()){
            if(lockedTarget.towerType==Tower2D.TowerType.Fixed){
                int rnd=UnityEngine.Random.Range(0,100);
                if(creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackTillEnd){
                    DoTheAttacking();
                }else if(creepAttackingBehavior == CreepAI2DBase.CreepAttackingBehavior.AttackAndLeave && rnd>attackStopAndMoveonProbability){
                    DoTheAttacking();
                }else{
                    GoBackToAttackFromReload();
                }
            }else if(lockedTarget.towerType == Tower2D.TowerType.GroundUnit){
                if(lockedTarget.TowerNotMovingAndReady() && CheckDistanceToLockedTowerWithInAttackRange()){
                    DoTheAttacking();
                }else{
                    GoBackToAttackFromReload();
                }
            }
        }else{
            GoBackToAttackFromReload();
        }
    }
    
    private void LookAtLockedTarget(){
        Vector3 direction=(lockedTarget.GetTransform().position-trans.position).normalized;
        Flip(direction);
        SelectWalkAnimation(direction);
    }
    
    /// <summary>
    /// Only starts the attack animation. The projectile and the switch to Reloading come from its
    /// callbacks 0 and 2 in AnimationCompleted.
    /// </summary>
    private void DoTheAttacking(){
        LookAtLockedTarget();
        
        currentAction=Creep2DCurrentAction.Attacking;
        anim.SetInteger("AnimState",((int)currentAction));
        anim.speed=otherAnimationSpeed;
    }
    
    /// <summary>
    /// Refreshing the scan timer first stops the creep from locking a tower again on the very next
    /// step after giving up its target.
    /// </summary>
    private void GoBackToAttackFromReload(){
        UpdateLookForTowerToAttackTime();
        ResetLockedTarget();
        
        currentAction=Creep2DCurrentAction.Moving;
        
        LateProcessIntermediateTarget();
        
        anim.SetInteger("AnimState",((int)currentAction));
        anim.speed=moingAnimationSpeed;
    }
    
    /// <summary>
    /// Fires only if the locked target is still alive and still inside the sight circle when the
    /// animation frame arrives. Otherwise the frame produces nothing. Negative Y facing launches
    /// from the front point and any other facing from the back point.
    /// </summary>
    private void CreateWeapoinOutput(){
        
        if(lockedTarget != null && lockedTarget.IsAlive() && creepRange.TowerInRange(lockedTarget.towerID)){
            Vector3 pos=Vector3.zero;
            if(currentMoveDirectionY<0){
                pos=frontAttackPoint.position;
            }else{
                pos=backAttackPoint.position;
            }
            GameObject instantiateGameObject=ObjectPoolManager.CreatePooled(projectilePrefab,pos,Quaternion.identity);
            CreepMortar brmInstance=instantiateGameObject.GetComponent<CreepMortar>();
            brmInstance.Init(lockedTarget.GetPointInsideTower(),rangeDamageAmount,areaOfEffect,creepID);
            
            AudioManager.current.AU_Goldtail_attack();
            if((attackCount%frequentCount)==0){
                AudioManager.current.AU_Goldtail();
            }
            attackCount++;
        }
    }
    
    /// <summary>
    /// The animation ids are 800 for the end of Formation (start the fall), 0 for the firing frame,
    /// and 2 for the end of the attack (start reloading, or give up if the target is gone).
    /// Callbacks in any other state are ignored.
    /// </summary>
    public override void AnimationCompleted(int animID){
        if(isAlive){
            if(currentAction==Creep2DCurrentAction.EnteringScene){
                if(animID==800){
                    StartDropInSequence();
                }
            }else if(currentAction==Creep2DCurrentAction.Attacking){
                if(animID==0){
                    CreateWeapoinOutput();
                }else if(animID==2){
                    if(DoTowerAliveCheck()){
                        // turn towards the locked target instead of targeting it again from the attack location.
                        LookAtLockedTarget();
                        
                        currentAction=Creep2DCurrentAction.Reloading;
                        // Reloading uses otherAnimationSpeed. FixedUpdate polls this time and
                        // calls AttackAgain.
                        reloadFinishTime=Time.time+rangeAttackReloadTime;
                        anim.SetInteger("AnimState",((int)currentAction));
                        anim.speed=otherAnimationSpeed;
                    }else{
                        GoBackToAttackFromReload();
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Doubles this creep's projectile damage, then hands over to the base doubling.
    /// </summary>
    public override void BaseBattleDoubleDamage(){
		rangeDamageAmount=rangeDamageAmount*2;
		
		base.BaseBattleDoubleDamage();
	}
    
    /// <summary>
    /// Stops the shadow animator before dropping the references to it.
    /// </summary>
    public override void OnDestroy(){
        creepRange=null;
        projectilePrefab=null;
        backAttackPoint=null;
        frontAttackPoint=null;
        shadowAnim.StopPlayback();
        shadowAnim=null;
        shadowAnimTransform=null;
        healthBarObj=null;
        flyerCollider=null;
        
        base.OnDestroy();
    }
}
