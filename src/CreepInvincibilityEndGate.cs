/*
 * At start, moves a gate marker from inside the camera view out past a screen edge along a slanted
 * line chosen by gateDirection. It also ends the invincibility of creeps that enter its trigger.
 * ShiftGatePoint finds where the slant from the marker meets the nearer screen edge and puts the
 * marker shiftDistance beyond that point. NO_Shift matches no branch, and a marker already past
 * the bounds on the chosen side returns early; in both cases the position is left unchanged.
 */
using UnityEngine;

public class CreepInvincibilityEndGate : MonoBehaviour {
	
	public GateMoveDirection gateDirection;
	public float shiftDistance = 1.5f;
	
	void Start(){
		ShiftGatePoint();
	}
	
	public enum GateMoveDirection{
		NO_Shift = 0,
		Up_Left = 1,
		Up_Right = 2,
		Down_Left = 3,
		Down_Right = 4
	}
	
	void ShiftGatePoint() {
		// These are the half-height and half-width of the orthographic view in world units; the
		// comparisons below treat the view as centred on the world origin.
		float cameraBoundY = Camera.main.orthographicSize;
		float cameraBoundX = Camera.main.aspect * cameraBoundY;
		
		
		float markerPositionX = transform.position.x;
		float markerPositionY = transform.position.y;
		
		Vector3 conePoint = Vector3.zero;
		
		// Example: orthographicSize 5 and aspect 1.6 give boundX 8 and boundY 5. A marker at (0,0)
		// gets x_diff = -8 and y_diff = -5, and y ≈ -4 since tan(63.4°) is about 2. Because 4 < 5,
		// the cone point is (-8,-4), and the marker ends about 1.5 further along that direction,
		// near (-9.34,-4.67).
		if(gateDirection == GateMoveDirection.Down_Left) {
			if(markerPositionX < (cameraBoundX * (-1))
				|| markerPositionY < (cameraBoundY * (-1))){
					return;
			}else{
				float x_diff = -cameraBoundX - markerPositionX;
				float y_diff = -cameraBoundY - markerPositionY;
				float y = x_diff / Mathf.Tan(63.4f * Mathf.Deg2Rad);
				float x = y_diff * Mathf.Tan(63.4f * Mathf.Deg2Rad);
				
				// y is the vertical travel needed to reach the side edge along the slant, and x is
				// the horizontal travel needed to reach the top or bottom edge. Whichever edge is
				// reached first becomes the cone point.
				if(Mathf.Abs(y) < Mathf.Abs(y_diff)) {
					conePoint = new Vector3(-cameraBoundX, transform.position.y + y, transform.position.z);
				} else {
					conePoint =  new Vector3(transform.position.x + x, -cameraBoundY, transform.position.z);
				}
				
				// Places the marker shiftDistance past the cone point along the line from the
				// marker through it; if the marker sits exactly on the cone point the direction is zero and
				// the marker lands on it.
				transform.position = conePoint + Vector3.Normalize(conePoint - transform.position) * shiftDistance;
			}
			
		}else if(gateDirection == GateMoveDirection.Down_Right){
			if(markerPositionX > cameraBoundX
				|| markerPositionY < (cameraBoundY * (-1))){
					return;
			}else{
				float x_diff = cameraBoundX - markerPositionX;
				float y_diff = -cameraBoundY - markerPositionY;
				// Here x_diff is positive and y_diff negative, so subtracting y moves down and
				// subtracting x moves right, which keeps the slant heading down and to the right.
				float y = x_diff / Mathf.Tan(63.4f * Mathf.Deg2Rad);
				float x = y_diff * Mathf.Tan(63.4f * Mathf.Deg2Rad);
				
				if(Mathf.Abs(y) < Mathf.Abs(y_diff)) {
					conePoint = new Vector3(cameraBoundX, transform.position.y - y, transform.position.z);
				} else {
					conePoint =  new Vector3(transform.position.x - x, -cameraBoundY, transform.position.z);
				}
				
				transform.position = conePoint + Vector3.Normalize(conePoint - transform.position) * shiftDistance;
			}
		}else if(gateDirection == GateMoveDirection.Up_Left){
			if(markerPositionX < (cameraBoundX * (-1))
				|| markerPositionY > cameraBoundY){
					return;
			}else{
				float x_diff = -cameraBoundX - markerPositionX;
				float y_diff = cameraBoundY - markerPositionY;
				float y = x_diff / Mathf.Tan(63.4f * Mathf.Deg2Rad);
				float x = y_diff * Mathf.Tan(63.4f * Mathf.Deg2Rad);
				
				if(Mathf.Abs(y) < Mathf.Abs(y_diff)) {
					conePoint = new Vector3(-cameraBoundX, transform.position.y - y, transform.position.z);
				} else {
					conePoint =  new Vector3(transform.position.x - x, cameraBoundY, transform.position.z);
				}
				
				transform.position = conePoint + Vector3.Normalize(conePoint - transform.position) * shiftDistance;
			}
		}else if(gateDirection == GateMoveDirection.Up_Right){
			if(markerPositionX > cameraBoundX
				|| markerPositionY > cameraBoundY){
					return;
			}else{
				float x_diff = cameraBoundX - markerPositionX;
				float y_diff = cameraBoundY - markerPositionY;
				float y = x_diff / Mathf.Tan(63.4f * Mathf.Deg2Rad);
				float x = y_diff * Mathf.Tan(63.4f * Mathf.Deg2Rad);
				
				if(Mathf.Abs(y) < Mathf.Abs(y_diff)) {
					conePoint = new Vector3(cameraBoundX, transform.position.y + y, transform.position.z);
				} else {
					conePoint =  new Vector3(transform.position.x + x, cameraBoundY, transform.position.z);
				}
				
				transform.position = conePoint + Vector3.Normalize(conePoint - transform.position) * shiftDistance;
			}
		}
	}
	
	/// <summary>
	/// Only creeps that carry a CreepAI2DMoving component are affected; other objects tagged as
	/// creeps pass through unchanged.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag.Equals("tag_Creep")){
			CreepAI2DMoving creep = (CreepAI2DMoving)other.gameObject.GetComponent<CreepAI2DMoving>();
			if(creep != null){
				creep.StopInvincibility();
			}
		}
	}
}
