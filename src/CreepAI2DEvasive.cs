/*
 * A walking creep that follows its path and pauses in MeleeWating while a melee challenge is
 * accepted. In the shown code it never attacks. Start sets Moving, starts a looping walk sound and
 * a delayed one-shot sound. DoInitWithPosition requests the path. FixedUpdate either steps along
 * the waypoints or, while waiting, faces the locked target every 0.5–1 s and resumes walking once
 * no challenge remains. Damage is ignored while invincible, and base-battle doubling doubles
 * health instead of damage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CreepAI2DEvasive : CreepAI2DMoving {
    // LookForTower intervals.
    private const float lookForTowerIntervalMin=0.5f;
    private const float lookForTowerIntervalMax=1f;

    public AudioLoop _AudioLoop;
    
    private float lookForTowerToAttackTime;

    /// <summary>
    /// Selects the heavy variants of the one-shot sound and of the walk loop's start and stop.
    /// </summary>
    public bool isThisHeavyTrampler;

	/// <summary>
	/// The state and animation are set to Moving before base.Start. Invincibility is removed only
	/// when removeInvincibility is set; otherwise HandleInvincibility in FixedUpdate manages it.
	/// </summary>
	protected override void Start () {
        currentAction=Creep2DCurrentAction.Moving;
        anim.SetInteger("AnimState",((int)currentAction));
        anim.speed=moingAnimationSpeed;
        IsEvasive=true;
        gameObject.name="Creep04_"+creepID;
        
        base.Start();

        StartPlayLoopingAudio();
        
        if(removeInvincibility){
            StopInvincibility();
        }

        PlayUniqueSound();
    }

    protected virtual void PlayUniqueSound(){
        StartCoroutine("playSound");
    }

    protected virtual System.Collections.IEnumerator playSound(){
        // The int overload of Random.Range excludes its upper bound, so the delay is 1 or 2 whole
        // seconds.
        float randTime=UnityEngine.Random.Range(1, 3);
        yield return new WaitForSeconds(randTime);

        if(isThisHeavyTrampler){
            AudioManager.current.AU_TramplerHeavy();
        }else{
            AudioManager.current.AU_Trampler();
        }
    }

    public virtual void StartPlayLoopingAudio(){
        if (isThisHeavyTrampler)
        {
            AudioManager.current.AU_TramplerHeavy_move(true, this);
        }else{
            AudioManager.current.AU_Trampler_move(true, this);
        }
    }
    
    /// <summary>
    /// The path goes to movingFinalDestination as the base initialisation leaves it, not directly
    /// to exitPoint.
    /// </summary>
    public override void DoInitWithPosition(Vector3 targetPosition,Vector3 exitPoint,string idForCreep,string creepMakerId){
        base.DoInitWithPosition(targetPosition,exitPoint,idForCreep,creepMakerId);
        
        InitPathFinding();
        
        SeekerStartPath(trans.position,movingFinalDestination);
    }

	protected override void FixedUpdate () {
        if(isAlive){
            HandleInvincibility();
            
            if(currentAction==Creep2DCurrentAction.Moving){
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

                if (Vector3.Distance (trans.position,nextMovePoint) <= distanceToChangeToNextPathPoint) {
	                currentWaypoint++;
	                
                    if (currentWaypoint >= path.vectorPath.Count) {
                        //End of path has been reached
                        return;
                    }
                    
                    nextMovePoint=path.vectorPath[currentWaypoint];
                }
            }else if(currentAction==Creep2DCurrentAction.MeleeWating){
                LookForTowerToAttack();
            }
        }else{
            // Stops the walk loop once, on the step that processes death, before the melee
            // challengers are released and the death sequence starts.
            if(currentAction==Creep2DCurrentAction.Dead){
                currentAction=Creep2DCurrentAction.DeadStateProcessed;
                
                if(isThisHeavyTrampler){
                    AudioManager.current.AU_TramplerHeavy_move(false, this);
                }else{
                    AudioManager.current.AU_Trampler_move(false, this);
                }
                
                CleanUpMeleeChallengeReceivedWhenDying();
                
                CleanupBeforeDeath();
                
                StartDeathSequence();
            }else if(currentAction != Creep2DCurrentAction.Dead && currentAction != Creep2DCurrentAction.DeadStateProcessed){
                currentAction=Creep2DCurrentAction.Dead;
            }
        }
	}
    
    ////////// Encounter Section Starts
    protected void GoBackToWalkFromReload(){
        // Returns to MeleeWating if a challenge is still accepted, using AnimState 0 rather than
        // that state's enum value. Otherwise it goes back to Moving at walking speed.
        ResetLockedTarget();

        if(meleeChallangeAccepted){
            currentAction=Creep2DCurrentAction.MeleeWating;
            anim.SetInteger("AnimState",0);
            anim.speed=otherAnimationSpeed;
        }else{
            currentAction=Creep2DCurrentAction.Moving;
            anim.SetInteger("AnimState",((int)currentAction));
            anim.speed=moingAnimationSpeed;
        }
    }
    
    private void UpdateLookForTowerToAttackTime(){
        lookForTowerToAttackTime=Time.time+UnityEngine.Random.Range(lookForTowerIntervalMin,lookForTowerIntervalMax);
    }
    
    /// <summary>
    /// Runs every 0.5–1 s while waiting. It faces a locked target that is still alive or drops it,
    /// then resumes walking once no melee challenge is accepted.
    /// </summary>
    private void LookForTowerToAttack(){
        if(lookForTowerToAttackTime<Time.time){
            UpdateLookForTowerToAttackTime();
            
            if(DoTowerAliveCheck(lockedTarget)){
                LookAtLockedTarget();
            }else{
                ResetLockedTarget();
            }
            
            if(!meleeChallangeAccepted){
                GoBackToWalkFromReload();
            }
        }
    }
    
    protected void LookAtLockedTarget(){
        Vector3 direction=(lockedTarget.GetTransform().position-trans.position).normalized;
        Flip(direction);
        SelectWalkAnimation(direction);
    }

    public override void TakeDamage(string damageCauser,float damageAmount,GameManager2D.UsedWeapon weapon){
        // While invincible, hits have no effect and play no sound. Death is only flagged here and
        // processed in FixedUpdate.
        if(!invincible && isAlive){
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
    
    /// <summary>
    /// Base-battle doubling doubles this creep's health, not its damage.
    /// </summary>
    public override void BaseBattleDoubleDamage(){
		base.BaseBattleDoubleHealth();
	}
    
    public override void OnDestroy(){
        _AudioLoop = null;
        
        base.OnDestroy();
    }
}
