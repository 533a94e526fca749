/*
 * Scales the explosion from the scale captured in Awake, so repeated calls never compound.
 */
using UnityEngine;

public class CreepDeathExplosion : MonoBehaviour {
	
	private Vector3 originalScale;
	
	void Awake()
	{
		originalScale = gameObject.transform.localScale;
	}
	
	public void InitDeathExplosion(float scale)
	{
		gameObject.transform.localScale = originalScale * scale;
	}
}
