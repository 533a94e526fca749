using UnityEngine;

/// <summary>
/// Drag hint of the tutorial: the finger presses on the rig (FingerScaling's pulse), slides to the
/// end point, and starts over from the rig until the hint is hidden.
/// </summary>
public class RigMovementTutorial : MonoBehaviour {
		public FingerScaling Finger;
		public float dragDuration = 1.0f;

		private Transform trans;
		private Vector3 startPosition;
		private Vector3 endPosition;
		private float localTime;
		private bool isDragging;

		void Awake(){
				trans = gameObject.transform;
				isDragging = false;
		}

		public void ShowDragTutorial(Vector3 start, Vector3 end){
				startPosition = start;
				endPosition = end;
				trans.position = startPosition;
				isDragging = false;
				Finger.ScaleFinger();
		}

		public void HideDragTutorial(){
				isDragging = false;
				Finger.StopScaleFinger();
				gameObject.SetActive(false);
		}

		#region CallBack_For_Finger_Scale
		public void InfromFromFingerScaleToStart(){
				localTime = 0;
				isDragging = true;
		}
		#endregion

		void FixedUpdate(){
				if (isDragging) {
						localTime += Time.fixedDeltaTime;
						trans.position = Vector3.Lerp(startPosition, endPosition, localTime / dragDuration);
						// At the end point the hint goes back to the rig and presses again.
						if(localTime >= dragDuration){
								isDragging = false;
								trans.position = startPosition;
								Finger.ScaleFinger();
						}
				}
		}

		void OnDestroy () {
				trans = null;
				Finger = null;
		}
}
