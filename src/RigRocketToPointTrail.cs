/*
 * A TowerWeaponBase rocket with a TrailRenderer that flies straight to a point and spawns a ground
 * blast on arrival. It then hides itself and waits before returning to the pool.
 */
using UnityEngine;
using System.Collections;

public class RigRocketToPointTrail : TowerWeaponBase {
	
	public GameObject bulletHitEffect;
	
	TrailRenderer line;
	
	SpriteRenderer sprite;
	
	float trailTime;
	
	bool alive;

	public override void Awake()
	{
		base.Awake();
		line = gameObject.GetComponent<TrailRenderer>();
		sprite = gameObject.GetComponent<SpriteRenderer>();
		// The prefab's trail time, read once. DestroyObj sets line.time to -1, so Init restores
		// this value on each reuse.
		trailTime = line.time;
		alive = false;
	}
	
	public override void Init(Vector3 targetPos, float damageAmount, float areaOfEffect, string damageCauser)
	{
		base.Init(targetPos, damageAmount, areaOfEffect, damageCauser);
		
		float angle = Mathf.Atan2(targetPos.y - trans.position.y,targetPos.x - trans.position.x) * Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		
		this.line.time = this.trailTime;
		this.line.renderer.enabled = true;
		this.sprite.enabled = true;
		alive = true;
	}
	
	public override void FixedUpdate()
	{
		// alive is false until Init and again after arrival, so a rocket waiting in DelayDestroy
		// stays still.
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
		
		DestroyObj();
	}

	/// <summary>
	/// Turns everything off at once but keeps the object out of the pool until DelayDestroy
	/// finishes.
	/// </summary>
	void DestroyObj()
	{
		alive = false;
		line.time = -1f;
		line.renderer.enabled = false;
		this.sprite.enabled = false;
		StartCoroutine(DelayDestroy());
	}

	IEnumerator DelayDestroy()
	{
		// Waits five times the trail time, e.g. 2.5 seconds for a 0.5 second trail.
		yield return new WaitForSeconds(5f * this.trailTime);
		ObjectPoolManager.DestroyPooled(gameObject);
	}
	
	public override void OnDestroy()
	{
		bulletHitEffect = null;
		line = null;
		sprite = null;
		base.OnDestroy();
	}
}
