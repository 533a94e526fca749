/*
 * Moves this object sideways against the scroll of a panel to give a parallax effect, keeping it
 * between min and max. If it passes a bound, it eases back to its start position.
 */
using UnityEngine;

public class parallaxTest : MonoBehaviour {

    public Transform panelTrfm;

	public float parallaxOffset = 0.4f;
	public float min;
	public float max;
	
	private float prevPanelPos;
	private float curPanelPos;
	private Vector3 initPosition;
	private bool isInSpring;
	private bool isSettle;
	// Use this for initialization
	void Start () {
		initPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
		prevPanelPos = panelTrfm.localPosition.x;
		curPanelPos =  panelTrfm.localPosition.x;
		
		// Captured once, so enabling the SpringPanel later does not turn the effect on.
		isInSpring = panelTrfm.GetComponent<SpringPanel>().enabled;
	}
	
	// Update is called once per frame
	void Update () {
		// Works out to parallaxOffset, apart from float rounding: with curPanelPos 5 and offset
		// 0.4, 5 − 4.6 = 0.4.
		float temp = curPanelPos - (curPanelPos-parallaxOffset);

        float x = transform.localPosition.x;

			
		// Settling steps toward the start x by 1.5 × temp per frame, so 0.6 when temp is 0.4. It
		// stops once within temp of the start position.
		if(isSettle){
			if( transform.localPosition.x > initPosition.x){
				transform.localPosition = new Vector3(x-temp*1.5f, transform.localPosition.y, transform.localPosition.z);
			}else if( transform.localPosition.x < initPosition.x)
			{
				transform.localPosition = new Vector3(x+temp*1.5f, transform.localPosition.y, transform.localPosition.z);
			}
			if(Vector3.Distance(transform.localPosition, initPosition) < temp ) 
			{
					isSettle = false;
			}
			
			
		}
		if (isInSpring && !isSettle) {
			// Going past a bound starts settling instead of moving this frame.
			if(x < min){
				x = min;
				isSettle =  true;
			}
			else if( x > max){
				x = max;
				isSettle =  true;
			}
			// The panel moved right since the last recorded position, so this object shifts left
			// by temp.
			if ( curPanelPos > prevPanelPos && !isSettle) {
                prevPanelPos = curPanelPos;
                if(x <= max && x>=min)
                {
                	transform.localPosition = new Vector3(x-temp, transform.localPosition.y, transform.localPosition.z);
     			}              
            }
			else if (curPanelPos < prevPanelPos && !isSettle){
                prevPanelPos = curPanelPos;
                if(x <= max && x>=min)
                {                
					transform.localPosition = new Vector3(x+temp, transform.localPosition.y, transform.localPosition.z);
                }
            }
        }
		// Read at the end of the frame so the next Update compares the new panel position against
		// prevPanelPos.
		curPanelPos = panelTrfm.localPosition.x;
		
	}
}
