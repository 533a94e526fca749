/*
 * Tracks the IDs of creeps inside a trigger circle and, on request, resolves those IDs through
 * GameManager2D into live creeps. Entry adds a creep only if it is alive, and exit removes one
 * occurrence of its ID. SetHealRange resizes the circle to the given radius and records that
 * value.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreepHealRange : MonoBehaviour
{
	
	public CreepAI2DBase parentCreep;
	private List<string> creepsInRange;
	protected List<CreepAI2DBase> possibleTargets;
	protected float healRange = 0f;
	
	void Awake()
	{
		creepsInRange = new List<string>();
		possibleTargets = new List<CreepAI2DBase>();
	}
	
	public void SetHealRange(float attackRange)
	{
		CircleCollider2D circle = gameObject.GetComponent<CircleCollider2D>();
		circle.radius = attackRange;
		healRange = attackRange;
	}
	
	public void ClearAll(){
		creepsInRange.Clear();
	}
	
	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.CompareTag("tag_Creep")){
			CreepAI2DBase creep = (CreepAI2DBase)other.gameObject.GetComponent<CreepAI2DBase>();
			if(creepsInRange.Contains(creep.GetCreepID())) creepsInRange.Remove(creep.GetCreepID());
		}
		
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("tag_Creep")){
			CreepAI2DBase creep = (CreepAI2DBase)other.gameObject.GetComponent<CreepAI2DBase>();
			if(creep.IsAlive()) creepsInRange.Add(creep.GetCreepID());
		}
	}
	
	/// <summary>
	/// Walks the ID list backwards so that RemoveAt does not shift entries still to be visited, and
	/// prunes IDs whose creep is gone or dead. The result is the shared possibleTargets field,
	/// refilled on each call, so a list held by a caller changes on its next call.
	/// </summary>
	public List<CreepAI2DBase> GetCreepsInRange() {
		CreepAI2DBase creep = null;
		int cnt = creepsInRange.Count - 1;
		possibleTargets.Clear();
		
		for(; cnt >= 0; cnt --) {
			creep = GameManager2D.current.GetCreepByID(creepsInRange[cnt]);
			if(creep == null) {
				creepsInRange.RemoveAt(cnt);
			} else {
				if(!creep.IsAlive()) {
					creepsInRange.RemoveAt(cnt);
				} else {
					possibleTargets.Add(creep);
				}
			}
		}

		return possibleTargets;
	}
	
	void OnDestroy(){
		creepsInRange.Clear();
		creepsInRange = null;
		
		possibleTargets.Clear();
		possibleTargets = null;
	}
}
