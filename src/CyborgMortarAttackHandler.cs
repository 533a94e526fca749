/*
 * Runs a tap-fired mortar tower that fills a progress bar while reloading, shows a glow when
 * ready, and on a tap launches one pooled CyborgMortarBomb before reloading again. Reload time,
 * damage, area and range are read once from a new TowerDataHolder in Start. A tap has an effect
 * only in the Ready state, and the reload timer advances only while ApplicationManager.StartLevel
 * is set.
 */
using UnityEngine;
public class CyborgMortarAttackHandler : CyborgTowerBase
{
	private Transform trans;
	public Transform progressBarTrans;
	public Transform refenceBarTrans;
	float refenceBarScaleX;
	float refenceBarScaleY;
	float refenceBarScaleZ;
	private enum CyorgTowerState{
		Reloading,
		Ready
	}
	private float boostTime;
	protected float boostTimer;
	public GameObject Mortar;
	public Transform MortarNozzle;
	public GameObject cyborgMortarGlow;
	protected TowerDataHolder TowerData;
	private float mainDamageAmount;
	private float mainAOE;
	private CyorgTowerState state;
	void Start () {
		TowerData = new TowerDataHolder();
		
		refenceBarScaleX = refenceBarTrans.localScale.x;
		refenceBarScaleY = refenceBarTrans.localScale.y;
		refenceBarScaleZ = refenceBarTrans.localScale.z;
		
		boostTimer = 0f;
		progressBarTrans.localScale = new Vector3(0f, refenceBarScaleY,refenceBarScaleZ);
		
		boostTime = TowerData.cyborgMortarReloadTimeForActivation;
		mainDamageAmount = TowerData.cyborgMortarMainBombDamageAmount;
		mainAOE = TowerData.cyborgMortarMainBombAOE;
		lockedCreepHandler.UpdateCircleColliderRadious(TowerData.cyborgMortarRange);
		
		trans = this.gameObject.transform;
		state = CyorgTowerState.Reloading;
		cyborgMortarGlow.SetActive(false);
		
		GameManager2D.current.CyborgTowerAddedToGame(this);
	}
	
	public override void TapedOnTower ()
	{
		ThrowMortar ();
	}
	
	private void FixedUpdate(){

		if(ApplicationManager.StartLevel){
			if(state == CyorgTowerState.Reloading){
				boostTimer +=Time.fixedDeltaTime;
				if(boostTime > 0){
					// With boostTime 8, boostTimer 2 and reference X 1, the bar is 0.25 wide; the
					// bar is not cleared on firing and simply restarts from the timer, which was
					// zeroed on becoming Ready.
					float barScale = (boostTimer/boostTime)*refenceBarScaleX;
					if(barScale < 0){
						barScale = 0;
					}
					progressBarTrans.localScale = new Vector3(barScale,refenceBarScaleY,refenceBarScaleZ);
				}
				if(boostTimer > boostTime){
					boostTimer = 0f;
					if(AudioManager.current != null){
						AudioManager.current.AU_CyborgMortarReloaded();
					}
					progressBarTrans.localScale = new Vector3( refenceBarScaleX, refenceBarScaleY,refenceBarScaleZ);
					state = CyorgTowerState.Ready;
					cyborgMortarGlow.SetActive(true);
				}
			}
		}
	}

	private void ThrowMortar(){
		if(state == CyorgTowerState.Ready){
			if(AudioManager.current != null){
				AudioManager.current.AU_CyborgMortarActivated();
			}
			// The bomb aims at the locked creep, and each LockedCreep2D call also prunes dead IDs;
			// if no creep is alive, the bomb lands at a random point up to 4.5 units from the
			// tower, so a ready tap always fires.
			if(lockedCreepHandler.LockedCreep2D() != null && lockedCreepHandler.LockedCreep2D().IsAlive()){
				CyborgMortarBomb bomb = ObjectPoolManager.CreatePooled(Mortar,MortarNozzle.position,Quaternion.identity).GetComponent<CyborgMortarBomb>();
				bomb.Init_Nitro_Bomb(lockedCreepHandler.LockedCreep2D().PointWithinCollider(),mainDamageAmount,mainAOE,"cyborg|",false);
			}else{
				Vector3 random = trans.position + Random.insideUnitSphere*4.5f;
				CyborgMortarBomb bomb = ObjectPoolManager.CreatePooled(Mortar,MortarNozzle.position,Quaternion.identity).GetComponent<CyborgMortarBomb>();
				bomb.Init_Nitro_Bomb(random,mainDamageAmount,mainAOE,"cyborg|",false);
			}
			if(AudioManager.current != null){
				AudioManager.current.AU_CyborgMortarTowardsOneTarget();
			}
			// Reloading resumes from zero because the timer was reset when the state became Ready.
			state = CyorgTowerState.Reloading;
			cyborgMortarGlow.SetActive(false);
		}

	}
	protected override void OnDestroy ()
	{
		trans = null;
		 progressBarTrans= null;
		 refenceBarTrans= null;
		 Mortar= null;
		 MortarNozzle= null;
		 lockedCreepHandler= null;
		 TowerData= null;
		base.OnDestroy ();
	}
}
