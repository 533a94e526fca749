using UnityEngine;

/// <summary>
/// A spinning rocket that flies to a creep's position at launch and starts an explosion that
/// carries the damage.
/// </summary>
public class CurlingRocketFromRigs : MonoBehaviour
{
	/// <summary>
	/// Gets or sets the trail particle system.
	/// </summary>
	/// <value>The trail particle system.</value>
	public ParticleSystem trail;

	/// <summary>
	/// The target position.
	/// </summary>
	private Vector3 TargetPosition;

	/// <summary>
	/// The damage.
	/// </summary>
	private float damageAmount;

	/// <summary>
	/// The damage area.
	/// </summary>
	private float damageArea;

	/// <summary>
	/// The damage duration.
	/// </summary>
	private float damageDuration;

	/// <summary>
	/// The damage causer ID.
	/// </summary>
	private string damageCauderID;

	/// <summary>
	/// The speed.
	/// </summary>
	private float Speed = 5f;

	/// <summary>
	/// The travel time.
	/// </summary>
	private float TravelTime;

	/// <summary>
	/// The locked unit.
	/// </summary>
	private CreepAI2DBase lockedUnit;

	/// <summary>
	/// The trans.
	/// </summary>
	private Transform trans;

	/// <summary>
	/// The direction.
	/// </summary>
	private Vector3 Direction;

	/// <summary>
	/// Whether the rocket is alive.
	/// </summary>
	private bool alive;

	/// <summary>
	/// bomb explosion prefab
	/// </summary>
	public GameObject rigDozerExplosion;

	/// <summary>
	/// The bomb blast prefab.
	/// </summary>
	public GameObject bombBlast;

	#region Init

	/// <summary>
	/// Init the specified locked unit, damage amount, damage area, damage duration and damage causer.
	/// </summary>
	/// <param name="_lockedUnit">Locked unit.</param>
	/// <param name="_damageAmount">Damage amount.</param>
	/// <param name="_damageArea">Damage area.</param>
	/// <param name="_damageDuration">Damage duration.</param>
	/// <param name="_damageCauserID">Damage causer ID.</param>
	public void Init(CreepAI2DBase _lockedUnit, float _damageAmount, float _damageArea, float _damageDuration, string _damageCauserID)
	{
		// Init some variables
		this.lockedUnit = _lockedUnit;

		this.damageAmount = _damageAmount;
		this.damageArea = _damageArea;
		this.damageDuration = _damageDuration;
		this.damageCauderID = _damageCauserID;

		// The target is fixed at launch; the rocket does not follow the creep.
		TargetPosition = lockedUnit.GetCenter();

		// Set here rather than in Awake, so Init must run before the first physics step.
		trans = this.gameObject.transform;

		Direction = (TargetPosition - trans.position).normalized;

		trail.gameObject.SetActive(true);

		// Get the estimated travel time
		TravelTime = (Vector3.Distance(TargetPosition, trans.position)/Speed);

		alive = true;
	}

	#endregion
	#region Update

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void FixedUpdate()
	{
		if(alive)
		{
			// Rotate this
			trans.localRotation = Quaternion.Euler(0f, 0f, (TravelTime * 1000));

			// Travel towards the target
			trans.position = Vector3.MoveTowards(trans.position, TargetPosition, Speed * Time.fixedDeltaTime);

			TravelTime -= Time.fixedDeltaTime;

			// Damage is tied to the timer, not the distance, so it fires once the estimated time
			// runs out.
			if(TravelTime <= 0)
			{
				DeliverDamage();
			}
		}
	}

	#endregion
	#region Damage

	/// <summary>
	/// Delivers the damage.
	/// </summary>
	private void DeliverDamage()
	{
		// OK spawn a bomb here
		ObjectPoolManager.CreatePooled(bombBlast, trans.position, Quaternion.identity);

		// Create the effect
		GameObject aRigDozerBomb = ObjectPoolManager.CreatePooled(rigDozerExplosion, trans.position, Quaternion.identity) as GameObject;
		RigDozerEffectExplosion rigDozerBombObj = aRigDozerBomb.GetComponent<RigDozerEffectExplosion>();
		rigDozerBombObj.Init(this.damageAmount, damageArea, damageDuration, damageCauderID);

		// clear the particle system
		trail.Clear();

		// del the trail
		trail.gameObject.SetActive(false);

		alive = false;

		ObjectPoolManager.DestroyPooled(this.gameObject);
	}

	#endregion
	#region Removal

	private void OnDestroy()
	{
		trail = null;
		lockedUnit = null;
		trans = null;
		rigDozerExplosion = null;
		bombBlast = null;
	}

	#endregion
}
