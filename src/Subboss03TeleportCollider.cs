using UnityEngine;

/// <summary>
/// Builds an oval 8-sided trigger around the field and passes units that enter it to the teleport.
/// </summary>
public class Subboss03TeleportCollider : MonoBehaviour
{
	/// <summary>
	/// The effect radius.
	/// </summary>
	private float effectRadius;

	/// <summary>
	/// The applicator.
	/// </summary>
	private Subboss03Teleport applicator;

	/// <summary>
	/// If the collider should be alive.
	/// </summary>
	private bool alive;
	
	#region Custom Functions
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{
		float xSize = effectRadius;
		// The polygon is flattened to 70 percent height; a radius of 2 gives 2 by 1.4.
		float ySize = xSize * 0.7f;
		
		PolygonCollider2D polygCollider = this.gameObject.GetComponent<PolygonCollider2D>();
		polygCollider.CreatePrimitive(8, new Vector2(xSize, ySize), Vector2.zero);

		// Events are ignored until the polygon is built, so Init must come before Start.
		alive = true;
	}
	
	/// <summary>
	/// Init our coll object
	/// </summary>
	/// <param name="effectRadius">Effect radius.</param>
	/// <param name="applicator">Applicator.</param>
	public void Init(float effectRadius, Subboss03Teleport applicator)
	{
		this.applicator = applicator;
		this.effectRadius = effectRadius;
		
		alive = false;
	}

	#endregion 
	#region Monobehavior

	/// <summary>
	/// Raises the trigger enter2 d event.
	/// </summary>
	/// <param name="other">Other.</param>
	private void OnTriggerEnter2D(Collider2D other)
	{
		if(alive)
		{
			// The applicator must be set by Init before any trigger fires.
			applicator.UnitEnterField(other);
		}
	}

	#endregion
	#region Clean Up

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	private void OnDestroy()
	{
		applicator = null;
	}

	#endregion
}
