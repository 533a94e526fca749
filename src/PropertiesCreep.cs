/*
 * Writes a creep's five stats into labels in upper case; ToUpper throws on null, so every argument
 * needs a value.
 */
using UnityEngine;

public class PropertiesCreep : MonoBehaviour {

	public UILabel Name;
	public UILabel Health;
	public UILabel Damage;
	public UILabel Shield;
	public UILabel Hearts;

	public void SetProperties(string name, string health ,string damage , string shield , string hearts)
	{
		Name.text = name.ToUpper();
		Health.text = health.ToUpper();
		Damage.text = damage.ToUpper();
		Shield.text = shield.ToUpper();
		Hearts.text = hearts.ToUpper();
		
	}
}
