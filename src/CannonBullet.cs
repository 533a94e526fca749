using UnityEngine;

/// <summary>
/// The pulse cannon's bullet: a RigBulletToPoint that the cannon tower fires, and that the Shakti
/// field effect can also send to a clicked point.
/// </summary>
public class CannonBullet : RigBulletToPoint
{
	public void Init_CannonBullet(CreepAI2DBase creep, float damageAmount, string towerID)
	{
		Init("cannon|" + towerID, creep, damageAmount);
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
		targetPos = target;
		float angle = Mathf.Atan2(targetPos.y - trans.position.y, targetPos.x - trans.position.x) * Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}
}
