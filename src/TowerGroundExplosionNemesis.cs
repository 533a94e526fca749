using UnityEngine;

/// <summary>
/// The blast of Nemesis' field effect: a TowerGroundBlastEffect whose hits may kill at once and
/// otherwise carry the rig's critical damage factor.
/// </summary>
public class TowerGroundExplosionNemesis : TowerGroundBlastEffect {

	float instantKillProbability;
	float criticalAttackDamageFactor;

	public void Init(float areaOfEffect, float damageAmount, string damageCauser, GameManager2D.UsedWeapon weapon, float instantKillProbability, float criticalAttackDamageFactor)
	{
		this.instantKillProbability = instantKillProbability;
		this.criticalAttackDamageFactor = criticalAttackDamageFactor;
		Init(areaOfEffect, damageAmount, damageCauser, weapon);
	}

	public override void OnTriggerEnter2D(Collider2D coll)
	{
		if(alive && coll.gameObject.tag.Equals("tag_Creep"))
		{
			CreepAI2DBase creep = coll.gameObject.GetComponent<CreepAI2DBase>();
			if(creep.IsAlive())
			{
				Vector3 point = creep.PointWithinCollider();
				float distToCenter = Vector3.Distance(trans.position, point);
				if(distToCenter <= areaOfEffect)
				{
					// Random.Range(0, 100) gives 0 to 99, so a probability of 10 kills on 10 rolls in 100.
					if(Random.Range(0, 100) < instantKillProbability)
					{
						// The creep's resistance cuts every hit, its current health too; this kills through it.
						creep.TakeDamage(damageCauser, float.MaxValue, usedWeapon);
					}
					else
					{
						float damageToEnemy = (1 - (3*distToCenter)/(4*areaOfEffect)) * damageAmount;
						creep.TakeDamage(damageCauser, damageToEnemy * GameManager2D.current.DamageFactorForARigCriticalAttackNotRandom(point, criticalAttackDamageFactor), usedWeapon);
					}
				}
			}
		}
	}
}
