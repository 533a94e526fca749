/*
 * Fills a command center panel with upper-cased text. SetProperties writes the main stats and
 * hides both alternate bars, while SetPropertiesAlt1 and SetPropertiesAlt2 each show and fill one
 * bar. The alternate setters must therefore run after SetProperties.
 */
using UnityEngine;

public class PropertiesCommandCenter : MonoBehaviour {

	public UILabel Name;
	public UILabel Health;
	public UILabel Damage;
	public UILabel Type; 
	
	public UILabel NameAlt1;
	public UILabel DamageAlt1;
	public UILabel TypeAlt1;
	
	public UILabel NameAlt2;
	public UILabel DamageAlt2;
	public UILabel TypeAlt2;
	
	public GameObject AltBar1;
	public GameObject AltBar2;
	
	public void SetProperties(string name, string health ,string damage , string _type)
	{
		AltBar1.SetActive(false);
		AltBar2.SetActive(false);
		
		Name.text = name.ToUpper();
		Health.text = health.ToUpper();
		Damage.text = damage.ToUpper();
		Type.text = _type.ToUpper();
	
	}
	
	public void SetPropertiesAlt1(string name , string damage , string typeAlt)
	{
		AltBar1.SetActive(true);
		
		NameAlt1.text = name.ToUpper();
		DamageAlt1.text = damage.ToUpper();
		TypeAlt1.text = typeAlt.ToUpper();
		
	}
	
	public void SetPropertiesAlt2(string name , string damage , string typeAlt)
	{
		AltBar2.SetActive(true);
		
		NameAlt2.text = name.ToUpper();
		DamageAlt2.text = damage.ToUpper();
		TypeAlt2.text = typeAlt.ToUpper();
		
	}
}
