/*
 * Freezes one creep and damages it over time. Init stores the settings, freezes the creep and
 * returns the result of FreezCreep. Each Update applies damageAmount times the frame time, and
 * once damageDuration is reached, RemoveEffect releases the visual, unfreezes the creep and
 * destroys this component.
 */
using UnityEngine;

public class RigUranaEffect : MonoBehaviour 
{
	private float damageAmount = 0;
	private float damageDuration = 0;
	private CreepAI2DBase creep = null;
	private string damageCauser;
	
	private float effectLifeTime = 0.0f;
	
	private GameObject effectVisual = null;
	
	private bool activeObj = false;
	
	
	
	
	public bool Init(float damageAmount, float damageDuration, CreepAI2DBase creep, string damageCauser)
	{
		this.damageAmount = damageAmount;
		this.damageDuration = damageDuration;
		this.damageCauser = damageCauser;
		this.creep = creep;
		activeObj = true;
		effectVisual = null;
		effectLifeTime = 0.0f;
		
		return creep.FreezCreep();
	}
	
	public void SetEffectVisual(GameObject effectVisual)
	{
		this.effectVisual = effectVisual;
	}
	
	public void RemoveEffect()
	{
		// The guard makes the body run once per effect, so UnFreezCreep is called only once for
		// each successful Init.
		if(activeObj == true)
		{
			activeObj = false;
			
			if(effectVisual != null)
			{
				effectVisual.GetComponent<SafeRemove>().Remove();
				effectVisual = null;
			}
			
			effectLifeTime = 0.0f;
			
			creep.UnFreezCreep();
			Destroy(gameObject.GetComponent<RigUranaEffect>());
		}
	}
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		if(activeObj == true)
		{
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
