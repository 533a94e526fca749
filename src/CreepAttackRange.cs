/*
 * Tracks which towers sit inside a creep's attack trigger and hands out targets from that set.
 * Entering the trigger records a tower's ID only if the tower is alive and GameManager2D accepts
 * the creep's movement and target filters, and leaving removes it. Each query resolves the stored
 * IDs through GameManager2D.current, prunes IDs whose tower is missing or dead, and keeps towers
 * that pass the attack-weight check plus that query's own movement, type or distance filter.
 * Single-target queries pick one survivor at random, and the array queries return every survivor.
 * Awake creates the list, so it must run before any trigger or query.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreepAttackRange : MonoBehaviour {

	public CreepAI2DBase parentCreep;	
	/// <summary>
	/// Holds tower IDs, not references, so a destroyed tower leaves a stale ID until a query method
	/// resolves it to null and prunes it.
	/// </summary>
	private List<string> towersInRange;
	public GameManager2D.UnitAttackTargetMovementType unitsICanAttackMovement;	
	public CreepAI2DBase.CreepAttackTargets unitsCreepCanAttack;

	
	
	void Awake() {
		this.towersInRange = new List<string>();
	}
	
	public void ClearAll() {
		this.towersInRange.Clear();
	}
	
	
	void OnTriggerExit2D(Collider2D other){		
		if (other.gameObject.CompareTag ("tag_Tower")) {			
			Tower2D tower = other.gameObject.GetComponent<Tower2D>();			
			// A tower that failed the attack filter on entry was never added, so its ID may be
			// absent here.
			if(towersInRange.Contains(tower.towerID)){
				towersInRange.Remove(tower.towerID);
			}						
		}
	}
	
	// for creeps so if we are attacking an aerial tower it must be one we can see
	// we can figure this out in the parent class
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.CompareTag ("tag_Tower")) {
			Tower2D tower = other.gameObject.GetComponent<Tower2D>();			
			if(tower.IsAlive() && GameManager2D.CanIAttackThisUnitAskedByCreep(this.unitsICanAttackMovement,tower.towerMovement,this.unitsCreepCanAttack,tower.towerType)){
				// The duplicate guard keeps each ID at most once, so a single Remove on exit
				// clears it fully.
				if(!towersInRange.Contains(tower.towerID)){
					towersInRange.Add(tower.towerID);
				}				
			}
			
		}
	}
	
	public Tower2D GetTowerInRange(){				
		
		Tower2D returnTower =null;
		// Walking backwards lets RemoveAt drop the current entry without shifting indices still to
		// be visited; with IDs [A,B,C], removing C at index 2 leaves A and B at 0 and 1.
		int index = this.towersInRange.Count-1;
		List<Tower2D> attackableTowers = new List<Tower2D>();
		for(;index>=0;index--){			
			returnTower = GameManager2D.current.GetTowerByID(this.towersInRange[index]);
			if(returnTower == null) {
				this.towersInRange.RemoveAt(index);
				continue;
			}
			if(!returnTower.IsAlive()){							
				this.towersInRange.RemoveAt(index);
				continue;
			}
			// check the weights
			if(GameManager2D.current.CheckAttackWeightOfTowerToAttack(returnTower)){
				attackableTowers.Add(returnTower);
			}
		}
		
		// pick a tower from the available array
		if(attackableTowers.Count>0){
			// The int overload of Random.Range excludes its maximum, so with 3 candidates the
			// index is 0, 1 or 2.
			return attackableTowers[Random.Range(0,attackableTowers.Count)];
		}
		return null;
	}
	
	
	public Tower2D GetTowerInRangeByMovement(GameManager2D.UnitMovementType unitsThatCanBeAttackedMovement){				
		
		Tower2D returnTower =null;
		int index = this.towersInRange.Count-1;
		List<Tower2D> attackableTowers = new List<Tower2D>();
		for(;index>=0;index--){			
			returnTower = GameManager2D.current.GetTowerByID(this.towersInRange[index]);			
			if(returnTower == null) {
				this.towersInRange.RemoveAt(index);
				continue;
			}
			if(!returnTower.IsAlive()){
				this.towersInRange.RemoveAt(index);
				continue;
			}
			// check the weights
			if(GameManager2D.current.CheckAttackWeightOfTowerToAttack(returnTower) && unitsThatCanBeAttackedMovement==returnTower.towerMovement){
				attackableTowers.Add(returnTower);
			}
		}
		
		// pick a tower from the available array
		if(attackableTowers.Count>0){
			return attackableTowers[Random.Range(0,attackableTowers.Count)];
		}
		return null;
	}
	
	
	
	public Tower2D GetTowerInRangeByMovementAndSafeDistance(GameManager2D.UnitMovementType unitsThatCanBeAttackedMovement, float safeDistance){				
		
		Tower2D returnTower =null;
		int index = this.towersInRange.Count-1;
		List<Tower2D> attackableTowers = new List<Tower2D>();
		for(;index>=0;index--){			
			returnTower = GameManager2D.current.GetTowerByID(this.towersInRange[index]);			
			if(returnTower == null) {
				this.towersInRange.RemoveAt(index);
				continue;
			}
			if(!returnTower.IsAlive()){
				this.towersInRange.RemoveAt(index);
				continue;
			}
			// check the weights
			if(GameManager2D.current.CheckAttackWeightOfTowerToAttack(returnTower) && unitsThatCanBeAttackedMovement==returnTower.towerMovement){
				// Towers closer than safeDistance to this object are skipped; a distance exactly
				// equal to safeDistance still qualifies.
				if( Vector3.Distance(returnTower.GetCenter(),this.gameObject.transform.position)>=safeDistance){
					attackableTowers.Add(returnTower);
				}
			}
		}
		
		// pick a tower from the available array
		if(attackableTowers.Count>0){
			return attackableTowers[Random.Range(0,attackableTowers.Count)];
		}
		return null;
	}
	
	// for ranged creeps
	public Tower2D GetTowerInRangeWithSafeDistance(float safeDistance){				
		
		Tower2D returnTower =null;
		int index = this.towersInRange.Count-1;
		List<Tower2D> attackableTowers = new List<Tower2D>();
		for(;index>=0;index--){			
			returnTower = GameManager2D.current.GetTowerByID(this.towersInRange[index]);			
			if(returnTower == null) {
				this.towersInRange.RemoveAt(index);
				continue;
			}
			if(!returnTower.IsAlive()){
				this.towersInRange.RemoveAt(index);
				continue;
			}
			// check the weights
			if(GameManager2D.current.CheckAttackWeightOfTowerToAttack(returnTower)){
				
				// Fixed towers bypass the distance test; only other types must be at least
				// safeDistance away.
				if(returnTower.towerType==Tower2D.TowerType.Fixed){
					attackableTowers.Add(returnTower);
				}else if(Vector3.Distance(returnTower.GetCenter(),this.gameObject.transform.position)>=safeDistance){
					attackableTowers.Add(returnTower);
				}
				
				
			}
		}
		
		// pick a tower from the available array
		if(attackableTowers.Count>0){
			return attackableTowers[Random.Range(0,attackableTowers.Count)];
		}
		return null;
	}
	
	public List<Tower2D> GetTowerInRangeArrayWithSafeDistance(float safeDistance){				
		
		Tower2D returnTower =null;
		int index = this.towersInRange.Count-1;
		List<Tower2D> attackableTowers = new List<Tower2D>();
		for(;index>=0;index--){			
			returnTower = GameManager2D.current.GetTowerByID(this.towersInRange[index]);			
			if(returnTower == null) {
				this.towersInRange.RemoveAt(index);
				continue;
			}
			if(!returnTower.IsAlive()){
				this.towersInRange.RemoveAt(index);
				continue;
			}
			// check the weights
			if(GameManager2D.current.CheckAttackWeightOfTowerToAttack(returnTower)){
				
				if(returnTower.towerType==Tower2D.TowerType.Fixed){
					attackableTowers.Add(returnTower);
				}else if(Vector3.Distance(returnTower.GetTransform().position,this.gameObject.transform.position)>=safeDistance){
					attackableTowers.Add(returnTower);
				}
				
				
			}
		}		
		// Returns an empty list rather than null when nothing qualifies.
		return attackableTowers;
	}
	
	public List<Tower2D> GetTowerInRangeArray(){				
		
		Tower2D returnTower =null;
		int index = this.towersInRange.Count-1;
		List<Tower2D> attackableTowers = new List<Tower2D>();
		for(;index>=0;index--){			
			returnTower = GameManager2D.current.GetTowerByID(this.towersInRange[index]);			
			if(returnTower == null) {
				this.towersInRange.RemoveAt(index);
				continue;
			}
			if(!returnTower.IsAlive()){
				this.towersInRange.RemoveAt(index);
				continue;
			}
			// check the weights
			if(GameManager2D.current.CheckAttackWeightOfTowerToAttack(returnTower)){
				
				// Only fixed towers are returned; other types passing the weight check are left
				// out.
				if(returnTower.towerType==Tower2D.TowerType.Fixed){
					attackableTowers.Add(returnTower);
				}
				
			}
		}		
		return attackableTowers;
	}	
	/// <summary>
	/// Applies only the pruning and weight check, so it returns every live, weight-approved tower
	/// regardless of type, movement or distance.
	/// </summary>
	public List<Tower2D> GetAllTowersInRangeArray(){				
		
		Tower2D returnTower =null;
		int index = this.towersInRange.Count-1;
		List<Tower2D> attackableTowers = new List<Tower2D>();
		for(;index>=0;index--){			
			returnTower = GameManager2D.current.GetTowerByID(this.towersInRange[index]);			
			if(returnTower == null) {
				this.towersInRange.RemoveAt(index);
				continue;
			}
			if(!returnTower.IsAlive()){
				this.towersInRange.RemoveAt(index);
				continue;
			}
			// check the weights
			if(GameManager2D.current.CheckAttackWeightOfTowerToAttack(returnTower)){
				
				
					attackableTowers.Add(returnTower);
								
			}
		}		
		return attackableTowers;
	}
	
	private void PrintRange(){
		// Dereferences parentCreep, so it needs that field assigned.
		print("towers in range of "+this.parentCreep.GetCreepID());
		for(int i =0;i<this.towersInRange.Count;i++){
			print(this.towersInRange[i]);
		}
	}
	
	/// <summary>
	/// Reads the recorded IDs only; a dead or missing tower still counts until a query method
	/// prunes it.
	/// </summary>
	public bool TowerInRange(string towerID) {
		
		return (towersInRange.Contains(towerID));
	}

	#region cleanup

	/// <summary>
	/// After this the list is null, so any later trigger callback or query on this component would
	/// throw.
	/// </summary>
	void OnDestroy() {
		towersInRange.Clear ();
		towersInRange = null;
		parentCreep = null;
	}

	#endregion
	
}
