/*
 * Pressing A starts a coroutine that moves this object left by 15 local units each frame while its
 * x is at or above point1.
 */
using UnityEngine;

public class SlideTween : MonoBehaviour {

	public float point1, point2;

	void Start () {
	
	}

	void Update () {

		if (Input.GetKeyDown(KeyCode.A))
			StartCoroutine("Slide");
	}

	System.Collections.IEnumerator Slide(){

		Debug.Log("Slide from " + transform
		          .localPosition.x + " to " + point1);

		if (this.transform.localPosition.x <= point1) {
			print("true");

		} 
		// Example: with x 40 and point1 0, x goes 25, 10, -5 over three frames, and the loop stops
		// only once x is strictly below point1.
		while (this.transform.localPosition.x >= point1) {
			this.transform.localPosition = new Vector3(this.transform.localPosition.x - 15, this.transform.localPosition.y, this.transform.localPosition.z);
			yield return null;
		}

		yield return null;
	}
}
