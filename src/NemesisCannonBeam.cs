using UnityEngine;

/// <summary>
/// Nemesis cannon beam.
/// </summary>
public class NemesisCannonBeam : MonoBehaviour
{
	/// <summary>
	/// The locked target.
	/// </summary>
	protected GameObject lockedTarget;

	/// <summary>
	/// The locked creep.
	/// </summary>
	protected CreepAI2DBase lockedCreep;

	/// <summary>
	/// The trans.
	/// </summary>
	protected Transform trans;

	/// <summary>
	/// The angle.
	/// </summary>
	protected float angle;

	/// <summary>
	/// The original x scale.
	/// </summary>
	protected float originalXScale;

	/// <summary>
	/// The item to be removed.
	/// </summary>
	protected bool removeItem;

	/// <summary>
	/// The last known.
	/// </summary>
	private Vector3 lastKnownPosition;

	/// <summary>
	/// The locked creep I.
	/// </summary>
	private string lockedCreepID;

	/// <summary>
	/// The caller.
	/// </summary>
	private RigNemesis2D caller;
	
	/// <summary>
	/// Raises the awake event.
	/// </summary>
	private void Awake()
	{
		trans = this.gameObject.transform;
		// The unscaled collider width is the beam's length at scale 1.
		originalXScale = this.gameObject.GetComponent<BoxCollider2D>().size.x;
	}

	/// <summary>
	/// Init the specified target and caller.
	/// </summary>
	/// <param name="target">Target.</param>
	/// <param name="caller">Caller.</param>
	public void Init(CreepAI2DBase target, RigNemesis2D caller)
	{
		lockedCreep = target;
		this.caller = caller;

		lastKnownPosition = lockedCreep.GetCenter();

		lockedCreepID = lockedCreep.GetCreepID();

		// The beam is aimed only once here; nothing shown calls FaceTarget again.
		FaceTarget();
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{

	}

	/// <summary>
	/// Faces the target.
	/// </summary>
	private void FaceTarget()
	{
		// Rescale this thing, so it goes at least until we reach our target
		// Find a distance now
		float dis = Vector3.Distance(trans.position, lockedCreep.GetCenter());
		// Ok, do the math for this
		trans.localScale = new Vector3((dis / originalXScale), trans.localScale.y, trans.localScale.z);
		
		angle = Mathf.Atan2(lockedCreep.GetCenter().y - trans.position.y, lockedCreep.GetCenter().x - trans.position.x) * (180 / Mathf.PI);
		// Angle the dude
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

		// The last known position is kept so the beam can point there if the creep is gone.
		lastKnownPosition = lockedCreep.GetCenter();
	}

	/// <summary>
	/// Faces the last position.
	/// </summary>
	protected void FaceLastPosition()
	{
		// Rescale this thing, so it goes at least until we reach our target
		// Find a distance now
		float dis = Vector3.Distance(trans.position, lastKnownPosition);
		// Ok, do the math for this
		trans.localScale = new Vector3((dis / originalXScale), trans.localScale.y, 1);
		
		angle = Mathf.Atan2(lastKnownPosition.y - trans.position.y, lastKnownPosition.x - trans.position.x) * (180 / Mathf.PI);
		// Angle the dude
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
	}

	#region Update

	/// <summary>
	/// Fixeds the update.
	/// </summary>
	private void FixedUpdate()
	{
		if(removeItem)
		{
			removeItem = false;
			lockedCreep = null;
			// The caller may be gone by now; without it the beam is only pooled.
			if(caller != null)
			{
				caller.GoBackToIdleStateFromCannonBeamAttack();
			}
			ObjectPoolManager.DestroyPooled(this.gameObject);
		}
	}

	/// <summary>
	/// Animations the completed.
	/// </summary>
	public void AnimationCompleted()
	{
		removeItem = true;
	}

	#endregion
	#region Cleanups

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	private void OnDestroy()
	{
		lockedTarget = null;
		lockedCreep = null;
		trans = null;
		caller			= null;
	}

	#endregion
}
