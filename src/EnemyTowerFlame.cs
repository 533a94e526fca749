/*
 * An enemy flame tower. Awake builds a TowerDataHolder. Init_TowerParameters copies the flame
 * stats from it and passes them to the FlameHandler, which does the targeting and firing. Start
 * adds the tower to GameManager2D's enemy tower count. TakeDamage lowers health, and at zero it
 * spawns the pooled destroy effect, pays gold, decrements the count and destroys the object.
 */
using UnityEngine;

public class EnemyTowerFlame : CreepAI2DFixed
{
	public FlameHandler Flamer;
	
	private TowerDataHolder TowerData;
	
	
	
	
	protected override void Awake() {
		base.Awake();	
		TowerData = new TowerDataHolder();
	}
	
	
	
	protected override void FixedUpdate() {
		base.FixedUpdate();
	}
	
	
	
	
	
	protected override void Start() {
		base.Start();
		// The tower joins the enemy tower count once it has started. The matching decrement
		// happens only in the death branch of TakeDamage.
		clickedOutput = TowerData.ENEMY_FLAME_TOWER_clickedString;
		GameManager2D.current.AddAndRemoveEnemyTowersCountToGame(1);
	}
	
	
	
	protected override void Init_TowerParameters() {
		baseHealth 					= TowerData.ENEMY_FLAME_TOWER_health;
		enemyTowerRange 			= TowerData.ENEMY_FLAME_TOWER_range;
		enemyTowerReloadTimeBase 	= TowerData.ENEMY_FLAME_reloadTime;
		enemyTowerSparkingDuration	= TowerData.ENEMY_FLAME_sparkingDuration;
		enemyTowerDamage 			= TowerData.ENEMY_FLAME_damage;

		// Flamer must be assigned on the prefab. It receives the stats copied above and runs its
		// own reload timer and targeting.
		Flamer.Init_Flamer(this, enemyTowerRange, enemyTowerReloadTimeBase, enemyTowerSparkingDuration, enemyTowerDamage);
	}
	
	public override void TakeDamage(string damageCauser, float damageAmount , GameManager2D.UsedWeapon weapon){
		if (isAlive){
			AudioManager.current.AU_EnemyTowerTakeDamage();			
			// A RigFieldEffect hit costs no health, but it still plays the hit sound and refreshes
			// the health bar.
			if (weapon ==  GameManager2D.UsedWeapon.RigFieldEffect){
				damageAmount = 0f;					
			}
			currentHealth -= damageAmount;
			
			UpdateHealthBar();
			if (currentHealth <= 0f) {
				SetExplosion();
				if (DestroyAnimation){
					GameObject DestroyClone = ObjectPoolManager.CreatePooled(DestroyAnimation, trans.position, Quaternion.identity) as GameObject;
					DestroyClone.GetComponent<EnemyTowerDestroy>().InitExplosion(offsetX_destroy, offsetY_destroy);
				}
				GameManager2D.current.SetLevelCurrency(TowerData.ENEMY_FLAME_goldAmount);
				GameManager2D.current.AddAndRemoveEnemyTowersCountToGame(-1);
				GameManager2D.current.InformEnemyTowerDestroyed();
				AudioManager.current.AU_EnemyEnemyTowerDestroyed();
				GameManager2D.current.RemoveCreepTowerFromGame(this);
				// This is cleared before Destroy, which Unity defers to the end of the frame.
				// Later hits in that frame skip the isAlive block, so gold and the count change
				// only once.
				isAlive = false;
				Destroy(this.gameObject);
			}
		}
	}
	
	
	protected override string Get_EnemyTower_name(){
		return "BURNING SPIRE";
	}
	
	
	protected override float TotalDamageValue(){
		return enemyTowerDamage;
	}
	
	
	
	public override void OnDestroy() {
		Flamer = null;
		TowerData = null;
		base.OnDestroy();
	}
}
