/*
 * Draws a stretched path sprite from a start to an end point with a marker at the end, and returns
 * itself to the pool once the end marker's removal animation reports completion. Start hides both
 * parts until Show is called; StartRemovePath hides the path and sets the animator's remove flag,
 * AnimationCompleted sets removeOn, and the next Update returns the object.
 */
using UnityEngine;

public class GroundUnitMovePath : MonoBehaviour {

    float originalXScale;
    Animator anim;
    public GameObject path;
    public GameObject pathEnd;
    private Transform pathTrans;
    private Transform pathEndTrans;

    bool removeOn = false;

    void Awake()
    {
        pathTrans = path.transform;
        pathEndTrans = pathEnd.transform;
        originalXScale = path.GetComponent<BoxCollider2D>().size.x;
        anim = pathEnd.GetComponent<Animator>();
    }
    void Start()
    {
        Hide();
        removeOn = false;
    }
    void Update()
    {
        if (removeOn)
        {
            removeOn = false;
            ObjectPoolManager.DestroyPooled(this.gameObject);
        }
    }

    public void RepositionPath(Vector3 startPos, Vector3 endPos)
    {
        pathTrans.position = startPos;
        float distance = Vector3.Distance(startPos, endPos);
        // The path is scaled so its box width covers the distance: width 2 and distance 10 give an
        // x scale of 5.
        pathTrans.localScale = new Vector3(distance / originalXScale, pathTrans.localScale.y, pathTrans.localScale.z);

        float angle = Mathf.Atan2(endPos.y - pathTrans.position.y, endPos.x - pathTrans.position.x) * 57.29578f;
        pathTrans.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

        pathEndTrans.position = endPos;
    }

    public void StartRemovePath()
    {
        path.renderer.enabled = false;
        anim.SetBool("remove", true);
    }

    public void AnimationCompleted()
    {
        removeOn = true;
    }

    public void Hide()
    {
        path.renderer.enabled = false;
        pathEnd.renderer.enabled = false;
    }

    public void Show()
    {
        path.renderer.enabled = true;
        pathEnd.renderer.enabled = true;
    }

    void OnDestroy()
    {
        anim = null;

        path = null;
        pathEnd = null;
        pathTrans = null;
        pathEndTrans = null;
    }
}
