/*
 * Plays a flame burst aimed at a target tower and damages every tower inside a cone collider. Init
 * needs a living target: it works out a per-unit damage from the starting distance, creates the
 * EffectApplicatorColliderCone that reports towers to UnitEnterField and UnitExitField, and turns
 * toward the target. With no living target it tears down at once. FixedUpdate deals damage in
 * batches after more than 0.1 s has built up, and tears everything down once the particle system
 * has stopped playing.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreepSubboss03FlameAttack : EffectApplicator 
{
	private Tower2D lockedTarget;
	
	public GameObject fieldEffectColliderPrefab;
	private EffectApplicatorColliderCone fieldEffCol;

	private float damage;
	private string creepID;
	private float unitDamageAmount;
	private float damgeTimeCount;

	private Vector3 attackPoint = Vector3.zero;
	
	/// <summary>
	/// Towers now inside the cone, kept free of duplicates by UnitEnterField.
	/// </summary>
	private List<Tower2D> towersInRange = new List<Tower2D>();
	
	void Awake()
	{
		// The flames draw on the Blasts sorting layer.
		particleSystem.renderer.sortingLayerName = "Blasts";
	}
	
	public void Init(Tower2D target, float damage, string creepID)
	{
		particleSystem.Play();
		
		if(target != null && target.IsAlive())
		{
			lockedTarget = target;
			this.damage = damage;
			this.creepID = creepID;
			
			// Divides the damage by one plus the starting distance. For example, damage 10 at
			// distance 4 gives 10 / 5 = 2.
			unitDamageAmount = damage / (1 + Vector3.Distance(target.GetCenter(), transform.position));
			
			fieldEffCol = ((GameObject)Instantiate(fieldEffectColliderPrefab,gameObject.transform.position, Quaternion.identity)).GetComponent<EffectApplicatorColliderCone>();
			// The cone is locked onto the same target this flame faces.
			fieldEffCol.Init(0.75f, this, lockedTarget);

			FaceTarget();
		}
		else
		{
			RemoveParticals();
		}
	}
	
	void Start()
	{

	}

	void FixedUpdate()
	{
		// Damage is scaled by the time built up since the last batch, so the damage per second
		// does not depend on the fixed step.
		damgeTimeCount += Time.fixedDeltaTime;
		if(damgeTimeCount > 0.1f)
		{
			for(int i = 0; i < towersInRange.Count;i++)
			{
				Tower2D tower = towersInRange[i];
				if(tower != null && tower.IsAlive())
				{
					float distance = Vector3.Distance(tower.GetCenter(), this.transform.position);
					// Clamping to 0.1 keeps a tower at the flame's origin from taking almost no
					// damage.
					if(distance < 0.1f)
					{
						distance = 0.1f;
					}
					// For example, unitDamageAmount 2, distance 3 and 0.12 s built up give 2 × 3 ×
					// 0.12 = 0.72 damage.
					tower.TakeDamage(creepID, unitDamageAmount * distance * damgeTimeCount, GameManager2D.UsedWeapon.LongRange);

				}
			}
			damgeTimeCount = 0;
		}

		// The end of the particle effect decides the attack's lifetime.
		if(!particleSystem.isPlaying)
		{
			RemoveParticals();
		}
	}
	
	public void RemoveParticals()
	{
		towersInRange.Clear();
		
		particleSystem.Clear();
		particleSystem.Stop();
		// The collider exists only if Init had a living target.
		if(fieldEffCol != null)
		{
			Destroy(fieldEffCol.gameObject); 
		}
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	void FaceTarget()
	{
		if(lockedTarget != null && lockedTarget.IsAlive())
		{
			// LookRotation points the object's forward axis at the target's centre.
			transform.rotation = Quaternion.LookRotation(lockedTarget.GetCenter() - transform.position);		
		}
	}
	
	public override void UnitEnterField(Collider2D other)
	{
		if(other.gameObject.CompareTag("tag_Tower"))
		{
			Tower2D tower = other.gameObject.GetComponent<Tower2D>();
			if(tower != null && tower.IsAlive() && !towersInRange.Contains(tower))
			{
				towersInRange.Add(tower);
			}
		}
	}
	
	public override void UnitExitField(Collider2D other)
	{
		if(other.gameObject.CompareTag("tag_Tower"))
		{
			Tower2D tower = other.gameObject.GetComponent<Tower2D>();
			// Towers that leave are dropped, so later batches no longer damage them.
			if(towersInRange.Contains(tower))
			{
				towersInRange.Remove(tower);
			}
		}
	}
    void OnDestroy()
    {
		towersInRange.Clear(); 	towersInRange = null;
		lockedTarget = null;
		fieldEffectColliderPrefab = null;
		fieldEffCol = null;
    }
}
