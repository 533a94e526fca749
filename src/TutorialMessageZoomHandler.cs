using UnityEngine;

/// <summary>
/// Keeps a tutorial message on its world target while the camera moves and zooms, the way
/// TowerHUD2D keeps its HUD on a base: the target's screen point is scaled into UI units, and the
/// message's scale follows the zoom, 1 at the orthographic size it was given.
/// </summary>
public class TutorialMessageZoomHandler : MonoBehaviour
{
    private Transform trans;
    private Transform target;
    private float initialOthoSize;
    private Vector3 worldToCameraRatio;
    private Vector3 originalScale;
    private bool isOriginalScaleTaken = false;

    void Awake()
    {
        trans = gameObject.transform;
    }

    public void InformInitialPosition(GameObject targetObject, float othoSize, Vector3 ratio)
    {
        InformInitialPosition(targetObject.transform, othoSize, ratio);
    }

    public void InformInitialPosition(Transform targetTransform, float othoSize, Vector3 ratio)
    {
        // Taken at the first call, after the scene has set the message's own scale.
        if (!isOriginalScaleTaken)
        {
            originalScale = trans.localScale;
            isOriginalScaleTaken = true;
        }
        target = targetTransform;
        initialOthoSize = othoSize;
        worldToCameraRatio = ratio;
        SetPositionAndScale();
    }

    void LateUpdate()
    {
        if (target != null)
        {
            SetPositionAndScale();
        }
    }

    private void SetPositionAndScale()
    {
        Vector3 screenCoordinates = Camera.main.WorldToScreenPoint(target.position);
        trans.localPosition = new Vector3(screenCoordinates.x * worldToCameraRatio.x, screenCoordinates.y * worldToCameraRatio.y, trans.localPosition.z);
        // As TowerHUD2D's factor 3 - size / 3.875 for 7.75: zooming in enlarges the message.
        trans.localScale = originalScale * (3.0f - Camera.main.orthographicSize / (initialOthoSize * 0.5f));
    }

    void OnDestroy()
    {
        trans = null;
        target = null;
    }
}
