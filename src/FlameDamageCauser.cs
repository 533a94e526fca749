/*
 * A pooled flame area that Init scales to the given area and turns toward the target. For 2.5
 * seconds it hurts every moving, living tower whose trigger overlaps it, and then it returns
 * itself to the pool. Init must run before anything else, because alive starts false and Update
 * and OnTriggerStay2D do nothing until Init sets it.
 */
using UnityEngine;

public class FlameDamageCauser : MonoBehaviour {

	private Transform trans;
	private bool alive;
	private Vector3 target;
	private float area;
	private float damageAmount;
	private string damageCauserID;
	private float duration = 2.5f;

	public void Init(Vector3 target, float area, float damageAmount, string damageCauserID)
	{
		this.target = target;
		this.area = area;
		this.damageAmount = damageAmount;
		this.damageCauserID = damageCauserID;

		trans = gameObject.transform;
		// The x and y scale both equal the area radius, so the trigger grows with it, and the z
		// scale is 0.
		trans.localScale = new Vector3(area, area, 0.0f);
		float angle = Mathf.Atan2(target.y - trans.position.y, target.x - trans.position.x)*Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle ,Vector3.forward);

		alive = true;
	}

	void Update()
	{
		if(alive)
		{
			duration -= Time.deltaTime;
			if(duration < 0.0f)
			{
				RemoveItSelf();
			}
		}
	}

	void RemoveItSelf()
	{
		// Restores the full lifetime before pooling, so a reused flame again lasts 2.5 seconds.
		duration = 2.5f;
		alive = false;
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	void OnTriggerStay2D(Collider2D coll)
	{
		if(alive)
		{
			if(coll.gameObject.tag.Equals("tag_Tower"))
			{
				Tower2D tower = coll.gameObject.GetComponent<Tower2D>();
				if(tower != null && tower.IsAlive())
				{
					// Towers whose movement type is NOTMoving take no flame damage.
					if(tower.towerMovement != GameManager2D.UnitMovementType.NOTMoving)
					{
						float dist = Vector3.Distance(trans.position, tower.GetTransform().position);
						if(dist <= area)
						{
							// Damage rises linearly from a quarter of damageAmount at the centre
							// to all of it at the edge; for example, area 4 and dist 2 give (0.25
							// + 6/16) = 0.625 of damageAmount.
							float damage = ((0.25f + ((3.0f*dist)/(4.0f*area))) * damageAmount);
							tower.TakeDamage(damageCauserID, damage, GameManager2D.UsedWeapon.ShortRange);
						}
					}
				}
			}
		}
	}

	void OnDestroy()
	{
		trans = null;
	}
}
