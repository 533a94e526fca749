using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A pit that grows, burns living ground towers inside it every half second, then shrinks and
/// returns itself to the pool.
/// </summary>
public class SlugLavaPit : EffectApplicator
{
	/// <summary>
	/// The lava burn fire.
	/// </summary>
	public GameObject lavaBurnFire;

	/// <summary>
	/// The original scale.
	/// </summary>
	private const float originalScale = .22f;

	/// <summary>
	/// The max size of the field.
	/// </summary>
	private const float maxScale = 1.0f;

	/// <summary>
	/// The min size of the field.
	/// </summary>
	private const float minScale = .1f;
	
	/// <summary>
	/// The scale value.
	/// </summary>
	private float scaleValue = minScale;

	/// <summary>
	/// The scale stage.
	/// </summary>
	private int scaleStage = 0;

	/// <summary>
	/// The damage.
	/// </summary>
	private float damage;

	/// <summary>
	/// The pit duration.
	/// </summary>
	private float pitDuration;

	/// <summary>
	/// The pit remove time.
	/// </summary>
	private float pitRemoveTime;

	/// <summary>
	/// The damage causer.
	/// </summary>
	private string damageCauser;

	/// <summary>
	/// The towers in range.
	/// </summary>
	private List<string> towersInRange = new List<string>();

	/// <summary>
	/// The towers in range holder.
	/// </summary>
	private List<string> towersInRangeHolder = new List<string>();	

	/// <summary>
	/// The attack deliver timer.
	/// </summary>
	private float attackDeliverTimer;

	/// <summary>
	/// The live status.
	/// </summary>
	private bool live;

	/// <summary>
	/// The trans object.
	/// </summary>
	private Transform trans;

	/// <summary>
	/// The applicator I.
	/// </summary>
	private int applicatorID;

	/// <summary>
	/// The field effect collider prefab.
	/// </summary>
	public GameObject fieldEffectColliderPrefab;

	/// <summary>
	/// The field eff col.
	/// </summary>
	private EffectApplicatorCollider fieldEffCol;

	private void Awake()
	{
		trans = this.gameObject.transform;
	}

	private void Start()
	{
		// Burn fires are tagged with this ID so the pit only removes the fires it spawned itself.
		applicatorID = Random.Range(1000, 10000);
		this.gameObject.name = "SlugLavaPit_" + applicatorID;
	}

	private void Update()
	{
		if(live)
		{
			// If we are scaling up
			if(scaleStage == 0)
			{
				// Growth rate is minScale per second; from .001 to 1.0 this takes about ten
				// seconds.
				scaleValue += Time.deltaTime * minScale;
				if(scaleValue >= maxScale)
				{
					scaleValue = maxScale;
					scaleStage = 1;
				}
				trans.localScale = new Vector3(scaleValue, scaleValue, 0);
			}

			// The timer is used as the damage multiplier, so damage stays per second whatever the
			// frame rate.
			attackDeliverTimer += Time.deltaTime;

			DeliverDamage();

			// Check removal
			if(pitRemoveTime < Time.time)
			{
				// Expiry can start shrinking even while still growing; stage 2 then overrides
				// further growth.
				scaleStage = 2;
			}

			// Check if we're scaling down
			if(scaleStage == 2)
			{
				scaleValue -= Time.deltaTime * minScale;
				// Check if we're 0
				if(scaleValue <= minScale)
				{
					live = false;
					// The catcher collider is a separately instantiated object, so it must be
					// destroyed by hand before the pit goes back to the pool.
					if(fieldEffCol)
					{
						Object.Destroy(fieldEffCol.gameObject);
					}
					scaleValue = minScale;
					trans.localScale = new Vector3(scaleValue, scaleValue, 0);
					scaleStage = 0;
					// Fires must be removed while towersInRangeHolder still lists the towers, so
					// this runs before the lists are cleared.
					RemoveBurnFires();
					towersInRange.Clear();
					towersInRangeHolder.Clear();

					// Remove dis thing, fam
					ObjectPoolManager.DestroyPooled(this.gameObject);
				}
				trans.localScale = new Vector3(scaleValue, scaleValue, 0);
			}
		}
	}

	/// <summary>
	/// Init the specified damage, pitDuration and damageCauser.
	/// </summary>
	/// <param name="damage">Damage.</param>
	/// <param name="pitDuration">Pit duration.</param>
	/// <param name="damageCauser">Damage causer.</param>
	public void Init(float damage, float pitDuration, string damageCauser)
	{
		this.damage = damage;
		this.pitDuration = pitDuration;
		this.damageCauser = damageCauser;

		pitRemoveTime = Time.time + pitDuration;
		scaleStage = 0;
		// Starting near zero makes the pit grow in from a point rather than from minScale.
		scaleValue = .001f;

		// Only the fresh list is cleared here; the holder is emptied when the pit finishes
		// shrinking.
		towersInRange.Clear();
		live = true;
	}

	/// <summary>
	/// Us the enter field.
	/// </summary>
	/// <param name="other">Other.</param>
	public override void UnitEnterField(Collider2D other)
	{
		if(other.gameObject.tag.Equals("tag_Tower"))
		{
			Tower2D towerObj = other.gameObject.GetComponent<Tower2D>();
			if(towerObj.IsAlive() && towerObj.towerMovement == GameManager2D.UnitMovementType.Ground)
			{
				// Only IDs are stored; towers are looked up again each tick because they may be
				// gone by then.
				towersInRange.Add(towerObj.towerID);
			}
		}
	}

	/// <summary>
	/// Ok, this is where we deal damage
	/// </summary>
	private void DeliverDamage()
	{
		// Every half second a fresh collider is created and towersInRange is refilled from its
		// enter events, so a tower counts as inside only if it entered the newest catcher.
		if(attackDeliverTimer > .5f)
		{
			Tower2D tower2dObj = null;

			// First off, we remove the missing towers.
			for(int i = towersInRangeHolder.Count - 1; i >= 0; i--)
			{
				// A tower in the holder but not re-detected has left the pit, so its fire from
				// this pit is put out.
				if(!towersInRange.Contains(towersInRangeHolder[i]))
				{
					// We can remove this one
					tower2dObj = GameManager2D.current.GetTowerByID(towersInRangeHolder[i]);

					// Check if valid
					if(tower2dObj == null)
					{
						// Just continue
						towersInRangeHolder.RemoveAt(i);
					}
					else
					{
						// This tower is no longer alive, just continue
						if(!tower2dObj.IsAlive())
						{
							towersInRangeHolder.RemoveAt(i);
						}
						else
						{
							// Revmoe burn fire
							SlugLavaPitBurnFire[] lavaPitBurnFires = tower2dObj.gameObject.GetComponentsInChildren<SlugLavaPitBurnFire>();
							foreach(SlugLavaPitBurnFire aBurnFire in lavaPitBurnFires)
							{
								if(aBurnFire != null)
								{
									if(aBurnFire.pitID == applicatorID)
									{
										aBurnFire.Remove();
									}
								}
							}

							// Proceed
							towersInRangeHolder.RemoveAt(i);
						}
					}
				}
			}

			// Now, detect new targets
			for(int j = towersInRange.Count - 1; j >= 0; j--)
			{
				// Not found
				if(!towersInRangeHolder.Contains(towersInRange[j]))
				{
					// Find the tower first
					tower2dObj = GameManager2D.current.GetTowerByID(towersInRange[j]);

					// Check if valid
					if(tower2dObj == null)
					{
						towersInRange.RemoveAt(j);
					}
					else
					{
						if(!tower2dObj.IsAlive())
						{
							towersInRange.RemoveAt(j);
						}
						else
						{
							// Note it
							towersInRangeHolder.Add(tower2dObj.towerID);

							// Note the deal, now do the job - deal damage
							tower2dObj.TakeDamage(damageCauser, damage*attackDeliverTimer, GameManager2D.UsedWeapon.LongRange);

							Vector2 towerBoxSize = tower2dObj.GetTowerBoxColliderSize();

							GameObject buRn = ObjectPoolManager.CreatePooled(lavaBurnFire, tower2dObj.GetTransform().position, Quaternion.identity) as GameObject;
							buRn.GetComponent<SlugLavaPitBurnFire>().pitID = applicatorID;
							// The fire is scaled to the tower's box width; a width of .44 gives a
							// scale of 2.
							buRn.transform.localScale = new Vector3(towerBoxSize.x/originalScale, towerBoxSize.x/originalScale, 1.0f);
							// Parenting keeps the fire on the tower as it moves.
							buRn.transform.parent = tower2dObj.GetTransform();						
						}
					}
				}
				else
				{
					// We already exist in the holder
					tower2dObj = GameManager2D.current.GetTowerByID(towersInRange[j]);
					// Check if valid
					if(tower2dObj == null)
					{
						// Just continue
						towersInRangeHolder.Remove(towersInRange[j]);
					}
					else
					{
						// This tower is no longer alive, just continue
						if(!tower2dObj.IsAlive())
						{
							towersInRangeHolder.Remove(towersInRange[j]);
						}
						else
						{
							// Note the deal, now do the job - deal damage
							tower2dObj.TakeDamage(damageCauser, damage*attackDeliverTimer, GameManager2D.UsedWeapon.LongRange);							
						}
					}
				}
			}

			// Remove first
			if(fieldEffCol)
			{
				Object.Destroy(fieldEffCol.gameObject);
			}

			towersInRange.Clear();

			// Create a new field effect catcher
			GameObject lavaPitHelper = Object.Instantiate(fieldEffectColliderPrefab, this.transform.position, Quaternion.identity) as GameObject;
			fieldEffCol = lavaPitHelper.GetComponent<EffectApplicatorCollider>();
			// The catcher radius follows the current size, so the hit area grows and shrinks with
			// the pit.
			fieldEffCol.Init(scaleValue * .4f, this);

			// Resetting after the tick makes the next multiplier the time since this damage.
			attackDeliverTimer = 0f;
		}
	}

	/// <summary>
	/// Removes the burn fires NOW.
	/// </summary>
	private void RemoveBurnFires()
	{
		Tower2D tower2dObj = null;
		for(int i = towersInRangeHolder.Count - 1; i >= 0; i--)
		{
			// We can remove this one
			tower2dObj = GameManager2D.current.GetTowerByID(towersInRangeHolder[i]);

			// Check if valid
			if(tower2dObj == null)
			{
				// Just continue
				towersInRangeHolder.RemoveAt(i);
			}
			else
			{
				// This tower is no longer alive, just continue
				if(!tower2dObj.IsAlive())
				{
					towersInRangeHolder.RemoveAt(i);
				}
				else
				{
					// Remove burn fire
					SlugLavaPitBurnFire[] lavaPitBurnFires = tower2dObj.gameObject.GetComponentsInChildren<SlugLavaPitBurnFire>();
					foreach(SlugLavaPitBurnFire aBurnFire in lavaPitBurnFires)
					{
						if(aBurnFire != null)
						{
							if(aBurnFire.pitID == applicatorID)
							{
								aBurnFire.Remove();
							}
						}
					}
				}
			}
		}
	}

	private void OnDestroy()
	{
		trans = null;
		towersInRange.Clear();
		towersInRange = null;
		towersInRangeHolder.Clear();
		towersInRangeHolder = null;
		lavaBurnFire = null;
		fieldEffectColliderPrefab = null;

		if(fieldEffCol)
		{
			Object.Destroy(fieldEffCol.gameObject);
		}

		fieldEffCol = null;
	}
}
