/*
 * Keeps the IDs of living towers inside the creep's sight trigger that its parent creep may
 * attack, and picks one at random on request. Entry checks whether the tower is alive and applies
 * the attack rules through GameManager2D, skipping IDs already listed; exit removes the ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreepSight : MonoBehaviour {
	
	public CreepAI2DBase parentCreep;
	private List<string> towersInRange;
	
	void Awake()
	{
		towersInRange = new List<string>();
	}
	
	public void ClearAll(){
		towersInRange.Clear();
		towersInRange.TrimExcess();
	}
	
	void OnTriggerExit2D(Collider2D other){
		
		if(other.gameObject.CompareTag("tag_Tower")){
			Tower2D tower = other.gameObject.GetComponent<Tower2D>();

			if(towersInRange.Contains(tower.towerID)){
				towersInRange.Remove(tower.towerID);
			}
		}	
	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		if(other.gameObject.CompareTag("tag_Tower")){
			Tower2D tower = other.gameObject.GetComponent<Tower2D>();
			if(tower.IsAlive()){
				if(GameManager2D.CanIAttackThisUnitAskedByCreep(parentCreep.creepsAttackTargetMovementType, tower.towerMovement, parentCreep.attakingTargetTypes, tower.towerType)) {
					if(!towersInRange.Contains(tower.towerID)){
						towersInRange.Add(tower.towerID);
					}
				}
			}	
		}	
	}
	
	/// <summary>
	/// Iterates backwards so that pruning gone or dead towers skips no entries. Each surviving
	/// tower must also pass CheckAttackWeightOfTowerToAttack, and one is then chosen uniformly.
	/// Returns null if none qualify; a new list is allocated on each call.
	/// </summary>
	public Tower2D GetTowerInRange() {
		Tower2D tower = null;
		int cnt = towersInRange.Count - 1;
		
		List<Tower2D> posibleTargets = new List<Tower2D>();
		
		for(; cnt >= 0; cnt --) {
			tower = GameManager2D.current.GetTowerByID(towersInRange[cnt]);
			if(tower == null) {
				towersInRange.RemoveAt(cnt);
			} else {
				if(!tower.IsAlive()) {
					towersInRange.RemoveAt(cnt);
				} else {
					if(GameManager2D.current.CheckAttackWeightOfTowerToAttack(tower)) {
						posibleTargets.Add(tower);
					}
				}
			}
		}
		if(posibleTargets.Count > 0) {
			return posibleTargets[Random.Range(0, posibleTargets.Count)];
		}
		return null;
	}

	public bool TowerInRange(string towerID)
	{	
		return towersInRange.Contains(towerID);
	}
	
	void OnDestroy(){
		towersInRange.Clear();
		towersInRange.TrimExcess();
		towersInRange = null;
	}
}
