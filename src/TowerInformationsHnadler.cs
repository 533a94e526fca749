/*
 * Fills an information panel using one of three tower layouts, each with its own labels and
 * optional attachment sections. Every ShowInformation method first calls Begining to hide all
 * layouts and attachment sections. It then turns on its own layout, writes the passed strings into
 * its labels and shows attachment sections according to its flags. The ShowCurrentHealth methods
 * rewrite only one health label and do not change which layout is visible.
 */
using UnityEngine;

public class TowerInformationsHnadler : MonoBehaviour {

	public GameObject CannonRocketNitro,CannonRocketNitroAttachment;
	public GameObject FactoryFortress,FactoryFortreessAttachment01,FactoryFortreessAttachment02;
	public GameObject Control,TimeGate_1,TimeGate_2,Healer,ImpactDrive;
	public UILabel towerName_CRN,currentHealth_CRN,baseHealth_CRN,damage_CRN_1,type_CRN_1,attachmentName_CRN,damage_CRN_2,damage_CRN_perSec,type_CRN_2;
	public UILabel towerName_FF,currentHealth_FF,baseHealth_FF,respawn_FF,attachmentName_1_FF,baseHealth_1_FF,damage_1_FF,attachmentName_2_FF,baseHealth_2_FF,damage_2_FF;
	public UILabel towerName_C,currentHealth_C,baseHealth_C,nitrusRespawn_C,attachmentName_Heal,ratio_Heal,duration_Heal,attachmentName_TimeGate_1,speed_TimeGate_1,duration_TimeGate_1;
	public UILabel attachmentName_TimeGate_2,speed_TimeGate_2,duration_TimeGate_2,attachmentName_ImpactDrive,hit_ImpactDrive,burn_ImpactDrive,duration_ImpactDrive;

	/// <summary>
	/// Rewrites only the current-health text and leaves the base stats and visibility as they are.
	/// </summary>
	public void ShowCurrentHealth_CANNON_ROCKET_NITRO(string currentHealth){
		currentHealth_CRN.text = currentHealth;
	}

	/// <summary>
	/// Shows the cannon, rocket and nitro layout with its base stats. The attachment section is
	/// filled and shown only when attachemntEnabled is true, and perSec toggles the per-second
	/// damage label. When the flag is false, the attachment labels keep their old text but stay
	/// hidden because Begining turned the section off.
	/// </summary>
	public void ShowInformation_CANNON_ROCKET_NITRO(string towerName,string healthBase,string damage,string type,bool attachemntEnabled,string attachmentName,string attachmentDamage,string attachmentType,bool perSec){

		Begining();

		CannonRocketNitro.SetActive (true);

		towerName_CRN.text = towerName;
		baseHealth_CRN.text = healthBase;
		damage_CRN_1.text = damage;
		type_CRN_1.text = type;

		if(attachemntEnabled){
			CannonRocketNitroAttachment.SetActive(true);
			attachmentName_CRN.text = attachmentName;
			damage_CRN_2.text = attachmentDamage;
			type_CRN_2.text = attachmentType;
			if(perSec){
				damage_CRN_perSec.gameObject.SetActive(true);
			}else{
				damage_CRN_perSec.gameObject.SetActive(false);
			}
		}

	}

	public void ShowCurrentHealth_FACTORY_FORTRESS(string currentHealth){
		currentHealth_FF.text = currentHealth;
	}

	/// <summary>
	/// The first unit section is always shown; the second is shown and filled only when
	/// attachemntEnabled is true.
	/// </summary>
	public void ShowInformation_FACTORY_FORTRESS(string towerName,string baseHealth,string respawn,string unit_1_name,string unit_1_health,string unit_1_damage,bool attachemntEnabled,string unit_2_name,string unit_2_health,string unit_2_damage){
		
		Begining();
		
		FactoryFortress.SetActive (true);
		FactoryFortreessAttachment01.SetActive (true);
		
		towerName_FF.text = towerName;
		baseHealth_FF.text = baseHealth;
		respawn_FF.text = respawn;
		attachmentName_1_FF.text = unit_1_name;
		baseHealth_1_FF.text = unit_1_health;
		damage_1_FF.text = unit_1_damage;
		
		if(attachemntEnabled){
			FactoryFortreessAttachment02.SetActive(true);
			attachmentName_2_FF.text = unit_2_name;
			baseHealth_2_FF.text = unit_2_health;
			damage_2_FF.text = unit_2_damage;
		}
		
	}

	public void ShowCurrentHealth_CONTROL(string currentHealth){
		currentHealth_C.text = currentHealth;
	}

	/// <summary>
	/// Healer and ImpactDrive each show according to their own flag. The time gate uses slot 2 when
	/// isHeal is also set, and slot 1 when isID is set without isHeal; with isTG alone, neither
	/// slot is shown. For example, isHeal false, isTG true and isID true fills TimeGate_1.
	/// </summary>
	public void ShowInformation_CONTROL(string towerName,string baseHealth,string nitrusRespawn,bool isHeal,bool isTG,bool isID,string healName,string healRatio,string healDuration,string TG_name,string TG_speedReduction,string TG_duration,string ID_name,string ID_hitDamage,string ID_burnDamage,string ID_burnDuration){

		Begining();

		Control.SetActive (true);

		towerName_C.text = towerName;
		baseHealth_C.text = baseHealth;
		nitrusRespawn_C.text = nitrusRespawn;

		if (isHeal) {
			Healer.SetActive(true);
			attachmentName_Heal.text = healName;
			ratio_Heal.text = healRatio;
			duration_Heal.text = healDuration;
		}

		if (isHeal && isTG) {
			TimeGate_2.SetActive(true);
			attachmentName_TimeGate_2.text = TG_name;
			speed_TimeGate_2.text =TG_speedReduction;
			duration_TimeGate_2.text = TG_duration;
		}else if(isID && isTG){
			
			TimeGate_1.SetActive(true);
			attachmentName_TimeGate_1.text = TG_name;
			speed_TimeGate_1.text = TG_speedReduction;
			duration_TimeGate_1.text = TG_duration;
		}

		if (isID) {
			ImpactDrive.SetActive (true);
			attachmentName_ImpactDrive.text = ID_name;
			hit_ImpactDrive.text = ID_hitDamage;
			burn_ImpactDrive.text = ID_burnDamage;
			duration_ImpactDrive.text = ID_burnDuration;

		}

	}

	/// <summary>
	/// Hides all ten layout and attachment objects. Each ShowInformation call runs it before
	/// turning anything on, so only the sections that call enables stay visible.
	/// </summary>
	private void Begining(){
		CannonRocketNitro.SetActive (false);
		CannonRocketNitroAttachment.SetActive (false);
		FactoryFortress.SetActive (false);
		FactoryFortreessAttachment01.SetActive (false);
		FactoryFortreessAttachment02.SetActive (false);
		Control.SetActive (false);
		TimeGate_1.SetActive (false);
		TimeGate_2.SetActive (false);
		Healer.SetActive (false);
		ImpactDrive.SetActive (false);
	}

	/// <summary>
	/// Sets every inspector reference to null when the component is destroyed.
	/// </summary>
	private void OnDestroy(){
		CannonRocketNitro=null;
		CannonRocketNitroAttachment=null;
		FactoryFortress=null;
		FactoryFortreessAttachment01=null;
		FactoryFortreessAttachment02=null;
		Control=null;
		TimeGate_1=null;
		TimeGate_2=null;
		Healer=null;
		ImpactDrive=null;
		towerName_CRN=null;
		currentHealth_CRN=null;
		baseHealth_CRN=null;
		damage_CRN_1=null;
		type_CRN_1=null;
		attachmentName_CRN=null;
		damage_CRN_2=null;
		damage_CRN_perSec=null;
		type_CRN_2=null;
		towerName_FF=null;
		currentHealth_FF=null;
		baseHealth_FF=null;
		respawn_FF=null;
		attachmentName_1_FF=null;
		baseHealth_1_FF=null;
		damage_1_FF=null;
		attachmentName_2_FF=null;
		baseHealth_2_FF=null;
		damage_2_FF=null;
		towerName_C=null;
		currentHealth_C=null;
		baseHealth_C=null;
		nitrusRespawn_C=null;
		attachmentName_Heal=null;
		ratio_Heal=null;
		duration_Heal=null;
		attachmentName_TimeGate_1=null;
		speed_TimeGate_1=null;
		duration_TimeGate_1=null;
		attachmentName_TimeGate_2=null;
		speed_TimeGate_2=null;
		duration_TimeGate_2=null;
		attachmentName_ImpactDrive=null;
		hit_ImpactDrive=null;
		burn_ImpactDrive=null;
		duration_ImpactDrive=null;
	}
}
