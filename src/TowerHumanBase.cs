/*
 * The human side's fixed base. Start sets its own fields without calling base.Start, registers it
 * with GameManager2D under the fixed ID "HB_MAIN" and builds its health bar. TakeDamage scales
 * incoming damage through GetTakeDamageAmount. At zero health, it removes the base from the game,
 * sends several destruction notices and destroys it. The base cannot attack creeps and cannot be
 * sold.
 */
using UnityEngine;

public class TowerHumanBase : Tower2DFixed
{
	private TowerDataHolder TowerData;
	
	
	
	protected override void Start() {
		
		towerCategoryNo				= 100;
		isAlive						= true;
		trans						= gameObject.transform;
		towerType					= Tower2D.TowerType.Fixed;
		
		TowerData					= new TowerDataHolder();
		towerBaseHealth				= TowerData.HUMAN_BASE_TOWER_Health;       
		towerHealth					= towerBaseHealth;
		
		// This fixed ID, unlike a generated one, is the key used both here and in
		// TowerRemovedFromGame.
		towerID						= "HB_MAIN";
		GameManager2D.current.TowerAddedToGame(towerID, this);
		
		InitHealthBar();
	}
	
	
	public void InitilizeParametersOnInterruption(float originalHealth, float presentHealth){
	}
	
	
	
	public override bool CanAttackCreeps(){
		return false;
	}
	
	
	
	
	
	public override void TakeDamage(string damageCauser, float damageAmount , GameManager2D.UsedWeapon weapon){
		if (isAlive){
			towerHealth -= 	GetTakeDamageAmount(damageAmount);
			this.UpdateTowerFixedHealthBar();
			
			if (towerHealth <=0){
				// Clearing isAlive first makes later hits no-ops, so the destruction notices fire
				// only once.
				isAlive = false;
				GameManager2D.current.TowerRemovedFromGame(towerID);
				
				
				GameManager2D.current.CommandCenterDestroyed();
				GameManager2D.current.Inform_TowerGetDestroyed(false, this);
				
				GameManager2D.current.InformHumanBaseDestroyed();
				DestroyTower();
			}
		}
	}
	
	
	
	public override void SellTower() {}
	
	
	public override string GetTowerInfo(){
		return TowerData.HUMAN_BASE_TOWER_clickedString;
	}
	
	public override void OnDestroy() {
		TowerData = null;
		base.OnDestroy();
	}
}
