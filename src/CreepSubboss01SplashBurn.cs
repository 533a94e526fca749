/*
 * Burns one tower: each frame Update deals damageAmount times the frame time, so damageAmount acts
 * as damage per second. The burn ends when damageDuration seconds have passed or when the field
 * calls RemoveEffect on exit.
 */
using UnityEngine;

public class CreepSubboss01SplashBurn : MonoBehaviour 
{
	private float damageAmount;
	private float damageDuration;
	private Tower2D tower;
	private string damageCauser;
	private int applicatorID;
	private float effectLifeTime;

    private GameObject splashBurnObj;

	public void Init(float damageAmount, float damageDuration, Tower2D tower, string damageCauser, int applicatorID, GameObject splashBurnObj)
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

	public int GetApplicatorID()
	{
		return applicatorID;
	}

	public void RemoveEffect()
	{
        if (splashBurnObj != null)
        {
            // The fire visual is removed through its SafeRemove component. The reference is then
            // cleared so a second RemoveEffect call skips this step.
            splashBurnObj.GetComponent<SafeRemove>().Remove();
            splashBurnObj = null;
        }
		// Destroying the component rather than gameObject leaves the tower itself in place.
		Destroy(gameObject.GetComponent<CreepSubboss01SplashBurn>());
	}
	
	void Update () 
	{
		// For example, damageAmount 10 over a 0.016 s frame deals 0.16 damage that frame.
		tower.TakeDamage(damageCauser, damageAmount * Time.deltaTime, GameManager2D.UsedWeapon.LongRange);
		
		effectLifeTime += Time.deltaTime;
		if(effectLifeTime >= damageDuration)
		{
			RemoveEffect();
		}
	}
    void OnDestroy()
    {
		tower = null;
        splashBurnObj = null;
    }
}
