/*
 * Sets the sorting order once at Start from world y, adding offsetY in world units before scaling.
 * Height 5, y 2 and offsetY 0.2 give (5 - 2 + 0.53 + 0.2) * 1000 = 3730. Height falls back to the
 * camera's orthographic size when the layering size is 0.
 */
using UnityEngine;

public class SpriteSortingOrderOffset : MonoBehaviour 
{
    private SpriteRenderer spriteRender;
    private int height;
    public float offsetY;

    private void Awake()
    {
        spriteRender = gameObject.GetComponent<SpriteRenderer>();
    }

    private void Start()
    {
        spriteRender = gameObject.GetComponent<SpriteRenderer>();

        float area = GameManager2D.current.GetOriginalOtherSizeForLayering();

        if( area == 0.0f )
        {
            height = Mathf.CeilToInt(Camera.main.orthographicSize);
        }
        else
        {
            height = Mathf.CeilToInt(area);
        }
        spriteRender.sortingOrder = (int)((height - gameObject.transform.position.y + 0.53 + offsetY) * 1000);
    }

    // unloadUnused
    private void OnDestroy()
    {
        spriteRender    = null;
    }
}
