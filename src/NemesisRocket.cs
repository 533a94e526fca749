/*
 * Flies a rocket in a straight line to a fixed point at a random speed. On arrival it spawns a
 * ground blast that deals area damage. The alive flag gates movement, so ReachedTarget runs once,
 * and the object then waits before returning to the pool.
 */
using UnityEngine;
using System.Collections;

public class NemesisRocket : MonoBehaviour {
	
	float movingSpeed = 10f;
	
	Vector3 targetPos;
	
	string damageCauser = string.Empty;
	float damageAmount;
	float areaOfEffect;
	
	Transform trans;
	
	TrailRenderer trail;
	
	SpriteRenderer sprite;
	
	float trailTime;
	
	public GameObject bulletHitEffect;
	
	bool alive;
	
	void Awake()
	{
		trail = gameObject.GetComponentInChildren<TrailRenderer>();
		sprite = gameObject.GetComponent<SpriteRenderer>();
		trail.sortingLayerName = "CreepWeapons";
		trail.sortingOrder = 1;
		// The prefab's trail time, kept because the enable and disable helpers overwrite
		// trail.time. DelayDestroy waits five times this value.
		trailTime = trail.time;
		
		trans = gameObject.transform;
	}
	
	public void Init(Vector3 targetPos, float damageAmount, float areaOfEffect, string damageCauser)
	{
		// Hides the sprite and trail while the rotation is set; EnableTrailRenderer then turns
		// both back on with a trail time of 1.
		DisableTrailRenderer();
		this.targetPos = targetPos;
		this.damageCauser = damageCauser;
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		
		// Each launch picks its own speed, so rockets fired together arrive at different times.
		movingSpeed = UnityEngine.Random.Range(5f, 30f);
		
		float angle = Mathf.Atan2(targetPos.y - trans.position.y,targetPos.x - trans.position.x) * Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		
		EnableTrailRenderer();
		
		alive = true;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	void FixedUpdate()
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
		// Cleared first so FixedUpdate stops moving the rocket and cannot call this again during
		// the delay.
		alive = false;
		DisableTrailRenderer();
		GameObject obj = ObjectPoolManager.CreatePooled(bulletHitEffect, trans.position, Quaternion.identity);
		TowerGroundBlastEffect blast = obj.GetComponent<TowerGroundBlastEffect>();
		blast.Init(areaOfEffect, damageAmount, damageCauser, GameManager2D.UsedWeapon.LongRange);
		this.StartCoroutine(DelayDestroy());
	}
	
	void DisableTrailRenderer()
	{
		this.sprite.enabled = false;
		this.trail.enabled = false;
		this.trail.time = -1f;
	}
	void EnableTrailRenderer()
	{
		this.sprite.enabled = true;
		this.trail.enabled = true;
		this.trail.time = 1f;
	}
	
	IEnumerator DelayDestroy()
	{
		yield return new WaitForSeconds(5f * trailTime);
		alive = true;
		ObjectPoolManager.DestroyPooled(this.gameObject);
	}
	
	void OnDestroy()
	{
		trail = null;
		trans = null;
		bulletHitEffect = null;
	}
}
