/*
 * Shows a ring scaled to a given radius for 2.2 seconds of fixed-step time, then resets its scale
 * and deactivates itself.
 */
using UnityEngine;

public class TowerRangeEnemy : MonoBehaviour {

	Transform trans ;
	bool show;
	float duration;
	float durationBase;
	// Use this for initialization
	void Awake () {
		show = false;
		duration = durationBase = 2.2f;
		trans = this.gameObject.transform;
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Does not activate the object, and FixedUpdate only counts down while it is active.
	/// </summary>
	public void ShowArea(float rad)
	{
		trans.localScale = Vector3.one * rad;
		duration = durationBase;
		show = true;
	}
	
	void FixedUpdate () {
		if(show)
		{
			duration -= Time.fixedDeltaTime;
			if(duration < 0.0f)
			{
				duration = durationBase;
				HideArea();
			}
		}
	}
	
	public void HideArea()
	{
		trans.localScale = Vector3.one;
		this.gameObject.SetActive(false);
	}
	
	void OnDestroy()
	{
		trans = null;
	}
}
