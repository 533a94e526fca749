/*
 * Runs a tower's freezing field. While the parent tower can attack, creeps that stay inside the
 * trigger get a TowerFreezeEffect for the rest of an active period. When the period ends, all
 * effects are removed and a reload countdown runs before the field can act again. FixedUpdate
 * drives the Waiting, Ready and Attacking phases, OnTriggerStay2D attaches effects, and
 * AttachEffect records each affected creep ID so StopWorking can remove those effects later. Path
 * burners that enter the trigger are collected, and while one is burning the field strips its
 * effects and attaches no new ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NitroFieldHandler : MonoBehaviour
{
    protected float reloadTime;
    protected float reloadTimeBase;
    /// <summary>
    /// Remaining active time while Attacking. It is also handed to each new freeze effect, so
    /// creeps frozen later in the period get shorter freezes.
    /// </summary>
    protected float duration;
    protected float durationBase;

    protected float range;
    protected float halfSec = 0.5f;
    protected float damage;
    protected String damageCauserID;

    /// <summary>
    /// IDs of the creeps this field has frozen, not of every creep in range.
    /// </summary>
    protected List<String> creepsInRange2D;
    protected Transform trans;

    public AudioLoop _AudioLoop;
    public Tower2DFixed parentTower;
    public GameObject effectSprite;
    public GameObject freezeEffectPrefab;

    /// <summary>
    /// Ready and Attacking allow new freezes; Waiting is the reload phase.
    /// </summary>
    protected Actions act;

    protected enum Actions
    {
        Waiting,
        GeattingReady,
        Ready,
        Attacking,
    }

	/// <summary>
	/// Burners seen entering the trigger. InitParameters is the only place that clears this list.
	/// </summary>
	List<CreepBoss02PathBurn> burnerList = new List<CreepBoss02PathBurn>();
	/// <summary>
	/// While true, OnTriggerStay2D attaches no new effects.
	/// </summary>
	bool pathBurningHappening = false;

	/// <summary>
	/// Cached size of burnerList, refreshed on each add.
	/// </summary>
	int burnerListCount = 0;

	CreepBoss02PathBurn currentlyBurningBurner = null;

    /// <summary>
    /// Sets both the live and base values of reload and duration, and resets the list, the burner
    /// state and the visuals. It ends in Ready, so the first creep that stays in range starts the
    /// field without a reload wait.
    /// </summary>
    public void InitParameters(float reload, float duration, float range, float damage)
    {
        reloadTimeBase = reloadTime = reload;
        durationBase = this.duration = duration;
        this.range = range;
        this.damage = damage;

        // The damage source tag is the fixed prefix followed by the tower ID.
        damageCauserID = "emVoid|" + parentTower.towerID;

        creepsInRange2D = new List<String>();

        creepsInRange2D.Clear();

        effectSprite.SetActive(false);

        trans = gameObject.transform;

        // Must run after trans is cached above, because UpdateFieldArea reads trans.
        UpdateFieldArea();

        // The list is empty at this point, so the call mainly hides the sprite, clears the burn
        // flags and stops the audio loop.
        StopWorking();

		pathBurningHappening = false;
		currentlyBurningBurner = null;
		burnerListCount = 0;
		burnerList.Clear ();

        act = Actions.Ready;
    }
    
    protected void UpdateFieldArea()
    {
        // The range becomes the uniform scale; for example, range 2.5 gives (2.5, 2.5, 2.5).
        trans.localScale = Vector3.one * range;
    }

    protected void FixedUpdate()
    {
        // All timers hold still while the tower cannot attack: neither the reload nor the active
        // duration advances.
        if (parentTower.CanAttackCreeps())
        {
            if (act == Actions.Waiting)
            {
                // Ready is reached only through this countdown, after an active period has ended.
                reloadTime -= Time.fixedDeltaTime;
                if (reloadTime <= 0)
                {
                    act = Actions.Ready;
                    reloadTime = reloadTimeBase;
                }
            }

            if (act == Actions.Attacking)
            {
                // The sprite and the looping sound start on the first Attacking step, which is
                // detected by the sprite still being inactive.
                if (!effectSprite.activeSelf)
                {
                    effectSprite.SetActive(true);
                    AudioManager.current.AU_ElectroMagneticVoid(true, this);
                }

				// With no burner recorded, every listed burner is polled. If one is burning,
				// effects are stripped and new ones are blocked; if several are burning, the last
				// one polled is the one watched.
				if (currentlyBurningBurner == null) 
				{
					for (int i = 0; i < burnerListCount; i++) 
					{
						CreepBoss02PathBurn burner = burnerList [i];

						if (burner != null) {
							if (burner.IsPathBurning ()) 
							{
								pathBurningHappening = true;
								StopWorkingByInterruption ();
								currentlyBurningBurner = burner;
							}
						}
					}
				} 
				else 
				{
					// Once the watched burner stops, attaching resumes on the next
					// OnTriggerStay2D. Effects removed earlier are not restored here, but creeps
					// still in the trigger can be frozen again.
					if ((currentlyBurningBurner != null) && (!currentlyBurningBurner.IsPathBurning ())) 
					{
						pathBurningHappening = false;
						currentlyBurningBurner = null;
					}
				}


                // The duration keeps running during a path burn, so an interruption shortens the
                // active period rather than pausing it.
                duration -= Time.fixedDeltaTime;
                if (duration <= 0)
                {
                    // StopWorking runs before the duration is reset, so the end of each period
                    // removes every recorded effect. The next activation then needs reloadTimeBase
                    // seconds in Waiting.
                    StopWorking();
                    duration = durationBase;
                    act = Actions.Waiting;
                }
            }
        }
    }

    protected void AttachEffect(GameObject obj, CreepAI2DBase creep)
    {
        // The effect component is added to the creep first, and its Init decides whether it
        // applies. On success, the pooled frozen sprite is placed at the creep's center, handed to
        // the creep, parented under it and given to the effect, and the ID is recorded. On
        // failure, RemoveEffect is called on the new component and no ID is recorded.
        TowerFreezeEffect freezeEffect = obj.AddComponent<TowerFreezeEffect>();
        bool isOk = freezeEffect.Init(damage, duration, creep, damageCauserID);

        if (isOk)
{
            GameObject sprite = ((GameObject)(ObjectPoolManager.CreatePooled(freezeEffectPrefab, creep.GetCenter(), Quaternion.identity)));
            creep.AttachFrozenSprite(ref sprite);
            sprite.transform.parent = obj.transform;
            freezeEffect.SetEffectVisual(sprite);
            creepsInRange2D.Add(creep.GetCreepID());
        }
        else
        {
            freezeEffect.RemoveEffect();
        }

    }

    public void StopWorking()
    {
        // Walks the recorded IDs backwards, drops missing or dead creeps, and calls RemoveEffect
        // on any TowerFreezeEffect still on the living ones. It then clears the path-burn state,
        // the list, the sprite and the looping sound.
        CreepAI2DBase creep = null;
        for (int i = creepsInRange2D.Count - 1; i >= 0; i--)
        {
            creep = GameManager2D.current.GetCreepByID(creepsInRange2D[i]);


            if (creep == null)
            {
                creepsInRange2D.RemoveAt(i);
                continue;
            }

            if (!creep.IsAlive())
            {
                creepsInRange2D.RemoveAt(i);
                continue;
            }

            TowerFreezeEffect freezeEffect = creep.gameObject.GetComponent<TowerFreezeEffect>();
            if (freezeEffect != null)
            {
                freezeEffect.RemoveEffect();
            }
        }

		pathBurningHappening = false;
		currentlyBurningBurner = null;

        creepsInRange2D.Clear();
        effectSprite.SetActive(false);
        AudioManager.current.AU_ElectroMagneticVoid(false, this);
    }

    public void StopWorkingByInterruption()
    {
        // Removes effects the same way as StopWorking, but leaves the sprite, the sound and the
        // burn flags untouched, because it runs in the middle of an active period.
        CreepAI2DBase creep = null;
        for (int i = creepsInRange2D.Count - 1; i >= 0; i--)
        {
            creep = GameManager2D.current.GetCreepByID(creepsInRange2D[i]);


            if (creep == null)
            {
                creepsInRange2D.RemoveAt(i);
                continue;
            }

            if (!creep.IsAlive())
            {
                creepsInRange2D.RemoveAt(i);
                continue;
            }

            TowerFreezeEffect freezeEffect = creep.gameObject.GetComponent<TowerFreezeEffect>();
            if (freezeEffect != null)
            {
                freezeEffect.RemoveEffect();
            }
        }

        creepsInRange2D.Clear();
    }
        
    //*********************************************************************//
    //*                         TRIGGER DETECTING FUNCTIONS               *//
    //*********************************************************************//


    private void OnTriggerStay2D(Collider2D other)
    {
        // Runs in every physics step for each collider in the trigger. New effects are added only
        // in Ready or Attacking, while the tower can attack and no path burn is active.
        if (act == Actions.Ready || act == Actions.Attacking)
        {
            if (parentTower.CanAttackCreeps() && other.gameObject.tag.Equals("tag_Creep"))
            {
                if (!pathBurningHappening) 
                {
                    CreepAI2DBase creep = other.gameObject.GetComponent<CreepAI2DBase>();
                    // A qualifying creep is alive, not Air, of type MovingCreep and not already
                    // frozen. The component and ID checks below keep each creep to one effect.
                    if (creep.IsAlive() && creep.creepMovement != GameManager2D.UnitMovementType.Air && creep.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep && !(creep.IsCreepFrozen))
                    {
                        TowerFreezeEffect freezeEffect = other.gameObject.GetComponent<TowerFreezeEffect>();
                        if (freezeEffect == null && !creepsInRange2D.Contains(creep.GetCreepID()))
                        {
                            // The first qualifying creep moves the field from Ready to Attacking,
                            // which starts the duration countdown.
                            act = Actions.Attacking;
                            AttachEffect(other.gameObject, creep);
                        }
                    }
                }
            }
        }
    }

	void OnTriggerEnter2D(Collider2D other) 
	{
		// Only path burners are handled on enter; creeps are handled in OnTriggerStay2D.
		if (other.gameObject.tag.Equals ("tag_PathBurn")) 
		{
			CreepBoss02PathBurn pathBurner = other.gameObject.GetComponent<CreepBoss02PathBurn>();
			burnerList.Add (pathBurner);
			burnerListCount = burnerList.Count;
			Debug.Log ("COUNT : " + burnerListCount);
		}
	}
    
	protected void OnDestroy()
    {
        // Releases references and empties the list.
        trans = null;

        _AudioLoop = null;
        parentTower = null;
        effectSprite = null;
        freezeEffectPrefab = null;

        if (creepsInRange2D != null)
        {
            creepsInRange2D.Clear();
        }

        creepsInRange2D = null;
    }

}
