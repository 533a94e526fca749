/*
 * An expanding blast that deals distance-scaled area damage to creeps entering its trigger. Init
 * sizes it to the area of effect and spawns the blast visual. AnimationCompleted ends damage and
 * flags the object, which FixedUpdate pools on the next physics step.
 */
using UnityEngine;

public class TowerGroundBlastEffect : MonoBehaviour {
	
	const float originalSpriteWidth = .37f;

	protected Transform trans;
	public GameObject sprite;
	
	protected float damageAmount;
	protected float areaOfEffect;
	protected string damageCauser;
	
	bool startDestroy;
	protected bool alive;
	protected GameManager2D.UsedWeapon usedWeapon;
	
	public GameObject blastPrefab;
	
	void Awake()
	{
		trans = gameObject.transform;
		gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void Init(float areaOfEffect, float damageAmount, string damageCauser, GameManager2D.UsedWeapon weapon)
	{
		this.areaOfEffect = areaOfEffect;
		this.damageAmount = damageAmount;
		this.damageCauser = damageCauser;
		this.usedWeapon = weapon;
		// Scale is the area of effect over the sprite's base width, e.g. an area of 0.74 gives a
		// scale of 2.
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
	
	public virtual void OnTriggerEnter2D(Collider2D coll)
	{
		if(alive && coll.gameObject.tag.Equals("tag_Creep"))
		{
			CreepAI2DBase creep = coll.gameObject.GetComponent<CreepAI2DBase>();
			if(creep.IsAlive())
			{
				float distToCenter = Vector3.Distance(trans.position, creep.PointWithinCollider());
				if(distToCenter <= areaOfEffect)
				{
					//Formula for reducing damage with distance
					float damageToEnemy = (1 - (3*distToCenter)/(4*areaOfEffect)) * damageAmount;
					creep.TakeDamage(damageCauser, damageToEnemy, usedWeapon);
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
