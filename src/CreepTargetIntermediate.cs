/*
 * Waypoint for the creeps of one maker. When a creep's ground move point enters and its
 * CreepMarkerID equals markerID, the creep is sent on to targetPosition with this waypoint's
 * randomly suffixed name.
 */
using UnityEngine;

public class CreepTargetIntermediate : CreepTargetIntermediateBase
{
	public Transform targetPosition;
	public string markerID = "0";
	private char[] separator = new char[]{'-'};
	
	void Start(){
		unitName = markerID + "_" + RandomCodeGenerator.RandomCode(10);
	}
	
	void OnTriggerEnter2D(Collider2D c) 
	{
		if(c.gameObject.CompareTag("tag_GroundMovepoint")) 
		{
			CreepAI2DMoving creep = (CreepAI2DMoving)c.gameObject.transform.parent.GetComponent<CreepAI2DMoving>();
			if(creep.CreepMarkerID == markerID) {
				creep.ReachedIntermediateTarget(targetPosition.position, unitName);
			}
		}
	}
	
	void OnDestroy(){
		targetPosition = null;
	}
}
