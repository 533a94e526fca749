using UnityEngine;

/// <summary>
/// The pulse cannon's bullet: flies to the point it aimed at on the creep and damages that creep if
/// it is still alive and the point lies within its bounds.
/// </summary>
public class CannonBullet : MonoBehaviour
{
	const float movingSpeed = 10f;

	CreepAI2DBase target;
	Vector3 targetPos;
	string damageCauser = string.Empty;
	float damageAmount;
	Transform trans;

	public GameObject bulletHitEffect;

	void Awake()
	{
		trans = gameObject.transform;
	}

	public void Init_CannonBullet(CreepAI2DBase creep, float damageAmount, string towerID)
	{
		this.target = creep;
		this.damageAmount = damageAmount;
		this.damageCauser = "cannon|" + towerID;
		// The aim point is taken once, so the bullet does not follow the creep.
		LookAtTarget(creep.PointWithinCollider());
	}

	/// <summary>
	/// A shot at a location for the Shakti field effect; the creep on the clicked object, if any,
	/// is the one hit.
	/// </summary>
	public void Init_CannonBullet_for_RIG_Shakthi(Vector3 target, GameObject obj, float damageAmount, string towerID)
	{
		this.target = (obj != null) ? obj.GetComponent<CreepAI2DBase>() : null;
		this.damageAmount = damageAmount;
		this.damageCauser = "cannon|" + towerID;
		LookAtTarget(target);
	}

	void LookAtTarget(Vector3 pos)
	{
		targetPos = pos;
		float angle = Mathf.Atan2(targetPos.y - trans.position.y, targetPos.x - trans.position.x) * Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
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
		target = null;
		ObjectPoolManager.CreatePooled(bulletHitEffect, trans.position, Quaternion.identity);
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	void OnDestroy()
	{
		target = null;
		trans = null;
		bulletHitEffect = null;
	}
}
