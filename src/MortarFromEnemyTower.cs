/*
 * A mortar shell that splits in mid-air into three cluster bomblets. Init computes a ballistic arc
 * the same way the bomblets do, but its peak is 1 to 1.25 times the absolute y used. It also
 * spawns a nozzle effect at the launch point. FixedUpdate moves the shell only while it is alive,
 * and halfway through the computed flight time StartClusterAttack launches three MortarClusters
 * from the shell's current position. Each is aimed at a random point within 1.5 units of the
 * target and carries this shell's damage, area and causer ID. The shell then spawns the optional
 * split effect and returns to the pool.
 */
using UnityEngine;

public class MortarFromEnemyTower : MonoBehaviour {
	
	private const float gravity = 9.8f;
	private const float heightFactor1 = 1f;
	private const float heightFactor2 = 1.25f;
	public GameObject ClusterBomb;
	public GameObject SplitEfect;
	public GameObject NozzleEffect;
	private Vector3 targetPos;
	private Transform trans;
	private float Vx;
	private float Vy;
	private float elapseTime;
	private float flightDuration;
	private float flightDurationHalf;
	private float verticalVelocity;
	private int randomClusters;
	private float damageAmount;
	private float areaOfEffect;
	private string damageCauserID;
	private bool clusterSplited;
	private bool alive;
	
	public void Init(Vector3 targetPos , float damageAmount , float areaOfEffect , string damageCauserID)
	{
		trans = gameObject.transform;
		this.targetPos = targetPos;
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		this.damageCauserID = damageCauserID;

		float parabolaHeight = 0.0f;
		float elevationHeight = 0.0f;

		if(targetPos.y > transform.position.y)
		{
			elevationHeight = targetPos.y - transform.position.y;
			var youPos = Mathf.Abs(targetPos.y);
			parabolaHeight = Random.Range(youPos *heightFactor1, youPos* heightFactor2);
			Vy = Mathf.Sqrt(2*gravity*parabolaHeight);			
			// Here the height is not raised to the elevation, so the value can go negative; for
			// example, a start at y −1 with a target at y 2 has an elevation of 3 but a height of
			// only 2 to 2.5. It is then clamped to 0, and the flight time becomes just the time to
			// the peak.
			float discriminant = Vy/gravity*(Vy/gravity)-2*elevationHeight/gravity;
			if(discriminant < 0)
				discriminant = 0;
			flightDuration = Vy/gravity + Mathf.Sqrt(discriminant);
		}
		else
		{
			elevationHeight = transform.position.y - targetPos.y;
			var youPos = Mathf.Abs(transform.position.y);
			parabolaHeight = Random.Range(youPos * heightFactor1, youPos * heightFactor2);
			Vy = Mathf.Sqrt(2*gravity*parabolaHeight);
			flightDuration = Vy/gravity + Mathf.Sqrt(Vy/gravity*(Vy/gravity) + 2*elevationHeight/gravity);
		}

		Vx = (targetPos.x - transform.position.x)/flightDuration;
		verticalVelocity = Vy;
		elapseTime = 0;
		// The split happens after this half of the flight time has passed, not at the arc's
		// computed peak time vY/g.
		flightDurationHalf = flightDuration*0.5f;
		// The point handed to the nozzle is the horizontal distance covered in half the flight, at
		// the height of the elevation difference.
		Vector3 peakPos = new Vector3 (Vx * flightDurationHalf, elevationHeight, 0);
		MortarSplasherNozzle bNz = ObjectPoolManager.CreatePooled(NozzleEffect,trans.position,Quaternion.identity).GetComponent<MortarSplasherNozzle>();
		bNz.InitStart(peakPos);

		alive = true;
		clusterSplited = false;
	}
	
	void FixedUpdate()
	{
		if(alive)
		{
			trans.position +=  new Vector3 (Vx * Time.fixedDeltaTime, (Vy - gravity*elapseTime) * Time.fixedDeltaTime , 0);
			elapseTime += Time.fixedDeltaTime;
			flightDurationHalf -= Time.fixedDeltaTime;
			if( flightDurationHalf <= 0 && !clusterSplited)
				StartClusterAttack();
		}
	}
	
	void StartClusterAttack()
	{
		clusterSplited = true;
		AudioManager.current.AU_EnemyMortarSpliting();
		for(int i=0;i< 3;i++)
		{
			// Each bomblet lands at a random point within a circle of radius 1.5 around the
			// shell's target.
			Vector2 fallingOffset_ = Random.insideUnitCircle*1.5f;
			Vector3 vec_ = new Vector3(fallingOffset_.x,fallingOffset_.y,0)+targetPos;
			MortarClusters bm = ObjectPoolManager.CreatePooled(ClusterBomb,trans.position,Quaternion.identity).GetComponent<MortarClusters>();
			bm.Init_Cluster(vec_,areaOfEffect,damageAmount,damageCauserID);
		}
		// Clearing both flags leaves a reused shell in the same state a fresh Init would set.
		clusterSplited = false;
		alive = false;
		if(SplitEfect)
			ObjectPoolManager.CreatePooled(SplitEfect,trans.position,Quaternion.identity);
			
		ObjectPoolManager.DestroyPooled(gameObject);
	}
	
	void OnDestroy()
	{
		ClusterBomb = null;
		SplitEfect = null;
		NozzleEffect = null;
		trans = null;
	}
}
