/*
 * A cluster bomblet that flies a ballistic arc to a point on the ground. Init_Cluster picks a
 * random peak height and derives the vertical launch speed, the flight time needed to reach the
 * target's height, and the horizontal speed that covers the x gap in that time. FixedUpdate
 * advances the position with constant gravity and counts the flight time down. When the time runs
 * out, it spawns a damaging ground explosion and a crack, plays the blast sound, and returns to
 * the pool. Init_Cluster must run before the first FixedUpdate, because the movement uses trans
 * and the velocities.
 */
using UnityEngine;

public class MortarClusters : MonoBehaviour {
	
	private const float gravity = 9.8f;
	private const float heightFactor1 = 0.05f;
	private const float heightFactor2 = 0.1f;
	public GameObject GroundExplosion;
	public GameObject GroundCrack;
	private Vector3 targetPosition;
	private float damageArea;
	private float damageAmount;
	private string damageCauserID;
	private Transform trans;
	private float vX;
	private float vY;
	private float elapseTime;
	private float flightDuration;
	private float verticalVelocity;
	private bool allParametersInitilized;
	
	public void Init_Cluster(Vector3 _targetPosition,float _damageArea,float _damageAmount,string _damageCauserID)
	{
		targetPosition = _targetPosition;
		damageArea = _damageArea;
		damageAmount = _damageAmount;
		damageCauserID = _damageCauserID;
		
		trans = gameObject.transform;

		float parabolaHeight = 0.0f;
		float elevationHeight = 0.0f;
		if(targetPosition.y > transform.position.y)
		{
			elevationHeight = targetPosition.y - transform.position.y;
			var youPos = Mathf.Abs(targetPosition.y);
			// The peak height is 5–10% of the absolute y of the target, raised to at least the
			// elevation so the arc still reaches the target.
			parabolaHeight = Random.Range(youPos * heightFactor1, youPos * heightFactor2);
			parabolaHeight = Mathf.Max(parabolaHeight, elevationHeight);
			// This is the launch speed whose rise under gravity 9.8 stops exactly at
			// parabolaHeight.
			vY = Mathf.Sqrt(2*gravity*parabolaHeight);			
			// Solving vY·t − g·t²/2 = elevation gives t = vY/g ± √((vY/g)² − 2e/g), and the later
			// root is used so the bomblet lands while falling. Because the height is at least the
			// elevation, the square is rarely negative, and the clamp guards against rounding; for
			// example, h = e = 4.9 gives vY = 9.8 and a total flight of 1 + 0 = 1 s.
			var time = vY/gravity*(vY/gravity)-2*elevationHeight/gravity;
			if(time < 0)
				time = 0;
			flightDuration =  vY/gravity + Mathf.Sqrt(time);
		}
		else
		{
			elevationHeight = transform.position.y - targetPosition.y;
			// When the target is lower, the peak height is based on the launch y instead of the
			// target y.
			var youPos = Mathf.Abs(transform.position.y);
			parabolaHeight = Random.Range(youPos * heightFactor1, youPos * heightFactor2);
			vY = Mathf.Sqrt(2*gravity*parabolaHeight);
			// When falling by e below the launch point, the flight time is the rise time plus
			// √((vY/g)² + 2e/g); for example, h = 4.9 and e = 0 give 1 + 1 = 2 s.
			flightDuration = vY/gravity + Mathf.Sqrt(vY/gravity*(vY/gravity) + 2*elevationHeight/gravity);
		}

		// A constant horizontal speed reaches the target x exactly when flightDuration runs out.
		vX = (targetPosition.x - transform.position.x)/flightDuration;
		verticalVelocity = vX;
		elapseTime = 0;
		allParametersInitilized = true;
	}
	
	void FixedUpdate()
	{
		// Each step moves by the vertical velocity at the start of the step, vY − g·elapsed, which
		// is an explicit Euler step of the arc.
		trans.position +=  new Vector3 (vX * Time.fixedDeltaTime, (vY - gravity*elapseTime) * Time.fixedDeltaTime , 0);
		elapseTime += Time.fixedDeltaTime;
		flightDuration -= Time.fixedDeltaTime;
		// The bomblet explodes wherever it is when the computed time runs out; it does not test
		// for contact.
		if( flightDuration <= 0 )
		{
			ReachedTarget();
		}
	}
	
	void PutItOnPool()
	{
		allParametersInitilized = false;
		ObjectPoolManager.DestroyPooled(gameObject);
	}
	
	void ReachedTarget()
	{
		
		EnemyTowerGroundExplosion GrdBlast = ObjectPoolManager.CreatePooled(GroundExplosion,trans.position,Quaternion.identity).GetComponent<EnemyTowerGroundExplosion>();
		GrdBlast.Init(damageArea,damageAmount,damageCauserID);
		ObjectPoolManager.CreatePooled(GroundCrack,trans.position,Quaternion.identity);	
		AudioManager.current.AU_EnemyMortarGroundBlast();
		PutItOnPool();
	}
	
	void OnDestroy()
	{
		GroundExplosion = null;
		GroundCrack = null;
		trans = null;
	}
}
