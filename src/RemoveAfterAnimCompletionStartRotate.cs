/*
 * Gives its object a random whole-degree z rotation from 0 to 359 on Start. Once
 * AnimationCompleted sets the flag, Update hands the object to ObjectPoolManager.DestroyPooled.
 */
using UnityEngine;

public class RemoveAfterAnimCompletionStartRotate : MonoBehaviour 
{
    private bool removeEffect;

    private void Start()
    {
        removeEffect = false;
        gameObject.transform.rotation = Quaternion.Euler(0f, 0f, Random.Range(0, 360));                
    }

	private void Update()
	{
		if(removeEffect)
		{
			ObjectPoolManager.DestroyPooled(gameObject);
		}
	}

	public void AnimationCompleted()
	{
		removeEffect = true;
	}
}
