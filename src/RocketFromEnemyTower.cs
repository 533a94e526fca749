/*
 * A pooled rocket that flies in a straight line at 5 units per second to the locked tower's
 * centre, taken when it is launched. On arrival it spawns an area-damage ground explosion and
 * returns to the pool. Init fixes the target point and computes the travel time from the distance.
 * FixedUpdate spins the rocket, moves it toward that point, and counts the travel time down to
 * detonation. The target must not be null, and a tower that moves after launch is not followed.
 */
using UnityEngine;

public class RocketFromEnemyTower : MonoBehaviour {

	private Vector3 TargetPosition;
	private float damageAmount;
	private float damageArea;
	private string damageCauderID;
	private float TravelTime;
	private Tower2D lockedUnit;
	private Transform trans;
	private Vector3 Direction;
	public GameObject GroundExplosion;
	public ParticleSystem trail;
	private bool alive;
	private float Speed = 5f;
	
	public void Init(Tower2D _lockedUnit ,float _damageAmount ,float _damageArea ,string _damageCauserID)
	{
		lockedUnit = _lockedUnit;
		damageAmount = _damageAmount;
		damageArea = _damageArea;
		damageCauderID = _damageCauserID;
		TargetPosition = lockedUnit.GetCenter();
		trans = gameObject.transform;
		Direction = (TargetPosition - trans.position).normalized;
		trail.gameObject.SetActive(true);
		// For example, a distance of 10 at speed 5 gives 2 s of travel.
		TravelTime = Vector3.Distance(TargetPosition,trans.position)/Speed;
		alive = true;
	}
	
	void FixedUpdate()
	{
		if(alive)
		{
			// The spin angle is tied to the remaining time, 1000 degrees per second left, so it
			// unwinds as the rocket arrives.
			trans.localRotation = Quaternion.Euler(0,0,TravelTime*1000);
			trans.position = Vector3.MoveTowards(trans.position,TargetPosition,Speed*Time.fixedDeltaTime);
			TravelTime -= Time.fixedDeltaTime;	
			if(TravelTime <= 0)
				DeliverDamage();
		}
	}
	
	void DeliverDamage()
	{
		EnemyTowerGroundExplosion GrdBlast = ObjectPoolManager.CreatePooled(GroundExplosion,trans.position,Quaternion.identity).GetComponent<EnemyTowerGroundExplosion>();
		GrdBlast.Init(damageArea,damageAmount,damageCauderID);
		// The trail is cleared and hidden so that a reused rocket does not show old particles;
		// Init turns it back on.
		trail.Clear();
		trail.gameObject.SetActive(false);
		alive = false;
		ObjectPoolManager.DestroyPooled(gameObject);	
	}
	
	void OnDestroy()
	{
		GroundExplosion = null;
		trail = null;
		lockedUnit = null;
		trans = null;
	}
}
