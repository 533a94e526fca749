/*
 * Hides its object at the end of the current frame when Remove is called, not at once.
 */
using UnityEngine;
using System.Collections;

public class SafeRemoveAnim : MonoBehaviour {
	public	void	Remove()
	{
		StartCoroutine(WaitDisable());
	}
	
	private	IEnumerator	WaitDisable()
	{
		yield return	new	WaitForEndOfFrame();
		gameObject.SetActive(false);
	}
}
