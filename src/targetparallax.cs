/*
 * Each frame, moves this object's x in proportion to a target's x, offset from its own starting x,
 * in the same or opposite direction depending on invert. In the non-inverted mode, once the target
 * passes below x -2105, it enables a position tween and stops following.
 */
using UnityEngine;

public class targetparallax : MonoBehaviour {

	public float offset = 1;//how much should the object move other way
	public Transform target; 
	public bool invert;
	public TweenPosition Slide1;
	private bool inSlide = false;
	private float initialXpos;

	// Use this for initialization
	void Start () {
		initialXpos = transform.localPosition.x;
		Slide1.enabled = false;
	}

	/// <summary>
	/// Clears inSlide so Update resumes following the target.
	/// </summary>
	public void ToggleSlide(){
		inSlide = false;
	}

	// Update is called once per frame
	void Update () {
		if(invert == false && !inSlide)
		{
			// Example: offset 0.5, starting x 100 and target x -200 give 0.5 × -200 + 100 = 0.
			this.transform.localPosition = new Vector3(target.localPosition.x * offset + initialXpos, this.transform.localPosition.y, this.transform.localPosition.z);

			if (target.localPosition.x < -2105f && !inSlide){
				Slide1.from = Slide1.gameObject.transform.localPosition;
				Slide1.enabled = true;
				inSlide = true;
			}
			
		}
		else if (!inSlide)
			this.transform.localPosition = new Vector3(target.localPosition.x * offset * -1 + initialXpos, this.transform.localPosition.y, this.transform.localPosition.z);
	}
}
