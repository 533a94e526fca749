/*
 * Fills a tower panel in upper case. Both SetProperties overloads hide the two alternate bars and
 * write the main stats, but the four-argument one leaves Distance unchanged. SetPropertiesAlt then
 * shows one alternate bar and fills it, so it must follow SetProperties.
 */
using UnityEngine;

public class PropertiesTower : MonoBehaviour {

	public UILabel Name;
	public UILabel Health;
	public UILabel Damage;
	public UILabel RateOfFire;
	public UILabel Distance; 
	
	public UILabel NameAlt; 	
	public UILabel DamageAlt;
	public UILabel RateOfFireAlt;
	
	public UILabel NameAltCmd; 	
	public UILabel DamageAltCmd;
	public UILabel RateOfFireAltCmd;
	
	public GameObject AltBar1;
	public GameObject AltBar1CommandCenter;

	public void SetProperties(string name, string health ,string damage , string rateOfFire, string distance)
	{
		AltBar1.SetActive(false);
		AltBar1CommandCenter.SetActive(false);
		
		Name.text = name.ToUpper();
		Health.text = health.ToUpper();
		Damage.text = damage.ToUpper();
		RateOfFire.text  = rateOfFire.ToUpper();
		Distance.text = distance.ToUpper();
		
	}

	public void SetProperties(string name, string health ,string damage , string rateOfFire)
	{
		AltBar1.SetActive(false);
		AltBar1CommandCenter.SetActive(false);
		
		Name.text = name.ToUpper();
		Health.text = health.ToUpper();
		Damage.text = damage.ToUpper();
		RateOfFire.text  = rateOfFire.ToUpper();
		
	}

	
	/// <summary>
	/// isCommandCenter chooses between the two bars; the other bar is hidden, so only one is ever
	/// visible after this call.
	/// </summary>
	public void SetPropertiesAlt(string name , string damage , string rateOfFire  , bool isCommandCenter)
	{
		if(isCommandCenter)
		{
			AltBar1.SetActive(false);	
			AltBar1CommandCenter.SetActive(true);
			
			NameAltCmd.text = name.ToUpper();
			DamageAltCmd.text = damage.ToUpper();
			RateOfFireAltCmd.text = rateOfFire.ToUpper();
			
		}
		else
		{
			AltBar1CommandCenter.SetActive(false);
			AltBar1.SetActive(true);
		
			NameAlt.text = name.ToUpper();
			DamageAlt.text = damage.ToUpper();
			RateOfFireAlt.text = rateOfFire.ToUpper();
		}
	}
}
