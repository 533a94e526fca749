/*
 * Deals damage over time to one creep. After Init, each Update applies damageAmount scaled by the
 * frame time, so damageAmount acts as a rate per second. Once the summed lifetime reaches
 * damageDuration, the effect releases its visual and destroys this component, leaving the creep
 * itself in place.
 */
using UnityEngine;

public class RigDozerEffect : MonoBehaviour 
{
	private float damageAmount = 0;
	private float damageDuration = 0;
	private CreepAI2DBase creep = null;

	private string damageCauser;

	private float effectLifeTime = 0.0f;

	private GameObject effectVisual = null;

	private bool activeObj = false;




	public void Init(float damageAmount, float damageDuration, CreepAI2DBase creep, string damageCauser)
	{
		this.damageAmount = damageAmount;
		this.damageDuration = damageDuration;
		this.damageCauser = damageCauser;
		this.creep = creep;
		activeObj = true;
	}

	public void SetEffectVisual(GameObject effectVisual)
	{
		this.effectVisual = effectVisual;
	}

	/// <summary>
	/// The activeObj check makes repeated calls harmless: only the first call releases the visual
	/// through its SafeRemove and destroys this component.
	/// </summary>
	public void RemoveEffect()
	{
		if(activeObj == true)
		{
			activeObj = false;
			if(effectVisual != null)
			{
				effectVisual.GetComponent<SafeRemove>().Remove();
				effectVisual = null;
			}
			Destroy(gameObject.GetComponent<RigDozerEffect>());
		}
	}

	void Start () 
	{

	}

	void Update () 
	{
		if(activeObj == true)
		{
			// Example: damageAmount 10 and damageDuration 3 give about 30 damage in total, spread
			// over the frames.
			creep.TakeDamage(damageCauser, damageAmount * Time.deltaTime, GameManager2D.UsedWeapon.RigFieldEffect);


			effectLifeTime += Time.deltaTime;

			if(effectLifeTime >= damageDuration)
			{
				RemoveEffect();
			}
		}
	}

	void OnDestroy()
	{
		creep = null;
		effectVisual = null;
	}


}
