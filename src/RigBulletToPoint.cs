/*
 * Flies a bullet at 10 units per second to a point inside the target's collider, chosen at launch.
 * On arrival it damages the creep only if the creep is still alive and the arrival point is still
 * within its bounds, so a creep that moved away takes no hit. A hit effect is spawned and the
 * bullet pooled either way.
 */
using UnityEngine;

public class RigBulletToPoint : MonoBehaviour {

	const float movingSpeed = 10f;

	protected CreepAI2DBase target;
	
	protected Vector3 targetPos;
	protected string damageCauser = string.Empty;
	protected float damageAmount;
	protected Transform trans;
	
	public GameObject bulletHitEffect;
	
	void Awake()
	{
		trans = gameObject.transform;
	}
	
	
	public void Init(string damageCauser, CreepAI2DBase target, float damageAmount)
	{
		this.damageCauser = damageCauser;
		this.target = target;
		// The point is fixed here; the bullet does not follow the creep afterwards.
		targetPos = target.PointWithinCollider();
		
		this.damageAmount = damageAmount;
		float angle = Mathf.Atan2(targetPos.y - trans.position.y,targetPos.x - trans.position.x) * Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}
	
	// Use this for initialization
	void Start () {

	}
	
	void FixedUpdate()
	{
			trans.position = Vector3.MoveTowards(trans.position, targetPos, movingSpeed * Time.fixedDeltaTime);			
		
			if(Vector3.Distance(trans.position, targetPos) < 0.1f)
			{
				ReachedTarget();
			}
	}
	
	void ReachedTarget()
	{
		if(target != null && target.IsAlive() && target.PointWithinBounds(trans.position))
		{
			target.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.ShortRange);
		}
		ObjectPoolManager.CreatePooled(bulletHitEffect, trans.position, Quaternion.identity);
		ObjectPoolManager.DestroyPooled(gameObject);
	}
	
	void OnDestroy()
	{
		target = null;
		trans = null;
	}
}
