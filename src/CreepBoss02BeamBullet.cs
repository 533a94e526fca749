/*
 * Moves a pooled beam bullet straight to a fixed point and turns it to face that point. On arrival
 * it spawns a hit effect, damages the given tower if that tower is still alive, and returns to the
 * pool. Where the bullet lands relative to the tower does not affect whether damage is dealt.
 */
using UnityEngine;

public class CreepBoss02BeamBullet : MonoBehaviour {
	// const
	private const float movingSpeed = 10.0f;

	// data variables
	
	private string damageCauser = string.Empty;
	private Vector3 targetPos;
	private float damageAmount;
	private Tower2D targetTower;

	// cache variables
	private Transform trans;
	private Vector3 direction;

	//effects
	public GameObject bulletHitEffect;

	private void Awake()
	{
		trans = gameObject.transform;
	}

	public void Init(Vector3 targetPos, float damageAmount, string damageCauser, Tower2D targetTower)
	{
		this.damageCauser = damageCauser;
		this.targetPos= targetPos;
		this.damageAmount = damageAmount;
		this.targetTower= targetTower;

		direction= (targetPos - gameObject.transform.position).normalized;
		// atan2 gives radians, and the conversion to degrees rotates the sprite's x axis toward
		// targetPos around the screen axis.
		float angleOfAttack= Mathf.Atan2(targetPos.y - trans.position.y, targetPos.x - trans.position.x) * 180 / Mathf.PI;
		trans.rotation= Quaternion.AngleAxis(angleOfAttack, Vector3.forward);
	}
 
	private void Start () 
    {
    }
 
	private void FixedUpdate()
    {
		trans.position= Vector3.MoveTowards (trans.position, targetPos, movingSpeed * Time.fixedDeltaTime);

		// MoveTowards stops exactly on targetPos, so the bullet always arrives here at the end of
		// its path.
		if (Vector3.Distance (trans.position, targetPos) < 0.1f) {
			ReachedTarget ();
		}
	}

	private void ReachedTarget()
    {
		ObjectPoolManager.CreatePooled (bulletHitEffect, trans.position, Quaternion.identity);

		// The tower reference is kept from Init, so both null and liveness are checked again at
		// impact.
		if (targetTower != null && targetTower.IsAlive())
        {
			targetTower.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.ShortRange);
		}
		ObjectPoolManager.DestroyPooled (gameObject);
	}

	private void OnDestroy()
	{
		trans= null;
		bulletHitEffect= null;
		targetTower= null;
	}
}
