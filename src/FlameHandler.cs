/*
 * A trigger volume around a flame tower tracks mobile human units inside it and, once per reload
 * period, flames the nearest living one. Init_Flamer must run first. It copies the stats, scales
 * the object by range, caches the nozzle and center world positions, and then sets the flag that
 * FixedUpdate checks. The in-range list stores tower IDs. GetLockedHumanUnit resolves them through
 * GameManager2D at each attack and prunes missing or dead ones. An attack spawns a pooled flame
 * trail at the nozzle facing the target and a pooled damage causer at the center.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlameHandler : MonoBehaviour
{
	public EnemyTowerFlame ParentEnemyTower;
	/// <summary>
	/// Attacking is set and reset inside a single FlameAttackOnHumanUnits call. By the time
	/// FixedUpdate checks again, the state is back to Waiting.
	/// </summary>
	enum EnemyTowerAction { Waiting, Attacking }
	
	
	private EnemyTowerAction enemyTowerCurrentAction;
	
	private float enemyTowerRange;
	private float enemyTowerReloadTime;
	private float enemyTowerReloadTimeBase;
	private float enemyTowerSparkingDuration;
	private float enemyTowerDamage;
	
	private string parentEnemyTowerID;
	/// <summary>
	/// This holds towerIDs rather than references. Add does not check for duplicates, and Remove on
	/// exit takes out only one occurrence.
	/// </summary>
	private List<string> humanUnitsInRange;
	private Tower2D lockedhumanUnitForAttack;
	
	private CreepAI2DBase EnemyTower;
	private Vector3 enemyBasePosition;
	/// <summary>
	/// FixedUpdate does nothing until Init_Flamer sets this flag.
	/// </summary>
	private bool allParametersInitilized = false;
	
	//flame Animation
	private EnemyFlame _Flame;
	public Transform FlameNozzleNORTH;
	public Transform FlameNozzleNORTHEAST;
	public Transform FlameNozzleEAST;
	public Transform FlameNozzleSOUTHEAST;
	public Transform FlameNozzleSOUTH;
	public Transform FlameNozzleSOUTHWEST;
	public Transform FlameNozzleNORTHWEST;
	public Transform _Center;
	private Vector3 centerPosition;
	
	private Vector3 flameNozzlePositionNORTH;
	private Vector3 flameNozzlePositionNORTHEAST;
	private Vector3 flameNozzlePositionEAST;
	private Vector3 flameNozzlePositionSOUTHEAST;
	private Vector3 flameNozzlePositionSOUTH;
	private Vector3 flameNozzlePositionSOUTHWEST;
	private Vector3 flameNozzlePositionNORTHWEST;
	public GameObject FlameTrail;
	public GameObject damageHandler;
	
	
	void Awake() {
		humanUnitsInRange = new List<string>();
		enemyTowerCurrentAction = EnemyTowerAction.Waiting;
	}
	
	public void Init_Flamer (CreepAI2DFixed _EnemyTower, float _range, float _reloadTime, float _sparkingDuration , float _damage) {
		enemyTowerRange 				= _range;
		enemyTowerReloadTimeBase 		= _reloadTime;
		enemyTowerReloadTime			= enemyTowerReloadTimeBase;
		enemyTowerSparkingDuration		= _sparkingDuration;
		enemyTowerDamage 				= _damage;		
		
		EnemyTower						= _EnemyTower.gameObject.GetComponent<CreepAI2DBase>();
		enemyBasePosition				= _EnemyTower.GetEnemyBasePosition;
		parentEnemyTowerID 				= EnemyTower.GetCreepID();
		
		// The trigger collider scales with the transform, so the detection area grows in
		// proportion to range.
		gameObject.transform.localScale 	= Vector3.one * enemyTowerRange;
		
		// World positions are snapshotted once here. NozzlePosition compares against these copies,
		// not the live nozzle transforms.
		flameNozzlePositionNORTH               = this.FlameNozzleNORTH.position;        
		flameNozzlePositionNORTHEAST           = this.FlameNozzleNORTHEAST.position;        
		flameNozzlePositionEAST                = this.FlameNozzleEAST.position;        
		flameNozzlePositionSOUTHEAST           = this.FlameNozzleSOUTHEAST.position;        
		flameNozzlePositionSOUTH               = this.FlameNozzleSOUTH.position;        
		flameNozzlePositionSOUTHWEST           = this.FlameNozzleSOUTHWEST.position;        
		flameNozzlePositionNORTHWEST           = this.FlameNozzleNORTHWEST.position;         
		 
		centerPosition 							= _Center.position;
		
		
		allParametersInitilized			= true;
	}
	
	
	
	void FixedUpdate() {		
			
		if (enemyTowerCurrentAction == EnemyTowerAction.Waiting && allParametersInitilized) {
			// Inside FixedUpdate, Unity's Time.deltaTime returns the fixed step. For example, with
			// a 2 s reload and a 0.02 s step, an attack is attempted every 100 physics steps.
			enemyTowerReloadTime -= Time.deltaTime;
			if (enemyTowerReloadTime <= 0f){
				FlameAttackOnHumanUnits();
				// The timer resets whether or not a target was found, so an empty range still
				// waits a full period before the next check.
				enemyTowerReloadTime = enemyTowerReloadTimeBase;
			}
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D other){
        if (other.gameObject.tag.Equals("tag_Tower")){
			Tower2D HumanUnitTarget = other.gameObject.GetComponent<Tower2D>();
			// Only units that are not Fixed towers and that move by Air or Ground are tracked.
			// Exit applies the same filter so the adds and removes match.
			if (HumanUnitTarget != null && HumanUnitTarget.towerType != Tower2D.TowerType.Fixed
				&& (HumanUnitTarget.towerMovement == GameManager2D.UnitMovementType.Air
			    || HumanUnitTarget.towerMovement == GameManager2D.UnitMovementType.Ground)
			    ){
				humanUnitsInRange.Add(HumanUnitTarget.towerID);		
			}
		}
	}

	void OnTriggerExit2D(Collider2D other){
        if (other.gameObject.tag.Equals("tag_Tower")){
			Tower2D HumanUnitTarget = other.gameObject.GetComponent<Tower2D>();
			if (HumanUnitTarget != null && HumanUnitTarget.towerType != Tower2D.TowerType.Fixed
				&& (HumanUnitTarget.towerMovement == GameManager2D.UnitMovementType.Air
			    || HumanUnitTarget.towerMovement == GameManager2D.UnitMovementType.Ground)
			    ){
				humanUnitsInRange.Remove(HumanUnitTarget.towerID);		
			}
		}
        
    }

	
	
	
	
	/// <summary>
	/// The list is walked backwards so that RemoveAt does not skip the next entry. Distance is
	/// measured from the enemy base position, not this trigger's center. bestDistance starts at
	/// 1000, so units farther than that are never chosen. With &lt;= and the backwards walk, a tie
	/// goes to the entry nearer the front of the list. Example: distances 3 and 5 lock the unit at
	/// 3.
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
	
	
	
	
	private void FlameAttackOnHumanUnits() {
		if (enemyTowerCurrentAction == EnemyTowerAction.Waiting){			
			enemyTowerCurrentAction		= EnemyTowerAction.Attacking;		
			lockedhumanUnitForAttack 	= GetLockedHumanUnit();

			if (lockedhumanUnitForAttack != null){
				// The flame trail starts at whichever of the seven nozzles faces the target.
				Vector3 NozzlePositionS = NozzlePosition(lockedhumanUnitForAttack.transform.position);

				var _EnemyFlameTrail =  ObjectPoolManager.CreatePooled(FlameTrail, NozzlePositionS, Quaternion.identity).GetComponent<EnemyFlameTrail>();
				_EnemyFlameTrail.Init(lockedhumanUnitForAttack);
				
				//Send Damage On Human unit
				var _damageHandler =  ObjectPoolManager.CreatePooled(damageHandler, _Center.position, Quaternion.identity).GetComponent<FlameDamageCauser>();
				// The damage causer spawns at the live center and receives the target's center,
				// range, damage and owner ID.
				_damageHandler.Init(lockedhumanUnitForAttack.GetCenter(), enemyTowerRange, enemyTowerDamage, parentEnemyTowerID);
				
				AudioManager.current.AU_EnemyFlameThrower();
			}
			
			enemyTowerCurrentAction		= EnemyTowerAction.Waiting;
			
		}
	}
	
	
	
	
	
	
	
	/// <summary>
	/// The angle is measured clockwise from +Y. Acos of the y component gives 0–180, and x &lt; 0
	/// mirrors it to 360 − angle. Example: a target due right gives dir (1,0), so acos(0) = 90,
	/// which selects EAST. A target down-left gives (−0.707,−0.707), so 135 becomes 225, which
	/// selects SOUTHWEST. Angles from 265 to 330 fall to NORTHWEST. A target exactly at the center
	/// normalizes to zero, which gives 90 and selects EAST.
	/// </summary>
	private Vector3 NozzlePosition(Vector3 targetPosition){
	      Vector3 NozzlePosition  = flameNozzlePositionSOUTH;

                         var center = centerPosition;

                         var relativeVector = targetPosition - center;

                         var dirVector = relativeVector.normalized;
                         
                        
                         float Cos = dirVector.y;
                         float Sin = dirVector.x;
                         var angle = Mathf.Acos(Cos / 1f) * Mathf.Rad2Deg;
                         
                        
                         
                         //For 3ed and 4th quadrant
                         if (Sin < 0){
                             angle = 360 - angle;
                         }
                         
                      
                       
                        //North
                        if (angle >= 330f || angle < 20f) {
                             NozzlePosition   = flameNozzlePositionNORTH;
       
                        } else if (angle >= 20f && angle < 65) {
                             NozzlePosition   = flameNozzlePositionNORTHEAST;
        
                        } else if (angle >= 65f && angle < 110f) {
                             NozzlePosition   = flameNozzlePositionEAST;
        
                        } else if (angle >= 110 && angle < 170) {
                             NozzlePosition   = flameNozzlePositionSOUTHEAST;
            
                        } else if (angle >= 170f && angle < 220f) {
                             NozzlePosition   = flameNozzlePositionSOUTH;
 
                        } else if (angle >= 220f && angle < 265f) {
                             NozzlePosition   = flameNozzlePositionSOUTHWEST;
   
                        } else {
                             NozzlePosition   = flameNozzlePositionNORTHWEST;
   
                        }

		
		return NozzlePosition;
	}
	
	/// <summary>
	/// This checks the raw ID list, including entries not yet pruned by GetLockedHumanUnit.
	/// </summary>
	public bool IsHumanUnitInRange(Tower2D humanUnit){
		return humanUnitsInRange.Contains(humanUnit.towerID);
	}
	
	
	
	void OnDestroy() {				
		ParentEnemyTower			= null;
		if (humanUnitsInRange != null){
			humanUnitsInRange.Clear();	
		}				
		humanUnitsInRange			= null;
		lockedhumanUnitForAttack	= null;		
		EnemyTower					= null;
		
		_Flame						= null;
		FlameNozzleNORTH			= null;
		FlameNozzleNORTHEAST		= null;
		FlameNozzleEAST			= null;
		FlameNozzleSOUTHEAST		= null;
		FlameNozzleSOUTH			= null;
		FlameNozzleSOUTHWEST		= null;
		FlameNozzleNORTHWEST		= null;
		_Center					= null;
		FlameTrail				= null;
		damageHandler				= null;
	}
	
}
