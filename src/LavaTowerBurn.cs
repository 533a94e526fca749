/*
 * Burn effect added to a tower as a component: each frame it deals damageAmount per second of
 * frame time to the tower, and removes itself and its splash visual once damageDuration has passed
 * or when RemoveEffect is called from outside.
 */
using UnityEngine;

public class LavaTowerBurn : MonoBehaviour {

	//Effect related
	private float damageAmount;
	private float damageDuration;
	private Tower2D tower;
	private string damageCauser;
	private string applicatorID;		//which lava area it comes from
	private float effectLifeTime;
	

	//--Visual object (splash burn)
	private GameObject splashBurnObj;

	public void Init(float damageAmount, float damageDuration, Tower2D tower, string damageCauser, string applicatorID, GameObject splashBurnObj)
	{
		this.damageAmount = damageAmount;
		this.damageDuration = damageDuration;
		this.damageCauser = damageCauser;
		this.tower = tower;
		this.applicatorID = applicatorID;
		this.splashBurnObj = splashBurnObj;

		effectLifeTime = 0;
	}

	public void SetEffectVisual(GameObject splashBurnObj)
	{
		this.splashBurnObj = splashBurnObj;
	}

	public string GetApplicatorID() {
		return applicatorID;
	}

	public void RemoveEffect()
	{
		if (splashBurnObj != null) {
			splashBurnObj.GetComponent<SafeRemove>().Remove();
			splashBurnObj = null;
		}
		// Destroys only this component; the tower's game object stays.
		Destroy(gameObject.GetComponent<LavaTowerBurn>());

	}

	void Update()
	{
		// Scaling by Time.deltaTime makes damageAmount a per-second rate, e.g. 10 over 3 s deals
		// about 30 in total.
		tower.TakeDamage(damageCauser, damageAmount * Time.deltaTime, GameManager2D.UsedWeapon.ShortRange);

		effectLifeTime += Time.deltaTime;
		if (effectLifeTime >= damageDuration) {
			RemoveEffect();
		}
	}

	void OnDestroy() {
		tower = null;

		splashBurnObj = null;
	}
}
