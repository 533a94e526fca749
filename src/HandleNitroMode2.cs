/*
 * Artillery tower that tracks creeps in its trigger, leaving out both NOTMoving and Air creeps.
 * Targeting picks the nearest live tracked creep that CreepRangeThreshold does not reject. An
 * attack spawns a pooled NirtoBombMode2 aimed at that creep's position with splash damage. It also
 * adds a nozzle effect and audio, then sets act to Reloading.
 */
using UnityEngine;

public class HandleNitroMode2 : HandleNitro
{
	protected void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag.Equals ("tag_Creep")) 
		{
			CreepAI2DBase _creep = other.gameObject.GetComponent<CreepAI2DBase> ();
			
			// Enter tests the component through Unity's implicit bool and exit tests it with !=
			// null; both add or remove by creep ID.
			if (_creep && _creep.creepMovement != GameManager2D.UnitMovementType.NOTMoving && _creep.creepMovement != GameManager2D.UnitMovementType.Air) 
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
			
			if (_creep != null && _creep.creepMovement != GameManager2D.UnitMovementType.NOTMoving && _creep.creepMovement != GameManager2D.UnitMovementType.Air) 
			{
				creepsInRange2D.Remove (_creep.GetCreepID ());
			}
		}
	}
	public override CreepAI2DBase LockCreep2D()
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
					// A creep that CreepRangeThreshold flags is skipped but kept in the list, so a
					// later scan can still choose it.
					if(!CreepRangeThreshold(_dist))
					{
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
	/// Needs act to be Waiting, the tower able to attack and at least one command center; otherwise
	/// nothing fires.
	/// </summary>
	protected override void AttackOnCreep()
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
						NirtoBombMode2 _nirto = ObjectPoolManager.CreatePooled (NitroBombPrefab, ArtilaryNozzlePosition, Quaternion.identity).GetComponent<NirtoBombMode2> ();
						// Only the creep's position at the moment of firing is passed to the bomb,
						// not the creep itself.
						_nirto.Init_Nitro_Bomb(LockedCrrepForAttack.gameObject.transform.position, nitroDamageAmount, nitroSplashArea, damageCauserID);
						ObjectPoolManager.CreatePooled(NitroBombNozzle,nozzleEffectPosition,Quaternion.identity);
						PlayAttackAudio();
						act = Actions.Reloading;
					}
				}
			}
		}
	}
	/// <summary>
	/// Fires straight at the given point with no target checks, no nozzle effect and no change to
	/// act.
	/// </summary>
	public override void Attack_for_RIG_Shakthi(Vector3 _target, GameObject _object)
	{
		NirtoBombMode2 _nirto = ObjectPoolManager.CreatePooled (NitroBombPrefab, ArtilaryNozzlePosition, Quaternion.identity).GetComponent<NirtoBombMode2> ();
		_nirto.Init_Nitro_Bomb(_target, nitroDamageAmount, nitroSplashArea, damageCauserID);
        PlayAttackAudio();
	}
}
