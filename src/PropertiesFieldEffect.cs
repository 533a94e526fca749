/*
 * Shows a field effect's name and description in upper case.
 */
using UnityEngine;

public class PropertiesFieldEffect : MonoBehaviour {

	public UILabel Desc;
	public UILabel effectName ;
	
	public void SetDescription(string effect_Name , string effect_Description)
	{
		Desc.text = effect_Description.ToUpper();
		effectName.text = effect_Name.ToUpper();
	}
}
