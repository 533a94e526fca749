/*
 * Flies a pooled bullet in a straight line to a random point on a tower and damages that tower on
 * arrival if it is still alive and the landing point lies within its bounds. Awake caches the
 * transform that Init needs. Init fixes the aim point and rotation. FixedUpdate then moves the
 * bullet each physics step until ReachedTarget spawns a hit effect and returns the bullet to the
 * pool.
 */
using UnityEngine;

public class BulletToPoint : MonoBehaviour {
	// const
	private const float movingSpeed = 10.0f;

	// data variables
	private Tower2D target;
	private string damageCauser = string.Empty;
	private Vector3 targetPos;
	private float damageAmount;

	// cache variables
	private Transform trans;
	private Vector3 direction;

	//effects
	public GameObject bulletHitEffect;

	// Use this for initialization
	private void Awake()
	{
		trans = gameObject.transform;
	}

	public void Init(string damageCauser, Tower2D target, float damageAmount)
	{
		this.damageCauser = damageCauser;
		this.target= target;
		this.damageAmount = damageAmount;

		Vector2 colliderSize= target.GetTowerBoxColliderSize();
		float xVar= colliderSize.x/3.0f;
		float yVar= colliderSize.y/3.0f;

		// The aim point is offset from the tower centre by up to a third of the collider size each
		// way, so a 3 by 6 collider gives an offset within ±1 in x and ±2 in y.
		targetPos= target.GetTransform().position + new Vector3(( -xVar + Random.Range(0.0f, 2.0f*xVar)), (-yVar + Random.Range(0.0f, 2.0f*yVar)), 0.0f);
		direction= (targetPos - gameObject.transform.position).normalized;
		// Converts atan2 from radians to degrees so the sprite's x axis faces the aim point; a
		// point straight above gives 90.
		float angleOfAttack= Mathf.Atan2(targetPos.y - trans.position.y, targetPos.x - trans.position.x) * 180 / Mathf.PI;
		trans.rotation= Quaternion.AngleAxis(angleOfAttack, Vector3.forward);
	}

	private void Start () 
    {
    }
 
	private void FixedUpdate()
    {
		trans.position= (Vector3.MoveTowards (trans.position, targetPos, movingSpeed * Time.fixedDeltaTime));
		// MoveTowards never overshoots, so the bullet ends exactly on targetPos and this 0.1 check
		// is always met.
		if (Vector3.Distance (trans.position, targetPos) < 0.1f) {
			ReachedTarget ();
		}
	}

	private void ReachedTarget()
    {
		if (target != null && target.IsAlive () && target.PointWithinBounds (trans.position)) {
			target.TakeDamage (damageCauser, damageAmount, GameManager2D.UsedWeapon.ShortRange);
		}
		ObjectPoolManager.CreatePooled (bulletHitEffect, trans.position, Quaternion.identity);
		ObjectPoolManager.DestroyPooled (gameObject);
	}
}
