/*
 * Each FixedUpdate orders the sprite by the y of parentMovePoint rather than its own, plus the
 * sorting order it had at Awake. Sprites sharing one move point therefore keep their set order
 * among themselves. With height 5, a point y of 2 and a starting order of 3, the order is 3003.
 */
using UnityEngine;

public class SpriteSortingOrderFromOrigin : MonoBehaviour 
{
    private SpriteRenderer spriteRender;
    public Transform parentMovePoint;
    private int height;
    private int currentSortingIndex;

    private void Awake()
    {
        spriteRender    = gameObject.GetComponent<SpriteRenderer>();
        currentSortingIndex = spriteRender.sortingOrder;
    }

    private void Start()
    {
        height = Mathf.CeilToInt(GameManager2D.current.GetOriginalOtherSizeForLayering());
    }

    private void FixedUpdate()
    {
        spriteRender.sortingOrder = ((int)((height - parentMovePoint.position.y) * 1000f)) + currentSortingIndex;
    }

    // unloadUnused
    private void OnDestroy()
    {
        parentMovePoint = null;
        spriteRender    = null;
    }
}
