/*
 * Forwards trigger entries and exits to a CreepSubboss02SplashApplicator. Forwarding starts only
 * after Start has built the trigger shape.
 */
using UnityEngine;

public class CreepSubboss02SplashApplicatorCollider : MonoBehaviour 
{
	private float effectRadius;
	private CreepSubboss02SplashApplicator applicator;
	private bool alive = false;

	void Start()
	{
		float spellWidth = effectRadius;
		float spellHeight = effectRadius * 0.7f;
		PolygonCollider2D poly = gameObject.GetComponent<PolygonCollider2D>();
		// Builds an eight-sided polygon sized effectRadius by 0.7 of that. For example,
		// effectRadius 1 gives a size of (1, 0.7) centred on the object.
		poly.CreatePrimitive(8, new Vector2(spellWidth, spellHeight), Vector2.zero);
		alive = true;
	}
	
	public void Init(float effectRadius, CreepSubboss02SplashApplicator applicator)
	{
		this.applicator = applicator;
		this.effectRadius = effectRadius;
		// Clears alive so no triggers are forwarded until Start has built the polygon.
		alive = false;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(alive)
		{
			applicator.UnitEnterField(other);
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if(alive)
		{
			applicator.UnitExitField(other);
		}
	}
	void OnDestroy()
	{
		applicator = null;
	}
}
