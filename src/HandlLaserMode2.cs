/*
 * Laser tower that keeps the IDs of creeps inside its 2D trigger, ignoring creeps whose movement
 * is NOTMoving. When it is waiting, its tower can attack and at least one command center exists,
 * it picks the nearest live creep from that list. It then spawns a pooled electric shock effect on
 * that creep, applies damage at once and leaves act set to Reloading.
 */
using UnityEngine;

public class HandlLaserMode2 : HandleLaser 
{
	protected void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag.Equals ("tag_Creep"))
		{
			CreepAI2DBase _creep = other.gameObject.GetComponent<CreepAI2DBase> ();
			
			if (_creep != null && _creep.creepMovement != GameManager2D.UnitMovementType.NOTMoving) 
			{
				creepsInRange2D.Add (_creep.GetCreepID ());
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
				creepsInRange2D.Remove (_creep.GetCreepID ());
			}
		}
	}
	/// <summary>
	/// Walks the list backwards so RemoveAt on missing or dead IDs does not skip entries. It keeps
	/// the creep closest to exitPosition, and because of &lt;= the lower index wins a tie:
	/// distances 4 at index 1 and 3 at index 0 pick index 0. Creeps farther than 1000 units are
	/// never chosen, and an empty list returns null.
	/// </summary>
	protected override CreepAI2DBase LockCreep2D()
	{
		CreepAI2DBase LockedCreep2d = null;
		CreepAI2DBase _creep2d = null;
		float _minDist = 0f;
		float _maxDis = 1000f;
		for (int i = creepsInRange2D.Count - 1; i >= 0; i--) 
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
	/// Damage is dealt here directly rather than by a projectile. act goes from Attacking to
	/// Reloading within this one call, so no further shot fires until act is set back to Waiting.
	/// </summary>
	protected override void LaserAttackOnCreep()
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
						electricShockObj = ObjectPoolManager.CreatePooled(electricShockPrefab, LaserNozzlePosition, Quaternion.identity).GetComponent<ElectricShock> ();
						electricShockObj.Init (LockedCrrepForAttack.gameObject);
						electricShockAttacking = true;
						LockedCrrepForAttack.TakeDamage (damageCauserID, damageAmount, GameManager2D.UsedWeapon.LongRange);
						AudioManager.current.AU_ProtoLase ();
						act = Actions.Reloading;		
					}
				}
			}
		}
	}
}
