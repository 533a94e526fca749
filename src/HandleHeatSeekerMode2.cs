/*
 * Heat-seeker tower that scans every playing creep from GameManager2D instead of keeping trigger
 * lists. It finds the nearest visible, non-invincible moving creep and the nearest non-invincible
 * air creep. It prefers the air creep unless the ground pick lies within 2.5 units of
 * exitPosition. An attack launches a pooled RocketHeatSeekerMoe2 at the chosen creep.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class HandleHeatSeekerMode2 : HandleHeatSeeker 
{
	/// <summary>
	/// Example: an air creep at 6 units and a ground pick at 2 units gives the ground pick; with
	/// the ground pick at 3 units the air creep wins. The ground scan excludes only NOTMoving, so
	/// its pick may itself be a flyer.
	/// </summary>
	public override CreepAI2DBase LockCreep2D()
	{
		CreepAI2DBase AirCreep2D = null;
		CreepAI2DBase GroundCreep2d = null;
		
		AirCreep2D = GetAirCreepforAttack ();
		GroundCreep2d = GetGroundCreepforAttack ();
		if (AirCreep2D) 
		{
			if (GroundCreep2d != null && Vector3.Distance (GroundCreep2d.transform.position, exitPosition) <= 2.5f)
			{
				return GroundCreep2d; 
			}
			else
			{
				return AirCreep2D;
			}
		}
		else 
		{
			return GroundCreep2d;
		}
		
	}
	CreepAI2DBase GetGroundCreepforAttack()
	{
		PlayingCreeps = GameManager2D.current.GetPlayingCreepsDictionary;
		CreepAI2DBase LockedCreep2d = null;
		
		CreepAI2DBase _creep2d = null;
		float _minDist = 0f;
		float _maxDis = 1000f;
		// Walks the dictionary by position from the end with ElementAt, which enumerates it again
		// on each call, and removes null or dead entries by key.
		for (int i = PlayingCreeps.Count - 1; i >= 0; i--)
		{
			
			_creep2d = PlayingCreeps.ElementAt(i).Value;
			if (_creep2d == null) 
			{
				PlayingCreeps.Remove (PlayingCreeps.ElementAt(i).Key);
			} 
			else 
			{
				if (!_creep2d.IsAlive ()) 
				{
					PlayingCreeps.Remove (PlayingCreeps.ElementAt(i).Key);
				}
				else
				{
					// Only creeps that are moving, visible and not invincible count; the rest stay
					// in the dictionary but are passed over.
					if(_creep2d.creepMovement != GameManager2D.UnitMovementType.NOTMoving && _creep2d.isVisible() && !_creep2d.IsInvincible())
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
		}
		return (LockedCreep2d);
	}
	CreepAI2DBase GetAirCreepforAttack()
	{
		PlayingCreeps = GameManager2D.current.GetPlayingCreepsDictionary;
		CreepAI2DBase LockedCreep2d = null;
		
		CreepAI2DBase _creep2d = null;
		float _minDist = 0f;
		float _maxDis = 1000f;
		for (int i = PlayingCreeps.Count - 1; i >= 0; i--)
		{
			
			_creep2d = PlayingCreeps.ElementAt(i).Value;
			if (_creep2d == null) 
			{
				PlayingCreeps.Remove (PlayingCreeps.ElementAt(i).Key);
			} 
			else 
			{
				if (!_creep2d.IsAlive ()) 
				{
					PlayingCreeps.Remove (PlayingCreeps.ElementAt(i).Key);
				}
				else
				{
					// Unlike the ground scan, this one does not check visibility.
					if(_creep2d.creepMovement == GameManager2D.UnitMovementType.Air && !_creep2d.IsInvincible())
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
		}
		return (LockedCreep2d);
	}
	/// <summary>
	/// Gated on command-center control and a started level rather than on a command-center count;
	/// act never reaches Attacking or Reloading in this method.
	/// </summary>
	protected override void AttackOnCreep()
	{
		if (act == Actions.Waiting) 
		{
			if (ParentTower.CanAttackCreeps ()) 
			{
				if ((GameManager2D.current.CommandCenterControlIsAvailable)&&(ApplicationManager.StartLevel)) 
				{
					// act ends as Waiting whether or not a target was found.
					act = Actions.ReadyToAttack;
					LockedCrrepForAttack = LockCreep2D ();
					if (LockedCrrepForAttack != null)
					{
						RocketHeatSeekerMoe2 _rocket2 = ObjectPoolManager.CreatePooled (SeekerPrefab, NozzlePosition, Quaternion.identity).GetComponent<RocketHeatSeekerMoe2> ();
						_rocket2.Init (LockedCrrepForAttack, damageAmount, seakerSpeed, damageRadious, towerID);
						AudioManager.current.AU_MagmaSeeker ();
					}
					act = Actions.Waiting;
				}
			}
		}
	}
	
	/// <summary>
	/// Has an empty body, so this tower does nothing on a direct point-and-object attack.
	/// </summary>
	public override void SeekerAttack_for_RIG_Shakthi(Vector3 _target,  GameObject _object)
	{

	}
		
}
