/*
 * Fires one bullet of a spread in a straight line. Init aims it at the target plus an angle
 * offset. FixedUpdate moves it at 3 units per second and releases it after 1.5 seconds, at most
 * 4.5 units of travel. Touching a living tower deals the damage once, spawns the hit effect and
 * releases the bullet early.
 */
using UnityEngine;

public class CreepSubboss02ConeAttack : MonoBehaviour 
{
	private string damageCauser = string.Empty;
	const float speed = 3.0f;

	float damageAmount;
	public GameObject bulletHitEffect;
	Transform trans;
	Vector3 moveDirection;
	float lifeTime;

	void Awake()
	{
		trans = gameObject.transform;

	}
	
	void Start () 
	{
		
	}

	void FixedUpdate () 
	{
		lifeTime -= Time.fixedDeltaTime;
		trans.position += moveDirection * Time.fixedDeltaTime * speed;
		if(lifeTime < 0)
		{
			ObjectPoolManager.DestroyPooled(gameObject);
		}
	}

	public void Init(float damageAmount, string damageCauser, Vector3 targetPos, float bulletAngle)
	{
		this.damageCauser = damageCauser;
		this.damageAmount = damageAmount;
		lifeTime = 1.5f;

		// The heading is the angle to the target plus the spread offset. For example, a target
		// straight above gives 90, and a bulletAngle of -15 gives 75.
		float rotation_z = Mathf.Atan2(targetPos.y - trans.position.y, targetPos.x - trans.position.x) * Mathf.Rad2Deg + bulletAngle;
		trans.rotation = Quaternion.AngleAxis(rotation_z, Vector3.forward);
		// Rotating Vector3.right by the heading gives a unit vector along the bullet's facing,
		// which FixedUpdate scales by speed.
		moveDirection = trans.rotation * Vector3.right;
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.tag.Equals("tag_Tower"))
		{
			Tower2D tower = other.gameObject.GetComponent<Tower2D>();
			// Dead towers do not stop the bullet; it passes through and flies on.
			if(tower.IsAlive())
			{
                tower.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.ShortRange);
				ObjectPoolManager.CreatePooled(bulletHitEffect, trans.position, Quaternion.identity);
				ObjectPoolManager.DestroyPooled(gameObject);
			}
		}
	}
    void OnDestroy()
    {
		bulletHitEffect = null; trans = null;
    }
}
