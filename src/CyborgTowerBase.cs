/*
 * Base for tappable cyborg towers: a tap does nothing unless overridden, and drop-in creeps are
 * passed to the LockedCreepHandler.
 */
using UnityEngine;
using Pathfinding;
public class CyborgTowerBase : MonoBehaviour
{
	public LockedCreepHandler lockedCreepHandler;
	public virtual void TapedOnTower(){
	}
	public virtual void DropInCreepEnterScene(CreepAI2DBase newCreep,GameManager2D.UnitMovementType creepMovement){
		lockedCreepHandler.DropInCreepEnterScene(newCreep,creepMovement);
	}
	protected virtual void OnDestroy ()
	{
		lockedCreepHandler = null;
	}

}
