/*
 * Reshapes this object's PolygonCollider2D into a four-sided primitive scaled 2.26 by 1.582 (1.13
 * × 2, then × 0.7) and centred on the object. It logs objects tagged tag_GroundMovepoint as they
 * enter or leave the trigger.
 */
using UnityEngine;

public class GroundEffect : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		float multiplier = 1.13f;
		
		float actualWidth = multiplier * 2;
		float actualHeight = actualWidth * .7f;
		
		PolygonCollider2D myCollider = (PolygonCollider2D)this.gameObject.GetComponent<PolygonCollider2D>();
		
		myCollider.CreatePrimitive (4, new Vector2 (actualWidth, actualHeight), Vector2.zero);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.gameObject.tag.Equals ("tag_GroundMovepoint")) {
			print ("enter " + coll.gameObject);
		}
	}
	
	public void OnTriggerExit2D (Collider2D coll)
	{
		if (coll.gameObject.tag.Equals ("tag_GroundMovepoint")) {
			print ("exit " + coll.gameObject);
		}
	}
}
