using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Class to handle the rig attack range
/// </summary>
public class RigAttackRange : MonoBehaviour 
{
	public RigBase2D parentRig;

	/// to hold all creep in range 
	private List<string> creepsInRange;
	/// <summary>
	/// Helpers to get the next creep to attack
	/// </summary>
	protected List<CreepAI2DBase> possibleTargets;
	protected List<CreepAI2DBase> possibleTargetsPriorityUnits;
	
	/// <summary>
	/// Seen circle size
	/// </summary>
	protected float attackRange;

	/// <summary>
	/// The units I can attack movement.
	/// </summary>
	public GameManager2D.UnitAttackTargetMovementType unitsICanAttackMovement;

	/// <summary>
	/// Should the tower attack creep when creep closes in
	/// </summary>
	public bool doNotAttackWhenNear = true;


	/// <summary>
	/// Awake this instance : Init the objects
	/// </summary>
	private void Awake()
	{
		creepsInRange = new List<string>();
		possibleTargets = new List<CreepAI2DBase>();
		possibleTargetsPriorityUnits = new List<CreepAI2DBase>();
	}


	#region Set Range Radius
	/// <summary>
	/// Sets the range radius
	/// </summary>
	/// <param name="attackRange">Attack range.</param>
	public void SetAttackRange( float attackRange)
	{
		CircleCollider2D attackRangeCol = gameObject.GetComponent<CircleCollider2D>();
		attackRangeCol.radius = attackRange;
		this.attackRange = attackRange;
	}

	/// <summary>
	/// Only the id list is emptied here; the two candidate lists are cleared at the start of each
	/// target query.
	/// </summary>
	public void ClearAll()
	{
		creepsInRange.Clear();
	}

	#endregion


	/// <summary>
	/// Creep leaves the range - remove it from the creeps in range
	/// </summary>
	private void OnTriggerExit2D( Collider2D other)
	{
		 
		// The same tag check as on entry. An id that is not in the list is ignored, so an exit
		// without a matching entry does nothing.
		if (other.gameObject.CompareTag("tag_Creep"))
		{
			CreepAI2DBase newCreepInRange = other.gameObject.GetComponent<CreepAI2DBase>();

			if (creepsInRange.Contains(newCreepInRange.GetCreepID()))
			{
				creepsInRange.Remove(newCreepInRange.GetCreepID());

			}

		}

		
	}

	/// <summary>
	/// Tower detects the creep is in range - begin shooting at him
	/// </summary>
	/// <param name="other">Other.</param>
	private void OnTriggerEnter2D( Collider2D other )
	{
		
		// Only creeps tagged "tag_Creep" are tracked. A creep that is dead, of a movement type
		// this range cannot attack, or already listed is not added, so each id appears at most
		// once.
		if (other.gameObject.CompareTag("tag_Creep")) 
		{
			CreepAI2DBase newCreepInRange =	other.gameObject.GetComponent<CreepAI2DBase>();

			if(newCreepInRange.IsAlive() && GameManager2D.CanIAttackThisUnitAskedByTower(unitsICanAttackMovement, newCreepInRange.creepMovement)  && !creepsInRange.Contains(newCreepInRange.GetCreepID()))
			{				
				creepsInRange.Add(newCreepInRange.GetCreepID());				
			}
		}
		
	}



	/// <summary>
	/// Adds the creep at Drop In.
	/// </summary>
	/// <param name="creep">Creep.</param>
	public void DropInCreepEnterScene( CreepAI2DBase creep )
	{
		// This is for creeps that appear already inside the circle, where no trigger enter may
		// fire. Range is checked by centre distance against attackRange. There is no collider
		// adjustment and no movement-type filter here, unlike the trigger path.
		if (creep.IsAlive())
		{
			if (!creepsInRange.Contains(creep.GetCreepID()))
			{
				float distanceCreepAndRigX = Vector3.Distance(creep.GetTransform().position, transform.position);

				if (distanceCreepAndRigX <= attackRange)
				{
					creepsInRange.Add(creep.GetCreepID());				
				}
			}
		}
	}


	/// <summary>
	/// Gets the creeps in range of the tower.
	/// </summary>
	/// <returns>The creeps in range.</returns>
	public CreepAI2DBase GetCreepsInRange( string currentlySelectedCreepId)
	{
		// Taunt first: the first live creep with the Korishiya effect is returned at once, before
		// any distance or selection check. Next comes the player's selected creep if it is in the
		// distance band. Then a random TowerCreep, then a random other creep. Returns null when
		// nothing qualifies.
		CreepAI2DBase temCreep = null;

		CreepAI2DBase newCreepInRange = null;
		int itemsCount = creepsInRange.Count - 1;

		possibleTargets.Clear ();
		possibleTargetsPriorityUnits.Clear ();



		// The loop walks backwards so RemoveAt on stale or dead ids does not shift entries that
		// are still to be visited.
		for( ;itemsCount >= 0; itemsCount--)
		{
			temCreep = GameManager2D.current.GetCreepByID(creepsInRange[itemsCount]);

			if (temCreep == null)
			{
				creepsInRange.RemoveAt(itemsCount);
				continue;
			}

			if (!temCreep.IsAlive())
			{
				creepsInRange.RemoveAt(itemsCount);
				continue;
			}

			if ( temCreep.IsKorishiyaEffectActive())
			{
				return temCreep;
			}

			if (temCreep.GetCreepType() == CreepAI2DBase.CreepType.TowerCreep)
			{
				// Distance is measured to the creep's edge: centre distance minus
				// CreepColliderAdjustment. With doNotAttackWhenNear set, only creeps between 30%
				// and 100% of attackRange count. For example, with range 10 the band is 3 to 10.
				float distanceCreepAndRigX = Vector3.Distance(temCreep.GetTransform().position, transform.position) - temCreep.CreepColliderAdjustment;
				
				if (distanceCreepAndRigX <= attackRange && distanceCreepAndRigX >= (attackRange * 0.3f) && doNotAttackWhenNear )
				{
					possibleTargetsPriorityUnits.Add( temCreep );	
				}
				else if (distanceCreepAndRigX <= attackRange && !doNotAttackWhenNear)
				{
					possibleTargetsPriorityUnits.Add( temCreep );	
				}
			}
			else
			{
				float distanceCreepAndRigX = Vector3.Distance(temCreep.GetTransform().position, transform.position) - temCreep.CreepColliderAdjustment;
				
				if (distanceCreepAndRigX <= attackRange && distanceCreepAndRigX >= (attackRange * 0.3f) && doNotAttackWhenNear )
				{
					possibleTargets.Add( temCreep );	
				}
				else if (distanceCreepAndRigX <= attackRange && !doNotAttackWhenNear)
				{
					possibleTargets.Add( temCreep );	
				}
			}
		} 

		// The selected creep is looked up directly and is not required to be in creepsInRange. The
		// upper bound is inclusive in the near-allowed case above, but strict here, so a creep
		// exactly at attackRange is not picked as the selection.
		if ( currentlySelectedCreepId.Length > 0 )
		{
			temCreep = GameManager2D.current.GetCreepByID(currentlySelectedCreepId);

			if (temCreep != null)
			{
				if (temCreep.IsAlive())
				{
					float distanceCreepAndRigX = Vector3.Distance(temCreep.GetTransform().position, transform.position) - temCreep.CreepColliderAdjustment;
					
					if (distanceCreepAndRigX <= attackRange  && distanceCreepAndRigX >= (attackRange * 0.3f) && doNotAttackWhenNear)
					{
						return temCreep;
					}
					else if (distanceCreepAndRigX < attackRange && !doNotAttackWhenNear)
					{
						return temCreep;
					}

				}
			}
		}

		// Priority units always win when any are present. Ties are broken by a uniform random
		// pick, and the int overload of Random.Range excludes the maximum.
		if ( possibleTargetsPriorityUnits.Count > 0 )
		{
			newCreepInRange = possibleTargetsPriorityUnits[UnityEngine.Random.Range(0, possibleTargetsPriorityUnits.Count)];
		}
		else if ( possibleTargets.Count > 0 )
		{
			newCreepInRange = possibleTargets[UnityEngine.Random.Range(0, possibleTargets.Count)];
		}

		return newCreepInRange;
	}


	/// <summary>
	/// Gets the creeps in range for melee attack only.
	/// </summary>
	/// <returns>The creeps in range for melee attack.</returns>
	public CreepAI2DBase GetCreepsInRangeForMeleeAttack()
	{
		// Only creeps with IsEvasive set are candidates. A taunting creep is returned only if it
		// is also evasive. No distance check is applied, so the trigger circle alone bounds the
		// range.
		CreepAI2DBase temCreep = null;
		
		CreepAI2DBase newCreepInRange = null;
		int itemsCount = creepsInRange.Count - 1;
		
		possibleTargets.Clear ();

		for( ;itemsCount >= 0; itemsCount--)
		{
			temCreep = GameManager2D.current.GetCreepByID(creepsInRange[itemsCount]);
			
			if (temCreep == null)
			{
				creepsInRange.RemoveAt(itemsCount);
				continue;
			}
			
			if (!temCreep.IsAlive())
			{
				creepsInRange.RemoveAt(itemsCount);
				continue;
			}

			if ( temCreep.IsEvasive == true)
			{
				if ( temCreep.IsKorishiyaEffectActive())
				{
					return temCreep;
				}

				possibleTargets.Add( temCreep );	
			}
		}	
		
		if ( possibleTargets.Count > 0 )
		{
			newCreepInRange = possibleTargets[UnityEngine.Random.Range(0, possibleTargets.Count)];
		}
		
		return newCreepInRange;
	}


	/// <summary>
	/// Gets the creeps in range for short range attack based on minimum distance.
	/// </summary>
	/// <returns>The creeps in range for short range attack for air unit.</returns>
	public CreepAI2DBase GetCreepsInRange( GameManager2D.UnitMovementType priorityUnits, float minimumDistance)
	{
		// Creeps whose centres are within minimumDistance are skipped entirely, even taunting
		// ones. Outside it, a taunting creep is returned at once. Otherwise creeps with the given
		// movement type are preferred.
		CreepAI2DBase temCreep = null;
		
		CreepAI2DBase newCreepInRange = null;
		int itemsCount = creepsInRange.Count - 1;
		
		possibleTargets.Clear ();
		possibleTargetsPriorityUnits.Clear ();

		
		for( ;itemsCount >= 0; itemsCount--)
		{
			temCreep = GameManager2D.current.GetCreepByID(creepsInRange[itemsCount]);
			
			if (temCreep == null)
			{
				creepsInRange.RemoveAt(itemsCount);
				continue;
			}
			
			if (!temCreep.IsAlive())
			{
				creepsInRange.RemoveAt(itemsCount);
				continue;
			}
			
			// GetCenter is used here rather than the transform position with collider adjustment,
			// so this distance is not comparable to the one in the first overload.
			float distanceCreepAndRigX = Vector3.Distance(temCreep.GetCenter(), transform.position);

			if (distanceCreepAndRigX > minimumDistance )
			{
				if ( temCreep.IsKorishiyaEffectActive())
				{
					return temCreep;
				}
				else
				if (temCreep.creepMovement == priorityUnits)
				{
					possibleTargetsPriorityUnits.Add( temCreep );	
				}
				else
				{
					possibleTargets.Add( temCreep );	
				}

			}
			
		} 

		if ( possibleTargetsPriorityUnits.Count > 0 )
		{
			newCreepInRange = possibleTargetsPriorityUnits[UnityEngine.Random.Range(0, possibleTargetsPriorityUnits.Count)];
		}
		else if ( possibleTargets.Count > 0 )
		{
			newCreepInRange = possibleTargets[UnityEngine.Random.Range(0, possibleTargets.Count)];
		}
		
		return newCreepInRange;
	}


	/// <summary>
	/// Gets the creeps in range for weapon for attacking an air unit.
	/// Its because it can hip a ground unit last left target in the pipeline
	/// </summary>
	/// <returns>The creeps in range for weapon for air unit.</returns>
	public CreepAI2DBase GetCreepsInRangeShortRangeWeaponForAirUnit( string currentlySelectedCreepId, float minimumDistance)
	{
		// Air creeps are always candidates at any distance and are preferred. Non-air creeps must
		// be farther than minimumDistance. A taunting creep is returned before either check.
		CreepAI2DBase temCreep = null;
		
		CreepAI2DBase newCreepInRange = null;
		int itemsCount = creepsInRange.Count - 1;
		
		possibleTargets.Clear ();
		possibleTargetsPriorityUnits.Clear ();

		
		for( ;itemsCount >= 0; itemsCount--)
		{
			temCreep = GameManager2D.current.GetCreepByID(creepsInRange[itemsCount]);
			
			if (temCreep == null)
			{
				creepsInRange.RemoveAt(itemsCount);
				continue;
			}
			
			if (!temCreep.IsAlive())
			{
				creepsInRange.RemoveAt(itemsCount);
				continue;
			}
			
			if ( temCreep.IsKorishiyaEffectActive())
			{
				return temCreep;
			}

			if ( temCreep.creepMovement == GameManager2D.UnitMovementType.Air)
			{
				possibleTargetsPriorityUnits.Add( temCreep );
			}
			else
			{
				float distanceCreepAndRigX = Vector3.Distance(temCreep.GetCenter(), transform.position);
				
				
				if (distanceCreepAndRigX > minimumDistance )
				{
					
					possibleTargets.Add( temCreep );

				}
			}
			
		} 

		if ( currentlySelectedCreepId.Length > 0 )
		{
			// The selected creep is honoured only if it is still tracked in this circle. An air
			// selection skips the minimum-distance check.
			if ( creepsInRange.Contains(currentlySelectedCreepId) )
			{
				temCreep = GameManager2D.current.GetCreepByID(currentlySelectedCreepId);
				
				if (temCreep != null)
				{
					if (temCreep.IsAlive())
					{
						if (temCreep.creepMovement == GameManager2D.UnitMovementType.Air && creepsInRange.Contains( currentlySelectedCreepId))
						{
							return temCreep;	
						}
						else
						{
							float distanceCreepAndRigX = Vector3.Distance(temCreep.GetCenter(), transform.position);
							
							if (distanceCreepAndRigX > minimumDistance )
							{
								
								return temCreep;
							}							
						}
					}
				}
			}
		}

		if ( possibleTargetsPriorityUnits.Count > 0 )
		{
			newCreepInRange = possibleTargetsPriorityUnits[UnityEngine.Random.Range(0, possibleTargetsPriorityUnits.Count)];
		}
		else if ( possibleTargets.Count > 0 )
		{
			newCreepInRange = possibleTargets[UnityEngine.Random.Range(0, possibleTargets.Count)];
		}
		
		return newCreepInRange;
	}



	/// <summary>
	/// For debugging purpose
	/// </summary>
	public void PrintRange()
	{
		print (" Creeps in attack range for tower ----------- " + Time.time);
		for(int item =0; item< creepsInRange.Count; item++)
		{
			print (creepsInRange[item]);	
		}
		print ("--------------------------------------");
	}


	#region On Destroy Method

	/// <summary>
	/// On destroy method.
	/// </summary>
	private void OnDestroy () 
	{
		// All lists are nulled on destroy, so any query made after this would throw.
		if (creepsInRange != null)
		{
			creepsInRange.Clear ();
		}
		
		creepsInRange = null;

		if (possibleTargets != null)
		{
			possibleTargets.Clear ();
		}
		
		possibleTargets = null;

		if (possibleTargetsPriorityUnits != null)
		{
			possibleTargetsPriorityUnits.Clear ();
		}
		
		possibleTargetsPriorityUnits = null;
		parentRig = null;
	}

	#endregion

}
