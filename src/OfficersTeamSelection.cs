/*
 * Switches a team button between its active and inactive objects, with ResetStatus and MakeActive
 * setting them to opposite states.
 */
using UnityEngine;

public class OfficersTeamSelection : MonoBehaviour
{
	public GameObject btnActive;
	public GameObject btnInactive;
	public int TeamID;
	public UISprite Background;
	
	public void ResetStatus(){
		btnActive.SetActive(false);
		btnInactive.SetActive(true);
	}
	
	
	public void MakeActive(){
		btnActive.SetActive(true);
		btnInactive.SetActive(false);
	}
}
