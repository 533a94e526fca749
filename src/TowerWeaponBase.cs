/*
 * A base component for tower projectiles. Awake caches the transform, Init stores the target
 * point, damage, area of effect and damage-causer ID, and subclasses override the virtual hooks to
 * supply movement and effects.
 */
using UnityEngine;
 
public class TowerWeaponBase : MonoBehaviour {

	// Animation event IDs the weapon animations of a rig (RigThraxis2D) send to AnimationCompleted.
	public enum AttackType { Idle, Reload, LaynchPhase_ByAnimation, LaynchPhase_ByAnimation_2 }

	protected Transform trans;
	protected float damageAmount;
	protected float areaOfEffect;
	protected Vector3 targetPos;
	protected float movingSpeed = 10.0f;
	protected string damageCauser = string.Empty;

	public virtual void Awake () {
		trans = gameObject.transform;
	}

	public virtual void Start ()
	{
	}

	public virtual void FixedUpdate ()
	{
	}

	/// <summary>
	/// Init does not set trans; Awake must already have cached it before subclasses use it.
	/// </summary>
	public virtual void Init(Vector3 targetPos , float damageAmount , float areaOfEffect ,string damageCauser)
	{
		this.damageCauser = damageCauser;
		this.targetPos = targetPos;
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
	}

	public virtual void OnDestroy()
	{
		trans = null;
	}
}
