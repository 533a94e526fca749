/*
 * Runs a tap-activated cannon tower through three states: it reloads while a progress bar fills,
 * waits with its glow on once ready, and after a tap fires volleys for a set duration before
 * reloading again. Timers advance in FixedUpdate only while ApplicationManager.StartLevel is set,
 * and in this class only TapedOnTower moves the state from Ready to Attacking. Each volley takes
 * creeps from the shared LockedCreepHandler and damages them directly in Attack, while pooled
 * CyborgCannonBullet objects only draw the lasers.
 */
using UnityEngine;
using Pathfinding;
public class CyborgCannonAttackHandler: CyborgTowerBase
{
	public Transform progressBarTrans;
	public Transform refenceBarTrans;
	/// <summary>
	/// The reference bar's original scale is read once in Start; the progress bar's X is scaled
	/// against it and its Y and Z are copied.
	/// </summary>
	float refenceBarScaleX;
	float refenceBarScaleY;
	float refenceBarScaleZ;
	private enum CyorgTowerState{
		Reloading,
		Ready,
		Attacking
	}
	private float boostTime;
	protected float boostTimer;
	public float rotationAngle;
	public float rotateSpeed = 200f;
	public float movingSpeed = 5f;
	public GameObject laserBullet;
	private float reloadTimer;
	public Transform centerTrans;
	private float reload = 0.05f;
	public GameObject cyborgCannoGlow;
	private float time_BetweenAttack = 0.25f;
	private float attackDuration = 2f;
	public GameObject cyborgCannonNozzleEffect;
	public Animator	cyborgShoot;
	protected TowerDataHolder TowerData;
	private float damageAmount;
	private float timer_BetweenAttack;
	private float attackDuraionTimer;
	private CyorgTowerState state;
	public AudioLoop _AudioLoop;
	void Start () {
		TowerData = new TowerDataHolder();

		refenceBarScaleX = refenceBarTrans.localScale.x;
		refenceBarScaleY = refenceBarTrans.localScale.y;
		refenceBarScaleZ = refenceBarTrans.localScale.z;
	
		boostTimer = 0f;
		
		damageAmount= TowerData.cyborgCannonDamageAmountForOneTarget;
		boostTime = TowerData.cyborgCannonReloadTimeForActivation;
		attackDuration = TowerData.cyborgCannonAttackDuration;
		// The range sets both the trigger collider and the distance check for creeps that are
		// dropped into the scene inside the range.
		lockedCreepHandler.UpdateCircleColliderRadious(TowerData.cyborgCannonRange);
		progressBarTrans.localScale = new Vector3(0f, refenceBarScaleY, refenceBarScaleZ);
		state = CyorgTowerState.Reloading;
		cyborgCannoGlow.SetActive(false);
		ShootMode(false);
		GameManager2D.current.CyborgTowerAddedToGame(this);
	}

	private void FixedUpdate(){

		if(ApplicationManager.StartLevel){

			if(state == CyorgTowerState.Reloading){
				boostTimer +=Time.fixedDeltaTime;
				if(boostTime > 0){
					// The fill fraction is multiplied by the reference width, so boostTime 10,
					// boostTimer 2.5 and reference X 1.2 give 0.3; the boostTime > 0 guard avoids
					// dividing by zero.
					float barScale = (boostTimer/boostTime)*refenceBarScaleX;
					if(barScale < 0){
						barScale = 0;
					}
					progressBarTrans.localScale = new Vector3(barScale,refenceBarScaleY,refenceBarScaleZ);
				}
				if(boostTimer > boostTime){
					boostTimer = 0f;
					if(AudioManager.current != null){
						AudioManager.current.AU_CyborgCannonReloaded();
					}
					progressBarTrans.localScale = new Vector3( refenceBarScaleX, refenceBarScaleY,refenceBarScaleZ);
					state = CyorgTowerState.Ready;
					cyborgCannoGlow.SetActive(true);
				}
			}
			
			if(state == CyorgTowerState.Attacking){
				
				attackDuraionTimer +=Time.fixedDeltaTime;
				// When the attack ends, the shot timer is reset too, so the shot block below,
				// still entered this tick, only adds one tick to zero and cannot fire.
				if(attackDuraionTimer > attackDuration){
					attackDuraionTimer = 0f;
					time_BetweenAttack = Random.Range(0.25f,0.45f);
					timer_BetweenAttack = 0f;
					state = CyorgTowerState.Reloading;
					ShootMode(false);
					if(AudioManager.current != null){
						AudioManager.current.AU_CyborgCannonTowardsOneTarget(false,this);
					}
				}
				
				timer_BetweenAttack +=Time.fixedDeltaTime;
				if(timer_BetweenAttack > time_BetweenAttack){
					// Stale IDs are pruned first so that the count and the random picks in Attack
					// refer to live creeps.
					lockedCreepHandler.RemoveDestroyedCreep();
					Attack();
					time_BetweenAttack = Random.Range(0.25f,0.45f);
					timer_BetweenAttack = 0f;
				}
			}
		}

	}

	public override void TapedOnTower ()
	{
		if(state == CyorgTowerState.Ready){
			if(AudioManager.current != null){
				AudioManager.current.AU_CyborgCannonActivated();
			}
			progressBarTrans.localScale = new Vector3(0f, refenceBarScaleY,refenceBarScaleZ);
			cyborgCannoGlow.SetActive(false);
			state = CyorgTowerState.Attacking;
			timer_BetweenAttack = 0f;
			ShootMode(true);
			if(AudioManager.current != null){
				AudioManager.current.AU_CyborgCannonTowardsOneTarget(true,this);
			}
		}
	}
	private void Attack(){
		// It fires one shot per listed creep, each at a random pick, so one creep can be hit
		// several times in a volley while another is skipped.
		int creepsIn = lockedCreepHandler.numberOfCreepsIn;
		if(creepsIn >= 1){
			for(int i = 0; i < creepsIn; i++){
				if(lockedCreepHandler != null){
					CreepAI2DBase creep_ = lockedCreepHandler.GetRandomCreep();
					if(creep_ != null){
						if(creep_.IsAlive()){
							creep_.TakeDamage("cyborg|",damageAmount,GameManager2D.UsedWeapon.ShortRange);
							MakeAttackAround_a_Target(creep_.PointWithinCollider());
						}
					}else{
						// A dead or missing pick, or an empty list, still produces a visual shot
						// at a random point up to 4.5 units from the centre.
						Vector3 random = centerTrans.position + Random.insideUnitSphere*4.5f;
						MakeAttackAround_a_Target(random);
					}
				}
			}
		}else{
			Vector3 random = centerTrans.position + Random.insideUnitSphere*4.5f;
			MakeAttackAround_a_Target(random);
		}
	}
	private void MakeAttackAround_a_Target(Vector3 targetPosition){
		
		Vector3 bulletPos = centerTrans.position;
		
		// Each target gets three lasers, scattered within 0.25 units and spawned 0.45 units out
		// from the centre toward their points; the integer Range overload gives whole speeds from
		// 20 to 27.
		for(int i = 0; i < 3; i++){
			Vector3 laserPos = targetPosition + Random.insideUnitSphere*0.25f;
			
			Vector3 direction = (laserPos - centerTrans.position).normalized;
			bulletPos = centerTrans.position + direction*0.45f;
			float speed_ = Random.Range(20,28);
			float delay_ = Random.Range(0.02f,0.25f);
			CyborgCannonBullet cann = ObjectPoolManager.CreatePooled(laserBullet,bulletPos,Quaternion.identity).GetComponent<CyborgCannonBullet>();
			cann.InitLaserBulletTowardsTarget(laserPos,speed_,delay_);
		}
		ObjectPoolManager.CreatePooled(cyborgCannonNozzleEffect,bulletPos,Quaternion.identity);
	}
	
	/// <summary>
	/// The shooting animator is hidden and its speed set to zero together, so the animation stops
	/// while the tower is not attacking.
	/// </summary>
	private void ShootMode(bool play_){
		
		if(play_){
			cyborgShoot.gameObject.SetActive(true);
			cyborgShoot.speed = 1f;
		}else{
			cyborgShoot.gameObject.SetActive(false);
			cyborgShoot.speed = 0f;
		}
	}
	protected override void OnDestroy ()
	{
		progressBarTrans = null;
		 refenceBarTrans= null;
		 laserBullet= null;
		 centerTrans= null;
		 lockedCreepHandler= null;
		 TowerData= null;
		 cyborgCannoGlow= null;
		 cyborgShoot= null;
		 _AudioLoop = null;
		base.OnDestroy ();
	}
}
