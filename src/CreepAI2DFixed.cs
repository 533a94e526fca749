/*
 * A stationary enemy tower treated as a creep. Start registers it with GameManager2D under
 * "ENEMY_TOWER" plus CreepID, then lets a subclass fill in its stats through Init_TowerParameters
 * before health is set up. Subclasses also supply the HUD name and damage value. It accepts every
 * melee challenge, keeps the challengers' tower IDs, and notifies those still alive when it dies.
 * Clicking shows its range, and base-battle doubling is turned off.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CreepAI2DFixed : CreepAI2DBase {
    public enum EnemyTowerCategory{
        FlameThrower = 0,
        MortarSplasher = 1,
        RocketSplasher = 2,
        EnemyBase=3,
    };
    
    public GameObject HealthBarGameObject;
    public Transform EnemyBase;
    public GameObject DestroyAnimation;
    public float offsetX_destroy;
    public float offsetY_destroy;
    protected Tower2D lockedhumanUnitForAttack;
    /// <summary>
    /// Filled in by subclasses. OnClick passes enemyTowerRange to the range display.
    /// </summary>
    protected float enemyTowerRange;
    protected float enemyTowerReloadTimeBase;
    protected float enemyTowerSparkingDuration;
    protected float enemyTowerDamage;
    protected float enemyTowerSplashArea;
    
    // Enemy Tower Range Animation
    public TowerRangeEnemy TowerRange;
    public Transform groundPositionTransform;
    private Vector3 groundPositionOfEnemyTower;
    
    public Transform[] PositionsForRigs;
    
    // Explosions
    public GameObject EnemyTowerExplosionPrefabOne;
    /// <summary>
    /// The number of explosions SetExplosion spawns, each at its own random position.
    /// </summary>
    protected int howManyExplosion=3;
    
    /// <summary>
    /// Appended to "ENEMY_TOWER" to form the creepID used when registering with GameManager2D.
    /// </summary>
    public string CreepID="ET_1";
    
    /// <summary>
    /// Does not call base.Awake. It caches the transform and health bar and sets the creep type
    /// itself.
    /// </summary>
    protected override void Awake () {
        trans=this.gameObject.transform;
        healthBar=HealthBarGameObject.GetComponent<HealthBar>();
        
        creepType=CreepType.TowerCreep;
    }
    
	protected override void Start () {
        creepType=CreepType.TowerCreep;
        isAlive=true;
        trans=gameObject.transform;
        creepID="ENEMY_TOWER"+CreepID;
        
        GameManager2D.current.AddCreepToGame(this,creepID);
        
        Init_TowerParameters();
        
        // Health is copied from baseHealth after Init_TowerParameters, so a value set by a
        // subclass there is used.
        currentHealth=baseHealth;
        
        InitCreepHealth();
        
        meleeChallangesReceived=new List<string>();
        
        groundPositionOfEnemyTower=groundPositionTransform.position;
    }

    public override void OnClick(){
        base.OnClick();

        if(TowerRange){
            TowerRange.gameObject.SetActive(true);
            TowerRange.ShowArea(enemyTowerRange);
        }
    }
    
    public Vector3 groundPosition{
        get{
            return groundPositionTransform.position;
        }
    }
    
    public Vector3 GetEnemyBasePosition{
        get{
            return EnemyBase.transform.position;
        }
    }
    
    protected virtual void Init_TowerParameters(){
        
    }
	
    /// <summary>
    /// Every challenge is accepted, and the same tower ID is added again if it challenges twice.
    /// </summary>
    public override bool MeleeChallengeReceived(string towerID,RigBase2D rig){
        meleeChallangesReceived.Add(towerID);
        meleeChallangeAccepted=true;
        return true;
    }
    
    /// <summary>
    /// Only ground units that are still alive are told their target died. The ID list itself is not
    /// cleared.
    /// </summary>
    protected override void CleanUpMeleeChallengeReceivedWhenDying(){
        if(meleeChallangesReceived.Count>0){
            meleeChallangeAccepted=false;
            
            for(int i=0;i<meleeChallangesReceived.Count;i++){
                Tower2D tw=GameManager2D.current.GetTowerByID(meleeChallangesReceived[i]);
                if(tw!=null && tw.IsAlive()){
                    tw.GetComponent<Tower2DGroundUnit>().CreepIChallengedForMeleeIsDead();
                }
            }
        }
    }
    
    /// <summary>
    /// Remove drops only the first matching ID, so a tower that was added twice must withdraw twice
    /// before meleeChallangeAccepted turns false.
    /// </summary>
    public override void MeleeChallengerWithdrawChallenge(string towerID){
        if(meleeChallangesReceived.Contains(towerID)){
            meleeChallangesReceived.Remove(towerID);
            if(meleeChallangesReceived.Count==0){
                meleeChallangeAccepted=false;
            }
        }
    }

    /// <summary>
    /// Both base-battle doubling overrides are left empty, so enemy towers keep their damage and
    /// health.
    /// </summary>
    public override void BaseBattleDoubleDamage(){
	}

	public override void BaseBattleDoubleHealth(){
	}
    
    public virtual Transform[] PositionsArrayForRig{
        get{
            return PositionsForRigs;
        }
    }
    
    /// <summary>
    /// Explosions land within 0.75 of the collider size on each side of the centre. A 2 × 1
    /// collider gives X offsets in −1.5..1.5 and Y offsets in −0.75..0.75.
    /// </summary>
    protected virtual void SetExplosion(){
        Vector2 boundHolder=GetCreepBoxColliderSize();
        
        float x=boundHolder.x*0.75f;
        float y=boundHolder.y*0.75f;
        Vector3 explosionPosition;
        
        for(int i=0;i<howManyExplosion;i++){
            explosionPosition=center.position+new Vector3(UnityEngine.Random.Range(-1f*x,x),UnityEngine.Random.Range(-1f*y,y),0f);
            UnitExplosion explosionRef=ObjectPoolManager.CreatePooled(EnemyTowerExplosionPrefabOne,explosionPosition,Quaternion.identity).GetComponent<UnitExplosion>();
            explosionRef.InitExplosion(1f);
        }
    }

    protected virtual string Get_EnemyTower_name(){
        return null;
    }
    
    protected virtual float TotalDamageValue(){
        return 0f;
    }
    
    protected override void Inform_Informations_To_HUD(){
        if(informationHandler!=null){
            // Shows maximum health rounded to a whole number after a slash, and the damage value
            // with one decimal, so 12.34 appears as "12.3".
            informationHandler.ShowInformation_ENEMYTOWER(Get_EnemyTower_name(),"/"+baseHealth.ToString("0"),TotalDamageValue().ToString("0.0"));
            
            Inform_CurrentHealth_To_HUD();
        }
    }
    
    protected override void Inform_CurrentHealth_To_HUD(){
        if(informationHandler!=null){
            // Mathf.RoundToInt rounds to the nearest whole number, so 37.6 shows as "38".
            int currentHealthValue=Mathf.RoundToInt(currentHealth);
            informationHandler.ShowCurrentHealth_ENEMYTOWER(currentHealthValue.ToString("0"));
        }
    }

    public override void OnDestroy(){
        HealthBarGameObject=null;
        EnemyBase=null;
        DestroyAnimation=null;
        lockedhumanUnitForAttack=null;
        TowerRange=null;
        groundPositionTransform=null;
        PositionsForRigs=null;
        EnemyTowerExplosionPrefabOne=null;
        
        base.OnDestroy();
    }
}
