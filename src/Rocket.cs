using UnityEngine;

/// <summary>
/// The splash rocket tower's rocket: flies at its given speed to the creep (or to the last point it
/// saw it) and sets off an area blast there.
/// </summary>
public class Rocket : MonoBehaviour
{
	CreepAI2DBase target;
	Vector3 targetPos;
	string damageCauser = string.Empty;
	float damageAmount;
	float areaOfEffect;
	float movingSpeed;
	Transform trans;

	public GameObject bulletHitEffect;

	void Awake()
	{
		trans = gameObject.transform;
	}

	public void Init_Rocket(CreepAI2DBase creep, float damageAmount, float splashRadius, float speed, string towerID)
	{
		Init(creep, creep.GetCenter(), damageAmount, splashRadius, speed, towerID);
	}

	public void Init_Rocket_for_RIG_Shakthi(Vector3 target, GameObject obj, float damageAmount, float splashRadius, float speed, string towerID)
	{
		Init(null, target, damageAmount, splashRadius, speed, towerID);
	}

	void Init(CreepAI2DBase creep, Vector3 pos, float damageAmount, float splashRadius, float speed, string towerID)
	{
		this.target = creep;
		this.targetPos = pos;
		this.damageAmount = damageAmount;
		this.areaOfEffect = splashRadius;
		this.movingSpeed = speed;
		this.damageCauser = "rocket|" + towerID;
		LookAtTarget();
	}

	void LookAtTarget()
	{
		float angle = Mathf.Atan2(targetPos.y - trans.position.y, targetPos.x - trans.position.x) * Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}

	void FixedUpdate()
	{
		// While the creep lives the rocket follows it; after that it goes to the last point seen.
		if(target != null && target.IsAlive())
		{
			targetPos = target.GetCenter();
			LookAtTarget();
		}
		trans.position = Vector3.MoveTowards(trans.position, targetPos, movingSpeed * Time.fixedDeltaTime);

		if(Vector3.Distance(trans.position, targetPos) < 0.1f)
		{
			ReachedTarget();
		}
	}

	void ReachedTarget()
	{
		target = null;
		GameObject obj = ObjectPoolManager.CreatePooled(bulletHitEffect, trans.position, Quaternion.identity);
		obj.GetComponent<TowerGroundBlastEffect>().Init(areaOfEffect, damageAmount, damageCauser, GameManager2D.UsedWeapon.LongRange);
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	void OnDestroy()
	{
		target = null;
		trans = null;
		bulletHitEffect = null;
	}
}
