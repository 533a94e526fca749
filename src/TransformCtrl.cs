/*
 * Nudges a sprite's local position by a fixed step in four directions, or restores the position
 * captured in Start, and shows the position in a label after each change.
 */
using UnityEngine;

public class TransformCtrl : MonoBehaviour {

	public Transform sprite;
	public UILabel scale;
	private Vector3 initialPos;
	/// <summary>
	/// Step in local units per press; for example, y 1.00 becomes 0.99 after one DownBtn.
	/// </summary>
	private float offset = 0.01f;

	// Use this for initialization
	void Start () {
		initialPos = sprite.localPosition;
		// The "R" round-trip format is applied to each component, so the label shows full
		// precision and 0.01 steps are not rounded away.
		scale.text = initialPos.ToString("R");
	}
	
	private void DownBtn (){

		Vector3 temp = sprite.localPosition;
		sprite.localPosition = new Vector3(temp.x, temp.y - offset, temp.z);
		scale.text = sprite.localPosition.ToString("R");
	}

	private void UpBtn (){

		Vector3 temp = sprite.localPosition;
		sprite.localPosition = new Vector3(temp.x, temp.y + offset, temp.z);
		scale.text = sprite.localPosition.ToString("R");
	}

	private void LeftBtn (){

		Vector3 temp = sprite.localPosition;
		sprite.localPosition = new Vector3(temp.x - offset, temp.y, temp.z);
		scale.text = sprite.localPosition.ToString("R");
	}
	
	private void RightBtn (){

		Vector3 temp = sprite.localPosition;
		sprite.localPosition = new Vector3(temp.x + offset, temp.y, temp.z);
		scale.text = sprite.localPosition.ToString("R");
	}

	private void ResetBtn(){
		// Depends on Start having run first; until then, initialPos is still Vector3.zero.
		sprite.localPosition = initialPos;
		scale.text = initialPos.ToString("R");
	}

}
