/*
 * Turns mouse and touch input into camera panning, zooming and unit commands, and keeps the main
 * camera inside the area visible at the starting zoom. Update runs one of two branches, chosen
 * once in Start: the zoom-or-small-device branch adds two-finger pinch zoom, one-finger drag with
 * coasting, and an eased glide toward a target set by the CalculateCameraPosition methods, while
 * the other branch handles only clicks. A press is resolved by ProcessClickedObject, and if it
 * picked a unit, a pooled path object follows the pointer until release, when ProcessPathClick
 * issues the move. AdjustCameraPositionForZoom must run after every size change, because the
 * clamps read the possible* bounds it recomputes.
 */
using UnityEngine;


/// <summary>
/// this script is responsible for mch of the user interactions with the game app
/// right from moving the ground units to capturing user events to camera adjustment etc.
/// </summary>
public class UserInputManager : MonoBehaviour
{
    /// <summary>
    /// Seconds added to Time.time when a drag that started on a unit is released, giving
    /// pathRemoveTime.
    /// </summary>
    private const float drawnPathDuration = 1.0f;
    /// <summary>
    /// World distance the pointer must reach from the unit before the path is shown; shorter drags
    /// end with ResetInterface instead of a move order.
    /// </summary>
    private const float minimumDistanceToStartMoveing = 0.5f;
    /// <summary>
    /// Scales the change in finger spread (in pixels) times deltaTime into an orthographic size
    /// change. For example, a spread growth of 20 px at deltaTime 0.016 gives 20 * 0.016 * 1.5 =
    /// 0.48 units of zoom-in.
    /// </summary>
    private const float zoomFactor = 1.5f;
    private const float dampBase = 0.8f;

    /// <summary>
    /// Objects tagged tag_UIcollider, gathered once in Start and rescaled with the zoom on the
    /// small-device branch.
    /// </summary>
    private GameObject[] hudButtons;
    /// <summary>
    /// Secondary camera that is kept at the main camera's position and, on the small-device branch,
    /// at its orthographic size.
    /// </summary>
    private Camera hudReferenceCamera;
    /// <summary>
    /// Set by the CalculateCameraPosition methods. While it is true, Update eases the camera toward
    /// newLocationForCameraForTowerClick. A pinch or a one-finger drag clears it.
    /// </summary>
    private bool moveToNewLocationBecauseTowerBaseClicked = false;
    private Vector3 newLocationForCameraForTowerClick = Vector3.zero;
    private Vector3 pathStartPoint = Vector3.zero;
    private Vector3 pathEndPoint = Vector3.zero;
    /// <summary>
    /// True from the press that picked a unit until the mouse button is released; while true, the
    /// path end follows the pointer every frame.
    /// </summary>
    private bool clickedOnAGameUnit = false;
    /// <summary>
    /// Makes the press raycast run once per press: it is set on the first frame the button is held
    /// and cleared on release.
    /// </summary>
    private bool movePressProcessed = false;
    /// <summary>
    /// Filled through the ref argument of UserClicked_GameUnits. It is reset to null at the start
    /// of every press.
    /// </summary>
    private Tower2D selectedGroundUnit = null;
    /// <summary>
    /// Set on release to one drawnPathDuration after the current time.
    /// </summary>
    private float pathRemoveTime;
    /// <summary>
    /// Prefab spawned through ObjectPoolManager for each press on a unit. Its
    /// GetComponent&lt;GroundUnitMovePath&gt; result is used without a null check, so the prefab
    /// needs that component.
    /// </summary>
    public GameObject groudUnitPathPrefab;
    private GroundUnitMovePath groudUnitPathObject = null;
    /// <summary>
    /// Latches true once the drag reaches minimumDistanceToStartMoveing, and stays true even if the
    /// pointer comes back closer before release.
    /// </summary>
    private bool minimumMoveDistancePassed = false;
    private bool touchOn = false;
    /// <summary>
    /// The current and previous-frame vectors between the two pinch touches; only their lengths are
    /// compared.
    /// </summary>
    private Vector2 prevDist = new Vector2(0, 0);
    private Vector2 curDist = new Vector2(0, 0);
    /// <summary>
    /// Camera size captured in Start. It is both the largest allowed size (fully zoomed out) and
    /// the basis of every bound.
    /// </summary>
    private float originalOthoSize;
    /// <summary>
    /// Smallest allowed orthographic size, half the original. For example, a starting size of 10
    /// lets zoom go down to 5.
    /// </summary>
    private float zoomTo3Times;
    /// <summary>
    /// World rectangle seen at the starting size, computed around the world origin rather than
    /// around the camera's start position.
    /// </summary>
    private float originalTop;
    private float originalBottom;
    private float originalLeft;
    private float originalRight;

    /// <summary>
    /// Each coasting frame multiplies cameraForce by 0.45. A force of 2 goes 0.9, 0.405, and so on,
    /// and drops below dampStopAmount after 7 frames.
    /// </summary>
    private float scrollFactor = 0.45f;
    private float scrollFingerFactor = 0.0569f;
    /// <summary>
    /// Camera movement per frame used for coasting after a drag. It is set to a tenth of the drag
    /// delta, capped to ±dampHiAmount on each axis, and zeroed by presses, pinches and glide
    /// targets.
    /// </summary>
    private Vector2 cameraForce = Vector2.zero;
    /// <summary>
    /// Force components within ±0.01 snap to zero, so coasting ends instead of shrinking forever.
    /// </summary>
    private float dampStopAmount = 0.01f;
    private float dampHiAmount = 5.0f;
    /// <summary>
    /// World point under the finger when a one-finger touch began. Each drag frame moves the camera
    /// so that this point returns under the finger.
    /// </summary>
    private Vector3 touchStartPos = Vector3.zero;
    /// <summary>
    /// Updated only on the small-device branch, from mouse button 0 down and up events.
    /// </summary>
    private bool isMousePressed = false;
    private Transform cameraTransform = null;

    /// <summary>
    /// Snapshot of the camera size, refreshed only by AdjustCameraPositionForZoom; the zoom limit
    /// checks read it, so it lags any size change until that call.
    /// </summary>
    private float currentOthoSize;
    private float currentAspectRatio;
    /// <summary>
    /// Half the view width at the current size.
    /// </summary>
    private float possibleWidth;
    /// <summary>
    /// Range the camera centre may take so that the view stays inside the original rectangle.
    /// </summary>
    private float possibleTop;
    private float possibleBottom;
    private float possibleLeft;
    private float possibleRight;
    /// <summary>
    /// Reset to true every frame and cleared by a pinch or drag in that frame, so coasting runs
    /// only on frames without either.
    /// </summary>
    private bool scrollEnded = false;

    /// <summary>
    /// Tracks pinch progress. Any zoom step moves NoFingers to TwoFingerStarted, and Update then
    /// turns it into InTwoFingerState.
    /// </summary>
    private enum FingerState
    {
        NoFingers = 0,
        TwoFingerStarted,
        InTwoFingerState
    }

    /// <summary>
    /// On the small-device branch, this returns to NoFingers every frame unless exactly two touches
    /// both moved. While it is not NoFingers, Update leaves before the click, drag and coasting
    /// code.
    /// </summary>
    private FingerState fingerState = FingerState.NoFingers;

    /// <summary>
    /// Per-frame flag set by a press, a unit drag or a release; when set, it blocks the one-finger
    /// pan in the same frame.
    /// </summary>
    private bool unitProcessingDone = false;
    /// <summary>
    /// Selects the Update branch. It is computed only in Start, so later changes to the
    /// ApplicationManager flags have no effect.
    /// </summary>
    private bool scrollingOnSmallDevice = false;

    // Use this for initialization
    void Awake()
    {
        // The aspect ratio is read once here, so the bounds do not follow later changes to the
        // screen shape.
        cameraTransform = Camera.main.transform;
        currentAspectRatio = Camera.main.aspect;
    }
    void Start()
    {
        // Keeps the screen awake for as long as this component exists.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        scrollingOnSmallDevice = ApplicationManager.current.zoomAllowed || ApplicationManager.current.isSmallDevice;
        hudReferenceCamera = GameManager2D.current.GetCurrentHUDReferenceCamera();
        GameManager2D.current.HandleHUD_visibility();
        if (GameManager2D.current != null)
        {
            GameManager2D.current.EnableAllHUD_Barriers();
        }
        // The tag search sits between enabling and disabling the HUD barriers;
        // FindGameObjectsWithTag returns only active objects, so anything active only while the
        // barriers are on is included.
        hudButtons = GameObject.FindGameObjectsWithTag("tag_UIcollider");
        if (GameManager2D.current != null)
        {
            GameManager2D.current.DisableAllHUD_Barriers();
        }
        touchOn = false;
        originalOthoSize = Camera.main.orthographicSize;
        zoomTo3Times = originalOthoSize / 2;

        // Edges of the view at the starting size: the size is the half-height, and the size times
        // the aspect is the half-width.
        originalTop = originalOthoSize;
        originalBottom = -originalOthoSize;
        originalLeft = -originalOthoSize * currentAspectRatio;
        originalRight = originalOthoSize * currentAspectRatio;

        // At the original size all four possible bounds are zero, so this clamp snaps the camera's
        // x and y to the origin at startup.
        AdjustCameraPositionForZoom();
        cameraTransform.position = new Vector3(Mathf.Clamp(cameraTransform.position.x, possibleLeft, possibleRight)
            , Mathf.Clamp(cameraTransform.position.y, possibleBottom, possibleTop)
            , cameraTransform.position.z);

    }
    void Update()
    {

        // The Z key zooms in by 0.1 per press on either branch, using the same limit rules as a
        // pinch.
        if (Input.GetKeyDown(KeyCode.Z))
        {

            float zoomFraction = 0.1f;
            if (zoomFraction > 0)
            {
                //check if the zoom will go beyond the allowed zoom level
                if (zoomTo3Times > (currentOthoSize - zoomFraction))
                {
                    Camera.main.orthographicSize = zoomTo3Times;
                }
                else
                {
                    Camera.main.orthographicSize -= zoomFraction;
                }
                if (fingerState == FingerState.NoFingers)
                {
                    fingerState = FingerState.TwoFingerStarted;
                }
            }
            else if (zoomFraction < 0)
            {
                //check if the zoom will go beyond the allowed zoom level
                if (originalOthoSize < (currentOthoSize - zoomFraction))
                {
                    Camera.main.orthographicSize = originalOthoSize;
                }
                else
                {
                    Camera.main.orthographicSize -= zoomFraction;
                }
                if (fingerState == FingerState.NoFingers)
                {
                    fingerState = FingerState.TwoFingerStarted;
                }
            }
            // Recompute the bounds for the new size and pull the camera back inside them.
            AdjustCameraPositionForZoom();
            cameraTransform.position = new Vector3(Mathf.Clamp(cameraTransform.position.x, possibleLeft, possibleRight)
                , Mathf.Clamp(cameraTransform.position.y, possibleBottom, possibleTop)
                , cameraTransform.position.z);
        }

        //since the current application here will be running on both PC and 
        //devices as well this code is written with precaution


        //small phones and tablet code
        if (scrollingOnSmallDevice)
        {

            // Assume coasting is allowed this frame; a pinch or drag below clears the flag.
            scrollEnded = true;

            if (Input.GetMouseButtonDown(0))
            {
                isMousePressed = true;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                isMousePressed = false;
            }

            // Pinch zoom needs exactly two touches that both moved this frame; any other
            // combination resets fingerState.
            if (Input.touchCount == 2)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    if (Input.GetTouch(1).phase == TouchPhase.Moved)
                    {
                        moveToNewLocationBecauseTowerBaseClicked = false;
                        scrollEnded = false;
                        cameraForce = Vector2.zero;
                        curDist = Input.GetTouch(0).position - Input.GetTouch(1).position;
                        // Subtracting each deltaPosition gives the touch positions from the
                        // previous frame.
                        prevDist = ((Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition));
                        // Positive when the fingers spread apart, which zooms in by shrinking the
                        // orthographic size.
                        float touchDelta = (curDist.magnitude - prevDist.magnitude) * Time.deltaTime * zoomFactor;


                        if (touchDelta > 0)
                        {
                            //check if the zoom will go beyond the allowed zoom level
                            if (zoomTo3Times > (currentOthoSize - touchDelta))
                            {
                                Camera.main.orthographicSize = zoomTo3Times;
                            }
                            else
                            {
                                Camera.main.orthographicSize -= touchDelta;
                            }
                            if (fingerState == FingerState.NoFingers)
                            {
                                fingerState = FingerState.TwoFingerStarted;
                            }
                        }
                        else if (touchDelta < 0)
                        {
                            //check if the zoom will go beyond the allowed zoom level
                            if (originalOthoSize < (currentOthoSize - touchDelta))
                            {
                                Camera.main.orthographicSize = originalOthoSize;
                            }
                            else
                            {
                                Camera.main.orthographicSize -= touchDelta;
                            }
                            if (fingerState == FingerState.NoFingers)
                            {
                                fingerState = FingerState.TwoFingerStarted;
                            }
                        }

                        AdjustCameraPositionForZoom();
                        cameraTransform.position = new Vector3(Mathf.Clamp(cameraTransform.position.x, possibleLeft, possibleRight)
                            , Mathf.Clamp(cameraTransform.position.y, possibleBottom, possibleTop)
                            , cameraTransform.position.z);

                    }
                    else
                    {
                        fingerState = FingerState.NoFingers;
                    }
                }
                else
                {
                    fingerState = FingerState.NoFingers;
                }
            }
            else
            {
                fingerState = FingerState.NoFingers;
            }

            // The first pinch frame resets the interface and special effects once, then ends the
            // frame.
            if (fingerState == FingerState.TwoFingerStarted)
            {
                fingerState = FingerState.InTwoFingerState;
                GameManager2D.current.ResetInterface();
                GameManager2D.current.ResetSpecialEffectsNew();
                return;
            }

            // During a pinch, all click, drag, coasting and ZoomHandler work is skipped.
            if (fingerState == FingerState.InTwoFingerState)
            {
                return;
            }
            
            unitProcessingDone = false;
            // GetMouseButton is also true on the press frame, so the raycast happens on that
            // frame, and movePressProcessed keeps it from repeating.
            if (Input.GetMouseButton(0) && !movePressProcessed)
            {
                movePressProcessed = true;
                Vector3 worldPos = Vector3.zero;
                // Returns true only when the game manager accepts the hit as a movable unit, and
                // it fills selectedGroundUnit in that case.
                clickedOnAGameUnit = ProcessClickedObject(Input.mousePosition, ref worldPos, ref selectedGroundUnit);
                worldPos.z = 0;
                // Any path left over from an earlier press is handed off for removal before a new
                // one may be created.
                RemoveLineEnds();
                if (clickedOnAGameUnit)
                {
                    pathStartPoint = worldPos;
                    groudUnitPathObject = ObjectPoolManager.CreatePooled(groudUnitPathPrefab, worldPos, Quaternion.identity).GetComponent<GroundUnitMovePath>();
                    minimumMoveDistancePassed = false;
                }
                // A press blocks panning in this frame and stops any coasting.
                unitProcessingDone = true;
                cameraForce = Vector2.zero;
            }

            if (clickedOnAGameUnit)
            {
                unitProcessingDone = true;
                cameraForce = Vector2.zero;
                //draw line between original game unit position and the point being clicked
                Vector3 endPos = Vector3.zero;
                // In the editor the mouse gives the end point; on devices it comes from the touch
                // with fingerId 0. If there is no such touch, endPos stays at the world origin.
                if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    Vector3 screenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
                    endPos = Camera.main.ScreenToWorldPoint(screenPos);
                    endPos = new Vector3(endPos.x, endPos.y, 0);
                }
                else
                {
                    foreach (Touch t in Input.touches)
                    {
                        if (t.fingerId == 0)
                        {
                            Vector3 screenPos = new Vector3(t.position.x, t.position.y, 0);
                            endPos = Camera.main.ScreenToWorldPoint(screenPos);
                            endPos = new Vector3(endPos.x, endPos.y, 0);
                        }
                    }
                }
                // The start point follows the live unit so the path stays attached while it moves;
                // if the unit is gone, the last start point is kept.
                if (selectedGroundUnit != null && selectedGroundUnit.IsAlive())//the gameobject might be dead due to
                {
                    pathStartPoint = selectedGroundUnit.GetTransform().position;
                }
                pathEndPoint = endPos;
                groudUnitPathObject.RepositionPath(pathStartPoint, pathEndPoint);
                // The threshold is measured from the unit's current position, not from the press
                // point.
                if (Vector3.Distance(pathStartPoint, pathEndPoint) >= minimumDistanceToStartMoveing)
                {
                    groudUnitPathObject.Show();
                    minimumMoveDistancePassed = true;
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                unitProcessingDone = true;
                movePressProcessed = false;
                if (clickedOnAGameUnit)
                {
                    pathRemoveTime = Time.time + drawnPathDuration;
                    if (minimumMoveDistancePassed)
                    {
                        // The move target comes from the release-frame mouse position, not from
                        // pathEndPoint.
                        ProcessPathClick(Input.mousePosition);
                    }
                    else
                    {
                        GameManager2D.current.ResetInterface();
                    }
                    // The path object is released on every release that began on a unit, whether
                    // or not a move was issued.
                    RemoveLineEnds();
                }
                clickedOnAGameUnit = false;
            }
            // Pan only with exactly one moving touch while the mouse is held and no unit work ran
            // this frame. The delta is the start point minus the current world point under the
            // finger.
            if (!unitProcessingDone && isMousePressed && Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                moveToNewLocationBecauseTowerBaseClicked = false;
                scrollEnded = false;
                Vector2 delta = touchStartPos - Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                // A tenth of the delta is kept as cameraForce so the camera coasts after the
                // finger lifts.
                cameraForce = delta * 0.1f;
                cameraForce.x = Mathf.Clamp(cameraForce.x, -dampHiAmount, dampHiAmount);
                cameraForce.y = Mathf.Clamp(cameraForce.y, -dampHiAmount, dampHiAmount);
                AdjustCameraPositionForTranslate(delta);
            }
            else if (isMousePressed && Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began)
            {
                touchStartPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            }

            // A glide target takes priority over coasting. The Lerp factor 7 * deltaTime closes
            // about 11.7% of the remaining gap per frame at 60 fps, so the camera approaches
            // smoothly without overshooting.
            if (moveToNewLocationBecauseTowerBaseClicked)
            {
                AdjustCameraPositionForTranslateBaseClick(Time.deltaTime * 7);
            }
            else if (scrollEnded)
            {
                // Coasting: the force decays by scrollFactor each frame, small components snap to
                // zero, the camera moves, and CheckBoundary keeps it inside the bounds.
                cameraForce = new Vector2(cameraForce.x * scrollFactor, cameraForce.y * scrollFactor);
                if (cameraForce.x >= -dampStopAmount && cameraForce.x <= dampStopAmount) cameraForce.x = 0.0f;
                if (cameraForce.y >= -dampStopAmount && cameraForce.y <= dampStopAmount) cameraForce.y = 0.0f;
                cameraTransform.Translate(cameraForce);
                CheckBoundary();
            }
        }
        //PC and big devices code
        else
        {
            // This branch has no pinch, pan, coasting or glide. Only the Z key changes the zoom,
            // and presses go through the same unit and path logic without the unitProcessingDone
            // bookkeeping.
            scrollEnded = true;

            if (Input.GetMouseButton(0) && !movePressProcessed)
            {
                movePressProcessed = true;
                Vector3 worldPos = Vector3.zero;
                clickedOnAGameUnit = ProcessClickedObject(Input.mousePosition, ref worldPos, ref selectedGroundUnit);
                worldPos.z = 0;
                RemoveLineEnds();
                if (clickedOnAGameUnit)
                {
                    pathStartPoint = worldPos;
                    groudUnitPathObject = ObjectPoolManager.CreatePooled(groudUnitPathPrefab, worldPos, Quaternion.identity).GetComponent<GroundUnitMovePath>();
                    minimumMoveDistancePassed = false;
                }
            }

            if (clickedOnAGameUnit)
            {
                Vector3 endPos = Vector3.zero;
                if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    Vector3 screenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
                    endPos = Camera.main.ScreenToWorldPoint(screenPos);
                    endPos = new Vector3(endPos.x, endPos.y, 0);
                }
                else
                {
                    foreach (Touch t in Input.touches)
                    {
                        if (t.fingerId == 0)
                        {
                            Vector3 screenPos = new Vector3(t.position.x, t.position.y, 0);
                            endPos = Camera.main.ScreenToWorldPoint(screenPos);
                            endPos = new Vector3(endPos.x, endPos.y, 0);
                        }
                    }
                }
                if (selectedGroundUnit != null && selectedGroundUnit.IsAlive())//the gameobject might be dead due to
                {
                    pathStartPoint = selectedGroundUnit.GetTransform().position;
                }
                pathEndPoint = endPos;
                groudUnitPathObject.RepositionPath(pathStartPoint, pathEndPoint);
                if (Vector3.Distance(pathStartPoint, pathEndPoint) >= minimumDistanceToStartMoveing)
                {
                    groudUnitPathObject.Show();
                    minimumMoveDistancePassed = true;
                }
            }

            // Same release handling as the small-device branch: issue a move or reset the
            // interface, then release the path.
            if (Input.GetMouseButtonUp(0))
            {
                movePressProcessed = false;
                if (clickedOnAGameUnit)
                {
                    pathRemoveTime = Time.time + drawnPathDuration;
                    if (minimumMoveDistancePassed)
                    {
                        ProcessPathClick(Input.mousePosition);
                    }
                    else
                    {
                        GameManager2D.current.ResetInterface();
                    }
                    RemoveLineEnds();
                }
                clickedOnAGameUnit = false;
            }
        }
        // Reached on every frame of the PC branch, but on the small-device branch only when no
        // pinch returned early.
        if (GameManager2D.current != null)
        {
            GameManager2D.current.ZoomHandler();
        }
    }


    /// <summary>
    /// After StartRemovePath is called, the reference is dropped so later frames no longer
    /// reposition that path. A null reference is skipped.
    /// </summary>
    private void RemoveLineEnds()
    {
        if (groudUnitPathObject != null)
        {
            groudUnitPathObject.StartRemovePath();
        }
        groudUnitPathObject = null;
    }

    /// <summary>
    /// Resolves a press in priority order: nitrus, then a unit, then a tower base, then a
    /// click-assistant collider, whose parent is treated as the unit. Only the unit cases return
    /// the game manager's answer; every other case returns false. When several hits share a
    /// category, the last one in the array wins.
    /// </summary>
    private bool ProcessClickedObject(Vector3 position, ref Vector3 worldPosition, ref Tower2D gUnit)
    {
        Vector3 worldPos;
        // Input.mousePosition has z = 0, so this is the point under the cursor on the camera's own
        // plane; the 2D raycast uses only its x and y.
        worldPos = Camera.main.ScreenToWorldPoint(position);
        worldPosition = worldPos;
        gUnit = null;

        // Layer 12 gives the mask 1 << 12 = 4096, so the 2D raycast sees only that layer.
        int layer = 12;
        //get the bit shift value for the layer
        int bitMask = 1 << layer;

        RaycastHit2D[] hits;
        hits = Physics2D.RaycastAll(worldPos, Vector3.forward, Mathf.Infinity, bitMask);
        int resultLength = hits.Length;
        if (resultLength > 0)
        {
            int nitrusIndex = -1;
            int towerBaseIndex = -1;
            int gUnitIndex = -1;
            int gUnitClickAssistantIndex = -1;
            // Any hit whose tag is not one of the three named tags is counted as a game unit.
            for (int i = 0; i < resultLength; i++)
            {
                if (hits[i].collider.gameObject.tag.Equals("tag_Nitrus"))
                {
                    nitrusIndex = i;
                }
                else if (hits[i].collider.gameObject.tag.Equals("tag_TowerBase"))
                {
                    towerBaseIndex = i;
                }
                else if (hits[i].collider.gameObject.tag.Equals("tag_GUClickAssistant"))
                {
                    gUnitClickAssistantIndex = i;
                }
                else
                {
                    gUnitIndex = i;
                }
            }

            // A nitrus hit wins even when a unit was also hit. Its GetComponent result is checked
            // before the game manager is told.
            if (nitrusIndex != -1)
            {
                if (hits[nitrusIndex].collider.gameObject.GetComponent<Nitrus2D>())
                {
                    GameManager2D.current.UserClicked_Nitrus(hits[nitrusIndex].collider.gameObject.GetComponent<Nitrus2D>());
                }
            }
            else
            {
                // A unit hit outranks a tower base. The result of UserClicked_GameUnits becomes
                // clickedOnAGameUnit in Update.
                if (gUnitIndex != -1)
                {
                    return GameManager2D.current.UserClicked_GameUnits(hits[gUnitIndex].collider.gameObject,
                        new Vector3(worldPos.x, worldPos.y, 0), ref gUnit);
                }
                else
                {
                    if (towerBaseIndex != -1)
                    {
                        if (hits[towerBaseIndex].collider.gameObject.GetComponent<TowerBase2D>())
                        {
                            GameManager2D.current.UserClicked_TowerBase(hits[towerBaseIndex].collider.gameObject.GetComponent<TowerBase2D>());
                        }
                    }
                    else
                    {
                        if (gUnitClickAssistantIndex != -1)
                        {
                            return GameManager2D.current.UserClicked_GameUnits(
                                hits[gUnitClickAssistantIndex].collider.gameObject.transform.parent.gameObject,
                                new Vector3(worldPos.x, worldPos.y, 0), ref gUnit);
                        }
                    }
                }
            }
        }
        else
        {
            //if the unit was not found then check if user clicked on Path
            layer = 8;
            //get the bit shift value for the layer
            bitMask = 1 << layer;
            // A 3D raycast on layer 8 (mask 256) runs only when the 2D raycast found nothing at
            // all. A layer-8 hit without the tag_Path tag triggers no call.
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(position);
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, bitMask))
            {
                if (hit.collider.gameObject.tag.Equals("tag_Path"))
                {
                    GameManager2D.current.UserClicked_Path(new Vector3(hit.point.x, hit.point.y, 0), null);
                }
            }
            else
            {
                // With no 3D hit, the press counts as a map click at the ray origin's x and y.
                GameManager2D.current.UserClicked_OnMap(new Vector3(ray.origin.x, ray.origin.y, 0));
            }
        }
        return false;
    }

    /// <summary>
    /// Issues the move on release. A tag_Path hit sends the unit to the hit point; otherwise the
    /// unit goes to the nearest A* graph node, and only when no node is found does the release
    /// count as a map click.
    /// </summary>
    private void ProcessPathClick(Vector3 position)
    {
        //if the unit was not found then check if user clicked on Path
        int layer = 8;
        //get the bit shift value for the layer
        int bitMask = 1 << layer;
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(position);
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, bitMask))
        {
            if (hit.collider.gameObject.tag.Equals("tag_Path"))
            {
                GameManager2D.current.MoveGroundUnitToNewPosition(new Vector3(hit.point.x, hit.point.y, 0));
            }
        }
        else
        {
            Vector3 touchGridPos = new Vector3(ray.origin.x, ray.origin.y, 0);

            Pathfinding.NNInfo closest;
            // Searches the active A* graph for the node nearest to the pointer, using the default
            // constraint.
            closest = AstarPath.active.GetNearest(touchGridPos, Pathfinding.NNConstraint.Default);
            if (closest.node != null)
            {
                GameManager2D.current.MoveGroundUnitToNewPosition((Vector3)closest.node.position);
            }
            else
            {
                GameManager2D.current.UserClicked_OnMap(new Vector3(ray.origin.x, ray.origin.y, 0));
            }
        }
    }

    /// <summary>
    /// moves the camera position so that it focuses on the tower base which has been clicked
    /// </summary>
    /// <param name="dtTime"></param>
    private void AdjustCameraPositionForTranslateBaseClick(float dtTime)
    {
        // The target is not clamped here because it was clamped when it was computed; the HUD
        // camera is moved to match.
        Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, newLocationForCameraForTowerClick, dtTime);
        hudReferenceCamera.transform.localPosition = Camera.main.transform.position;
    }

    /// <summary>
    /// moves the camera by shifting the toucvh point to a new position
    /// </summary>
    /// <param name="shift"></param>
    private void AdjustCameraPositionForTranslate(Vector2 shift)
    {
        // Shifts the camera by the drag delta, clamped to the bounds. For example, at x 7 with
        // possibleRight 7.5, a shift of 1 stops at 7.5.
        Camera.main.transform.position = new Vector3(Mathf.Clamp(cameraTransform.position.x + shift.x, possibleLeft, possibleRight)
            , Mathf.Clamp(cameraTransform.position.y + shift.y, possibleBottom, possibleTop)
            , cameraTransform.position.z);
        hudReferenceCamera.transform.localPosition = Camera.main.transform.position;
    }

    /// <summary>
    /// calculates new boundary limits of the current game scene along with the button scene
    /// so that camera zooming zooming out of these boundaries does not occur
    /// </summary>
    private void AdjustCameraPositionForZoom()
    {
        // Bounds for the camera centre at the current size. With an original size of 10, an aspect
        // of 1.5 and a current size of 5: top 5, bottom -5, width 7.5, and left -15 + 7.5 = -7.5,
        // right 7.5.
        currentOthoSize = Camera.main.orthographicSize;
        possibleWidth = currentOthoSize * currentAspectRatio;
        possibleTop = originalOthoSize - currentOthoSize;//top
        possibleBottom = currentOthoSize - originalOthoSize;//bottom
        possibleLeft = originalLeft + possibleWidth;//left
        possibleRight = originalRight - possibleWidth;
        // On the small-device branch, the HUD camera copies the zoom and the buttons scale by
        // current/original size; at size 5 of 10 the scale is 0.5, which keeps them the same size
        // on screen.
        if (scrollingOnSmallDevice)
        {
            hudReferenceCamera.orthographicSize = currentOthoSize;
            hudReferenceCamera.transform.localPosition = Camera.main.transform.position;
            if (hudButtons.Length > 0)
            {
                for (int i = 0; i < hudButtons.Length; i++)
                {
                    GameObject butt = hudButtons[i];
                    if (butt != null)
                    {
                        butt.transform.localScale = new Vector3(currentOthoSize / originalOthoSize,
                            currentOthoSize / originalOthoSize, 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// makes sure that camera can only go upto the top left , bottom right edges of the scene
    /// </summary>
    private void CheckBoundary()
    {
        // When the camera has left the bounds on an axis, that axis's force flips and shrinks to
        // -5%, so 0.4 becomes -0.02 and the camera bounces slightly back before the clamp below.
        if (cameraTransform.position.x < possibleLeft || cameraTransform.position.x > possibleRight)
        {
            cameraForce.x *= -0.05f;
        }
        if (cameraTransform.position.y < possibleBottom || cameraTransform.position.y > possibleTop)
        {
            cameraForce.y *= -0.05f;
        }
        cameraTransform.position = new Vector3(Mathf.Clamp(cameraTransform.position.x, possibleLeft, possibleRight)
            , Mathf.Clamp(cameraTransform.position.y, possibleBottom, possibleTop)
            , cameraTransform.position.z);
        hudReferenceCamera.transform.localPosition = Camera.main.transform.position;
    }

    /// <summary>
    /// calculates the position defferably for user to have the best view of the tower select button
    /// and tower panel
    /// </summary>
    /// <param name="hudPosHolder"></param>
    public void CalculateCameraPositionForTowerBaseClick_smallDevices(Vector3[] hudPosHolder)
    {
        // Runs only when zoom is allowed. The array needs at least four points, used as top [0],
        // bottom [1], left [2] and right [3]. An overshoot on either axis becomes a clamped glide
        // target; for example, with the camera at y 0, size 5 and a top point at 6.2, the camera
        // moves up by 1.2.
        if (ApplicationManager.current.zoomAllowed)
        {
            if (hudPosHolder != null)
            {
                float maxCameraY = cameraTransform.position.y + currentOthoSize;
                float minCameraY = cameraTransform.position.y - currentOthoSize;
                float minCameraX = cameraTransform.position.x - possibleWidth;
                float maxCameraX = cameraTransform.position.x + possibleWidth;
                float posAdjustX = 0;
                float posAdjustY = 0;
                bool camMovementNeeded = false;
                //check if up and down points are visible on the screen
                if (hudPosHolder[0].y > maxCameraY)
                {
                    posAdjustY = hudPosHolder[0].y - maxCameraY;
                    camMovementNeeded = true;
                }
                else if (hudPosHolder[1].y < minCameraY)
                {
                    posAdjustY = hudPosHolder[1].y - minCameraY;
                    camMovementNeeded = true;
                }

                if (hudPosHolder[2].x < minCameraX)
                {
                    posAdjustX = hudPosHolder[2].x - minCameraX;
                    camMovementNeeded = true;
                }
                else if (hudPosHolder[3].x > maxCameraX)
                {
                    posAdjustX = hudPosHolder[3].x - maxCameraX;
                    camMovementNeeded = true;
                }
                if (camMovementNeeded)
                {
                    cameraForce = Vector2.zero;
                    moveToNewLocationBecauseTowerBaseClicked = true;
                    newLocationForCameraForTowerClick = new Vector3(Mathf.Clamp(cameraTransform.position.x + posAdjustX, possibleLeft, possibleRight)
                        , Mathf.Clamp(cameraTransform.position.y + posAdjustY, possibleBottom, possibleTop)
                        , cameraTransform.position.z);
                }

            }
        }

    }

    /// <summary>
    /// calculates the position defferably for user to have the best view of the tower select button
    /// and tower panel
    /// </summary>
    /// <param name="hudPosHolder"></param>
    public void CalculateCameraPositionForTowerBaseClick(Vector3[] hudPosHolder)
    {
        // Same visibility check and glide target as the small-device version, using the same
        // four-point layout.
        if (ApplicationManager.current.zoomAllowed)
        {
            if (hudPosHolder != null)
            {
                float maxCameraY = cameraTransform.position.y + currentOthoSize;
                float minCameraY = cameraTransform.position.y - currentOthoSize;
                float minCameraX = cameraTransform.position.x - possibleWidth;
                float maxCameraX = cameraTransform.position.x + possibleWidth;
                float posAdjustX = 0;
                float posAdjustY = 0;
                bool camMovementNeeded = false;
                //check if up and down points are visible on the screen
                if (hudPosHolder[0].y > maxCameraY)
                {
                    posAdjustY = hudPosHolder[0].y - maxCameraY;
                    camMovementNeeded = true;
                }
                else if (hudPosHolder[1].y < minCameraY)
                {
                    posAdjustY = hudPosHolder[1].y - minCameraY;
                    camMovementNeeded = true;
                }

                if (hudPosHolder[2].x < minCameraX)
                {
                    posAdjustX = hudPosHolder[2].x - minCameraX;
                    camMovementNeeded = true;
                }
                else if (hudPosHolder[3].x > maxCameraX)
                {
                    posAdjustX = hudPosHolder[3].x - maxCameraX;
                    camMovementNeeded = true;
                }
                if (camMovementNeeded)
                {
                    cameraForce = Vector2.zero;
                    moveToNewLocationBecauseTowerBaseClicked = true;
                    newLocationForCameraForTowerClick = new Vector3(Mathf.Clamp(cameraTransform.position.x + posAdjustX, possibleLeft, possibleRight)
                        , Mathf.Clamp(cameraTransform.position.y + posAdjustY, possibleBottom, possibleTop)
                        , cameraTransform.position.z);
                }

            }
        }

    }

    /// <summary>
    /// calculates the position defferably for user to have the best view of the tower select button
    /// and tower panel
    /// </summary>
    /// <param name="hudPosHolder"></param>
    public void CalculateCameraPositionForTowerClick(Vector3[] hudPosHolder)
    {
        // Same visibility check and glide target as the two methods above, using the same
        // four-point layout.
        if (ApplicationManager.current.zoomAllowed)
        {
            if (hudPosHolder != null)
            {
                float maxCameraY = cameraTransform.position.y + currentOthoSize;
                float minCameraY = cameraTransform.position.y - currentOthoSize;
                float minCameraX = cameraTransform.position.x - possibleWidth;
                float maxCameraX = cameraTransform.position.x + possibleWidth;
                float posAdjustX = 0;
                float posAdjustY = 0;
                bool camMovementNeeded = false;
                //check if up and down points are visible on the screen
                if (hudPosHolder[0].y > maxCameraY)
                {
                    posAdjustY = hudPosHolder[0].y - maxCameraY;
                    camMovementNeeded = true;
                }
                else if (hudPosHolder[1].y < minCameraY)
                {
                    posAdjustY = hudPosHolder[1].y - minCameraY;
                    camMovementNeeded = true;
                }

                if (hudPosHolder[2].x < minCameraX)
                {
                    posAdjustX = hudPosHolder[2].x - minCameraX;
                    camMovementNeeded = true;
                }
                else if (hudPosHolder[3].x > maxCameraX)
                {
                    posAdjustX = hudPosHolder[3].x - maxCameraX;
                    camMovementNeeded = true;
                }
                if (camMovementNeeded)
                {
                    cameraForce = Vector2.zero;
                    moveToNewLocationBecauseTowerBaseClicked = true;
                    newLocationForCameraForTowerClick = new Vector3(Mathf.Clamp(cameraTransform.position.x + posAdjustX, possibleLeft, possibleRight)
                        , Mathf.Clamp(cameraTransform.position.y + posAdjustY, possibleBottom, possibleTop)
                        , cameraTransform.position.z);
                }

            }
        }

    }

    public void ManualZoomIn()
    {
        // Steps 0.05 closer per call, stopping at zoomTo3Times. On the small-device branch, the
        // fingerState change is overwritten by the next Update unless a pinch is under way.
        float zoomFraction = 0.05f;
        if (zoomFraction > 0)
        {
            //check if the zoom will go beyond the allowed zoom level
            if (zoomTo3Times > (currentOthoSize - zoomFraction))
            {
                Camera.main.orthographicSize = zoomTo3Times;
            }
            else
            {
                Camera.main.orthographicSize -= zoomFraction;
            }
            if (fingerState == FingerState.NoFingers)
            {
                fingerState = FingerState.TwoFingerStarted;
            }
        }
        else if (zoomFraction < 0)
        {
            //check if the zoom will go beyond the allowed zoom level
            if (originalOthoSize < (currentOthoSize - zoomFraction))
            {
                Camera.main.orthographicSize = originalOthoSize;
            }
            else
            {
                Camera.main.orthographicSize -= zoomFraction;
            }
            if (fingerState == FingerState.NoFingers)
            {
                fingerState = FingerState.TwoFingerStarted;
            }
        }
        AdjustCameraPositionForZoom();
        cameraTransform.position = new Vector3(Mathf.Clamp(cameraTransform.position.x, possibleLeft, possibleRight)
            , Mathf.Clamp(cameraTransform.position.y, possibleBottom, possibleTop)
            , cameraTransform.position.z);
    }

    public void ManualZoomOut()
    {
        // Steps 0.05 farther per call, capped at the original size, then re-clamps the camera to
        // the wider bounds.
        float zoomFraction = -0.05f;
        if (zoomFraction > 0)
        {
            //check if the zoom will go beyond the allowed zoom level
            if (zoomTo3Times > (currentOthoSize - zoomFraction))
            {
                Camera.main.orthographicSize = zoomTo3Times;
            }
            else
            {
                Camera.main.orthographicSize -= zoomFraction;
            }
            if (fingerState == FingerState.NoFingers)
            {
                fingerState = FingerState.TwoFingerStarted;
            }
        }
        else if (zoomFraction < 0)
        {
            //check if the zoom will go beyond the allowed zoom level
            if (originalOthoSize < (currentOthoSize - zoomFraction))
            {
                Camera.main.orthographicSize = originalOthoSize;
            }
            else
            {
                Camera.main.orthographicSize -= zoomFraction;
            }
            if (fingerState == FingerState.NoFingers)
            {
                fingerState = FingerState.TwoFingerStarted;
            }
        }
        AdjustCameraPositionForZoom();
        cameraTransform.position = new Vector3(Mathf.Clamp(cameraTransform.position.x, possibleLeft, possibleRight)
            , Mathf.Clamp(cameraTransform.position.y, possibleBottom, possibleTop)
            , cameraTransform.position.z);
    }


    void OnDestroy()
    {
        // Clears the references this component held.
        selectedGroundUnit = null;
        cameraTransform = null;
        hudReferenceCamera = null;
        groudUnitPathPrefab = null;
        hudButtons = null;
        groudUnitPathObject = null;
    }
}
