/*
 * Opens the creep info box for this slot and creep, then pauses the game and hides itself.
 */
using UnityEngine;

public class NewCreepInfo : MonoBehaviour 
{
	int newCreepID;
	public void ShowCreepInfoBox()
	{
		NewCreepInfoBox _script	= CreepInfoBox.GetComponent<NewCreepInfoBox>();
		// Hands the info box this object as its sender.
		_script.SetSender		= this.gameObject;
		_script.ShowCreepInfo(slotID, newCreepID);
		CreepInfoBox.SetActive(true);
		Time.timeScale = 0f;
		this.gameObject.SetActive(false);
		AudioManager.current.AU_AttackButtonsOnHUD();
	}

	// Start
	void Start () 
	{
	}

	// Update
	void Update () 
	{
	}

	public int NewCreepID
	{
		get 
		{
			return newCreepID;
		}
		set 
		{
			newCreepID	= value;
		}
	}

	public int slotID;
	public GameObject CreepInfoBox;
}
