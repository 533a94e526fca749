using UnityEngine;

/// <summary>
/// A bullet that flies to a random point inside a tower's box and damages the tower only if it
/// lands inside the tower's bounds.
/// </summary>
public class TowerBulletToPoint : MonoBehaviour
{
	/// <summary>
	/// The damage causer.
	/// </summary>
	private string damageCauser = string.Empty;

	/// <summary>
	/// The target.
	/// </summary>
	private Tower2D target;

	/// <summary>
	/// Target position cache
	/// </summary>
	private Vector3 targetPos;

	/// <summary>
	/// The damage amount.
	/// </summary>
	private float damageAmount;

	/// <summary>
	/// The moving speed.
	/// </summary>
	private const float movingSpeed = 10.0f;

	/// <summary>
	/// The trans.
	/// </summary>
	private Transform trans;

	/// <summary>
	/// The bullet hit effect prefab.
	/// </summary>
	public GameObject bulletHitEffect;

	private Vector3 direction;

	private void Awake()
	{
		trans = this.gameObject.transform;
	}

	public void Init(string damageCauser, Tower2D target, float damageAmount)
	{
		this.damageCauser = damageCauser;
		this.target = target;
		this.damageAmount = damageAmount;

		Vector2 boxSize = target.GetTowerBoxColliderSize();
		float hX = (boxSize.x / 3);
		float hY = (boxSize.y / 3);
		// The offset spans the middle two thirds of the box; a width of 3 gives x offsets from -1
		// to +1.
		targetPos = (target.GetTransform().position) + new Vector3(-hX + Random.Range(0,(2 * hX)), -hY + Random.Range(0, (2 * hY)), 0);

		// Get a direction
		direction = (targetPos - this.gameObject.transform.position).normalized;

		float angle = Mathf.Atan2(targetPos.y - trans.position.y, targetPos.x - trans.position.x) * (180 / Mathf.PI);
		// Angle the dude
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}

	private void Start()
	{

	}
	
	#region Update

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void FixedUpdate()
	{
		// At 10 units per second a 2 unit flight takes 0.2 seconds.
		trans.position = Vector3.MoveTowards(trans.position, targetPos, movingSpeed*Time.fixedDeltaTime);

		// Check distance
		if(Vector3.Distance(trans.position, targetPos) < 0.1f)
		{
			ReachedTarget();
		}
	}
	
	#endregion
	#region Missile

	/// <summary>
	/// Reached the target.
	/// </summary>
	private void ReachedTarget()
	{
		if(target != null)
		{
			if(target.IsAlive())
			{
				// A tower that has moved may no longer cover the landing point, so the bullet then
				// misses.
				if(target.PointWithinBounds(this.trans.position))
				{
					target.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.ShortRange);
				}
			}
		}

		// The hit effect spawns even when no damage is dealt.
		ObjectPoolManager.CreatePooled(bulletHitEffect, trans.position, Quaternion.identity);
		ObjectPoolManager.DestroyPooled(this.gameObject);
	}

	#endregion
	#region Removal

	private void OnDestroy()
	{
		target = null;
		trans = null;
		bulletHitEffect = null;
	}

	#endregion
}
