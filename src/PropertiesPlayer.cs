/*
 * Fills the player unit labels in upper case. SetCOProperties sets the commander's labels, and its
 * parameters default to empty, so any omitted value clears its label.
 */
using UnityEngine;

public class PropertiesPlayer : MonoBehaviour {

	public UILabel Name;
	public UILabel Health;
	public UILabel Damage;
	public UILabel type;
	public UILabel special;
	
	
	public UILabel lblCOName;
	public UILabel lblSpecial;
	public UILabel lblPassive;
	
	
	public void SetProperties(string name, string health ,string damage , string _type , string _special)
	{
		Name.text = name.ToUpper();
		Health.text = health.ToUpper();
		Damage.text = damage.ToUpper();
		type.text = _type.ToUpper();
		special.text = _special.ToUpper();
	}

	public void SetCOProperties(string COname = "" , string special = "" , string passive = "")
	{
		lblCOName.text = COname.ToUpper();
		lblSpecial	.text = special.ToUpper();	
		lblPassive.	text = passive.ToUpper();
	}
	

	
}
