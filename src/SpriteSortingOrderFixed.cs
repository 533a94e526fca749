/*
 * Sets the sprite's sorting order once at Start from its world y, so later movement does not
 * change it; a lower y gives a higher order. The height is GameManager2D's layering size rounded
 * up, or the main camera's orthographic size rounded up when the layering size is 0.
 */
using UnityEngine;

public class SpriteSortingOrderFixed : MonoBehaviour 
{
    private SpriteRenderer  spriteRender;
    private int             height;

    private void Awake()
    {
        spriteRender    = gameObject.GetComponent<SpriteRenderer>();
    }

    private void Start()
    {
        spriteRender = gameObject.GetComponent<SpriteRenderer>();

        float area = GameManager2D.current.GetOriginalOtherSizeForLayering();

        if (area == 0.0f)
        {
            height = Mathf.CeilToInt(Camera.main.orthographicSize);
        }
        else
        {
            height = Mathf.CeilToInt(area);
        }
        // 0.53 is added in world units before scaling. With height 5 and y 2, this gives (5 - 2
        // + 0.53) * 1000.
        spriteRender.sortingOrder = (int)((height - gameObject.transform.position.y + 0.53) * 1000);
    }

    // unloadUnused
    private void OnDestroy()
    {
        spriteRender    = null;
    }
}
