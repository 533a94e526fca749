/*
 * Manages a circular guard area linked to a tower. It tracks the tower's factory units stationed
 * in the area and the ids of creeps inside its trigger. Moving the area clears the creep ids,
 * repositions it, sends the units to new spots and scans the circle again so the id list matches
 * the new place. GetCreepInGuardRange picks a target from those ids. After BaseGotDestroyed the
 * area stays until its last unit is removed, then destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuardRangeFactory2D : MonoBehaviour {
		
	public enum GuardRangersMovementType
	{
		Ground,
		Flying
	};

	Transform trans;
	SpriteRenderer guardRagneRenderer;
	/// <summary>
	/// guardRangeRadius is the radius in world units, and originalRadius is the collider's unscaled
	/// radius. SetGuardRangeRadius scales the object by their ratio.
	/// </summary>
	float guardRangeRadius;
	float originalRadius;
	List<FactoryUnitBase2D> guardingUnits;
	GameManager2D.UnitAttackTargetMovementType movementTypeOfTheEnemyGuardCanAttack;
	Tower2DFixed attachedTower;
	bool baseDestroyed = false;

	/// <summary>
	/// This is the countdown before the ground effect renderer is hidden: 2 s the first time, then
	/// 1 s after each reset.
	/// </summary>
	float lifeTime = 2f;
	bool showGroundEffect = true;



	// Creeps Details
	protected List<string> creepsInRange;
	/// <summary>
	/// These scratch lists are cleared and refilled on every GetCreepInGuardRange call.
	/// </summary>
	protected List<CreepAI2DBase> possibleTargets;
	protected List<CreepAI2DBase> possibleTargetsPriorityUnits;
	GuardRangersMovementType guardsMovement;
	

	void Awake () {
		guardingUnits = new List<FactoryUnitBase2D>();
		trans = gameObject.transform;
		guardRagneRenderer = gameObject.GetComponentInChildren<SpriteRenderer>();
		// This is read before any scaling, so it stays the collider's base radius.
		originalRadius = gameObject.GetComponent<CircleCollider2D>().radius;
		creepsInRange = new List<string>();
		possibleTargets = new List<CreepAI2DBase>();
		possibleTargetsPriorityUnits = new List<CreepAI2DBase>();
	}
	
	void Start () {
	}

	void FixedUpdate()
	{
		// While the countdown runs, the renderer is switched off once lifeTime reaches zero. The
		// countdown then resets to 1 and stops.
		if(showGroundEffect)
		{		
			lifeTime -= Time.fixedDeltaTime;
			if(lifeTime <= 0f)
			{
				lifeTime = 1f;
				showGroundEffect = false;
				guardRagneRenderer.enabled = false;
			}
		}
	}

	/// <summary>
	/// Stops the countdown and makes the renderer visible, so it stays shown until HideGroundEffect
	/// restarts the countdown.
	/// </summary>
	public void ShowGroundEffect()
	{
		showGroundEffect = false;
		if(!guardRagneRenderer.enabled)
		{
			guardRagneRenderer.enabled = true;
		}
	}
	public void HideGroundEffect()
	{
		showGroundEffect = true;
	}
	/// <summary>
	/// Hides the renderer without waiting and resets the countdown.
	/// </summary>
	public void HideGroundEffectImmediately()
	{
		lifeTime = 1f;
		showGroundEffect = false;
		guardRagneRenderer.renderer.enabled = false;
	}

	public void ShowAssignedUnitsSelectedGroundEffect()
	{
		for (int i = 0; i < guardingUnits.Count; i++) 
		{
			FactoryUnitBase2D unit = guardingUnits [i];
			if (unit != null)
			{
				if(unit.IsAlive())
				{
					unit.ShowUnitSelectedGroundEffect();
				}
			}
		}
	}

	public void HideAssignedUnitsSelectedGroundEffect()
	{
		for (int i = 0; i < guardingUnits.Count; i++) 
		{
			FactoryUnitBase2D unit = guardingUnits [i];
			if (unit != null)
			{
				if(unit.IsAlive())
				{
					unit.HideUnitSelectedGroundEffect();
				}
			}
		}
	}

	public void SetGuardsMovement(GuardRangersMovementType movType)
	{
		guardsMovement = movType;
	}
	public GuardRangersMovementType GetGuardsMovement()
	{
		return guardsMovement;
	}

	public void SetGuardRangeRadius(float radius)
	{
		guardRangeRadius = radius;
		// For example, a collider radius of 0.5 and a requested radius of 2 give a scale of 4 on x
		// and y, so the scaled collider reaches 2.
		gameObject.transform.localScale = new Vector3(radius / originalRadius, radius / originalRadius, 1.0f);	
	}

	public void SetGuardingUnitBehaviour(GameManager2D.UnitAttackTargetMovementType movementTypeOfTheEnemyGuardCanAttack)
	{
		this.movementTypeOfTheEnemyGuardCanAttack = movementTypeOfTheEnemyGuardCanAttack;
	}

	public void SetAttachedTower(Tower2DFixed tower)
	{
		attachedTower = tower;
	}

	/// <summary>
	/// A destroyed tower fails Unity's implicit bool check, so null is returned for it as well.
	/// </summary>
	public Tower2D GetAttachedTower()
	{
		if (attachedTower)
		{
			return attachedTower;
		
		}
		return null;
	}

	public void AddUnitToRange(FactoryUnitBase2D unit)
	{
		guardingUnits.Add(unit);
	}

	/// <summary>
	/// While the base is alive, the tower is told of the removal only when informTower is set.
	/// After the base is destroyed, removing the last unit destroys this area.
	/// </summary>
	public void RemoveUnitFromRange(FactoryUnitBase2D unit, bool informTower)
	{
		guardingUnits.Remove(unit);
		if(!baseDestroyed)
		{
			if(attachedTower != null)
			{
				if(informTower)
				{
					attachedTower.FactoryUnitRemovedFromGame(unit.towerID, unit.GetCategory());
				}
			}
		}else{
			if(guardingUnits.Count == 0)
			{	
				Destroy(gameObject);
			}
		}
	}

	/// <summary>
	/// If no units remain, the area is destroyed at once. Otherwise each unit is marked, and the
	/// area waits for RemoveUnitFromRange to empty the list.
	/// </summary>
	public void BaseGotDestroyed()
	{
		baseDestroyed = true;
		if(guardingUnits.Count == 0)
		{
			Destroy(gameObject);
		}else{
			for(int i = 0; i < guardingUnits.Count; i++)
			{
				if(guardingUnits[i] != null)
				{
					guardingUnits[i].RemoveSelectedTowerEffect();
					guardingUnits[i].AttachBaseGotDestroyedIcon();
				}
			}
		}
	}
	public bool IsBaseDead()
	{
		return baseDestroyed;
	}

	public List<FactoryUnitBase2D> GetGuardingUnits()
	{
		return guardingUnits;
	}

	public void ClearForMoving()
	{
		creepsInRange.Clear();
	}
	public float GetGuardRangeRadius()
	{
		return guardRangeRadius;
	}

	/// <summary>
	/// Only the unit passed in is updated, using info and level.
	/// </summary>
	public void UpgradeAllUnits(FactoryUnitInfo info, int level, FactoryUnitBase2D unit)
	{
		unit.UpdateFactoryUnit(info, level);
	}

	/// <summary>
	/// Sells every unit and then destroys the area itself.
	/// </summary>
	public void SellAllUnits()
	{
		for (int i = 0; i < guardingUnits.Count; i++) 
		{
			FactoryUnitBase2D unit = guardingUnits [i];
			unit.SellTower();
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// Selection is reported only while the base is alive.
	/// </summary>
	public void FlagClicked()
	{
		if(!baseDestroyed)
		{
			GameManager2D.current.UserSelectedGuardRangeInScene(this, false);
		}
	}
	public void MoveToNewPositionWithoutShowingGuardRange()
	{
	}
	
	/// <summary>
	/// The showGroundEffect parameter hides the field of the same name, so it only decides whether
	/// ShowGroundEffect is called.
	/// </summary>
	public void MoveToNewPosition(Vector3 newPosition, bool showGroundEffect)
	{
		if(baseDestroyed)
		{
			return;
		}

		if(showGroundEffect)
		{
			ShowGroundEffect();
		}
		// Clearing the ids first lets the scan at the end rebuild the list for the new position
		// alone.
		ClearForMoving();
		trans.position = newPosition;
		if(guardsMovement == GuardRangersMovementType.Ground)
		{	
			if(guardingUnits.Count > 0)
			{
				
				// The candidate spots are the nearest pathfinding node followed by every node
				// connected to it.
				Pathfinding.NNInfo hitNode = AstarPath.active.GetNearest(transform.position);
				
				List<Pathfinding.Node> surroundingNodes =  new List<Pathfinding.Node>();
				if (hitNode.node != null)
				{
					Pathfinding.Node m = hitNode.node;
					
					surroundingNodes.Add(m);
					m.GetConnections(surroundingNodes.Add);
				}
				
				int gId = 0;
				int nId = 0;
				
				// A single unit gets a random spot. Several units are given spots in turn: with 5
				// units and 3 nodes they receive nodes 0, 1, 2, 0, 1. Null entries still use up a
				// node index.
				if(guardingUnits.Count == 1)
				{
					guardingUnits[gId].MoveToGuardRangeLocation(true, (Vector3)surroundingNodes[Random.Range(0, surroundingNodes.Count)].position);
				}else{
					while(true)
					{
						if(guardingUnits[gId] != null)
						{
							guardingUnits[gId].MoveToGuardRangeLocation(true,(Vector3)surroundingNodes[nId].position);
						}
						gId++;
						nId++;
						
						if(nId >= surroundingNodes.Count)
						{
							nId = 0;
						}
						
						if(gId >= guardingUnits.Count)
						{
							break;
						}
					}
				}			
			}
		}else{
			// Flying units are moved without being given a node.
			for (int i = 0; i < guardingUnits.Count; i++) 
			{
				if(guardingUnits[i] != null)
				{
					guardingUnits[i].MoveToGuardRangeLocation(true);
				}
			}
		}

		// Colliders already inside the new circle raise no new trigger enter, so each one is
		// passed through OnTriggerEnter2D. That applies the same tag, alive and movement-type
		// filters.
		int enemyLayerMask = 1 << LayerMask.NameToLayer("layer_creep_LOS");
		Collider2D[] hitColliders = Physics2D.OverlapCircleAll(trans.position, guardRangeRadius, enemyLayerMask);
		for(int i = 0; i < hitColliders.Length; i++)
		{
			OnTriggerEnter2D(hitColliders[i]);
		}
	}

	/// <summary>
	/// Spreads units over nodes the same way as the ground case, but for every unit whatever
	/// guardsMovement is, and passes the speed, damage and range values to each one.
	/// </summary>
	public void MoveToNewPositionOrderedByArkoSen(Vector3 newPosition, float speedIncreasePct, float damageReducePct, float locationRange)
	{
		if(baseDestroyed)
		{
			return;
		}
		ClearForMoving();
		trans.position = newPosition;
		
		if(guardingUnits.Count > 0)
		{
			Pathfinding.NNInfo hitNode = AstarPath.active.GetNearest(transform.position);
			List<Pathfinding.Node> surroundingNodes =  new List<Pathfinding.Node>();
		
			if (hitNode.node != null)
			{
				Pathfinding.Node m = hitNode.node;
				
				surroundingNodes.Add(m);
				m.GetConnections(surroundingNodes.Add);
			}
			
			int gId = 0;	
			int nId = 0;
			while(true)
			{
				if(guardingUnits[gId] != null)
				{
					guardingUnits[gId].MoveToNewPositionOrderedByArkoSen(speedIncreasePct, damageReducePct, locationRange,(Vector3)surroundingNodes[nId].position);
				}
				gId++;
				nId++;
				
				if(nId >= surroundingNodes.Count)
				{
					nId = 0;
				}
				if(gId >= guardingUnits.Count)
				{
					break;
				}
			}
		}

		int enemyLayerMask = 1 << LayerMask.NameToLayer("layer_creep_LOS");
		Collider2D[] hitColliders = Physics2D.OverlapCircleAll(trans.position, guardRangeRadius, enemyLayerMask);
		for(int i = 0; i < hitColliders.Length; i++)
		{
			OnTriggerEnter2D(hitColliders[i]);
		}
	}

	public void ArkoSenFieldEffectActivated(bool showEffect)
	{
		if(baseDestroyed)
		{
			return;
		}
		for (int i = 0; i < guardingUnits.Count; i++) 
		{
			if(guardingUnits[i] != null)
			{
				guardingUnits[i].ShowingEffectsOnSelectedTower(showEffect);
			}
		}
	}

	/// <summary>
	/// Passes the values to each unit without assigning nodes. This scan uses layer index 8
	/// directly instead of looking up a layer name.
	/// </summary>
	public void MoveToNewPositionOrderedByMahaRhiko(Vector3 newPosition, float speedIncreasePct, float damageReducePct, float locationRange)
	{
		if(baseDestroyed)
		{
			return;
		}
		ClearForMoving();
		trans.position = newPosition;
		for (int i = 0; i < guardingUnits.Count; i++) 
		{
			if(guardingUnits[i] != null)
			{
				guardingUnits[i].MoveToNewPositionOrderedByMahaRhiko(speedIncreasePct, damageReducePct, locationRange);
			}
		}

		int enemyLayer = 8;
		int enemyLayerMask = 1 << enemyLayer;
		Collider2D[] hitColliders = Physics2D.OverlapCircleAll(trans.position, guardRangeRadius, enemyLayerMask);
		for(int i = 0; i < hitColliders.Length; i++)
		{
			OnTriggerEnter2D(hitColliders[i]);
		}
	}

	public void MahaRhikoFieldEffectActivated(bool showEffect)
	{
		if(baseDestroyed)
		{
			return;
		}
		for (int i = 0; i < guardingUnits.Count; i++) 
		{
			if(guardingUnits[i] != null)
			{
				guardingUnits[i].ShowingEffectsOnSelectedTower(showEffect);
			}
		}
	}

	public void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.CompareTag("tag_Creep"))
		{
			CreepAI2DBase o = other.gameObject.GetComponent<CreepAI2DBase>();
			// The id is removed only if it was added on entry, since creeps that fail the entry
			// filters were never listed.
			if(creepsInRange.Contains(o.GetCreepID()))
			{
				creepsInRange.Remove(o.GetCreepID());
			}
		}		
	}

	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.CompareTag("tag_Creep"))
		{
			CreepAI2DBase o = other.gameObject.GetComponent<CreepAI2DBase>();
					
			// A creep is tracked only if it is alive and GameManager2D allows this area's attack
			// setting to target its creepMovement.
			if(o.IsAlive() && GameManager2D.CanIAttackThisUnitAskedByTower(movementTypeOfTheEnemyGuardCanAttack, o.creepMovement))
			{
				creepsInRange.Add(o.GetCreepID());
			}
		}
	}
	
	
	/// <summary>
	/// Walks the ids from the end so RemoveAt does not skip entries, pruning missing or dead
	/// creeps. The first live creep found with IsKorishiyaEffectActive is returned at once, leaving
	/// earlier ids unpruned. Next, the currently selected creep is kept if it is alive and its
	/// centre is closer than the radius, even if its id is not in the list. Otherwise a random live
	/// creep is chosen, or null if none remain.
	/// </summary>
	public CreepAI2DBase GetCreepInGuardRange(string currentlySelectedCreepId)
	{
		CreepAI2DBase crepSelMarker = null, temp = null;		
		int i = creepsInRange.Count - 1;
		
		possibleTargets.Clear();
		
		for(;i >= 0; i--)
		{
			crepSelMarker = GameManager2D.current.GetCreepByID(creepsInRange[i]);
			if(crepSelMarker == null)
			{
				creepsInRange.RemoveAt(i);
			}else{
				if(!crepSelMarker.IsAlive())
				{
					creepsInRange.RemoveAt(i);
				}else{
					if(crepSelMarker.IsKorishiyaEffectActive())
					{
						return crepSelMarker;
					}
					possibleTargets.Add(crepSelMarker);
				}
			}
		}
		
		i = creepsInRange.Count - 1;
		if(currentlySelectedCreepId.Length > 0)
		{
			crepSelMarker = GameManager2D.current.GetCreepByID(currentlySelectedCreepId);
			if(crepSelMarker != null)
			{
				if(crepSelMarker.IsAlive())
				{
					if(Vector3.Distance(crepSelMarker.GetCenter(), transform.position) < guardRangeRadius)
					{
						return crepSelMarker;
					}
				}
			}
		}
		
		if(possibleTargets.Count > 0)
		{
			temp = possibleTargets[Random.Range(0, possibleTargets.Count)];
		}
		return temp;
	}

	/// <summary>
	/// Works like the single-argument version, except that creeps whose creepMovement equals
	/// priorityUnits are chosen at random first. Other creeps are picked only when no priority
	/// creep is present.
	/// </summary>
	public CreepAI2DBase GetCreepInGuardRange(string currentlySelectedCreepId, GameManager2D.UnitMovementType priorityUnits)
	{
		CreepAI2DBase crepSelMarker = null, temp = null;		
		int i = creepsInRange.Count - 1;
		
		possibleTargets.Clear();
		possibleTargetsPriorityUnits.Clear();
		for(;i >= 0; i--)
		{
			crepSelMarker = GameManager2D.current.GetCreepByID(creepsInRange[i]);
			if(crepSelMarker == null)
			{
				creepsInRange.RemoveAt(i);
			}else{
				if(!crepSelMarker.IsAlive())
				{
					creepsInRange.RemoveAt(i);
				}else{
					if(crepSelMarker.IsKorishiyaEffectActive())
					{
						return crepSelMarker;
					}
					if(crepSelMarker.creepMovement == priorityUnits)
					{
						possibleTargetsPriorityUnits.Add(crepSelMarker);
					}else{
						possibleTargets.Add(crepSelMarker);
					}
				}
			}
		}

		if(currentlySelectedCreepId.Length > 0)
		{
			crepSelMarker = GameManager2D.current.GetCreepByID(currentlySelectedCreepId);
			if(crepSelMarker != null)
			{
				if(crepSelMarker.IsAlive())
				{
					if(Vector3.Distance(crepSelMarker.GetCenter(), transform.position) < guardRangeRadius)
					{
						return crepSelMarker;
					}
				}
			}
		}
		
		if(possibleTargetsPriorityUnits.Count > 0)
		{
			temp = possibleTargetsPriorityUnits[Random.Range(0, possibleTargetsPriorityUnits.Count)];
		}else if(possibleTargets.Count > 0)
		{
			temp = possibleTargets[Random.Range(0, possibleTargets.Count)];
		}
		return temp;
	}
	
	/// <summary>
	/// Adds a creep that appears inside the area without a trigger enter, provided it is alive, not
	/// yet listed and its transform lies within the radius.
	/// </summary>
	public void DropInCreepEnterScene(CreepAI2DBase creep)
	{
		if(creep.IsAlive())
		{
			if(!creepsInRange.Contains(creep.GetCreepID()))
			{
				float dist = Vector3.Distance(creep.GetTransform().position, transform.position);
				if(dist <= guardRangeRadius)
				{
				
					creepsInRange.Add(creep.GetCreepID());
				}
			}		
		}
	}
	
	public void PrintRange()
	{
		for( int i=0; i < creepsInRange.Count; i++)
		{
			print (creepsInRange[i]);
		}
	}

	/// <summary>
	/// Releases the lists and references so this destroyed object holds nothing further.
	/// </summary>
	void OnDestroy()
	{
		attachedTower = null;
		creepsInRange.Clear();
		creepsInRange = null;
		possibleTargets.Clear();
		possibleTargets = null;
		possibleTargetsPriorityUnits.Clear();
		possibleTargetsPriorityUnits = null;
		guardingUnits.Clear();
		guardingUnits = null;
		guardRagneRenderer = null;
		trans = null;
	}
}
