/*
 * Waypoint for any creep: each entering ground move point sends its parent creep toward one of
 * nextPossibleTargets, chosen uniformly at random.
 */
using UnityEngine;

public class CreepTargetIntermediateNoMaker : CreepTargetIntermediateBase
{
	public string targetID;
	public Transform[] nextPossibleTargets;
	
	private char[] separator = new char[]{'-'};
	
	void Start(){
		unitName = "Intermediate_" + targetID + "_" +  RandomCodeGenerator.RandomCode(10);
		// An empty list would make the index from Random.Range(0, 0) out of range on the first
		// creep, so Start fails at once.
		if(nextPossibleTargets.Length == 0) {
			throw new System.Exception("0 Possible targets in " + unitName);
		}
	}
	
	Vector3 FindRandomTarget() {
		return nextPossibleTargets[Random.Range(0, nextPossibleTargets.Length)].position;
	}
	
	void OnTriggerEnter2D(Collider2D c) 
	{
		if(c.gameObject.CompareTag("tag_GroundMovepoint")) 
		{
			CreepAI2DMoving creep = (CreepAI2DMoving)c.gameObject.transform.parent.GetComponent<CreepAI2DMoving>();
			creep.ReachedIntermediateTarget(FindRandomTarget(), unitName);
		}
	}
	
	void OnDestroy(){
		nextPossibleTargets = null;
	}
}
