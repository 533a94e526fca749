using UnityEngine;

/// <summary>
/// Blinks the icon on and off every 0.2 seconds for as long as the component lives.
/// </summary>
public class BaseGotDestroyedIconFlash : MonoBehaviour
{
 
    const float flashToggleDuration = 0.2f;       // 0.2sec to show and not to show the icon
    
    private float flashToggleTime;
    /// <summary>
    /// Starting false makes the first toggle enable the sprite, so the icon begins visible.
    /// </summary>
    private bool flashRenderStatus = false;
 
 	private SpriteRenderer renderSprite;
 
	void Awake()
    {
		renderSprite = gameObject.GetComponent<SpriteRenderer>();
    }
 
    // Use this for initialization
    void Start()
    {
		
    }
 
    // Update is called once per frame
    void Update()
    {
     	if (flashToggleTime < Time.time)
        {
            flashToggleTime = Time.time + flashToggleDuration;
 
            if (flashRenderStatus)
            {
                flashRenderStatus =false;
                renderSprite.enabled = false;
            }
            else
            {
                flashRenderStatus = true;
                renderSprite.enabled = true;
            }
        }
    }
	
	void OnDestroy(){
		renderSprite = null;
	}
}
