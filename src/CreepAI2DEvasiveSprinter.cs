/*
 * An evasive creep that triples its speed once its health falls to half or less.
 * damageBasedMovingSpeed stores the speed to return to, so recovery from slowing or freezing
 * brings back the sprint speed rather than the base speed. The switch happens once per
 * initialisation, because movingAtNormalSpeed never returns to true after it is cleared. It uses
 * its own sounds, and freezing stops the walk loop while unfreezing restarts it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CreepAI2DEvasiveSprinter : CreepAI2DEvasive {
    /// <summary>
    /// The speed restored after slowing or freezing ends. It is movingSpeedBase until the sprint
    /// triggers, then maxMovingSpeed.
    /// </summary>
    private float damageBasedMovingSpeed;
    private float maxMovingSpeed;
    
    /// <summary>
    /// Cleared once when the sprint triggers, and only set again by DoInitWithPosition.
    /// </summary>
    private bool movingAtNormalSpeed=true;
    private float runningAnimationSpeed=1f;

    public override void DoInitWithPosition(Vector3 targetPosition, Vector3 exitPoint, string idForCreep, string creepMakerId){
        base.DoInitWithPosition(targetPosition, exitPoint, idForCreep, creepMakerId);

        damageBasedMovingSpeed=movingSpeedBase;
        
        // The sprint speed is three times the base. A base of 1.2 gives 3.6.
        maxMovingSpeed=movingSpeedBase*3f;
 
        SetWalkingAnimationSpeed();
        anim.speed=moingAnimationSpeed;

        movingAtNormalSpeed=true;
    }

	protected override void Start(){
        base.Start();

        gameObject.name="Creep21_"+creepID;
    }

    protected override System.Collections.IEnumerator playSound(){
        // The int overload gives a whole-second delay of 1 to 5.
        float randTime=UnityEngine.Random.Range(1, 6);
        yield return new WaitForSeconds(randTime);

        AudioManager.current.AU_CR_21();
    }

    public override void StartPlayLoopingAudio(){
        AudioManager.current.AU_CR_21_Walk(true, this);
    }

    ////////// Encounter Section Starts
    public override void TakeDamage(string damageCauser,float damageAmount,GameManager2D.UsedWeapon weapon){
        if(!invincible && isAlive){
            AudioManager.current.AU_CreepTakeDamage();
            
            CalculateDamage(damageAmount,weapon);

            CalculateMovingSpeedWhenAttacked();

            if (currentHealth<=0){
                deathCauser=damageCauser;
                AudioManager.current.AU_CreepDestroyed();
                
                isAlive=false;
                currentAction=Creep2DCurrentAction.Dead;
            }
        }
    }

    private void CalculateMovingSpeedWhenAttacked(){
        // Triggers at or below half health, so baseHealth 100 with 50 left qualifies. If the creep
        // is slowed or frozen at that moment, only damageBasedMovingSpeed changes. The sprint then
        // takes effect later through RestoreCreepMovingSpeed or UnFreezCreep, and the
        // hit-indicator sound is skipped.
        if(movingAtNormalSpeed && (currentHealth/baseHealth)<=0.5f){
            movingAtNormalSpeed=false;
            damageBasedMovingSpeed=maxMovingSpeed;

            SetWalkingAnimationSpeed();

            if(!isSpeedReduced && !isFrozen){
                movingSpeed=damageBasedMovingSpeed;
                
                // The run animation starts only if the walk-tagged state is playing. Other
                // animations keep their current speed.
                if(anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")){
                    anim.SetBool("StartRunning",true);
                    anim.speed=runningAnimationSpeed;
                }

                AudioManager.current.AU_CR_21_HitIndicator();
            }
        } 
    }

    /// <summary>
    /// The speed comes back only when slowed and not frozen, choosing base or sprint speed.
    /// isSpeedReduced is cleared in every case.
    /// </summary>
    public override void RestoreCreepMovingSpeed(){
        if(isSpeedReduced && !isFrozen){
            if(movingAtNormalSpeed){
                movingSpeed=movingSpeedBase;
            }else{
                movingSpeed=damageBasedMovingSpeed;
            }

            SetWalkingAnimationSpeed();

            otherAnimationSpeed=1f;

            if(anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")){
                if(movingAtNormalSpeed){
                    anim.speed=moingAnimationSpeed;
                }else{
                    anim.SetBool("StartRunning",true);
                    anim.speed=runningAnimationSpeed;
                }
            }else{
                anim.speed=otherAnimationSpeed;
            }
        }
        
        isSpeedReduced=false;
    }

    public override bool FreezCreep(){
        // The walk loop stops even if the base freeze does not take effect.
        AudioManager.current.AU_CR_21_Walk(false, this);
        return base.FreezCreep();
    }

    /// <summary>
    /// Restores base or sprint speed and the matching animation, shows the sprite again and
    /// restarts the walk loop by stopping it first, then starting it. Calls while not frozen do
    /// nothing.
    /// </summary>
    public override void UnFreezCreep(){
        if(isFrozen){
            if(movingAtNormalSpeed){
                movingSpeed=movingSpeedBase;
            }else{
                movingSpeed=damageBasedMovingSpeed;
            }
            
            SetWalkingAnimationSpeed();
            
            otherAnimationSpeed=1f;
            
            if(anim.GetCurrentAnimatorStateInfo(0).IsTag("tag_Walk")){
                if(movingAtNormalSpeed){
                    anim.speed=moingAnimationSpeed;
                }else{
                    anim.SetBool("StartRunning",true);
                    anim.speed=runningAnimationSpeed;
                }
            }else{
                anim.speed=otherAnimationSpeed;
            }
            
            creepSprite.enabled=true;

            AudioManager.current.AU_CR_21_Walk(false, this);
            AudioManager.current.AU_CR_21_Walk(true, this);
            
            isFrozen=false;
        }
    }
}
