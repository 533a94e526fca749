/*
 * Runs an enemy base that stays shielded until it is released, takes damage like a creep, and,
 * once InitBoost arms it, buffs live creeps on a repeating timer. FixedUpdate runs the countdown
 * and shows it on ProgressBar. Each time it expires, the base applies a double-health or
 * double-damage boost and triggers EnemyAnimation. Start turns the shield on,
 * Before_All_Other_Enemy_Towers_Destroy disables the collider, and
 * After_All_Other_Enemy_Towers_Destroy lowers the gate, drops the shield and re-enables the
 * collider. At zero health it stops its creep maker, notifies GameManager2D and destroys its
 * GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class EnemyControl : CreepAI2DFixed 
{	
	private TowerDataHolder TowerData;
	
	public EnemyControlAnimationHandler EnemyAnimation;
	
	// Boost Parameters
	protected bool boostCountDown;
	/// <summary>
	/// When true, each boost picks its method at random instead of using boostMethod.
	/// </summary>
	protected bool isOneBase;
	private int boostMethod;
	/// <summary>
	/// Seconds elapsed in the current boost cycle; it is reset to zero after each boost.
	/// </summary>
	protected float boostTime;
	protected float boostTimeBase;
	
	private GameObject attachEffect;
	public Transform ProgressBar;
	private Vector3 progressBarTransScale;
	
	public CreepMaker creepMakerSpawn;
	
	/// <summary>
	/// Replaced with GameManager2D's playing-creeps dictionary at the start of each boost, so the
	/// instance created in Awake is not what the boosts iterate.
	/// </summary>
	protected Dictionary<string, CreepAI2DBase> playingCreeps;
	
	public GameObject gateBarrier;
	
	private Collider2D BOX;
	
	#region Methods
	
	// Use this for initialization
	protected override void Awake () 
	{
		base.Awake();
		
		TowerData = new TowerDataHolder();
		
		playingCreeps = new Dictionary<string, CreepAI2DBase>();
		
		boostCountDown = false;
		isOneBase = false;
		
		// Cached so the two tower-destroy hooks can switch hit detection off and on.
		BOX = gameObject.GetComponent<Collider2D>();
	}	
	
	protected override void Start () 
	{
		creepType = CreepType.TowerCreep;
		
		// Just used -> if(currentHealth <= 0)
		isAlive = true;
		trans = gameObject.transform;
		
		// Init name
		creepID = "ENEMY_TOWER" + CreepID + " BASE";

		// Collect this creep.
		GameManager2D.current.AddCreepToGame(this, creepID);
		
		// While this is true, TakeDamage zeroes every hit; only
		// After_All_Other_Enemy_Towers_Destroy clears it.
		isShieldActivated = true;
		
		Init_TowerParameters();
		
		currentHealth = baseHealth;
		InitCreepHealth();
		
		meleeChallangesReceived = new List<string>();
		
		howManyExplosion = 5;
		
		clickedOutput = TowerData.ENEMY_CONTROL_TOWER_clickedString;
	}
	
	protected override void FixedUpdate () 
	{	
		base.FixedUpdate();
		
		if(ApplicationManager.StartLevel)
		{
			// Only InitBoost sets this flag, so ProgressBar is not touched before a boost has been
			// configured.
			if(boostCountDown)
			{
				boostTime += Time.fixedDeltaTime;
				// The bar shrinks from full to empty over one cycle; with boostTimeBase 10 and 4 s
				// elapsed, the y scale is 1 - 4/10 = 0.6.
				float percentage = 1.0f - boostTime/boostTimeBase;
				
				ProgressBar.localScale = new Vector3(1.0f, percentage, 1.0f);
				
				if(boostTime >= boostTimeBase)
				{
					// Random.Range with int bounds excludes the upper bound, so the method is 0
					// (health) or 1 (damage).
					if(isOneBase)
						boostMethod = Random.Range(0, 2);
					
					if(boostMethod == 0)
						BoostCreepsDoubleHealth();
					else
						BoostCreepsDoubleDamage();
					
					UpdateAnimationLevel();
					// Restarting from zero makes the boost repeat every boostTimeBase seconds for
					// as long as the base exists.
					boostTime = 0.0f;
				}
			}
		}
	}
	
	protected override void Init_TowerParameters()
	{	
		baseHealth = TowerData.ENEMY_CONTROL_TOWER_health;
	}
	
	public override void TakeDamage(string damageCauser, float damageAmount, GameManager2D.UsedWeapon weapon)
	{		
		if(isAlive)
		{
			AudioManager.current.AU_EnemyTowerTakeDamage();
			
			// The hit sound and the health bar update still run when the damage has been zeroed.
			if(weapon == GameManager2D.UsedWeapon.RigFieldEffect || isShieldActivated)
			   damageAmount = 0.0f;
			
			currentHealth -= damageAmount;
			UpdateHealthBar();
			
			if(currentHealth <= 0)
			{
				// Start Explosion Effect
				SetExplosion();
				
				if (creepMakerSpawn != null) 
				{
					creepMakerSpawn.StopMakingCreeps ();
				}
				
				// Nitrus Battle
				CleanUpMeleeChallengeReceivedWhenDying();
				
				AudioManager.current.AU_EnemyEnemyTowerDestroyed();
				
				GameManager2D.current.InformEnemyControlDown();
				GameManager2D.current.RemoveCreepTowerFromGame(this);
				
				// Just used -> if(_health <= 0)
				isAlive = false;
				
				// isAlive is already false here, so any further TakeDamage call before the object
				// is removed does nothing.
				Destroy(gameObject);
			}
		}
	}
	
	public void UpdateAnimationLevel()
	{
		if(EnemyAnimation)
			EnemyAnimation.UpdateAnimationLevels();
	}
	
	/// <summary>
	/// Arms the repeating boost: method 0 selects double health and any other value double damage,
	/// unless isOneBase makes each cycle random. The bar is reset to full and the first boost fires
	/// after _boostTime seconds.
	/// </summary>
	public void InitBoost(float _boostTime, int method, bool isOneBase, GameObject attachEffect)
	{
		boostTime = 0.0f;
		
		boostTimeBase = _boostTime;
		boostMethod = method;
		this.attachEffect = attachEffect;
		
		this.isOneBase = isOneBase;
		
		ProgressBar.localScale = Vector3.one;
		
		boostCountDown = true;
	}
	
	protected void BoostCreepsDoubleHealth()
	{	
		playingCreeps = GameManager2D.current.GetPlayingCreepsDictionary;
		
		CreepAI2DBase creepAIOfCreep = null;
		
		// Walks backwards so removing a null entry by index does not shift entries not yet
		// visited.
		for(int i=playingCreeps.Count-1; i >= 0; i--)
		{	
			creepAIOfCreep = playingCreeps.ElementAt(i).Value;	
			
			if(creepAIOfCreep == null)
			{
				playingCreeps.Remove(playingCreeps.ElementAt(i).Key);
				continue;
			}
			else if(creepAIOfCreep.isVisible() && creepAIOfCreep.creepMovement != GameManager2D.UnitMovementType.NOTMoving && creepAIOfCreep.CreepNotUpgradedToBaseBattle())
			{
				// Reached only for creeps that are visible, not NOTMoving and passing
				// CreepNotUpgradedToBaseBattle.
				creepAIOfCreep.BaseBattleDoubleHealth();
				
				// A pooled copy of attachEffect is spawned at the creep and parented to it so it
				// moves with the creep.
				COLevelUpEffect effect = ObjectPoolManager.CreatePooled(attachEffect, creepAIOfCreep.GetTransform().position, Quaternion.identity).GetComponent<COLevelUpEffect>();
				effect.gameObject.transform.parent = creepAIOfCreep.GetTransform();
				effect.AdjustFrontYPosition(0.0f);
			}
		}
	}
	
	protected void BoostCreepsDoubleDamage()
	{	
		playingCreeps = GameManager2D.current.GetPlayingCreepsDictionary;
		
		CreepAI2DBase creepAIOfCreep = null;
		
		for(int i=playingCreeps.Count-1; i >= 0; i--)
		{	
			creepAIOfCreep = playingCreeps.ElementAt(i).Value;	
			
			if(creepAIOfCreep == null)
			{
				playingCreeps.Remove(playingCreeps.ElementAt(i).Key);
				continue;
			}
			else if(creepAIOfCreep.isVisible() && creepAIOfCreep.creepMovement != GameManager2D.UnitMovementType.NOTMoving && creepAIOfCreep.CreepNotUpgradedToBaseBattle())
			{
				// Same filter and parented effect as the health boost, without the Y adjustment.
				creepAIOfCreep.BaseBattleDoubleDamage();
				
				COLevelUpEffect effect = ObjectPoolManager.CreatePooled(attachEffect, creepAIOfCreep.GetTransform().position, Quaternion.identity).GetComponent<COLevelUpEffect>();
				effect.gameObject.transform.parent = creepAIOfCreep.GetTransform();
			}
		}
	}
	
	protected override string Get_EnemyTower_name()
	{
		return "ENEMY BASE";
	}
	
	#endregion
	
	#region VirtualOver
	
	/// <summary>
	/// The base reports no damage output of its own.
	/// </summary>
	protected override float TotalDamageValue()
	{
		return 0.0f;
	}
	
	public void Before_All_Other_Enemy_Towers_Destroy()
	{
		// Takes the base out of hit detection until After_All_Other_Enemy_Towers_Destroy turns the
		// collider back on.
		BOX.enabled = false;
	}

	public void After_All_Other_Enemy_Towers_Destroy()
	{
		if(gateBarrier != null)
			gateBarrier.SetActive(false);
		isShieldActivated = false;

		BOX.enabled = true;
	}
	
	public override void OnDestroy()
	{
		TowerData = null;
		
		EnemyAnimation = null;
		
		attachEffect = null;
	
		ProgressBar = null;
		
		playingCreeps = null;
		
		base.OnDestroy();
	}
	
	#endregion
}
