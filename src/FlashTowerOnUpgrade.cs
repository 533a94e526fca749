/*
 * Blinks this object's sprite between grey and white every 0.15 seconds for about 0.8 seconds. It
 * then restores full white and removes itself, so adding the component runs one flash sequence.
 * Awake must find a SpriteRenderer on the same object before Update runs.
 */
using UnityEngine;

public class FlashTowerOnUpgrade : MonoBehaviour {
	
	private	float		flashToggleTime;
	private	float		flashToggleDuration = 0.15f;
	
	private	SpriteRenderer bodyPartSpriteRenderer;
	
	private	bool  		flashRenderStatus = true;
	
	private	float		flashTime;
	private	float		flashTimeDuration = 0.8f;
	// Use this for initialization
	void Awake () {
		bodyPartSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		flashTime += Time.deltaTime;
		// flashToggleTime starts at 0, so the first frame toggles to grey at once. Each toggle
		// then schedules the next one 0.15 seconds later.
		if (flashToggleTime < Time.time)
		{
			flashToggleTime = Time.time + flashToggleDuration;
			if (flashRenderStatus == true)
			{
				flashRenderStatus = false;
				bodyPartSpriteRenderer.color = new Color(0.6f, 0.6f, 0.6f, 1);
			}
			else
			{
				flashRenderStatus = true;
				bodyPartSpriteRenderer.color = new Color(1, 1, 1, 1);
			}
		}
		
		// With toggles at roughly 0, 0.15, 0.3, 0.45, 0.6 and 0.75 seconds, about six happen
		// before the colour is forced back to white.
		if(flashTime > flashTimeDuration)
		{
			bodyPartSpriteRenderer.color = new Color(1, 1, 1, 1);
			// Only this component is destroyed, not the GameObject, so the flash ends while the
			// tower stays.
			Destroy(gameObject.GetComponent<FlashTowerOnUpgrade>());
		}
	}
	
	void OnDestroy()
	{
		bodyPartSpriteRenderer = null;
	}
	
}
