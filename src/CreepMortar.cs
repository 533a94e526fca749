using UnityEngine;

/// <summary>
/// Mortar shell on a ballistic arc. Its peak height is random between 0.2 and 0.4 of the vertical
/// gap, using a gap of at least 2, and is measured above the target when the target is higher; the
/// horizontal speed is constant, chosen so the shell lands when
/// the flight time ends.
/// </summary>
public class CreepMortar : MonoBehaviour
{
	#region PRIVATE VARIABLES

	private const float gravity = 9.8f;
	private const float heightFactor1 = 0.2f;
	private const float heightFactor2 = 0.4f;
	
	private Vector3 targetPos;
	private Transform trans;
	
	private float Vx;
	private float Vy;
	private float elapseTime;
	
	private float flightDuration;
	private float verticalVelocity;
	
	private float damageAmount;
	private float areaOfEffect;
	private string damageCauser;
	
	private bool alive = true;

	#endregion

	#region PUBLIC VARIABLES

	public GameObject blastEffectPrefab;
	public GameObject splashRadius;

	private SpriteRenderer fireBallRender;
	public ParticleSystem trail;

	#endregion

	private void Awake ()
	{
		trans = this.gameObject.transform;
		fireBallRender = this.gameObject.GetComponent<SpriteRenderer> ();
	}

	private void Start ()
	{
		alive = true;
	}

	public void Init (Vector3 targetPos, float damageAmount, float areaOfEffect, string damageCauser)
	{
		this.targetPos = targetPos;
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		this.damageCauser = damageCauser;
		
		float h = 0.0f;
		float temp = Mathf.Abs (targetPos.y - trans.position.y);
		
		float hModification = temp;
		if (temp <= 2f) {
			hModification = 2.0f;
		}
		
		flightDuration = 0.0f;

		if (targetPos.y > trans.position.y) {
			h = temp + Random.Range (hModification * heightFactor1, hModification * heightFactor2);
			// Launch speed for apex height h: Vy = sqrt(2gh). For h = 0.8, Vy is about 3.96.
			Vy = Mathf.Sqrt (2 * gravity * h);
			float ts = Vy / gravity;
			// For an upward target the flight time is the apex time plus the fall from apex to
			// target. The apex is above the target, so the sqrt term is clamped to 0 only against
			// rounding.
			float under = ts * ts - 2 * temp / gravity;
			if (under < 0)
				under = 0f;
			flightDuration = Vy / gravity + Mathf.Sqrt (under);
		} else {
			h = Random.Range (hModification * heightFactor1, hModification * heightFactor2);
			Vy = Mathf.Sqrt (2 * gravity * h);
			// For a lower target, the time is the positive root of the drop equation. With Vy =
			// 3.96 and a drop of 2, this is 0.404 + sqrt(0.163 + 0.408), about 1.16 s.
			flightDuration = (Vy / gravity) + Mathf.Sqrt (Vy / gravity * (Vy / gravity) + 2 * temp / gravity);
		}
		
		// A non-positive time leaves the shell without velocity or visuals.
		if (flightDuration <= 0.0f) {
			return;
		}
		
		Vx = (targetPos.x - trans.position.x) / flightDuration;
		
		verticalVelocity = Vy;
		elapseTime = 0.0f;
		
		alive = true;

		fireBallRender.enabled = true;
		trail.gameObject.SetActive (true);
	}

	private void FixedUpdate ()
	{
		if (alive) {
			// Explicit Euler integration, so the landing point can differ slightly from targetPos;
			// the blast spawns wherever the shell is when the time runs out.
			trans.position += new Vector3 (Vx * Time.fixedDeltaTime, (Vy - gravity * elapseTime) * Time.fixedDeltaTime, 0.0f);
			elapseTime += Time.fixedDeltaTime;
			
			if (elapseTime >= flightDuration) {
				alive = false;
				ReachedTarget ();
			}
		}
	}

	private void ReachedTarget ()
	{
		CreepGroundBlastEffect splashRadiusObj = ObjectPoolManager.CreatePooled (splashRadius, trans.position, Quaternion.identity).GetComponent<CreepGroundBlastEffect> ();
		splashRadiusObj.Init(areaOfEffect, damageAmount, damageCauser);

		ObjectPoolManager.CreatePooled (blastEffectPrefab, trans.position, Quaternion.AngleAxis (Random.Range (0, 360), Vector3.forward));

		fireBallRender.enabled = false;

		// The trail is cleared before it is deactivated, so old particles do not show when the
		// pooled shell is reused.
		trail.Clear ();
		trail.gameObject.SetActive (false);

		ObjectPoolManager.DestroyPooled (this.gameObject);
	}

	private void OnDestroy ()
	{
		trans = null;
		blastEffectPrefab = null;
		splashRadius = null;
		fireBallRender = null;
		trail = null;
	}
}
