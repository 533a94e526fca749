/*
 * The same blast as TowerGroundBlastEffect, except that it fetches its transform in Init, ignores
 * creeps whose movement type is NOTMoving and always deals LongRange damage.
 */
using UnityEngine;

public class TowerGroundBlastEffectMode2 : MonoBehaviour {
	
	const float originalSpriteWidth = .37f;
	
	Transform trans;
	public GameObject sprite;
	
	float damageAmount;
	float areaOfEffect;
	string damageCauser;
	
	bool startDestroy;
	bool alive;
	
	public GameObject blastPrefab;
	
	/// <summary>
	/// trans is fetched here, not in Awake, so damage needs Init to have run first; alive stays
	/// false until then anyway.
	/// </summary>
	public void Init(float areaOfEffect, float damageAmount, string damageCauser)
	{
		this.areaOfEffect = areaOfEffect;
		this.damageAmount = damageAmount;
		this.damageCauser = damageCauser;
		trans = gameObject.transform;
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
		// Stops damage and resets the scale, and also calls Destroy on the object besides flagging
		// it for pooling.
		alive = false;
		gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		startDestroy = true;
		Destroy(gameObject);
	}
	
	public void OnTriggerEnter2D(Collider2D coll)
	{
		if(alive && coll.gameObject.tag.Equals("tag_Creep"))
		{
			CreepAI2DBase creep = coll.gameObject.GetComponent<CreepAI2DBase>();
			if(creep.IsAlive() && creep.creepMovement != GameManager2D.UnitMovementType.NOTMoving)
			{
				float distToCenter = Vector3.Distance(trans.position, creep.PointWithinCollider());
				if(distToCenter <= areaOfEffect)
				{
					//Formula for reducing damage with distance
					float damageToEnemy = (1 - (3*distToCenter)/(4*areaOfEffect)) * damageAmount;
					creep.TakeDamage(damageCauser, damageToEnemy, GameManager2D.UsedWeapon.LongRange);
				}
			}
		}
	}
	
	void OnDestroy()
	{
		trans = null;
		sprite = null;
		blastPrefab = null;
	}
}
