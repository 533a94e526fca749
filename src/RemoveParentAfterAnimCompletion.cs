/*
 * Returns the assigned parent object, not this one, to the pool on the Update after
 * AnimationCompleted. The flag is cleared before the call.
 */
using UnityEngine;

public class RemoveParentAfterAnimCompletion : MonoBehaviour 
{
	public GameObject parent;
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
			ObjectPoolManager.DestroyPooled(parent);
		}
	}

	public void AnimationCompleted()
	{
		removeEffect = true;
	}

    private void OnDestroy()
    {
        parent = null;
    }
}
