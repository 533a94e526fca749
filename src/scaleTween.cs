/*
 * On press, a coroutine grows the object's local scale to three times its value at that moment,
 * over 0.4 seconds.
 */
using UnityEngine;
using System.Collections;

public class scaleTween : MonoBehaviour {

	public Transform sprite;
	private float initTime;
	private float tweenTime = 1;

	void OnPress(){

		Debug.Log("press");
		this.initTime = Time.time;


		// Each press starts from the current scale, so repeated presses compound: 1, then 3, then
		// 9.
		base.StartCoroutine("MoveObject", this.transform.localScale);
	}

	void OnClick(){

		Debug.Log("boo");


	}

	IEnumerator scalein(){
		
		tweenTime = Time.time + tweenTime;

		while (Time.time > tweenTime)
			Vector3.Lerp(this.transform.localScale, this.transform.localScale * 1.3f, Time.deltaTime);
		
		Debug.Log("boo");
		yield return null;

	}


	IEnumerator MoveObject(Vector3 source){
		var target = source * 3;
		var overTime = 0.4f;//just in case you want to be able to have different speeds
		var startTime = Time.time;
		// Linear in elapsed time; for example, from scale 1, at 0.2 s the fraction is 0.5 and the
		// scale is 2.
		while(Time.time < startTime + overTime){
			transform.localScale = Vector3.Lerp(source, target, (Time.time - startTime)/overTime);
			yield return null; //wait for the next frame
		}
		// The last frame's fraction stays below 1, so this sets the scale to the exact target.
		transform.localScale = target;
	} 
}
