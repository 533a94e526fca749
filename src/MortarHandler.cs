/*
 * A trigger around a mortar tower records the IDs of non-fixed, non-air human units and, on each
 * reload, shells the nearest living one. Each attack fires three pooled shells. The first goes at
 * the target from the nozzle closest to it, the second at a random point within 2 units of the
 * target, and the third at a random point within range of this object. NozzleCalculator returns
 * the main nozzle and also sets the spawn points for the other two shells, so it must run before
 * those shells are created.
 */
using UnityEngine;
using System.Collections.Generic;

public class MortarHandler : MonoBehaviour
{
	public EnemyTowerMortar ParentEnemyTower;
	enum EnemyTowerAction { Waiting, Attacking }
	
	
	private Transform trans;
	private EnemyTowerAction enemyTowerCurrentAction;
	
	private float enemyTowerRange;
	private float enemyTowerReloadTime;
	private float enemyTowerReloadTimeBase;
	private float enemyTowerSplashArea;
	private float enemyTowerDamage;
	
	private string parentEnemyTowerID;
	private List<string> humanUnitsInRange;
	private Tower2D lockedhumanUnitForAttack;
	
	private CreepAI2DBase EnemyTower;
	private Vector3 enemyBasePosition;
	private bool allParametersInitilized = false;
	
	public GameObject MortarPrefab;
	// Mortar Nozzle
	public Transform MortarNozzleTop;
	public Transform MortarNozzleSide;
	public Transform MortarNozzleBottom;
	private Vector3 mortarNozzlePositionTop;
	private Vector3 mortarNozzlePositionSide;
	private Vector3 mortarNozzlePositionBottom;
	
	/// <summary>
	/// These are written by NozzleCalculator and read immediately afterwards as the spawn points
	/// for the second and third shells.
	/// </summary>
	private Vector3 _randomNozzlePositionAroundTraget;
	private Vector3 _randomNozzlePositionWithinRange;
	
	void Awake() {
		humanUnitsInRange = new List<string>();
		// Nozzle world positions are cached once in Awake, before Init_Mortar has run.
		mortarNozzlePositionTop		= MortarNozzleTop.position;
        mortarNozzlePositionSide 	= MortarNozzleSide.position;
        mortarNozzlePositionBottom 	= MortarNozzleBottom.position;
		enemyTowerCurrentAction = EnemyTowerAction.Waiting;
	}
	
	public void Init_Mortar (CreepAI2DFixed _EnemyTower, float _range, float _reloadTime, float _splashArea , float _damage) {
		gameObject.transform.localScale 	= Vector3.one;
		enemyTowerRange 				= _range;
		enemyTowerReloadTimeBase 		= _reloadTime;
		enemyTowerReloadTime			= enemyTowerReloadTimeBase;
		enemyTowerSplashArea			= _splashArea;
		enemyTowerDamage 				= _damage;		
		
		EnemyTower						= _EnemyTower.gameObject.GetComponent<CreepAI2DBase>();
		enemyBasePosition				= _EnemyTower.GetEnemyBasePosition;
		parentEnemyTowerID 				= EnemyTower.GetCreepID();
		
		// This scales the trigger's detection area in proportion to range.
		gameObject.transform.localScale 	= Vector3.one * enemyTowerRange;
		
		// The cached transform is the center used for the third shell's random landing point.
		trans 								= gameObject.transform;
											
		allParametersInitilized				= true;
	}
	
	
	
	void FixedUpdate() {
		if (enemyTowerCurrentAction == EnemyTowerAction.Waiting && allParametersInitilized) {
			enemyTowerReloadTime -= Time.deltaTime;
			if (enemyTowerReloadTime <= 0f){
				MortarAttackOnHumanUnits();
				enemyTowerReloadTime = enemyTowerReloadTimeBase;
			}
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D other){
        if (other.gameObject.tag.Equals("tag_Tower")){
			Tower2D HumanUnitTarget = other.gameObject.GetComponent<Tower2D>();
			// Unlike the flame handler, this filter excludes only Air. Any non-fixed unit with
			// another movement type is tracked.
			if (HumanUnitTarget != null && HumanUnitTarget.towerType != Tower2D.TowerType.Fixed
				&& HumanUnitTarget.towerMovement != GameManager2D.UnitMovementType.Air
			    ){
				humanUnitsInRange.Add(HumanUnitTarget.towerID);		
			}
		}
	}


	void OnTriggerExit2D(Collider2D other){
        if (other.gameObject.tag.Equals("tag_Tower")){
			Tower2D HumanUnitTarget = other.gameObject.GetComponent<Tower2D>();
			if (HumanUnitTarget != null && HumanUnitTarget.towerType != Tower2D.TowerType.Fixed
				&& HumanUnitTarget.towerMovement != GameManager2D.UnitMovementType.Air
			    ){
				humanUnitsInRange.Remove(HumanUnitTarget.towerID);		
			}
		}
	}
	
	
	
	/// <summary>
	/// The list is walked backwards so RemoveAt is safe. The nearest living unit to the enemy base
	/// within 1000 units wins, and ties go to the earlier list entry.
	/// </summary>
	private Tower2D GetLockedHumanUnit(){
		Tower2D humanUnit 				= null;
		Tower2D lockedHumanUnit 		= null;
		float distBetween				= 0f;
		float bestDistance 				= 1000f;		
		for (int i = humanUnitsInRange.Count - 1; i >= 0; i--){
			humanUnit = GameManager2D.current.GetTowerByID(humanUnitsInRange[i]);
			if (humanUnit == null) {
				humanUnitsInRange.RemoveAt(i);				
			} else {
				if (!humanUnit.IsAlive()){
					humanUnitsInRange.RemoveAt(i);
				} else {
					Vector3 humanBasePosition	= humanUnit.gameObject.transform.position;
					
					distBetween					= Vector3.Distance(enemyBasePosition, humanBasePosition);
					if (distBetween <= bestDistance){
						bestDistance 			= distBetween;
						lockedHumanUnit			= humanUnit;
					}
				}	
			}			
		}
		return lockedHumanUnit;
	}

	
	private void MortarAttackOnHumanUnits() {
		if (enemyTowerCurrentAction == EnemyTowerAction.Waiting){
			enemyTowerCurrentAction		= EnemyTowerAction.Attacking;		
			lockedhumanUnitForAttack 	= GetLockedHumanUnit();
			
			//Position Calculation
			if (lockedhumanUnitForAttack != null){								
				
				
				//target Position
				var _humanunitPosition = lockedhumanUnitForAttack.transform.position;
				
				// Besides returning the main nozzle, this call sets the two spawn fields used for
				// the second and third shells below.
				var _randomNozzle = NozzleCalculator(_humanunitPosition);
				
				var MortarClone = ObjectPoolManager.CreatePooled(MortarPrefab, _randomNozzle, Quaternion.identity).GetComponent<MortarFromEnemyTower>();
				MortarClone.Init(_humanunitPosition, enemyTowerDamage, enemyTowerSplashArea, parentEnemyTowerID);
				
				//Around entity Calculation
				Vector3 randomeValue = Random.insideUnitCircle * 2;
				Vector3 randomPositionRelativeToTowerPosition = randomeValue + _humanunitPosition;
				
				var MortarClone2 = ObjectPoolManager.CreatePooled(MortarPrefab, _randomNozzlePositionAroundTraget, Quaternion.identity).GetComponent<MortarFromEnemyTower>();
				MortarClone2.Init(randomPositionRelativeToTowerPosition, enemyTowerDamage, enemyTowerSplashArea, parentEnemyTowerID);
				
				
				//Within entity Calculation
				Vector3 randomeValue3 = Random.insideUnitCircle * enemyTowerRange;				
				Vector3 randomPositionRelativeToTowerPosition3 = randomeValue3 + trans.position;
				
				var MortarClone3 = ObjectPoolManager.CreatePooled(MortarPrefab, _randomNozzlePositionWithinRange, Quaternion.identity).GetComponent<MortarFromEnemyTower>();
				MortarClone3.Init(randomPositionRelativeToTowerPosition3, enemyTowerDamage, enemyTowerSplashArea, parentEnemyTowerID);
				
				AudioManager.current.AU_EnemyMortar();
			}		
			enemyTowerCurrentAction		= EnemyTowerAction.Waiting;			
		}
	}



   /// <summary>
   /// This picks the nozzle nearest the target. Because the comparisons are strict, a tie keeps the
   /// earlier of Top, Side and Bottom. min starts at 100, so if every nozzle is 100 or more away,
   /// Top stays the default. Example: distances 5, 3 and 4 select Side, with the second shell from
   /// Top and the third from Bottom. When Bottom is nearest, both secondary shells spawn at Side.
   /// </summary>
   private Vector3 NozzleCalculator(Vector3 _target){
		

		  float min = 100f;
	       Vector3 Nozzle = mortarNozzlePositionTop;
	
	          _randomNozzlePositionAroundTraget = mortarNozzlePositionSide;
              _randomNozzlePositionWithinRange = mortarNozzlePositionBottom;
		
		       float dis1 = Vector3.Distance(_target, mortarNozzlePositionTop);
               float dis2 = Vector3.Distance(_target, mortarNozzlePositionSide);
               float dis3 = Vector3.Distance(_target, mortarNozzlePositionBottom);
		
		if(dis1 < min){
			   
			      min = dis1;
                  Nozzle = mortarNozzlePositionTop; 
			
                  _randomNozzlePositionAroundTraget = mortarNozzlePositionSide;
                  _randomNozzlePositionWithinRange = mortarNozzlePositionBottom;
			
		}
		if(dis2 < min){
			
			     min = dis2;
                 Nozzle = mortarNozzlePositionSide;
			
                 _randomNozzlePositionAroundTraget = mortarNozzlePositionTop;
                 _randomNozzlePositionWithinRange = mortarNozzlePositionBottom;
			
		}
		if(dis3 < min){
			
			     min = dis3;
                 Nozzle = mortarNozzlePositionBottom;
			
			     _randomNozzlePositionAroundTraget = mortarNozzlePositionSide;
                 _randomNozzlePositionWithinRange = mortarNozzlePositionSide;				
			
		}
		
		
	 return Nozzle;
   }




	
	/// <summary>
	/// References are released and the ID list emptied when the handler is destroyed.
	/// </summary>
	void OnDestroy() {				
		ParentEnemyTower			= null;
		trans						= null;
		if (humanUnitsInRange != null){
			humanUnitsInRange.Clear();	
		}				
		humanUnitsInRange			= null;
		lockedhumanUnitForAttack	= null;		
		EnemyTower					= null;
		MortarPrefab				= null;
		MortarNozzleTop				= null;
		MortarNozzleSide			= null;
		MortarNozzleBottom			= null;	
	}
	
}
