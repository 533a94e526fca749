/*
 * Tracks creeps inside a unit's circular trigger and chooses a target, with an extra selector that
 * favours airborne creeps for a short-range weapon. Trigger enter and exit callbacks keep a list
 * of creep IDs filtered by GameManager2D's target rules. Selection looks the IDs up through
 * GameManager2D.current and prunes missing or dead entries as it goes. GetCreepsInRange ranks a
 * Korishiya-affected creep first, then the selected creep, then a random in-range candidate.
 * GetCreepsInRangeShortRangeWeapon fills two candidate lists so that air creeps outrank the rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class FactoryUnitAttackRangeFlying : MonoBehaviour
{
	
	public  FactoryUnitBase2D 		parentUnit;
	private List<string> 			creepsInRange;
	protected List<CreepAI2DBase>	possibleTargets;
    /// <summary>
    /// Collects air creeps during a short-range selection; any entry here is chosen over every
    /// entry in possibleTargets.
    /// </summary>
    protected List<CreepAI2DBase>   possibleTargetsPriorityUnits;
	protected float 				attackRange;
	public bool 					doNotAttackWhenNear;


	void Awake () 
	{
		creepsInRange   = new List<string>();
		possibleTargets = new List<CreepAI2DBase> ();

        possibleTargetsPriorityUnits = new List<CreepAI2DBase>();
	}
	
	
	/// <summary>
	/// Until this runs, attackRange is 0. It sizes the trigger and sets the limit that
	/// GetCreepsInRange compares against.
	/// </summary>
	public void SetAttackRange(float attackRange)
	{
		CircleCollider2D tempCollider = 	this.gameObject.GetComponent<CircleCollider2D>();
		tempCollider.radius = attackRange;
		this.attackRange = attackRange;
	}
	
	public void ClearAll()
	{
		creepsInRange.Clear ();
	}
	
	
	public void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.CompareTag("tag_Creep"))
		{
			CreepAI2DBase creepObj					=	other.gameObject.GetComponent<CreepAI2DBase>();
			if(creepsInRange.Contains(creepObj.GetCreepID()))
			{
				creepsInRange.Remove(creepObj.GetCreepID());
			}
		}
	}
	
	/// <summary>
	/// The creep is judged only on entry; a creep that changes state later stays listed until it
	/// exits or the next prune removes it.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.CompareTag("tag_Creep"))
		{
			CreepAI2DBase creepObj	=	other.gameObject.GetComponent<CreepAI2DBase>();
			
			if(creepObj.IsAlive())
			{
				if(GameManager2D.CanIAttackThisUnitAskedByTower(parentUnit.unitAttackTargetType,creepObj.creepMovement))
				{
					creepsInRange.Add(creepObj.GetCreepID());
				}
			}
			
			
		}
		
	}
	
	/// <summary>
	/// Uses the same ranking as the ground selector: the first Korishiya-affected creep in range is
	/// returned immediately, then the selected creep if it is in range, then a random candidate,
	/// else null.
	/// </summary>
	public CreepAI2DBase GetCreepsInRange(string currentlySelectedCreepId)
	{
		CreepAI2DBase Creep 				= null;
		CreepAI2DBase AssignedCreepObj 		= null;
		int i = (creepsInRange.Count - 1);
		
		possibleTargets.Clear ();
		
		// Iterates backwards so RemoveAt does not skip entries still to be visited.
		for (; i >= 0; --i)
		{
			Creep = GameManager2D.current.GetCreepByID(creepsInRange[i]);
			if (Creep == null)
			{
				creepsInRange.RemoveAt(i);
			}
			else
			{
				if (!Creep.IsAlive())
				{
					creepsInRange.RemoveAt(i);
				}
				else
				{
					float Distance = Vector3.Distance (Creep.GetTransform().position, transform.position);
					
					if (doNotAttackWhenNear)
					{
						// Example with attackRange 4: the accepted distances run from 1.2 through
						// 4.
						if ((Distance <= attackRange) && (Distance >= (attackRange*0.3f)))
						{
							if (Creep.IsKorishiyaEffectActive())
							{
								return Creep;
							}
							
							possibleTargets.Add(Creep);
						}
					}
					else
					{
						Distance -= Creep.CreepColliderAdjustment;
						if(Distance <= attackRange)
						{
							if (Creep.IsKorishiyaEffectActive())
							{
								return Creep;
							}
							
							possibleTargets.Add(Creep);
						}
					}
				}
			}
		}
		
		
		if (currentlySelectedCreepId.Length > 0)
		{
			Creep = GameManager2D.current.GetCreepByID(currentlySelectedCreepId);
			if (Creep != null)
			{
				if (Creep.IsAlive())
				{
					float Distance = Vector3.Distance (Creep.GetTransform().position, transform.position);
					
					if (doNotAttackWhenNear)
					{
						if ((Distance <= attackRange) && (Distance >= (attackRange*0.3f)))
						{
							return Creep;
						}
					}
					else
					{
						Distance -= Creep.CreepColliderAdjustment;
						if(Distance <= attackRange)
						{
							return Creep;
						}	
					}
				}
			}
		}
		
		if(possibleTargets.Count > 0)
		{
			AssignedCreepObj	=	possibleTargets[Random.Range(0,possibleTargets.Count)];
		}
		
		return AssignedCreepObj;
	}

    /// <summary>
    /// Air creeps become priority candidates with no distance test, while other creeps need their
    /// center farther than minimumDistance from this unit. A living Korishiya-affected creep
    /// returns at once, before any filtering. Example with minimumDistance 1: a ground creep whose
    /// center is 0.8 away is ignored, and one at 1.5 becomes a candidate. attackRange and
    /// doNotAttackWhenNear play no part here.
    /// </summary>
    public CreepAI2DBase GetCreepsInRangeShortRangeWeapon(string currentlySelectedCreepId, float minimumDistance)
    {
        CreepAI2DBase Creep = null;
        CreepAI2DBase AssignedCreepObj = null;
        int i = (creepsInRange.Count - 1);

        possibleTargets.Clear();
        possibleTargetsPriorityUnits.Clear();

        for (; i >= 0; --i)
        {
            Creep = GameManager2D.current.GetCreepByID(creepsInRange[i]);
            if (Creep == null)
            {
                creepsInRange.RemoveAt(i);
            }
            else
            {
                if (!Creep.IsAlive())
                {
                    creepsInRange.RemoveAt(i);
                }
                else
                {
                    if (Creep.IsKorishiyaEffectActive())
                    {
                        return Creep;
                    }

                    if (Creep.creepMovement == GameManager2D.UnitMovementType.Air)
                    {
                        possibleTargetsPriorityUnits.Add(Creep);
                    }
                    else
                    {
                        // Distance is taken from the creep's GetCenter rather than from its
                        // transform, unlike in GetCreepsInRange.
                        float Distance = Vector3.Distance(Creep.GetCenter(), transform.position);

                        if (Distance > minimumDistance)
                        {
                            possibleTargets.Add(Creep);
                        }
                    }

                    
                }
            }
        }

        if (currentlySelectedCreepId.Length > 0)
        {
            Creep = GameManager2D.current.GetCreepByID(currentlySelectedCreepId);
            if (Creep != null)
            {
                if (Creep.IsAlive())
                {
                    // A selected air creep must still be in the tracked list, which serves as its
                    // range test; a selected ground creep needs only the minimum distance and need
                    // not be tracked.
                    if (Creep.creepMovement == GameManager2D.UnitMovementType.Air && creepsInRange.Contains(currentlySelectedCreepId))
                    {
                        return Creep;
                    }

                    float Distance = Vector3.Distance(Creep.GetCenter(), transform.position);
                    if (Creep.creepMovement != GameManager2D.UnitMovementType.Air && Distance > minimumDistance)
                    {
                        return Creep;
                    }
                }
            }
        }

        // Air candidates are chosen whenever any exist, even if ground candidates are present.
        if (possibleTargetsPriorityUnits.Count > 0)
        {
            AssignedCreepObj = possibleTargetsPriorityUnits[Random.Range(0, possibleTargetsPriorityUnits.Count)];    
        }
        else
        {
            if (possibleTargets.Count > 0)
            {
                AssignedCreepObj = possibleTargets[Random.Range(0, possibleTargets.Count)];
            }
        }       
        return AssignedCreepObj;
    }
	
	/// <summary>
	/// Debug dump of the tracked IDs, stamped with the game time.
	/// </summary>
	public void PrintRange()
	{
		print(" Creeps range of FactoryUnitAttackRangeFlying ----------- "+Time.time);
		for (int i=0; i < creepsInRange.Count; i++)
		{
			print("" + creepsInRange[i]);
		}
	}

	/// <summary>
	/// All three lists become null, so the component cannot be queried after destruction.
	/// </summary>
	public void OnDestroy()
	{
		parentUnit 	   =  null;
		
		creepsInRange.Clear ();
		creepsInRange  = null;
		
		possibleTargets.Clear ();
		possibleTargets = null;

        possibleTargetsPriorityUnits.Clear();
        possibleTargetsPriorityUnits = null;
	}
}
