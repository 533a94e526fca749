/*
 * Returns its object to the pool on the Update after an animation reports completion; the flag is
 * cleared first so the return fires once.
 */
using UnityEngine;

public class RemoveAfterAnimCompletion : MonoBehaviour 
{
	private bool removeEffect;

	private void Start()
	{
		removeEffect = false;
	}

	private void Update()
	{
		if(removeEffect)
		{
			removeEffect = false;
			ObjectPoolManager.DestroyPooled(gameObject);
		}
	}

	public void AnimationCompleted()
	{
		removeEffect = true;
	}
}
