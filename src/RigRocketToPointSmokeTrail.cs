/*
 * A rocket built on TowerWeaponBase, which supplies trans, targetPos, movingSpeed and the damage
 * fields. It flies straight to a point with a particle smoke trail and spawns a ground blast on
 * arrival.
 */
using UnityEngine;

public class RigRocketToPointSmokeTrail : TowerWeaponBase {
	
	public GameObject bulletHitEffect;
	
	SpriteRenderer sprite;
	
	float trailTime;
	
	/// <summary>
	/// Gates movement: false from Awake until Init, and false again after arrival so ReachedTarget
	/// runs once.
	/// </summary>
	bool alive;
	
	public ParticleSystem trail;
	
	public override void Awake()
	{
		base.Awake();
		sprite = gameObject.GetComponent<SpriteRenderer>();
		alive = false;
	}
	
	public override void Init(Vector3 targetPos, float damageAmount, float areaOfEffect, string damageCauser)
	{
		base.Init(targetPos, damageAmount, areaOfEffect, damageCauser);
		
		float angle = Mathf.Atan2(targetPos.y - trans.position.y,targetPos.x - trans.position.x) * Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

		this.sprite.enabled = true;
		alive = true;
		
		trail.gameObject.SetActive(true);
	}
	
	public override void FixedUpdate()
	{
		if(alive)
		{
			trans.position = Vector3.MoveTowards(trans.position, targetPos, movingSpeed * Time.fixedDeltaTime);
			
			if(Vector3.Distance(trans.position, targetPos) < 0.1f)
			{
				ReachedTarget();
			}
		}
	}
	
	void ReachedTarget()
	{
		GameObject obj = ObjectPoolManager.CreatePooled(bulletHitEffect, trans.position, Quaternion.identity);
		TowerGroundBlastEffect blast = obj.GetComponent<TowerGroundBlastEffect>();
		blast.Init(areaOfEffect, damageAmount, damageCauser, GameManager2D.UsedWeapon.LongRange);
		
		alive = false;
		this.sprite.enabled = false;
		// The particle trail is cleared and deactivated before pooling, and Init reactivates it,
		// so a reused rocket does not show old smoke.
		trail.Clear();
		trail.gameObject.SetActive(false);
		
		ObjectPoolManager.DestroyPooled(gameObject);
	}
	
	public override void OnDestroy()
	{
		bulletHitEffect = null;
		sprite = null;
		trail = null;
		
		base.OnDestroy();
	}
}
