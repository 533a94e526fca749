using UnityEngine;

/// <summary>
/// A growing ring that moves living, teleportable ground units to a random walkable point on its
/// rim through a gate effect.
/// </summary>
public class Subboss03Teleport : EffectApplicator
{
	/// <summary>
	/// The sprite.
	/// </summary>
	public GameObject sprite;

	/// <summary>
	/// The original width of the sprite.
	/// </summary>
	private const float originalSpriteWidth = 1.83f;

	/// <summary>
	/// The sprite transform.
	/// </summary>
	private Transform spriteTransform;

	/// <summary>
	/// The area of effect.
	/// </summary>
	private float areaOfEffect;

	/// <summary>
	/// The scale factor.
	/// </summary>
	private float scaleFactor;

	/// <summary>
	/// The current scale.
	/// </summary>
	private float currentScale;

	/// <summary>
	/// The field effect collider prefab.
	/// </summary>
	public GameObject effectColliderPrefab;

	/// <summary>
	/// The FE col.
	/// </summary>
	private EffectApplicatorCollider fieldEffCol;

	/// <summary>
	/// The teleport gateway.
	/// </summary>
	public GameObject teleportGateway;

	#region Overriden Functions

	#region Unity Standard Functions



	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		// The sprite is scaled directly, so it must be assigned before Awake.
		spriteTransform = sprite.gameObject.transform;
	}



	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{
		// Start our scaling
		spriteTransform.localScale = new Vector3(.1f, .1f, 1);

		// create field effect collider
		GameObject pitHelper = (GameObject)Object.Instantiate(effectColliderPrefab, this.transform.position, Quaternion.identity);
		fieldEffCol = pitHelper.GetComponent<EffectApplicatorCollider>();
		// Init must run before Start, otherwise the collider is created with an area of zero.
		fieldEffCol.Init(areaOfEffect, this);
	}

	#endregion

	#endregion
	#region Custom Functions

	/// <summary>
	/// Init the specified areaOfEffect.
	/// </summary>
	/// <param name="areaOfEffect">Area of effect.</param>
	public void Init(float areaOfEffect)
	{
		this.areaOfEffect = areaOfEffect;
		// Target scale for the sprite; an area of 3.66 gives a factor of 2.
		this.scaleFactor = areaOfEffect / originalSpriteWidth;
		this.currentScale = .1f;
	}

	/// <summary>
	/// Fixeds the update.
	/// </summary>
	public void FixedUpdate()
	{
		// Scale up
		currentScale += Time.fixedDeltaTime * 10.0f;
		spriteTransform.localScale = new Vector3(currentScale, currentScale, 1.0f);

		// Growing at 10 per second, a factor of 2 is reached in about 0.19 seconds, and the field
		// is gone after that.
		if(currentScale >= scaleFactor)
		{
			// Remove dis thing, fam
			Object.Destroy(fieldEffCol.gameObject);
			ObjectPoolManager.DestroyPooled(this.gameObject);
		}
	}

	/// <summary>
	/// Us the enter field.
	/// </summary>
	/// <param name="coll">Other.</param>
	public override void UnitEnterField(Collider2D coll)
	{
		if(coll.gameObject.tag.Equals("tag_Tower"))
		{
			Tower2DGroundUnit towerUnitObj = coll.gameObject.GetComponent<Tower2DGroundUnit>();
			if(towerUnitObj != null)
			{
				if(towerUnitObj.IsAlive() && towerUnitObj.towerMovement == GameManager2D.UnitMovementType.Ground)
				{
					if(towerUnitObj.CanBeTeleported())
					{
						// Just do a random pos around ourselves
						Vector3 randPos = this.transform.position;
						// A point areaOfEffect away in a random direction, then snapped to the
						// nearest graph node.
						randPos += Quaternion.Euler(0, 0, Random.Range(0, 360)) * (Vector3.up * areaOfEffect);

						// Now find nearest walkable node
						Pathfinding.NNInfo nearestNode = AstarPath.active.GetNearest(randPos, Pathfinding.NNConstraint.Default);
						// If no node is found the unit is left in place.
						if(nearestNode.node != null)
						{
							// Move this dude
							randPos = (Vector3)nearestNode.node.position;

							// Create this
							GameObject teleportGate = ObjectPoolManager.CreatePooled(teleportGateway, towerUnitObj.GetCenter(), Quaternion.identity) as GameObject;
							CreepSubboss03TeleportGate gateObject = teleportGate.GetComponent<CreepSubboss03TeleportGate>();
							gateObject.Init(towerUnitObj, randPos);
						}
					}
				}
			}
		}
	}

	#endregion	

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	private void OnDestroy()
	{
		sprite = null;
		spriteTransform = null;
		effectColliderPrefab = null;
		fieldEffCol = null;
		teleportGateway = null;
	}
}
