/*
 * Flies a projectile in a straight line toward a point fixed by Init, then triggers the blast on
 * arrival. On arrival it spawns bulletHitEffect from the pool and passes it the area, damage and
 * causer through CreepGroundBlastEffect.Init, then releases itself. Init reads the transform
 * cached in Awake, so it must come after Awake.
 */
using UnityEngine;

/// <summary>
/// <description>Bullet that target to a specific point.</description>
/// </summary>
public class CreepRocketToPoint : MonoBehaviour
{
    #region Fields
	private string damageCauser = string.Empty;
	private const float movingSpeed = 10.0f;

	private Vector3 targetPos;
	private float damageAmount;
	private float areaOfEffect;
	private Transform trans;
	public GameObject bulletHitEffect;
	private Vector3 direction;
    #endregion

    #region Unity Functions
	void Awake ()
	{
		trans = gameObject.transform;
	}

    public void Init(Vector3 targetPos, float damageAmount, float areaOfEffect, string damageCauser)
	{
		this.damageCauser = damageCauser;
		this.targetPos = targetPos;
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		direction = (targetPos - gameObject.transform.position).normalized;

		// Atan2 of the y and x offsets gives the heading in degrees about the z axis, so the
		// sprite's right side points at the target. For example, a target offset of (1, 1) gives
		// 45 degrees.
		float rotation_z = Mathf.Atan2(targetPos.y - trans.position.y, targetPos.x - trans.position.x) * Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(rotation_z, Vector3.forward);

		
	}
	
	void Start ()
	{
	}
	
	void FixedUpdate ()
	{
		// MoveTowards never overshoots. At 10 units per second with a 0.02 s step the rocket moves
		// 0.2 units per tick and then stops exactly on the target, so the 0.1 arrival check is
		// always reached.
		trans.position = Vector3.MoveTowards(trans.position, targetPos, movingSpeed * Time.fixedDeltaTime);
		if(Vector3.Distance(trans.position, targetPos) <= 0.1f)
		{
			ReachedTarget();
		}
	}

	
#endregion
    #region Custom Functions
	private void ReachedTarget()
	{
        CreepGroundBlastEffect blast = ObjectPoolManager.CreatePooled(bulletHitEffect, trans.position, Quaternion.identity).GetComponent<CreepGroundBlastEffect>();
        blast.Init(areaOfEffect, damageAmount, damageCauser);

		ObjectPoolManager.DestroyPooled(gameObject);
	}
    #endregion
}
