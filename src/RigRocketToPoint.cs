/*
 * Flies a rocket straight to a fixed point at a constant 30 units per second. Once within 0.1
 * units, it spawns a ground blast that deals area damage and returns the rocket to the pool.
 */
using UnityEngine;

public class RigRocketToPoint : MonoBehaviour {
	
	const float movingSpeed = 30;
	
	Vector3 targetPos;
	string damageCauser = string.Empty;
	float damageAmount;
	float areaOfEffect;
	
	Transform trans;
	
	Vector3 direction;
	
	public GameObject bulletHitEffect;
	
	void Awake()
	{
		trans = gameObject.transform;
	}
	
	/// <summary>
	/// The rotation is set once from the launch position, and the rocket keeps this heading for the
	/// whole straight flight.
	/// </summary>
	public void Init(Vector3 targetPos, float damageAmount, float areaOfEffect, string damageCauser)
	{
		this.damageCauser = damageCauser;
		this.targetPos = targetPos;
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		
		direction = (targetPos - gameObject.transform.position).normalized;
		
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
	
	/// <summary>
	/// The blast effect receives the damage values and applies them itself, and the rocket is
	/// pooled right away.
	/// </summary>
	void ReachedTarget()
	{
		GameObject obj = ObjectPoolManager.CreatePooled(bulletHitEffect, trans.position, Quaternion.identity);
		TowerGroundBlastEffect blast = obj.GetComponent<TowerGroundBlastEffect>();
		blast.Init(areaOfEffect, damageAmount, damageCauser, GameManager2D.UsedWeapon.LongRange);
		ObjectPoolManager.DestroyPooled(gameObject);
	}
	
	void OnDestroy()
	{
		trans = null;
		bulletHitEffect = null;
	}
}
