/*
 * Walks a clone along a Pathfinding Seeker route to a target. It damages the first living
 * Tower2DGroundUnit it touches, and both a hit and reaching the path's end release it to the pool.
 * Init stores the damage and target, clears the old path and asks the Seeker for a new one.
 * OnPathComplete stores the result and sets the first waypoint. FixedUpdate moves only while a
 * path exists, and each step it mirrors and animates two Animators by the move direction. The path
 * callback is added in Start and removed in OnDisable.
 */
using UnityEngine;
using Pathfinding;

public class CreepSubboss03CloneAttack : MonoBehaviour 
{
	/// <summary>
	/// Within this distance of a waypoint the clone advances to the next one.
	/// </summary>
	private const float distanceToChangeToNextPathPoint = 0.1f;
	
	private float damageAmount;
	private string damageCauser;
	private Vector3 targetPosition;
	private Seeker seeker;
	private Path path;
	private int currentWaypoint;

	public Animator groundAnim;
	/// <summary>
	/// The transform and original x scale of each Animator are cached so Flip can mirror the sprite
	/// without losing its size.
	/// </summary>
	protected Transform groundAnimTransform;
	protected float groundAnimOriginalXScale;
	
	public Animator cloneAnim;
	protected Transform cloneAnimTransform;
	protected float cloneAnimOriginalXScale;

    private CreepAI2DSubboss03 parent;
    private Transform trans;

	/// <summary>
	/// The waypoint currently being walked to. It is set only from a completed path.
	/// </summary>
	Vector3 nextMovePoint = Vector3.zero;

	void Awake()
	{
		seeker = GetComponent<Seeker>();
		trans = gameObject.transform;

		// The Animator is cast to Component to reach its GameObject's transform.
		groundAnimTransform = (groundAnim as Component).gameObject.transform;
		groundAnimOriginalXScale = groundAnimTransform.localScale.x;
		
		cloneAnimTransform = (cloneAnim as Component).gameObject.transform;
		cloneAnimOriginalXScale = cloneAnimTransform.localScale.x;
	}

	void Start () 
	{
		// The callback is added only when none is set, so running Start again does not add it
		// twice.
		if(seeker.pathCallback == null)
		{
			seeker.pathCallback += OnPathComplete;
		}
		
		// On pooled reuse the pool sends Start before Init, so this asks for the last target; Init
		// then asks for the new one.
		seeker.StartPath(trans.position,	targetPosition);
	}

	void OnDisable()
	{
		seeker.pathCallback -= OnPathComplete;
	}

	void OnPathComplete(Pathfinding.Path p)
	{
		// A failed search keeps the current path, which is null right after Init, so the clone
		// stands still.
		if (!p.error)
		{
			path = p;
			currentWaypoint = 0;
            // The path is passed by ref, so it can be reworked in place before the first waypoint
            // is read from it.
            GameManager2D.ProcessPathfindingNodesToImprovePath(ref path);
			nextMovePoint = path.vectorPath[currentWaypoint];
		}
	}

	void FixedUpdate () 
	{
		if(path == null)
		{
			return;
		}
		
		// Once every waypoint is used up, movement stops even before the pool takes the object.
		if (currentWaypoint>=path.vectorPath.Count)
		{
			return;    
		}
		
		// The facing and the walk animation are chosen from the direction to the next waypoint,
		// not the final target.
		Vector3 moveDirectioNormalized = (nextMovePoint - transform.position).normalized;
		Flip(moveDirectioNormalized);
		SelectWalkAnimation(moveDirectioNormalized);
		
		// Moves at 2 units per second and never overshoots the waypoint.
		trans.position = Vector3.MoveTowards(trans.position, 
		                                     nextMovePoint, 2.0f * Time.fixedDeltaTime);
		
		if(Vector3.Distance (transform.position, nextMovePoint) <= distanceToChangeToNextPathPoint)
		{
			currentWaypoint++;
			// Passing the last waypoint counts as reaching the target and releases the clone.
			if(currentWaypoint >= path.vectorPath.Count)
			{
				ReachedTarget();
			}
			else
			{
				nextMovePoint = path.vectorPath[currentWaypoint];	
			}
		}

	}

    public void Init(float damageAmount, string damageCauser, Vector3 target, CreepAI2DSubboss03 parent)
	{
		this.damageAmount = damageAmount;
		this.damageCauser = damageCauser;
		targetPosition = target;
        this.parent = parent;
		// Clearing the path makes FixedUpdate idle until the new search returns, so the clone does
		// not keep walking the previous route.
		path = null;	// old path!
		seeker.StartPath(trans.position, targetPosition);
	}

	/// <summary>
	/// When moving left, both Animators get a negated x scale; otherwise they get a positive one.
	/// The y and z scales are kept.
	/// </summary>
	private void Flip(Vector3 direction)
	{
		// inverse the x
		if(direction.x < 0)
		{
			groundAnimTransform.localScale = new Vector3(-1f * groundAnimOriginalXScale,
			                                       groundAnimTransform.localScale.y,
			                                       groundAnimTransform.localScale.z);
			cloneAnimTransform.localScale = new Vector3(-1f * groundAnimOriginalXScale,
			                                       groundAnimTransform.localScale.y,
			                                       groundAnimTransform.localScale.z);
		}
		else if(direction.x >= 0)
		{
			groundAnimTransform.localScale = new Vector3(cloneAnimOriginalXScale,
			                                       cloneAnimTransform.localScale.y,
			                                       cloneAnimTransform.localScale.z);
			cloneAnimTransform.localScale = new Vector3(cloneAnimOriginalXScale,
			                                       cloneAnimTransform.localScale.y,
			                                       cloneAnimTransform.localScale.z);
		}
	}
	
	private void SelectWalkAnimation(Vector3 direction)
	{
		// MoveDirectionY comes from the unit direction, so it ranges from -1 to 1.
		groundAnim.SetFloat("MoveDirectionY", direction.y);
		cloneAnim.SetFloat("MoveDirectionY", direction.y);
	}

	private void ReachedTarget ()
	{
		ObjectPoolManager.DestroyPooled(gameObject);
	}

    void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.tag.Equals("tag_Tower"))
		{
			Tower2DGroundUnit tower = other.gameObject.GetComponent<Tower2DGroundUnit>();
			// Towers without a Tower2DGroundUnit component, and dead ones, are ignored.
			if(tower != null && tower.IsAlive())
			{
                tower.TakeDamage(damageCauser, damageAmount, GameManager2D.UsedWeapon.LongRange);
				ReachedTarget();
			}
		}
	}
    void OnDestroy()
    {
		seeker = null; path = null;
		groundAnim = null; groundAnimTransform = null; cloneAnim = null; cloneAnimTransform = null;
        parent = null;
    }
	
}
