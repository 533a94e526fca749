using UnityEngine;

/// <summary>
/// The blast of Nemesis' field effect: like TowerGroundBlastEffect it damages the creeps its
/// trigger meets, less with distance, but each hit may kill at once and carries the rig's critical
/// damage factor.
/// </summary>
public class TowerGroundExplosionNemesis : MonoBehaviour {

	const float originalSpriteWidth = .37f;

	Transform trans;

	float damageAmount;
	float areaOfEffect;
	string damageCauser;
	float instantKillProbability;
	float criticalAttackDamageFactor;

	bool startDestroy;
	bool alive;
	GameManager2D.UsedWeapon usedWeapon;

	public GameObject blastPrefab;

	void Awake()
	{
		trans = gameObject.transform;
		gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
	}

	public void Init(float areaOfEffect, float damageAmount, string damageCauser, GameManager2D.UsedWeapon weapon, float instantKillProbability, float criticalAttackDamageFactor)
	{
		this.areaOfEffect = areaOfEffect;
		this.damageAmount = damageAmount;
		this.damageCauser = damageCauser;
		this.usedWeapon = weapon;
		this.instantKillProbability = instantKillProbability;
		this.criticalAttackDamageFactor = criticalAttackDamageFactor;
		gameObject.transform.localScale = new Vector3(areaOfEffect / originalSpriteWidth, areaOfEffect / originalSpriteWidth, 1f);
		alive = true;
		ObjectPoolManager.CreatePooled(blastPrefab, transform.position, Quaternion.identity);
	}

	void FixedUpdate()
	{
		if(startDestroy)
		{
			startDestroy = false;
			ObjectPoolManager.DestroyPooled(gameObject);
		}
	}

	public void AnimationCompleted()
	{
		alive = false;
		gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		startDestroy = true;
	}

	public void OnTriggerEnter2D(Collider2D coll)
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

	void OnDestroy()
	{
		trans = null;
		blastPrefab = null;
	}
}
