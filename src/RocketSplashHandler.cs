/*
 * Trigger-range controller for a rocket-firing enemy tower. Init_Rocket stores the stats and
 * scales this object so its trigger matches the range. Trigger events keep a list of IDs of
 * non-Fixed towers in range, and FixedUpdate counts down the reload and fires. Each shot picks the
 * living tower in range nearest the enemy base and spawns a nozzle effect and a pooled rocket at
 * the center point. The rocket gets the target, damage, splash and the owner's creep ID. Nothing
 * fires until Init_Rocket has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class RocketSplashHandler : MonoBehaviour {
	
	public EnemyTowerRocket 			ParentEnemyTower;
	
	private enum EnemyTowerAction
	{
		Waiting,
		Attacking
	}
	private EnemyTowerAction 			enemyTowerCurrentAction;
	
	private float 						enemyTowerRange;
	private float 						enemyTowerReloadTime;
	private float 						enemyTowerReloadTimeBase;
	private float 						enemyTowerSplashArea;
	private float 						enemyTowerDamage;
	private string						parentEnemyTowerID;
	
	/// <summary>
	/// Stores tower IDs, not references. Each ID is looked up again through GameManager2D, so
	/// removed or dead towers are caught at firing time.
	/// </summary>
	private List<string>   				humanUnitsInRange;
	
	private Vector3   					rocketNozzlePosition;
	
	private Tower2D  					lockedhumanUnitForAttack;
	private CreepAI2DBase 				EnemyTower;
	private Vector3 					enemyBasePosition;
	private bool						allParametersInitilized;

    public GameObject                   RocketPrefab;
    public Transform                    RocketNozzle;

    public Transform                    CenterPosition;
    private Vector3                     centerPosition;

    public GameObject                   ThreeNozzleEffect;
	
	void Awake()
    {
        humanUnitsInRange = new List<string>();
        // Read in Awake, so RocketNozzle must be assigned before the object wakes.
        rocketNozzlePosition = RocketNozzle.position;
    }
	
	public void  Init_Rocket(CreepAI2DFixed  _EnemyTower, float _range, float _reloadTime, float _splashArea, float _damage) 
	{
		enemyTowerRange 		= _range;
		enemyTowerReloadTimeBase = _reloadTime;
		enemyTowerReloadTime 	= enemyTowerReloadTimeBase;
		enemyTowerSplashArea 	= _splashArea;
		enemyTowerDamage 		= _damage;
		EnemyTower				= _EnemyTower.gameObject.GetComponent<CreepAI2DBase>();
        enemyBasePosition       = _EnemyTower.GetEnemyBasePosition;
        parentEnemyTowerID      = EnemyTower.GetCreepID();
		// A uniform scale by the range makes the trigger collider's local size count as one range
		// unit. For example, range 3 scales it three times.
		gameObject.transform.localScale = Vector3.one*enemyTowerRange;	
		enemyTowerCurrentAction = EnemyTowerAction.Waiting;
        centerPosition          = CenterPosition.position;
		allParametersInitilized = true;
	}
	
	void FixedUpdate()
	{
		// The flag keeps the countdown off until Init_Rocket has filled in every parameter.
		if(enemyTowerCurrentAction == EnemyTowerAction.Waiting && allParametersInitilized == true)
		{
			// In FixedUpdate, Time.deltaTime is the fixed step. At zero a shot is attempted even
			// if no tower is in range, and the timer resets either way.
			enemyTowerReloadTime-= Time.deltaTime;
			if(enemyTowerReloadTime <= 0)
			{
				RocketAttackOnHumanUnits();
				enemyTowerReloadTime = enemyTowerReloadTimeBase;
			}
		}			
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag.Equals("tag_Tower"))
		{
			Tower2D tower = other.gameObject.GetComponent<Tower2D>();
			if(tower != null)
			{
				if(tower.towerType != Tower2D.TowerType.Fixed)
				{
					// Entering twice without leaving lists a tower twice; Remove on exit drops
					// only one entry.
					humanUnitsInRange.Add(tower.towerID);
				}
			}
		}	
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.tag.Equals("tag_Tower"))
		{
			Tower2D tower = other.gameObject.GetComponent<Tower2D>();
			if(tower != null)
			{
				if(tower.towerType != Tower2D.TowerType.Fixed)
				{
					humanUnitsInRange.Remove(tower.towerID);
                }
			}
		}
	}
	
	//This returns the unit which is closest to the Base
	Tower2D GetLockedHumanUnit()
	{
		Tower2D selectedUnit = null;
		Tower2D currentUnit = null;
		float distance = 0;
		// Because the search starts at 1000, a tower farther than that from the base is never
		// chosen. With <=, a tie goes to the lower index, which the backward loop visits last.
		float closestDist = 1000;
		// Walking backwards lets RemoveAt drop stale or dead IDs without skipping the next entry.
		for(int i = humanUnitsInRange.Count -1; i >= 0; i--)
		{
			currentUnit = GameManager2D.current.GetTowerByID(humanUnitsInRange[i]);
			if(currentUnit == null)
			{
				humanUnitsInRange.RemoveAt(i);
			}
			else
			{
				if(currentUnit.IsAlive() == false)
				{
					humanUnitsInRange.RemoveAt(i);
				}
				else
				{
					Vector3 theTowerpos = currentUnit.gameObject.transform.position;
					distance =Vector3.Distance(enemyBasePosition,theTowerpos);
					if(distance <= closestDist)
					{
						closestDist = distance;
						selectedUnit = currentUnit;
					}
				}
			}
		}
		return selectedUnit;
	}
	
	void RocketAttackOnHumanUnits()
	{
		// Attacking is set only for the length of this call and reset at its end.
		if(enemyTowerCurrentAction	==	EnemyTowerAction.Waiting)
		{
			enemyTowerCurrentAction	=	EnemyTowerAction.Attacking;
			lockedhumanUnitForAttack = GetLockedHumanUnit();

            if (lockedhumanUnitForAttack != null)
            {
                // The effect is taken from the pool and not tracked here.
                ObjectPoolManager.CreatePooled(this.ThreeNozzleEffect, centerPosition, Quaternion.identity);

                GameObject rocketgameObj = ObjectPoolManager.CreatePooled(RocketPrefab, centerPosition, Quaternion.identity) as GameObject;

                RocketFromEnemyTower rocketFromTower = rocketgameObj.GetComponent<RocketFromEnemyTower>();
                // The rocket gets the locked tower, the damage, the splash area and the owner's
                // creep ID.
                rocketFromTower.Init(lockedhumanUnitForAttack, enemyTowerDamage, enemyTowerSplashArea, parentEnemyTowerID);
                AudioManager.current.AU_EnemyRocket();
            }
			enemyTowerCurrentAction	=	EnemyTowerAction.Waiting;
		}
	}	

	void OnDestroy()
	{
		ParentEnemyTower	= null;
		if(humanUnitsInRange != null) humanUnitsInRange.Clear();
		humanUnitsInRange 	= null;
		lockedhumanUnitForAttack = null;
		
		EnemyTower		= null;
		
		RocketPrefab 	= null;
		RocketNozzle 	= null;
		
		CenterPosition	= null;
		
		ThreeNozzleEffect = null;
	}
}
