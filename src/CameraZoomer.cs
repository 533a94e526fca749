/*
 * Captures the main camera's starting view and can clamp the camera so a smaller view stays inside
 * it. Start stores the orthographic size and the view's edges: half-height for top and bottom,
 * half-height times aspect for left and right.
 */
using UnityEngine;

public class CameraZoomer : MonoBehaviour
{
	
	void Start ()
	{
		originalOthoSize = Camera.main.orthographicSize;
		// A third of the starting size, which is a view magnified three times.
		zoomTo3Times = originalOthoSize / 3f;

		originalTop = originalOthoSize;
		originalBottom = -originalOthoSize;
		originalLeft = -originalOthoSize * Camera.main.aspect;
		originalRight = originalOthoSize * Camera.main.aspect;
	}

	private const float zoomAmount = 0.5f;

	private float originalOthoSize;
	float zoomTo3Times;
	
	float originalTop;
	float originalBottom;
	float originalLeft;
	float originalRight;

	void Update ()
	{
		float scale = Time.deltaTime;
	}
	
	void AdjustCameraPosition ()
	{
		float cameraOrthographicSize = Camera.main.orthographicSize;
		float cameraOrthographicWidth = cameraOrthographicSize * Camera.main.aspect;
		
		float calculatedCameraMaxYPosition = originalOthoSize - cameraOrthographicSize;
		float calculatedCameraMinYPosition = cameraOrthographicSize - originalOthoSize;
		
		// With start size 5 and aspect 2 the edges are at ±10; at size 2 the half-width is 4, so x
		// is held in [-6, 6] and y in [-3, 3].
		float calculatedCameraMinXPosition = originalLeft + cameraOrthographicWidth;
		float calculatedCameraMaxXPosition = originalRight - cameraOrthographicWidth;
		
		Camera.main.transform.position = new Vector3 (Mathf.Clamp (transform.position.x,
		                                                           calculatedCameraMinXPosition, calculatedCameraMaxXPosition),
		                                               Mathf.Clamp (transform.position.y,
		             calculatedCameraMinYPosition, calculatedCameraMaxYPosition), Camera.main.transform.position.z);
	}
}
