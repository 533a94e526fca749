/*
 * Tracks which creeps are inside a unit's circular trigger and picks one of them to attack.
 * OnTriggerEnter2D and OnTriggerExit2D keep a list of creep IDs, adding only living creeps that
 * GameManager2D says the parent unit's attack target type may hit. Each GetCreepsInRange overload
 * looks those IDs up through GameManager2D.current, drops entries whose creep is gone or dead, and
 * then prefers a Korishiya-affected creep, the selected creep or a random candidate, in an order
 * that differs per overload. attackRange is 0 until SetAttackRange runs, and that call also sizes
 * the trigger.
 */
using UnityEngine;
using System.Collections.Generic;

public class FactoryUnitAttackRange : MonoBehaviour {


	public  FactoryUnitBase2D 	parentUnit;
	/// <summary>
	/// Holds creep IDs rather than references; each is looked up again at selection time so missing
	/// or dead creeps can be pruned.
	/// </summary>
	private List<string> 		creepsInRange;
	/// <summary>
	/// Scratch list that is cleared and refilled on every selection call; it only carries
	/// candidates from the loop to the random pick.
	/// </summary>
	protected List<CreepAI2DBase>	possibleTargets;
	protected float 			attackRange;
	/// <summary>
	/// When true, the first overload ignores creeps closer than 30% of attackRange and skips the
	/// collider adjustment; the other overloads do not read it.
	/// </summary>
	public bool 				doNotAttackWhenNear;

	/// <summary>
	/// The lists are created in Awake, before any trigger callback or selection call can use them.
	/// </summary>
	void Awake () 
	{
		creepsInRange 	= new List<string>();
		possibleTargets = new List<CreepAI2DBase> ();
	}


	public void SetAttackRange(float attackRange)
	{
		// Needs a CircleCollider2D on the same GameObject; the trigger radius and the distance
		// tests use the same value, so list membership and the range check agree.
		CircleCollider2D tempCollider = 	this.gameObject.GetComponent<CircleCollider2D>();
		tempCollider.radius = attackRange;
		this.attackRange = attackRange;
	}

	/// <summary>
	/// Empties only the ID list; possibleTargets is rebuilt on the next selection anyway.
	/// </summary>
	public void ClearAll()
	{
		creepsInRange.Clear ();
	}


	/// <summary>
	/// List.Remove drops only the first matching ID.
	/// </summary>
	void OnTriggerExit2D(Collider2D other)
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
	/// The creep is judged once, on entry, so the list holds only creeps the unit could hit at that
	/// moment.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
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
	/// Walks the tracked IDs, pruning missing or dead creeps and collecting those in range. The
	/// first Korishiya-affected candidate found is returned at once, before the selected creep is
	/// even considered. Otherwise the selected creep wins if it is in range, then a random
	/// candidate, else null. currentlySelectedCreepId must not be null because its Length is read.
	/// </summary>
	public CreepAI2DBase GetCreepsInRange(string currentlySelectedCreepId)
	{
		CreepAI2DBase Creep = null;
		CreepAI2DBase AssignedCreepObj = null;
		int i = (creepsInRange.Count - 1);
		
		possibleTargets.Clear ();
		
		// Iterates backwards so RemoveAt does not shift entries that are still to be visited.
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
					
					// Example with attackRange 5: the accepted band is 1.5 to 5, so a creep at 1.2
					// is skipped and one at 3 is taken.
					if (doNotAttackWhenNear)
					{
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
						// Measuring to the creep's edge: a distance of 5.4 with an adjustment of
						// 0.5 gives 4.9, which passes a range of 5.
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
		
		
		// The selected creep is looked up directly, so it can be chosen even when its ID is not
		// tracked, as long as it passes the same distance test.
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
			// Random.Range with int arguments excludes the maximum, so the index falls in
			// 0..Count-1.
			AssignedCreepObj	=	possibleTargets[Random.Range(0,possibleTargets.Count)];
		}
		
		return AssignedCreepObj;
	}

	/// <summary>
	/// Returns the selected creep first if it is alive and within range. Otherwise it picks at
	/// random among tracked creeps whose movement type equals priorityUnits, and if there are none,
	/// among all living tracked creeps. Tracked creeps get no distance check here, so trigger
	/// membership serves as the range test. No Korishiya preference applies.
	/// </summary>
	public  CreepAI2DBase GetCreepsInRange(string currentlySelectedCreepId , GameManager2D.UnitMovementType priorityUnits)
	{

		CreepAI2DBase Creep 		   = null;
		CreepAI2DBase AssignedCreepObj = null;
		
		int i = (creepsInRange.Count - 1);
		
		possibleTargets.Clear ();

		if (currentlySelectedCreepId.Length > 0)
		{
			Creep = GameManager2D.current.GetCreepByID(currentlySelectedCreepId);
			if (Creep != null)
			{
				if (Creep.IsAlive())
				{
					float Distance = Vector3.Distance (Creep.GetTransform().position, transform.position) - Creep.CreepColliderAdjustment;
					if(Distance <= attackRange)
					{
						return Creep;
					}	
				}
			}

		}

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
				    if(Creep.creepMovement == priorityUnits)
					{
						possibleTargets.Add(Creep);
					}
				}
			}
		}

		if(possibleTargets.Count > 0)
		{
			AssignedCreepObj	=	possibleTargets[Random.Range(0,possibleTargets.Count)];
		}
		else
		{
			// Second pass over the already pruned list; it gathers every living creep regardless
			// of movement type.
			i = (creepsInRange.Count - 1);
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
						possibleTargets.Add(Creep);
					}
				}
			}
			
			if(possibleTargets.Count > 0)
			{
				AssignedCreepObj	=	possibleTargets[Random.Range(0,possibleTargets.Count)];
			}
		}
		
		return AssignedCreepObj;
		
	}

	/// <summary>
	/// Uses the same priority-then-fallback order as the previous overload, but every test is a
	/// lower bound. A creep qualifies only when it is farther than minimumDistance, measured
	/// between transform positions with no collider adjustment, and attackRange is not consulted.
	/// </summary>
	public  CreepAI2DBase GetCreepsInRange(string currentlySelectedCreepId , GameManager2D.UnitMovementType priorityUnits, float minimumDistance)
	{
		
		CreepAI2DBase Creep 		   = null;
		CreepAI2DBase AssignedCreepObj = null;
		
		int i = (creepsInRange.Count - 1);
		
		possibleTargets.Clear ();
		
		if (currentlySelectedCreepId.Length > 0)
		{
			Creep = GameManager2D.current.GetCreepByID(currentlySelectedCreepId);
			if (Creep != null)
			{
				if (Creep.IsAlive())
				{
					float Distance = Vector3.Distance (Creep.GetTransform().position, transform.position);
					if(Distance > minimumDistance)
					{
						return Creep;
					}	
				}
			}
			
		}
		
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
					if(Creep.creepMovement == priorityUnits)
					{
						float Distance = Vector3.Distance (Creep.GetTransform().position, transform.position);
						if(Distance > minimumDistance)
						{
							possibleTargets.Add(Creep);
						}	
					}
				}
			}
		}
		
		if(possibleTargets.Count > 0)
		{
			AssignedCreepObj	=	possibleTargets[Random.Range(0,possibleTargets.Count)];
		}
		else
		{
			i = (creepsInRange.Count - 1);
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
						if(Distance > minimumDistance)
						{
							possibleTargets.Add(Creep);
						}
					}
				}
			}
			
			if(possibleTargets.Count > 0)
			{
				AssignedCreepObj	=	possibleTargets[Random.Range(0,possibleTargets.Count)];
			}
		}
		
		return AssignedCreepObj;
		
	}

	/// <summary>
	/// Debug output of the tracked IDs, stamped with the current game time.
	/// </summary>
	public void PrintRange()
	{
		print(" Creeps in range for tower ----------- "+Time.time);
		for (int i=0; i < creepsInRange.Count; i++)
		{
			print("" + creepsInRange[i]);
		}
		
	}

	/// <summary>
	/// After this runs the lists are null, so the component must not be queried again.
	/// </summary>
	public void OnDestroy()
	{
		parentUnit 	   =  null;

		creepsInRange.Clear ();
		creepsInRange  = null;

		possibleTargets.Clear ();
		possibleTargets = null;
	}
}
