/*
 * Shows information about either a moving creep or an enemy tower in one panel. The two
 * ShowInformation methods switch on their own group, switch off the other and fill the static
 * labels. The ShowCurrentHealth methods change only the current-health label, so they can be
 * called repeatedly while the panel is shown.
 */
using UnityEngine;

public class CreepInformationsHandler : MonoBehaviour {


	public GameObject movingCreepData;
	public GameObject enemyTowerData;
	public UILabel creepName;
	public UILabel currentHealth;
	public UILabel baseHealth;
	public UILabel damage;
	public UILabel lives;
	public UILabel resistance;
	public UILabel enemyTowerName;
	public UILabel currentHealthEnemyTower;
	public UILabel baseHealthEnemyTower;
	public UILabel damageEnemyTower;
	
	/// <summary>
	/// Sets only the text; it does not switch on the creep group.
	/// </summary>
	public void ShowCurrentHealth_CREEPS(string curent_Health)
	{
		currentHealth.text = curent_Health;
		
	}
	
	public void ShowCurrentHealth_ENEMYTOWER(string curent_Health)
	{
		currentHealthEnemyTower.text = curent_Health;
		
	}
	public void ShowInformation_CREEPS(string creep_Name,string base_Health,string _damage,string _lives,string _resistance)
	{
		movingCreepData.SetActive(true);
		enemyTowerData.SetActive(false);
		creepName.text = creep_Name;
		baseHealth.text = base_Health;
		damage.text = _damage;
		lives.text = _lives;
		resistance.text = _resistance;
	}
	
	public void ShowInformation_ENEMYTOWER(string enemyTower_Name,string baseHealth_EnemyTower,string damage_EnemyTower)
	{
		movingCreepData.SetActive(false);
		enemyTowerData.SetActive(true);
		enemyTowerName.text = enemyTower_Name;
		baseHealthEnemyTower.text = baseHealth_EnemyTower;
		damageEnemyTower.text = damage_EnemyTower;
	}
    /// <summary>
    /// Clears the label references when the object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        // remove objects 
        creepName = null;
        currentHealth = null;
        baseHealth = null;
        damage = null;
        lives = null;
        resistance = null;
        enemyTowerName = null;
        currentHealthEnemyTower = null;
        baseHealthEnemyTower = null;
        damageEnemyTower = null;
    }
}
