/*
 * Acts as a path end point. At start it pushes itself out past the camera edge along a slant
 * chosen by pointMoveDirection. When a creep, or a creep's ground move point child, enters its
 * trigger, it sends ReachedTarget to that creep. With checkMakerId set, only creeps whose
 * CreepMarkerID equals targetMakerID are notified.
 */
using UnityEngine;

public class CreepTarget : MonoBehaviour
{
	public ExitPointMoveDirection pointMoveDirection;
	public bool checkMakerId;
	public string targetMakerID = string.Empty;
	
	void Start(){
		ShiftExitPoint();
	}
	
	public enum ExitPointMoveDirection{
		Up_Left = 0,
		Up_Right = 1,
		Down_Left = 2,
		Down_Right = 3
	}
	
	/// <summary>
	/// The screen rectangle is widened by the collider radius, so the whole marker circle ends up
	/// beyond the edge. The marker is placed on the edge point itself, with no extra distance.
	/// </summary>
	void ShiftExitPoint() {
		float cameraBoundY = Camera.main.orthographicSize;
		float cameraBoundX = Camera.main.aspect * cameraBoundY;
		
		float markerRadius = gameObject.GetComponent<CircleCollider2D>().radius;
		
		float markerPositionY = transform.position.y;
		float markerPositionX = transform.position.x;
		
		if(pointMoveDirection == ExitPointMoveDirection.Down_Left) {
			// These early returns skip the shift when the marker circle already lies entirely past
			// the chosen side's bound.
			if(markerPositionX + markerRadius < (cameraBoundX * (-1))){
				return;
			}
			if(markerPositionY + markerRadius < (cameraBoundY * (-1))){
				return;
			}else{
				float x_diff = -cameraBoundX - markerRadius - markerPositionX;
				float y_diff = -cameraBoundY - markerRadius - markerPositionY;
				float y = x_diff / Mathf.Tan(63.4f * Mathf.Deg2Rad);
				float x = y_diff * Mathf.Tan(63.4f * Mathf.Deg2Rad);
				
				// Example: boundX 8, boundY 5, radius 1, marker at (0,0). Then x_diff = -9, y_diff
				// = -6, and y ≈ -4.5 because tan(63.4°) is about 2. Since 4.5 < 6, the marker
				// moves to (-9,-4.5) on the widened left edge.
				if(Mathf.Abs(y) < Mathf.Abs(y_diff)) {
					transform.position = new Vector3(-cameraBoundX - markerRadius, transform.position.y + y, transform.position.z);
				} else {
					transform.position = new Vector3(transform.position.x + x, -cameraBoundY - markerRadius, transform.position.z);
				}
			}

		}else if(pointMoveDirection == ExitPointMoveDirection.Down_Right) {
			if(markerPositionX - markerRadius > cameraBoundX){
				return;
			}
			if(markerPositionY + markerRadius < (cameraBoundY * (-1))){
				return;
			}else{
				float x_diff = cameraBoundX + markerRadius - markerPositionX;
				float y_diff = -cameraBoundY - markerRadius - markerPositionY;
				float y = x_diff / Mathf.Tan(63.4f * Mathf.Deg2Rad);
				float x = y_diff * Mathf.Tan(63.4f * Mathf.Deg2Rad);
				
				// On the right side y is positive, so subtracting it moves down; in the else
				// branch x is negative, so subtracting it moves right.
				if(Mathf.Abs(y) < Mathf.Abs(y_diff)) {
					transform.position = new Vector3(cameraBoundX + markerRadius, transform.position.y - y, transform.position.z);
				} else {
					transform.position = new Vector3(transform.position.x - x, -cameraBoundY - markerRadius, transform.position.z);
				}
			}

		}else if(pointMoveDirection == ExitPointMoveDirection.Up_Left) {
			if(markerPositionX + markerRadius < (cameraBoundX * (-1))){
				return;
			}
			if(markerPositionY - markerRadius > cameraBoundY){
				return;
			}else{
				float x_diff = -cameraBoundX - markerRadius - markerPositionX;
				float y_diff = cameraBoundY + markerRadius - markerPositionY;
				float y = x_diff / Mathf.Tan(63.4f * Mathf.Deg2Rad);
				float x = y_diff * Mathf.Tan(63.4f * Mathf.Deg2Rad);
				
				if(Mathf.Abs(y) < Mathf.Abs(y_diff)) {
					transform.position = new Vector3(-cameraBoundX - markerRadius, transform.position.y - y, transform.position.z);
				} else {
					transform.position = new Vector3(transform.position.x - x, cameraBoundY + markerRadius, transform.position.z);
				}
			}
			
		}else if(pointMoveDirection == ExitPointMoveDirection.Up_Right) {
			if(markerPositionX - markerRadius > cameraBoundX){
				return;
			}
			if(markerPositionY - markerRadius > cameraBoundY){
				return;
			}else{
				float x_diff = cameraBoundX + markerRadius - markerPositionX;
				float y_diff = cameraBoundY + markerRadius - markerPositionY;
				float y = x_diff / Mathf.Tan(63.4f * Mathf.Deg2Rad);
				float x = y_diff * Mathf.Tan(63.4f * Mathf.Deg2Rad);
				
				if(Mathf.Abs(y) < Mathf.Abs(y_diff)) {
					transform.position = new Vector3(cameraBoundX + markerRadius, transform.position.y + y, transform.position.z);
				} else {
					transform.position = new Vector3(transform.position.x + x, cameraBoundY + markerRadius, transform.position.z);
				}
			}
		}
	}
	
	void Update(){
	}
	
	void OnTriggerEnter2D(Collider2D c) 
	{
		if(c.gameObject.CompareTag("tag_Creep")) 
		{
			if(checkMakerId){
				CreepAI2DBase tmpCreep = (CreepAI2DBase)c.gameObject.GetComponent<CreepAI2DBase>();
				if(tmpCreep.CreepMarkerID.Equals(targetMakerID)){
					// RequireReceiver makes Unity log an error if no component on the creep
					// handles ReachedTarget.
					c.gameObject.SendMessage("ReachedTarget", SendMessageOptions.RequireReceiver);
				}
			}else{
				c.gameObject.SendMessage("ReachedTarget", SendMessageOptions.RequireReceiver);
			}
		}else if(c.gameObject.CompareTag("tag_GroundMovepoint")){
			if(checkMakerId){
				CreepAI2DBase parentCreep = (CreepAI2DBase)c.gameObject.transform.parent.GetComponent<CreepAI2DBase>();
				if(parentCreep.CreepMarkerID.Equals(targetMakerID)){
					c.gameObject.transform.parent.SendMessage("ReachedTarget", SendMessageOptions.RequireReceiver);
				}
			}else{
				c.gameObject.transform.parent.SendMessage("ReachedTarget", SendMessageOptions.RequireReceiver);
			}
		}
	}
}
