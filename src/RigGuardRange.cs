/*
 * Keeps a list of creep IDs inside a circular trigger around a rig and picks one of them as the
 * rig's attack target. SetGuardRange has to run before any trigger event, because it sizes the
 * CircleCollider2D and stores the parentRig that OnTriggerEnter2D reads. Trigger enter and exit,
 * plus DropInCreepEnterScene, add IDs to the list and remove them from it. The three getters
 * resolve each ID through GameManager2D.current, drop entries that no longer qualify, and pick a
 * random survivor. A creep whose Korishiya effect is active is returned at once instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class RigGuardRange : MonoBehaviour {

	private RigBase2D parentRig;
	/// <summary>
	/// Holds IDs rather than references, so an entry can outlive its creep until a getter prunes
	/// it.
	/// </summary>
	private List<string> creepsInRange;
	protected List<CreepAI2DBase> possibleTargets;
	protected List<CreepAI2DBase> possibleTargetsPriorityUnits;
	protected float guardRange;

	void Awake()
	{
		creepsInRange = new List<string>();
		possibleTargets = new List<CreepAI2DBase>();
		possibleTargetsPriorityUnits = new List<CreepAI2DBase>();
	}

	public void SetGuardRange(float guardRange, RigBase2D parentRig)
	{
		CircleCollider2D rangeCollider = gameObject.GetComponent<CircleCollider2D>();
		rangeCollider.radius = guardRange;
		this.guardRange = guardRange;
		this.parentRig = parentRig;
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.CompareTag("tag_Creep"))
		{
			CreepAI2DBase creep = other.gameObject.GetComponent<CreepAI2DBase>();
			if(creepsInRange.Contains(creep.GetCreepID()))
			creepsInRange.Remove(creep.GetCreepID()); 
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.CompareTag("tag_Creep"))
		{
			CreepAI2DBase creep = other.gameObject.GetComponent<CreepAI2DBase>();
			// The Contains test keeps each ID in the list at most once.
			if(creep != null && creep.IsAlive() && !creepsInRange.Contains(creep.GetCreepID()) && 
			   GameManager2D.CanIAttackThisUnitAskedByTowerForMelee(parentRig.unitAttackTargetType, creep.creepMovement))
					creepsInRange.Add(creep.GetCreepID()); 
		}
	}

	/// <summary>
	/// Adds a creep by a direct distance test instead of a trigger event, with the same filters as
	/// OnTriggerEnter2D. The distance is measured from the creep's transform without the collider
	/// adjustment.
	/// </summary>
	public void DropInCreepEnterScene(CreepAI2DBase creep)
	{
		if(creep.IsAlive() && !creepsInRange.Contains(creep.GetCreepID()) &&
		   GameManager2D.CanIAttackThisUnitAskedByTowerForMelee(parentRig.unitAttackTargetType, creep.creepMovement))
		{
			float dist = Vector3.Distance(creep.GetTransform().position, transform.position);
			if(dist <= guardRange)
				creepsInRange.Add(creep.GetCreepID());
		}
	}

	public CreepAI2DBase GetCreepsInRange()
	{
		CreepAI2DBase tempCreep = null;
		CreepAI2DBase targetCreep = null;
		int creepLen = creepsInRange.Count - 1;
		possibleTargets.Clear();
		
		// Walks backward so each RemoveAt only shifts entries that have already been visited.
		for(int i = creepLen ; i >= 0 ; i--)
		{
			tempCreep = GameManager2D.current.GetCreepByID(creepsInRange[i]);
			
			if(tempCreep == null)
				creepsInRange.RemoveAt(i);
			else if(!tempCreep.IsAlive())
				creepsInRange.RemoveAt(i);
			else if(Vector3.Distance(tempCreep.GetTransform().position, transform.position) - tempCreep.CreepColliderAdjustment > guardRange)
				creepsInRange.RemoveAt(i);
			else
			{
				if(tempCreep.IsKorishiyaEffectActive())
					return tempCreep;
				else
				possibleTargets.Add(tempCreep);
			}
		}
		if(possibleTargets.Count > 0)
		{
			// The int overload's upper bound is exclusive, so the index falls in 0 to Count-1.
			int targetCreepNum = Random.Range(0, possibleTargets.Count);
			targetCreep = possibleTargets[targetCreepNum];
		}
			
		return targetCreep;
	}

	/// <summary>
	/// Unlike the other getters, this one applies no distance check. Any live TowerCreep wins over
	/// every other creep.
	/// </summary>
	public CreepAI2DBase GetCreepsInRangeWithPriorityOnEnemyTowers()
	{
		CreepAI2DBase tempCreep = null;
		CreepAI2DBase targetCreep = null;
		int creepLen = creepsInRange.Count - 1;
		possibleTargets.Clear();
		possibleTargetsPriorityUnits.Clear();

		for(int i = creepLen ; i >= 0 ; i--)
		{
			tempCreep = GameManager2D.current.GetCreepByID(creepsInRange[i]);
			
			if(tempCreep == null)
				creepsInRange.RemoveAt(i);
			else if(!tempCreep.IsAlive())
				creepsInRange.RemoveAt(i);
			else 
			{
				if(tempCreep.IsKorishiyaEffectActive())
				{
					return tempCreep;
				}
				else if(tempCreep.GetCreepType() == CreepAI2DBase.CreepType.TowerCreep)
					possibleTargetsPriorityUnits.Add(tempCreep);
				else
					possibleTargets.Add(tempCreep);
			}
		}

		if(possibleTargetsPriorityUnits.Count > 0)
		{
			int targetCreepNum = Random.Range(0, possibleTargetsPriorityUnits.Count);
			targetCreep = possibleTargetsPriorityUnits[targetCreepNum];
		}
		else if(possibleTargets.Count > 0)
		{
			int targetCreepNum = Random.Range(0, possibleTargets.Count);
			targetCreep = possibleTargets[targetCreepNum];
		}		
		
		return targetCreep;
	}

	public CreepAI2DBase GetCreepInGuardRange(string currentlySelectedCreepId)
	{
		CreepAI2DBase tempCreep = null;
		CreepAI2DBase targetCreep = null;
		int creepLen = creepsInRange.Count - 1;
		possibleTargets.Clear();

		for(int i = creepLen ; i >= 0 ; i--)
		{
			tempCreep = GameManager2D.current.GetCreepByID(creepsInRange[i]);
			
			if(tempCreep == null)
				creepsInRange.RemoveAt(i);
			else if(!tempCreep.IsAlive())
				creepsInRange.RemoveAt(i);
			else if(Vector3.Distance(tempCreep.GetCenter(), transform.position) - tempCreep.CreepColliderAdjustment < guardRange)
			{
				if(tempCreep.IsKorishiyaEffectActive())
				{
					return tempCreep;
				}
				else
				possibleTargets.Add(tempCreep);
			}
		}

		//If currently active creep then get it..
		if(currentlySelectedCreepId.Length > 0)
		{
			tempCreep = GameManager2D.current.GetCreepByID(currentlySelectedCreepId);
			if(tempCreep != null && tempCreep.IsAlive() && Vector3.Distance(tempCreep.GetCenter(), transform.position) - tempCreep.CreepColliderAdjustment < guardRange)
				return tempCreep;
		}
		
		if(possibleTargets.Count > 0)
		{
			int targetCreepNum = Random.Range(0, possibleTargets.Count);
			targetCreep = possibleTargets[targetCreepNum];
		}
			
		return targetCreep;
	}

	public void PrintRange()
	{
		print(" Creeps in guard range for tower ----------- " + Time.time);
		for(int i = 0; i < creepsInRange.Count; i++)
		print(creepsInRange[i]);
		print("--------------------------------------");
	}


	void OnDestroy()
	{
		parentRig = null;
		creepsInRange.Clear();
		creepsInRange = null;
		possibleTargets.Clear();
		possibleTargets = null;
		possibleTargetsPriorityUnits.Clear();
		possibleTargetsPriorityUnits = null;
	}
}
