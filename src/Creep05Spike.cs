/*
 * Throws a spike along a ballistic arc to a fixed point, then spawns a ground splash that carries
 * the area damage, plus a blast effect, and returns the spike to the pool. Init solves the launch
 * speeds from the height gap and a random peak height. FixedUpdate advances position from those
 * speeds and the elapsed time, spins the spike, and calls ReachedTarget once the computed flight
 * time has passed. The alive flag stops movement after arrival, so ReachedTarget runs once per
 * throw.
 */
using UnityEngine;

public class Creep05Spike : MonoBehaviour {
	private const float gravity= 9.8f;
	private const float heightFactor1= 0.2f;
	private const float heightFactor2= 0.4f;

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

	private bool alive= true;

	public GameObject blastEffectPrefab;
	public GameObject splashRadius;

	float rotationAmount;

	private void Awake()
	{
		trans= this.gameObject.transform;
	}

	private void Start () 
    {
		trans.rotation= Quaternion.Euler(0.0f, 0.0f, 0.0f);
		alive= true;
	}

	public void Init(Vector3 targetPos, float damageAmount, float areaOfEffect, string damageCauser)
	{
		this.targetPos= targetPos;
		this.damageAmount= damageAmount;
		this.areaOfEffect= areaOfEffect;

		this.damageCauser= damageCauser;

		float height= 0.0f;
		float timeToPeakHeight= 0.0f;
		flightDuration= 0.0f;
		// Upward throw: the peak height scales with the target's own y, and is raised to at least
		// the height gap so the arc still reaches the target.
		if (targetPos.y > this.transform.position.y)
        {
			// Despite its name, this holds a height difference in world units, not a time.
			timeToPeakHeight= targetPos.y - this.transform.position.y;
			float modHeight = Mathf.Abs (targetPos.y);
			height = UnityEngine.Random.Range (modHeight * heightFactor1, modHeight * heightFactor2);
			height = Mathf.Max (height, timeToPeakHeight);
			// Launch speed to rise by height under gravity is sqrt(2 g h); h = 2 gives about 6.26.
			Vy = Mathf.Sqrt (2 * gravity * height);
			// Squared time to fall from the peak down to the target level: (Vy/g)^2 equals 2h/g,
			// so this is 2(h - gap)/g. It is clamped at zero for the case where height equals the
			// gap and rounding makes it slightly negative.
			float temp= (Vy / gravity * Vy / gravity) - 2 * timeToPeakHeight / gravity;
			if (temp < 0.0f)
            {
				temp= 0.0f;
			}
			// Flight time is the time to the apex plus the fall from the apex to the target's
			// height.
			flightDuration = Vy / gravity + Mathf.Sqrt(temp);
		}
        else
        {
			timeToPeakHeight = this.transform.position.y- targetPos.y;
			float modHeight = Mathf.Abs(this.transform.position.y);
			height = UnityEngine.Random.Range(modHeight * heightFactor1, modHeight * heightFactor2);
			Vy = Mathf.Sqrt(2 * gravity * height);
			// Downward throw: the fall runs from the peak to a point below the start, covering h
			// plus the gap, so the gap term is added.
			flightDuration = Vy / gravity + Mathf.Sqrt(Vy / gravity*Vy/gravity + 2 * timeToPeakHeight / gravity);
		}

		// Constant horizontal speed covers the x distance in exactly flightDuration.
		Vx= (targetPos.x- this.transform.position.x)/ flightDuration;

		verticalVelocity= Vy;

		elapseTime= 0.0f;
		alive= true;
		rotationAmount= 0.0f;
	}

	private void FixedUpdate () 
    {
		if (alive)
        {
			trans.position += new Vector3(Vx*Time.fixedDeltaTime, (Vy-(gravity*elapseTime))*Time.fixedDeltaTime, 0.0f);

			// rotationAmount keeps growing and is applied as a further increment each step, so the
			// spin speeds up over the flight.
			rotationAmount+= Time.fixedDeltaTime*50.0f;
			trans.Rotate(0.0f, 0.0f, rotationAmount);

			elapseTime+= Time.fixedDeltaTime;

			if (elapseTime >= flightDuration)
            {
				alive= false;
				ReachedTarget();
			}
		}
	}
	
	private void ReachedTarget()
    {
		// The splash object does the damage, using the radius, damage and causer stored by Init.
		CreepGroundBlastEffect t= ObjectPoolManager.CreatePooled(splashRadius, trans.position, 
			Quaternion.identity).GetComponent<CreepGroundBlastEffect>();
		t.Init(areaOfEffect, damageAmount, damageCauser);

		ObjectPoolManager.CreatePooled(blastEffectPrefab, trans.position, Quaternion.AngleAxis (Random.Range (0, 360), Vector3.forward));
		ObjectPoolManager.DestroyPooled (gameObject);
	}

	private void OnDestroy()
	{
		trans = null;
		blastEffectPrefab = null;
		splashRadius = null;
	}
}
