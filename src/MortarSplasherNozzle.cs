/*
 * A pooled launch-flash effect: when AnimationCompleted is called, it waits until the end of the
 * frame and then returns its object to the pool.
 */
using UnityEngine;
using System.Collections;

public class MortarSplasherNozzle : MonoBehaviour {
	
	private Transform trans;

	public void AnimationCompleted()
	{
		StartCoroutine(WaitDisable());
	}
	
	IEnumerator WaitDisable()
	{
		// Waiting until the end of the frame lets the current frame finish before the object is
		// disabled.
		yield return new WaitForEndOfFrame();
		ObjectPoolManager.DestroyPooled(gameObject);
	}
	
	public void InitStart(Vector3 _target)
	{
		trans = gameObject.transform;
	}
	
	void OnDestroy()
	{
		trans = null;
	}
}
