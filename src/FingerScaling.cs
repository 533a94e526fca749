/*
 * Plays a short scale pulse on each physics step after ScaleFinger is called, then tells the
 * linked RigMovementTutorial it has finished.
 */
using UnityEngine;

public class FingerScaling : MonoBehaviour {
		private Vector3 originalScale;
		private Vector3 tempScale;
		private Transform trans;
		private float scalduration;
		private float localTime;
		private bool canStart;
		private float offsetVal;

		public RigMovementTutorial RigMovementTut;

		void Awake(){
				
				trans = gameObject.transform;
				tempScale = originalScale = trans.localScale;
				scalduration = 0.25f;
				localTime = 0;
				offsetVal = 4;
				canStart = false;

		}
	


		public void ScaleFinger(){

				gameObject.SetActive(true);

				canStart = true;

		}

		public void StopScaleFinger(){
				this.renderer.enabled = false;
				canStart = false;
		}


		void FixedUpdate(){ //in FixedUpdate, by default, the FPS is 50.

				if (canStart) {
						// The factor is offsetVal*t minus (offsetVal/scalduration)*t², which is
						// zero at t=0 and at t=scalduration. With 4 and 0.25 it peaks at t=0.125
						// with 0.25, so the object grows to 1.25 times its original scale.
						trans.localScale = originalScale + tempScale*((-(localTime*localTime))*(offsetVal/scalduration) + offsetVal*localTime );
				
						localTime += Time.fixedDeltaTime;
						// Past the duration the scale is snapped back and the timer reset, so a
						// later ScaleFinger replays the same pulse.
						if(localTime > scalduration){
								trans.localScale  = originalScale;
								tempScale = originalScale;
					
								localTime = 0;
					
								FingerScaleFinished ();
								canStart = false;
						}
				}
		}



		#region CallBack_For_Finger_Scale
		public void FingerScaleFinished(){

					RigMovementTut.InfromFromFingerScaleToStart ();

		}
		#endregion
		


		void OnDestroy () {

				trans = null;
				RigMovementTut = null;

		}
		
}
