/*
 * Makes a sprite blink between 40% gray and full white every 0.2 seconds for about four seconds.
 * It then restores white and removes only this component, leaving the game object in place.
 */
using UnityEngine;
 
public class AddedBodyPartFlash : MonoBehaviour
{
    private float flashTimeDuration = 4f;         // the flash show for
 
    const float flashToggleDuration = 0.2f;       // 0.2sec to show and not to show body part
    
    private float flashToggleTime;
    private SpriteRenderer bodyPartSpriteRenderer;
    private float flashTime = 0.0f;
    private bool flashRenderStatus = true;
 
	void Awake()
    {
		bodyPartSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }
 
    // Use this for initialization
    void Start()
    {      
    }
 
    // Update is called once per frame
    void Update()
    {
		// flashTime adds up frame time for the overall limit, while flashToggleTime is an absolute
		// Time.time deadline for the next toggle.
		flashTime += Time.deltaTime;  
		
        if (flashToggleTime < Time.time)
        {
            flashToggleTime = Time.time + flashToggleDuration;
 
            // flashRenderStatus starts true, so the first toggle dims the sprite; opacity stays
            // full throughout.
            if (flashRenderStatus)
            {
                flashRenderStatus =false;
                bodyPartSpriteRenderer.color = new Color(0.4f,0.4f,0.4f,1f);
            }
            else
            {
                flashRenderStatus = true;
                bodyPartSpriteRenderer.color = new Color(1f,1f,1f,1f);
            }
        }
		// Resetting to white before removal matters because the last toggle may have left the
		// sprite dimmed.
		if(flashTime > flashTimeDuration) {
			bodyPartSpriteRenderer.color = new Color(1f,1f,1f,1f);
			Destroy(gameObject.GetComponent<AddedBodyPartFlash>());
		}
    }
	
	void OnDestroy(){
		bodyPartSpriteRenderer = null;
	}
}
