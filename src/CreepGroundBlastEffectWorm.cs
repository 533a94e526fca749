/*
 * Visual blast that, in Init, creates a pooled CreepGroundBlastEffect at its own position and
 * passes on area, damage and causer, so a separate object deals the damage. AnimationCompleted
 * then returns this visual to the pool on the next FixedUpdate.
 */
using UnityEngine;

public class CreepGroundBlastEffectWorm : MonoBehaviour
{
	private const float originalSpriteWidth = 1.0f;

	public GameObject sprite;

	private float damageAmount;
	private float areaOfEffect;
	private string damageCauser;

	private bool startDestroy;

	public GameObject areaOfEffectDamage;

	public void Init (float areaOfEffect, float damageAmount, string damageCauser)
	{
		this.areaOfEffect = areaOfEffect;
		this.damageAmount = damageAmount;
		this.damageCauser = damageCauser;
		// The damage object releases itself through its own AnimationCompleted, apart from this
		// visual.
		CreepGroundBlastEffect aoeObj = ObjectPoolManager.CreatePooled (areaOfEffectDamage, this.transform.position, Quaternion.identity).GetComponent<CreepGroundBlastEffect> ();
		aoeObj.Init (areaOfEffect, damageAmount, damageCauser);
		startDestroy = false;
	}

	public void AnimationCompleted ()
	{
		startDestroy = true;
	}

	private void FixedUpdate ()
	{
		if (startDestroy) {
			startDestroy = false;
			ObjectPoolManager.DestroyPooled (this.gameObject);
		}
	}

	private void OnDestroy ()
	{
		sprite = null;
		areaOfEffectDamage = null;
	}
}
