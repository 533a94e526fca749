/*
 * Flies a pooled flame in a straight line to where a Tower2D stood at Init_EnemyFlame and then
 * damages it; Init_EnemyFlame must run before FixedUpdate, which uses the cached transform and
 * flight time.
 */
using UnityEngine;



public class EnemyFlame : MonoBehaviour {

	
	public GameObject BulletBlastPrefab;
	
	private Vector3 TargetPosition;
	private float DamageAmount;
	private string DamageCauderID;

	float Speed = 8f;	
	float TravelTime;

	Tower2D LockedHumanUnit;

	Transform trans;

	public void Init_EnemyFlame(Tower2D _LockedHumanUnit, float _DamageAmount, string _DamageCauserID) {
		trans = gameObject.transform;
		LockedHumanUnit = _LockedHumanUnit;
		DamageAmount = _DamageAmount;
		DamageCauderID = _DamageCauserID;
		TargetPosition = LockedHumanUnit.transform.position;
		//rotate towards 2d position
		float angle = Mathf.Atan2(TargetPosition.y-trans.position.y, TargetPosition.x-trans.position.x)*Mathf.Rad2Deg;
		trans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		
		// Flight time is distance over speed, e.g. 4 units at 8 units/s gives 0.5 s; damage lands
		// when this runs out, even if the tower has moved.
		TravelTime = Vector3.Distance(TargetPosition, trans.position) / Speed;
	}

	void FixedUpdate()
	{
		trans.position = Vector3.MoveTowards(trans.position, TargetPosition, Speed * Time.fixedDeltaTime);
		TravelTime -= Time.fixedDeltaTime;
		if (TravelTime <= 0) {
			DeliverDamage();
		}
	}


	void DeliverDamage()
	{
		ObjectPoolManager.CreatePooled(BulletBlastPrefab, trans.position, Quaternion.identity);
		// Unity's bool check on the object skips a tower that has been destroyed.
		if(LockedHumanUnit)
			LockedHumanUnit.TakeDamage(DamageCauderID, DamageAmount, GameManager2D.UsedWeapon.ShortRange);
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	void OnDestroy() {
		BulletBlastPrefab = null;
		LockedHumanUnit = null;
		trans = null;
	}

}
