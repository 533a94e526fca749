/*
 * Slows one tower for a set time or until the field removes it. Init applies the slow through the
 * tower and keeps the actual amount the tower reports. RemoveEffect gives back that same amount,
 * either when the field sees the tower leave or when effectDuration seconds have passed.
 */
using UnityEngine;

public class CreepSubboss02SplashSlow : MonoBehaviour 
{
	private float speedReducePct;
	private float effectDuration;
	private Tower2D tower;
	private int applicatorID;
	private float effectLifeTime;
	/// <summary>
	/// Filled in by the tower through the ref argument. Removal passes this value, not
	/// speedReducePct.
	/// </summary>
	private float actualSlowedAmount;
	
	public void Init(float speedReducePct, float effectDuration, Tower2D tower, int applicatorID)
	{
		this.speedReducePct = speedReducePct;
		this.effectDuration = effectDuration;
		this.tower = tower;
		this.applicatorID = applicatorID;
		
		effectLifeTime = 0;
		
		this.tower.SubBoss02Splash_MoveSpeedSlow_AddEffect(speedReducePct, ref actualSlowedAmount);
	}
	
	public int GetApplicatorID()
	{
		return applicatorID;
	}
	
	public void RemoveEffect()
	{
		tower.SubBoss02Splash_MoveSpeedSlow_Removeffect(actualSlowedAmount);
		Destroy(gameObject.GetComponent<CreepSubboss02SplashSlow>());
	}
	
	void Update () 
	{
		effectLifeTime += Time.deltaTime;
		// Times out on its own, even if the tower never leaves the field.
		if(effectLifeTime >= effectDuration)
		{
			RemoveEffect();
		}
	}
	void OnDestroy()
	{
		tower = null;
	}
}
