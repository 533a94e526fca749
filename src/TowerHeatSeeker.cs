using UnityEngine;

/// <summary>
/// Homing rocket: spins for one full circle, keeps turning until it faces the target, then flies
/// straight at it and explodes.
/// </summary>
public class TowerHeatSeeker : MonoBehaviour {

	/*
	 * Variables
	 */
	protected float movingSpeed = 10f;
	const float rotateSpeed = 200f;

	Transform trans;

	//weapon specific parameters
	float damageAmount;
	float areaOfEffect;

	//initial spiral direction
	//and its location
	int movingState;	//0 = not in used; 1 = spiralling; 2 = going to creep, not locked; 3 = locked on creep
	/// <summary>
	/// Turn direction: -1 is clockwise and 1 counter-clockwise.
	/// </summary>
	float moveDirection;
	/// <summary>
	/// Small fixed drift added each tick so rockets fired together spread apart.
	/// </summary>
	float xShift;
	float yShift;
	int rotateCount;			//counts completed rotations
	float rotationAngle;
	CreepAI2DBase creep;
	Vector3 lastKnownPosition;

	public GameObject blastEffectPrefab;

	public ParticleSystem trail;

	//to track on which creep damage would be caused
	string creepID;
	string damageCauser = string.Empty;

	/*
	 * Variables ends here!
	 */

	/*
	 * Functions
	 */
	void Awake()
	{
		trans = gameObject.transform;
	}
	
	void Start() {
	
	}
	
	void Update() {
	
	}

	//returns only 2 values
	//-1 = clockwise
	//1 = counter clockwise
	float GetDirection()
	{
		// Random.Range with ints excludes the upper bound, so 1 to 49 (49 values) give -1 and 50
		// to 99 (50 values) give 1, which is close to even.
		int randomVal = Random.Range(1,100);
		//we always set prob. to 0.5 prob p(x=0) = 0.5
		if (randomVal < 50) {
			return -1;
		}
		return 1;
	}

	public void Init(CreepAI2DBase creep, float damageAmount, float areaOfEffect, string damageCauser)
	{
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		this.damageCauser = "rocketSeaker|" + damageCauser;
		this.creep = creep;
		// The creep's ID is stored so a pooled creep reused under a new ID is not chased in state
		// 2.
		creepID = creep.GetCreepID();
		lastKnownPosition = creep.GetCenter();
		//create random angular position to the parent
		int angleVal = Random.Range(0,360);
		// Each rocket starts at a random heading.
		trans.rotation = Quaternion.AngleAxis(angleVal, Vector3.forward);
		rotateCount = 0;
		moveDirection = GetDirection();
		xShift = GetDirection() * Random.Range(0.01f, 0.02f);
		yShift = GetDirection() * Random.Range(0.01f, 0.02f);
		rotationAngle = 0;
		movingState = 1;
		trail.gameObject.SetActive(true);


	}
	
	void FixedUpdate()
	{
		if (movingState == 1) {
			// At 200 degrees per second, one loop takes about 1.8 seconds.
			rotationAngle += Time.fixedDeltaTime * rotateSpeed;
			trans.rotation = Quaternion.AngleAxis(rotationAngle * moveDirection, Vector3.forward);
			
			trans.position += trans.right *Time.fixedDeltaTime* movingSpeed + new Vector3(xShift, yShift, 0);
			
			//the creep may have continue if the target is not dead as yet, otherwise
			//it is not a tracking target
			if (creep != null && creep.IsAlive()) {
				//now creep is tracking itself
				lastKnownPosition = creep.GetCenter();
			}
			if (rotationAngle > 360) {
				rotationAngle -= 360;
				rotateCount++;
				// rotateCount is always above 0 once the first loop finishes, so one loop is all
				// the spinning there is.
				if (rotateCount > 0) {			//1 rotation around itself is completed; start moving towards to creep now!
					movingState = 2;
				}
			}
		} else if (movingState == 2) {
			//check whether the heat sireker is pointing towards to the creep!
			rotationAngle += Time.fixedDeltaTime * rotateSpeed;
			if (rotationAngle > 360) {
				rotationAngle -= 360;
			}
			trans.rotation = Quaternion.AngleAxis(rotationAngle * moveDirection, Vector3.forward);
			trans.position += trans.right * Time.fixedDeltaTime * movingSpeed + new Vector3(xShift, yShift, 0);

			float angle = 0;
			// If the target is dead or has been replaced, the rocket aims at the last point it
			// saw.
			if (creep != null && creep.IsAlive() && creepID == creep.GetCreepID()) {
				//gets the angle between heat sireker and creep
				//cos_theta = a.b/(||a||.||b||)
				lastKnownPosition = creep.GetCenter();
				Vector3 targetVec = (creep.GetCenter() - trans.position).normalized;
				angle = Vector3.Angle(trans.right, targetVec);
			} else {
				Vector3 targetVec = (lastKnownPosition - trans.position).normalized;
				angle = Vector3.Angle(trans.right, targetVec);
			}

			// The rocket locks on once its heading is within 20 degrees of the target direction.
			if (angle < 20f) {
				movingState = 3;
			}
		} else if (movingState == 3) {
			//heat seeker is locked on creep
			//Home Boy!!
			
			if (creep != null && creep.IsAlive()) {
				lastKnownPosition = creep.GetCenter();
				// Once locked, the rocket faces the target directly and moves straight at it.
				float angle = Mathf.Atan2(creep.GetCenter().y - trans.position.y, creep.GetCenter().x - trans.position.x)*Mathf.Rad2Deg;;
				trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
				
				trans.position = Vector3.MoveTowards(trans.position, creep.GetCenter(), Time.fixedDeltaTime*movingSpeed);
				// It explodes within 0.1 units of the target, or at the last known point if the
				// target died.
				if (Vector3.Distance(trans.position, creep.GetCenter()) < 0.1f) {
					ReachedTarget();
				}
			} else {
				float angle = Mathf.Atan2(lastKnownPosition.y - trans.position.y, lastKnownPosition.x - trans.position.x)*Mathf.Rad2Deg;;
				trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
				trans.position = Vector3.MoveTowards(trans.position, lastKnownPosition, Time.fixedDeltaTime*movingSpeed);
				if (Vector3.Distance(trans.position, lastKnownPosition) < 0.1f) {
					ReachedTarget();
				}			
			}
		}
	}

	void ReachedTarget()
	{
		((GameObject)ObjectPoolManager.CreatePooled(blastEffectPrefab, trans.position, Quaternion.identity)).GetComponent<TowerGroundBlastEffect>().Init(areaOfEffect, damageAmount, damageCauser, GameManager2D.UsedWeapon.LongRange);
		trail.Clear();
		trail.gameObject.SetActive(false);
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	void OnDestroy() {
		creep = null;
		blastEffectPrefab = null;
		trail = null;
	}
}
