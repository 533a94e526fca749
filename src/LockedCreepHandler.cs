/*
 * Tracks which creeps are inside a tower's circular range as a list of creep ID strings, filled by
 * 2D trigger events and by DropInCreepEnterScene. Whenever a creep is needed, its ID is resolved
 * through GameManager2D.current.GetCreepByID. IDs whose creep is missing or dead are pruned only
 * when LockedCreep2D, LockedCreep2D_Cannons or RemoveDestroyedCreep runs.
 * UpdateCircleColliderRadious sets both the trigger radius and the distance used for drop-ins.
 */
using UnityEngine;
using System.Collections.Generic;
using Pathfinding;
public class LockedCreepHandler : MonoBehaviour
{
	protected List <string> creepsInRange2D;
	protected List <string> cannonAttackCreeps;
	private CircleCollider2D circleCollider;
	private Vector3 centerPos;
	private float radiousOfRange;
	
	protected void Start(){
		
		creepsInRange2D = new List <string>();
		cannonAttackCreeps = new List <string>();
		// The range centre is captured once here, so drop-in distances are measured from the
		// object's starting position.
		centerPos = this.gameObject.transform.position;
	}

	public void UpdateCircleColliderRadious(float val){

		circleCollider = this.gameObject.GetComponent<CircleCollider2D>();
		circleCollider.radius = val;
		radiousOfRange = val;
	}

	private void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag.Equals("tag_Creep")){
			
			CreepAI2DBase creep1 =  other.gameObject.GetComponent<CreepAI2DBase>();
			
			if(creep1 != null){
				// Creeps whose movement type is NOTMoving are never tracked.
				if(creep1.creepMovement != GameManager2D.UnitMovementType.NOTMoving){
					creepsInRange2D.Add(creep1.GetCreepID());
				}
			}
		}
	}
	private void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag.Equals("tag_Creep")){
			
			CreepAI2DBase creep =  other.gameObject.GetComponent<CreepAI2DBase>();
			
			
			if(creep != null){
				if(creep.creepMovement != GameManager2D.UnitMovementType.NOTMoving){
					// RemoveAll drops every copy. The same ID can be added by both the trigger and
					// DropInCreepEnterScene.
					string exitID = creep.GetCreepID();
					creepsInRange2D.RemoveAll(id => id == exitID);
				}
			}
		}
	}

	public virtual void DropInCreepEnterScene(CreepAI2DBase newCreep,GameManager2D.UnitMovementType creepMovement){
		
		if(newCreep != null){
			if(newCreep.IsAlive()){
				if(newCreep.creepMovement != GameManager2D.UnitMovementType.NOTMoving){
					float distance = Vector3.Distance(newCreep.GetCenter(),centerPos);
					// This uses the radius set through UpdateCircleColliderRadious; until that
					// call the radius is 0.
					if(distance <= radiousOfRange){
						creepsInRange2D.Add(newCreep.GetCreepID());
					}
				}
			}
		}
	}

	public CreepAI2DBase LockedCreep2D(){
		
		CreepAI2DBase creep_ = null;
		
		CreepAI2DBase creepCheck = null;
		// The loop walks backwards so that RemoveAt keeps the unvisited indices valid; each live
		// creep overwrites the result, so the returned creep is the live ID nearest the list's
		// start, e.g. [a dead, b live, c live] returns b and removes a.
		for(int i = creepsInRange2D.Count-1; i >= 0; i--){
			creepCheck = GameManager2D.current.GetCreepByID(creepsInRange2D[i]);
			
			if(creepCheck == null){
				creepsInRange2D.RemoveAt(i);
			}else if(!creepCheck.IsAlive()){
				creepsInRange2D.RemoveAt(i);
			}else{
				creep_ = creepCheck;
			}
		}
		return creep_;
	}
	
	public CreepAI2DBase LockedCreep2D_Cannons(){
		
		CreepAI2DBase creep_ = null;
		CreepAI2DBase creepCheck = null;

		for(int i = creepsInRange2D.Count-1; i >= 0; i--){
			creepCheck = GameManager2D.current.GetCreepByID(creepsInRange2D[i]);
			if(creepCheck == null){
				creepsInRange2D.RemoveAt(i);
			}else if(!creepCheck.IsAlive()){
				creepsInRange2D.RemoveAt(i);
			}else{
				creep_ = creepCheck;
			}
		}
		return creep_;
	}
	
	public void RemoveDestroyedCreep(){
		
		CreepAI2DBase creepCheck = null;
		for(int i = creepsInRange2D.Count-1; i >= 0; i--){
			creepCheck = GameManager2D.current.GetCreepByID(creepsInRange2D[i]);
			if(creepCheck == null){
				creepsInRange2D.RemoveAt(i);
			}else if(!creepCheck.IsAlive() ){
				creepsInRange2D.RemoveAt(i);
			}
		}
	}
	
	public CreepAI2DBase GetRandomCreep(){
		
		CreepAI2DBase creep_ = null;
		
		CreepAI2DBase creepCheck = null;
		int totalCreeps = creepsInRange2D.Count;
		// Picks any index from 0 to Count−1, so the list must not be empty; a dead or missing pick
		// yields null without pruning.
		int randomMember = Random.Range(0,totalCreeps);
		creepCheck = GameManager2D.current.GetCreepByID(creepsInRange2D[randomMember]);
		if(creepCheck != null){
			if(creepCheck.IsAlive()){
				creep_ = creepCheck;
			}
		}
		
		return creep_;
	}
	public int numberOfCreepsIn{
		get{
		
			return creepsInRange2D.Count;
			
		}
	}
	public void ClearCannonCreepsList(){
		
	}
	public int GetCannonCreepList(){
		
		return cannonAttackCreeps.Count;
	}

	private void OnDestroy(){
		if(creepsInRange2D != null)
			creepsInRange2D.Clear();
		creepsInRange2D = null;
		if(cannonAttackCreeps != null)
			cannonAttackCreeps.Clear();
		cannonAttackCreeps = null;
		circleCollider = null;
	}
}
