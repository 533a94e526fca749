/*
 * Keeps a flash object for flashDuration seconds of frame time, then returns it to the pool.
 * Clearing alive stops any further pool return calls in frames before the object is deactivated.
 */
using UnityEngine;

public class CreepBoss02LightingColor : MonoBehaviour {
	private const float flashDuration= 0.5f;
	SpriteRenderer render;

	float changeStatus= 0.1f;
	float changeTime;
	float flashRemoveTime;
	float flashTime;
	private bool alive;

	private void Start () 
    {
		render= this.gameObject.GetComponent<SpriteRenderer>();

		flashRemoveTime= flashDuration;
		flashTime= 0.0f;
		alive= true;
	}

	private void Update () 
    {
		if (alive)
        {
			flashTime+= Time.deltaTime;
			// changeTime accumulates alongside flashTime and is reset when the flash ends.
			changeTime+= Time.deltaTime;

			if (flashTime > flashRemoveTime)
            {
				alive= false;
				changeTime= 0.0f;
				ObjectPoolManager.DestroyPooled (gameObject);
			}
		}
	}

	private void OnDestroy()
	{
		render= null;
	}
}
