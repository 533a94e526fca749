/*
 * Cannon tower that tracks two ID lists from trigger events: creeps whose tag_Creep collider is in
 * range, and air creeps whose tag_GroundMovepoint collider is in range. Targeting prefers the
 * nearest flyer and otherwise takes the nearest entry of the first list. An attack aims the nozzle
 * at the target and fires a pooled CannonBullet carrying the damage and tower ID. It then plays
 * audio, starts the shooting animation and sets act to Reloading. A separate entry point fires at
 * a given point and object with no targeting.
 */
using UnityEngine;
using System.Collections.Generic;
public class HandleCannonMode2 : HandleCannon 
{
	/// <summary>
	/// This list takes any creep that is not NOTMoving, air creeps included, so a flyer can sit in
	/// both lists at once.
	/// </summary>
	protected void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag.Equals ("tag_Creep")) 
		{
			CreepAI2DBase _creep = other.gameObject.GetComponent<CreepAI2DBase> ();
			if (_creep != null && _creep.creepMovement != GameManager2D.UnitMovementType.NOTMoving) 
			{
				creepsInRange2D.Add(_creep.GetCreepID ());
			}
		}
		// Air creeps are found through a collider on a child object; the creep component is read
		// from its parent transform.
		if (other.gameObject.tag.Equals ("tag_GroundMovepoint"))
		{
			CreepAI2DBase _creep = other.gameObject.transform.parent.GetComponent<CreepAI2DBase>();
			if(_creep != null && _creep.creepMovement == GameManager2D.UnitMovementType.Air)
			{
				creepsInRange2D_FLY.Add(_creep.GetCreepID());
			}
			
		}
	}
	protected void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag.Equals ("tag_Creep")) 
		{
			CreepAI2DBase _creep = other.gameObject.GetComponent<CreepAI2DBase> ();
			if (_creep != null && _creep.creepMovement != GameManager2D.UnitMovementType.NOTMoving) 
			{
				creepsInRange2D.Remove(_creep.GetCreepID ());
			}
		}
		if (other.gameObject.tag.Equals ("tag_GroundMovepoint"))
		{
			CreepAI2DBase _creep = other.gameObject.transform.parent.GetComponent<CreepAI2DBase>();
			if(_creep != null && _creep.creepMovement == GameManager2D.UnitMovementType.Air)
			{
				creepsInRange2D_FLY.Remove(_creep.GetCreepID());
			}
		}
	}
	/// <summary>
	/// When a flyer exists, LockedCreep2D_FLY runs twice. The first call is only a presence test
	/// through Unity's bool conversion, and the second supplies the result. Both calls also prune
	/// null or dead IDs from the fly list.
	/// </summary>
	protected override CreepAI2DBase LockCreep2D()
	{
		CreepAI2DBase _lockedCreep2d = null;
		
		if (LockedCreep2D_FLY ()) 
		{
			_lockedCreep2d =LockedCreep2D_FLY ();
		} 
		else 
		{
			_lockedCreep2d =LockCreep2D_GROUND ();
		}
		
		return _lockedCreep2d;
		
	}
	/// <summary>
	/// Nearest-to-exitPosition scan over creepsInRange2D, run backwards so missing or dead IDs can
	/// be removed in place. Returns null when nothing lies within 1000 units.
	/// </summary>
	protected override CreepAI2DBase LockCreep2D_GROUND()
	{
		CreepAI2DBase LockedCreep2d = null;
		
		CreepAI2DBase _creep2d = null;
		float _minDist = 0f;
		float _maxDis = 1000f;
		for (int i = creepsInRange2D.Count -1; i >= 0; i--) 
		{
			_creep2d = GameManager2D.current.GetCreepByID (creepsInRange2D [i]);
			if (_creep2d == null) 
			{
				creepsInRange2D.RemoveAt (i);
			} 
			else 
			{
				if (!_creep2d.IsAlive ()) 
				{
					creepsInRange2D.RemoveAt (i);
				}
				else
				{
					Vector3 _dist = _creep2d.gameObject.transform.position;
					_minDist = Vector3.Distance (exitPosition,_dist);
					
					if (_minDist <= _maxDis) 
					{
						_maxDis = _minDist;
						LockedCreep2d = _creep2d;
					}
				}
			}
		}
		return (LockedCreep2d);
		
	}
	/// <summary>
	/// Same scan over the fly list; on equal distances the lower index wins because of &lt;=.
	/// </summary>
	protected override CreepAI2DBase LockedCreep2D_FLY()
	{
		CreepAI2DBase LockedCreep2d = null;
		
		CreepAI2DBase _creep2d = null;
		float _minDist = 0f;
		float _maxDis = 1000f;
		for (int i = creepsInRange2D_FLY.Count -1; i >= 0; i--) 
		{
			_creep2d = GameManager2D.current.GetCreepByID (creepsInRange2D_FLY [i]);
			if (_creep2d == null) 
			{
				creepsInRange2D_FLY.RemoveAt (i);
			} 
			else 
			{
				if (!_creep2d.IsAlive ()) 
				{
					creepsInRange2D_FLY.RemoveAt (i);
				}
				else
				{
					Vector3 _dist = _creep2d.gameObject.transform.position;
					_minDist = Vector3.Distance (exitPosition,_dist);
					
					if (_minDist <= _maxDis) 
					{
						_maxDis = _minDist;
						LockedCreep2d = _creep2d;
					}
				}
			}
		}
		return (LockedCreep2d);
		
	}
	/// <summary>
	/// The nozzle position is worked out from the target's current position before the bullet is
	/// spawned, so the shot leaves from the side facing the creep.
	/// </summary>
	protected override void CannonAttackOnCreep()
	{
		if (act == Actions.Waiting)
		{
			if (ParentTower.CanAttackCreeps()) 
			{
				if (GameManager2D.current.NumberOfCommandCenter > 0) 
				{
					
					LockedCrrepForAttack = LockCreep2D ();
					if (LockedCrrepForAttack != null) 
					{
						act = Actions.Attacking;
						cannonNozzlePosition = nozzleCalculator.GetNozzlePosition (LockedCrrepForAttack.gameObject.transform.position);
						CannonBullet bullt = ObjectPoolManager.CreatePooled (CannonBulletPrefab, cannonNozzlePosition, Quaternion.identity).GetComponent<CannonBullet> ();
						bullt.Init_CannonBullet (LockedCrrepForAttack, damageAmount, towerID);
						PlayAttackAudio ();
						ParentTower.SetShotingAnimationStatus (true);
						act = Actions.Reloading;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Skips the checks on act, the tower and command centers, and leaves act unchanged. The bullet
	/// gets a position and object instead of a tracked creep.
	/// </summary>
	public override void CannonAttackFor_RIG_Shakthi(Vector3 _target,  GameObject _object)
	{
		cannonNozzlePosition = nozzleCalculator.GetNozzlePosition (_target);
		CannonBullet bullt = ObjectPoolManager.CreatePooled (CannonBulletPrefab, cannonNozzlePosition, Quaternion.identity).GetComponent<CannonBullet> ();
		bullt.Init_CannonBullet_for_RIG_Shakthi (_target,_object , damageAmount, towerID);
		
	}
}
