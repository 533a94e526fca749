/*
 * Rocket tower that builds two ID lists from trigger events. One holds creeps by their tag_Creep
 * collider, skipping NOTMoving ones, and the other holds air creeps by their tag_GroundMovepoint
 * collider. It targets the nearest flyer first and otherwise the nearest entry of the first list.
 * It then fires a pooled RocketMode2 with damage, splash radius, speed and tower ID. After that it
 * plays audio, starts the shooting animation and sets act to Reloading.
 */
using UnityEngine;
using System.Collections.Generic;
public class HandleRocketMode2 : HandleRocket
{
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
		// The creep is read from the parent of the tag_GroundMovepoint object, and only Air creeps
		// go into the fly list.
		if (other.gameObject.tag.Equals ("tag_GroundMovepoint"))
		{
			CreepAI2DBase _creep = other.gameObject.transform.parent.GetComponent<CreepAI2DBase>();
			if(_creep != null && _creep.creepMovement == GameManager2D.UnitMovementType.Air)
			{
				creepsInRange2D_FLY.Add(_creep.GetCreepID());
			}

		}
	}
	/// <summary>
	/// Exit mirrors enter with the same tests, so an ID leaves a list only under the conditions
	/// that let it in.
	/// </summary>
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
	/// The fly scan runs twice when a flyer exists, once as a bool presence test and once for the
	/// result. Each run also prunes missing or dead IDs from the fly list.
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
	/// Iterates backwards so RemoveAt is safe during the loop. Example: live creeps at 5 and 2
	/// units give the 2-unit one, and nothing beyond 1000 units is chosen.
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
	/// Same nearest-distance scan applied to the fly list; an empty or fully pruned list returns
	/// null.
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
	/// The nozzle position depends on the target's position and is computed before spawning, so
	/// each shot starts from the side facing the creep.
	/// </summary>
	protected override void RocketAttackOnCreep()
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
						rocketNozzlePosition = nozzleCalcualtor.GetNozzlePosition(LockedCrrepForAttack.gameObject.transform.position);
						RocketMode2 _rocket = ObjectPoolManager.CreatePooled (RocketPrefab, rocketNozzlePosition, Quaternion.identity).GetComponent<RocketMode2> ();
						_rocket.Init_Rocket (LockedCrrepForAttack, damageAmount, spalshRadious, rocketSpeed, towerID);
						PlayAttackAudio ();
						ParentTower.SetShotingAnimationStatus (true);
						act = Actions.Reloading;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Fires at a given point and object without checking act, the tower or command centers, and
	/// leaves act unchanged.
	/// </summary>
	public override void RocketAttackFor_RIG_Shakthi(Vector3 _target,  GameObject _object)
	{
		rocketNozzlePosition = nozzleCalcualtor.GetNozzlePosition(_target);
		
		RocketMode2 _rocket = ObjectPoolManager.CreatePooled (RocketPrefab, rocketNozzlePosition, Quaternion.identity).GetComponent<RocketMode2> ();
		
		_rocket.Init_Rocket_for_RIG_Shakthi(_target, _object, damageAmount, spalshRadious, rocketSpeed, towerID);
		PlayAttackAudio ();
	}
}
