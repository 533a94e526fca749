/*
 * Moves this object to a given world point and shows a message box together with some of six
 * button GameObjects, or hides all of them. EnableRestriction moves the transform cached in Start,
 * then turns on the message box and chooses the active buttons from a state number.
 * DisableRestriction turns all seven objects off. Start must run before EnableRestriction, because
 * trans is set only there.
 */
using UnityEngine;

public class RestrictRaycast : MonoBehaviour 
{
	public GameObject	Button_01;
	public GameObject	Button_02;
	public GameObject	Button_03;
	public GameObject	Button_04;
	public GameObject	Button_05;
	public GameObject	Button_06;
	public GameObject	MessageBox;
	
	private Transform 	trans;
	
	// Use this for initialization
	void Start () 
	{
		trans = this.gameObject.transform;
	}
	
	public void DisableRestriction()
	{
		HideAllColliderGameObjects();
	}
	
	public void EnableRestriction( Vector3 worldPosition, int state)
	{
		trans.position = worldPosition;
		
		EnablColliderGameObjects( state);
	}
	
	void HideAllColliderGameObjects()
	{
		Button_01.SetActive(false);
		Button_02.SetActive(false);
		Button_03.SetActive(false);
		Button_04.SetActive(false);
		Button_05.SetActive(false);
		Button_06.SetActive(false);
		
		MessageBox.SetActive(false);
	}
	
	void EnablColliderGameObjects( int state)
	{
		MessageBox.SetActive(true);
		
		// Each case sets all six buttons, so the result does not depend on what an earlier call
		// left active.
		switch( state)
		{	
			case 0:
				Button_01.SetActive(true);
				Button_02.SetActive(true);
				Button_03.SetActive(true);
				Button_04.SetActive(true);
				Button_05.SetActive(true);
				Button_06.SetActive(true);
				break;
				
			// State 1 shows only buttons 3, 4 and 5. State 2 shows buttons 2, 3, 4 and 6.
			case 1:
				Button_01.SetActive(false);
				Button_02.SetActive(false);
				Button_03.SetActive(true);
				Button_04.SetActive(true);
				Button_05.SetActive(true);
				Button_06.SetActive(false);
				break;
			
			case 2:
				Button_01.SetActive(false);
				Button_02.SetActive(true);
				Button_03.SetActive(true);
				Button_04.SetActive(true);
				Button_05.SetActive(false);
				Button_06.SetActive(true);
				break;
			
			// States 3 and 4 give the same set: every button except Button_01.
			case 3:
				Button_01.SetActive(false);
				Button_02.SetActive(true);
				Button_03.SetActive(true);
				Button_04.SetActive(true);
				Button_05.SetActive(true);
				Button_06.SetActive(true);
				break;
			
			case 4:
				Button_01.SetActive(false);
				Button_02.SetActive(true);
				Button_03.SetActive(true);
				Button_04.SetActive(true);
				Button_05.SetActive(true);
				Button_06.SetActive(true);
				break;
			
			// State 0 and any value outside 1 to 4, negatives included, show all six buttons.
			default:
				Button_01.SetActive(true);
				Button_02.SetActive(true);
				Button_03.SetActive(true);
				Button_04.SetActive(true);
				Button_05.SetActive(true);
				Button_06.SetActive(true);
				break;
		}
	}
	
	void OnDestroy()
	{
		Button_01 = null;
		Button_02 = null;
		Button_03 = null;
		Button_04 = null; 
		Button_05 = null; 
		Button_06 = null;
		MessageBox = null;
		trans = null;
	}
}
