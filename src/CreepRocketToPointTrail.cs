/*
 * Flies straight to a point like the plain rocket, but with a sprite and a particle trail that
 * Init turns on and arrival turns off. On arrival it spawns two pooled objects at the impact
 * point: splashRadius, which carries the CreepGroundBlastEffect damage, and blastEffectPrefab, a
 * randomly rotated visual. An alive flag stops movement once the target is reached.
 */
using UnityEngine;

/// <summary>
/// <description>Bullet that target to a specific point.</description>
/// </summary>
public class CreepRocketToPointTrail : MonoBehaviour
{
	#region Fields
	private string damageCauser = string.Empty;
	private const float movingSpeed = 10.0f;

	private Vector3 targetPos;
	private float damageAmount;
	private float areaOfEffect;
	private Transform trans;
	private Vector3 direction;

	private SpriteRenderer fireBallRender;

	public ParticleSystem trail;
	public GameObject blastEffectPrefab;
	public GameObject splashRadius;
	/// <summary>
	/// Makes ReachedTarget run once per flight. It is set back to true only in Start, never in
	/// Init.
	/// </summary>
	bool alive = true;
	
	#endregion
	
	#region Unity Functions
	void Awake ()
	{
		trans = gameObject.transform;
		fireBallRender = gameObject.GetComponent<SpriteRenderer>();
	}
	
	public void Init(Vector3 targetPos, float damageAmount, float areaOfEffect, string damageCauser)
	{
		this.damageCauser = damageCauser;
		this.targetPos = targetPos;
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		direction = (targetPos - gameObject.transform.position).normalized;

		float rotation_z = Mathf.Atan2(targetPos.y - trans.position.y, targetPos.x - trans.position.x) * Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(rotation_z, Vector3.forward);

		// Turned back on here because ReachedTarget hides the sprite and trail before the object
		// is passed to DestroyPooled.
		fireBallRender.enabled = true;
		trail.gameObject.SetActive(true);
	}
	
	void Start ()
	{
		alive = true;
	}
	
	void FixedUpdate ()
	{
		if (alive)
		{
			trans.position = Vector3.MoveTowards(trans.position, targetPos, movingSpeed * Time.fixedDeltaTime);
			if(Vector3.Distance(trans.position, targetPos) <= 0.1f)
			{
				alive = false;
				ReachedTarget();
			}
		}
		
	}
	
	
	#endregion
	#region Custom Functions
	private void ReachedTarget()
	{
		CreepGroundBlastEffect blast = ObjectPoolManager.CreatePooled(splashRadius, trans.position, Quaternion.identity).GetComponent<CreepGroundBlastEffect>();
		blast.Init(areaOfEffect, damageAmount, damageCauser);
		// The int overload of Random.Range excludes its upper bound, so the visual gets a z
		// rotation from 0 to 359 degrees.
		ObjectPoolManager.CreatePooled(blastEffectPrefab, trans.position, Quaternion.AngleAxis(UnityEngine.Random.Range(0,360),Vector3.forward));

		fireBallRender.enabled = false;
		// Clearing the particles before deactivating keeps the old flight's trail from reappearing
		// when Init activates the trail again.
		trail.Clear();
		trail.gameObject.SetActive(false);

		ObjectPoolManager.DestroyPooled(gameObject);
	}
	
	void OnSeatroy()
	{
		trans = null; fireBallRender = null; trail = null; blastEffectPrefab = null; splashRadius = null;
	}
	#endregion
}
