/*
 * Writes a team member's stats into labels exactly as given, without changing case.
 * ShowCurrentHealth_TEAM updates only current health and can be called alone as health changes.
 * ShowInformation_Team sets the other labels.
 */
using UnityEngine;

public class TeamInformationsHandler : MonoBehaviour 
{
	public UILabel rigName;
	public UILabel currentHealth;
	public UILabel baseHealth;
	public UILabel damage;
	public UILabel commanderName; 
	public UILabel critical;
	public UILabel experience;
	

	
	
	public void ShowCurrentHealth_TEAM(string current_Health)
	{
		currentHealth.text = current_Health;
	}
	
	public void ShowInformation_Team(string rig_Name, string base_Health , string overall_Damage , string commander_Name , string _critical , string _experience)
	{
		rigName.text = rig_Name;
	    baseHealth.text = base_Health;
		damage.text = overall_Damage;
		commanderName.text = commander_Name ;
		critical.text = _critical;
		experience.text= _experience;
		
	}
	
	/// <summary>
	/// Drops the label references when the object is destroyed.
	/// </summary>
	void OnDestroy()
	{
		rigName = null;
	  	currentHealth = null;
	 	baseHealth = null;
	    damage = null;
	    commanderName = null; 
		critical = null;
		experience = null;
		
	}
}
