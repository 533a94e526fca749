/*
 * Recomputes the sprite's sorting order every FixedUpdate from its world y, so a sprite lower on
 * screen draws in front. The order is (height minus y) times 1000, truncated toward zero. With
 * height 5, a y of 1.25 gives 3750 and a y of 2 gives 3000.
 */
using UnityEngine;

public class SpriteSortingOrder : MonoBehaviour 
{
    private SpriteRenderer  spriteRender;
    private Transform       trans;
    private int             height;

    private void Awake()
    {
        spriteRender    = gameObject.GetComponent<SpriteRenderer>();
        trans           = gameObject.transform;
    }

    private void Start()
    {
        // The layering size is rounded up, so a size of 4.2 gives 5.
        height = Mathf.CeilToInt(GameManager2D.current.GetOriginalOtherSizeForLayering());
    }

    private void FixedUpdate()
    {
        spriteRender.sortingOrder = (int)((height - trans.position.y) * 1000);
    }

    // unloadUnused
    private void OnDestroy()
    {
        spriteRender    = null;
        trans           = null;
    }
}
