/*
 * A slowing field. Once Int_TimeGate sets its collider radius and duration, it tracks the IDs of
 * non-air creeps inside it and about every half second calls ReduceCreepMovingSpeed on each living
 * one. A creep that leaves gets RestoreCreepMovingSpeed and loses its ID. When the on-screen time
 * runs out, every tracked creep is restored, the list is cleared and the object returns to the
 * pool. canMoveTowards is the active flag that FixedUpdate checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimeGate : MonoBehaviour
{
    /// <summary>
    /// Stores creep IDs rather than references. Each tick looks them up through GameManager2D and
    /// drops IDs of creeps that are gone or dead.
    /// </summary>
    private List<string> creepsInRange2D;  //range collider hit list

    public GameObject EffectSprite;

    Vector3 landingPosition;
    Vector3 skyPosition;

    float speedReduction;  
    float damageArea;
    float onScreenDuration;
    float onScreenDurationBase;
    private Transform trans;

    bool canMoveTowards;    

    float deliverdamageFrequencyBase = 0.5f;
    float deliverdamageFrequency = 0.5f;
    

    public void Int_TimeGate(float _speedReduction,float _damageArea, float _onScreenDuration, string _damageCauserID)
    {
        speedReduction = _speedReduction;
        damageArea = _damageArea;
        onScreenDuration = _onScreenDuration;
        onScreenDurationBase = onScreenDuration;
        
        creepsInRange2D = new List<string>();

        
        UpgradeCircleColliderSAize();
        canMoveTowards = true;

        AudioManager.current.AU_TimeGate();
      
    }

    void UpgradeCircleColliderSAize()
    {
        
        // The trigger radius equals damageArea directly, so 2.5 gives a circle of radius 2.5 in
        // local units.
        GetComponent<CircleCollider2D>().radius = damageArea;
        
    }

    void FixedUpdate()
    {
        if(canMoveTowards)
        {

            //Damage Frequency
            deliverdamageFrequency -= Time.fixedDeltaTime;
            // The timer reloads to 0.5 after each pass. Slowing is therefore applied about twice
            // per second, first roughly half a second after activation.
            if(deliverdamageFrequency < 0f)
            {
                EffectAndDamgeOnCreep();
                deliverdamageFrequency = deliverdamageFrequencyBase;
            }
            
            //Life Time
            onScreenDuration -= Time.fixedDeltaTime;
            if (onScreenDuration <= 0f)
            {
                // Cleared first so no further tick runs on an object that is returning to the
                // pool. The duration is restored for the next use.
                canMoveTowards = false;
                StopWorking();
                onScreenDuration = onScreenDurationBase;
            }
        }

    }

    //Each Creeps Info Added While Entering Into Range
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag.Equals("tag_Creep"))
        {
            CreepAI2DBase creep = other.gameObject.GetComponent<CreepAI2DBase>();

            if(creep != null)
            {
                if (creep.creepMovement != GameManager2D.UnitMovementType.Air)
                {
                    creepsInRange2D.Add(creep.GetCreepID());
                }
            }
            
        }
    }

    //Removing Creeps From List On Exit From Range
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("tag_Creep"))
        {
            CreepAI2DBase creep = other.gameObject.GetComponent<CreepAI2DBase>();
            if (creep != null)
            {
                if (creep.creepMovement != GameManager2D.UnitMovementType.Air)
                {
                    creep.RestoreCreepMovingSpeed();
                    // List.Remove drops one occurrence of the ID. Speed is restored even if the
                    // creep never received a slow tick.
                    creepsInRange2D.Remove(creep.GetCreepID());
                }
            }
        }    
    }

    void EffectAndDamgeOnCreep()
    {

        CreepAI2DBase _OnTestCreep = null;
        // Walks backwards so RemoveAt does not skip entries. An Air creep found here is left
        // untouched and kept in the list.
        for (int i = creepsInRange2D.Count - 1; i >= 0; --i)
        {
            _OnTestCreep = GameManager2D.current.GetCreepByID(creepsInRange2D[i]);

            if (_OnTestCreep == null)
            {
                creepsInRange2D.RemoveAt(i);
            }
            else if (!_OnTestCreep.IsAlive())
            {
                creepsInRange2D.RemoveAt(i);
            }
            else if (_OnTestCreep.creepMovement == GameManager2D.UnitMovementType.Air)
            {
                continue;
            }
            else
            {
                _OnTestCreep.ReduceCreepMovingSpeed(speedReduction);
            }
        }
    }

    /// <summary>
    /// Mirrors EffectAndDamgeOnCreep but restores speed instead of reducing it. It runs only when
    /// the gate shuts down.
    /// </summary>
    void RemoveEffectOnCreep()
    {

        CreepAI2DBase _OnTestCreep = null;
        for (int i = creepsInRange2D.Count - 1; i >= 0; --i)
        {
            _OnTestCreep = GameManager2D.current.GetCreepByID(creepsInRange2D[i]);

            if (_OnTestCreep == null)
            {
                creepsInRange2D.RemoveAt(i);
            }
            else if (!_OnTestCreep.IsAlive())
            {
                creepsInRange2D.RemoveAt(i);
            }
            else if (_OnTestCreep.creepMovement == GameManager2D.UnitMovementType.Air)
            {
                continue;
            }
            else
            {
                _OnTestCreep.RestoreCreepMovingSpeed();

            }

        }
    }

    void StopWorking()
	{        
        // Resets the tick timer so a reused pooled gate waits the full half second before its
        // first slow.
        deliverdamageFrequency = deliverdamageFrequencyBase;
        RemoveEffectOnCreep();
        creepsInRange2D.Clear();

        DestroyEffect();		
	}


    void DestroyEffect()
    {
        ObjectPoolManager.DestroyPooled(this.gameObject);
    }

    private void OnDestroy()
    {
        if (creepsInRange2D != null) {
            creepsInRange2D.Clear();
        }
        creepsInRange2D = null;
        EffectSprite = null;
        trans = null;
    }
}
