/*
 * Runs a pooled area effect that expands from a small scale and attaches a RigUranaEffect to
 * qualifying creeps it touches while it grows. Init must be called after each spawn from the pool:
 * it stores the damage values, resets the scale and sets alive, which gates both Update and the
 * trigger. Update grows x and y until x reaches areaOfEffect, then returns the object to the pool.
 * Touching a burning path sets a flag, and the next Update returns the object to the pool.
 */
using UnityEngine;

public class RigUranaEffectApplicator : MonoBehaviour {


	private const float scaleFactor = 10f;
	private const float originalScale = 0.4f;
	private Transform trans;
	private float damageAmount;
	private float areaOfEffect;
	private float stunnedTime;
	private string damageCauser;
	private bool alive;

	public GameObject effectPrefab;
	private bool removeBecauseOfPathBurn;

	// Use this for initialization
	void Awake () {
		trans = gameObject.transform;
		alive = false;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(alive)
		{
			if(removeBecauseOfPathBurn)
			{
				removeBecauseOfPathBurn = false;
				ObjectPoolManager.DestroyPooled(gameObject);
			}

			// The scale grows by 10 per second. With areaOfEffect 3, growth from 0.1 takes (3 −
			// 0.1) / 10 ≈ 0.29 s.
			trans.localScale += new Vector3(Time.deltaTime * scaleFactor, Time.deltaTime * scaleFactor ,0f);
			if(trans.localScale.x >= areaOfEffect)
			{
				removeBecauseOfPathBurn = false;
				ObjectPoolManager.DestroyPooled(gameObject);
			}
		}
	}

	public void Init(float damageAmount, float areaOfEffect, float stunnedTime, string damageCauser)
	{
		this.damageAmount = damageAmount;
		this.areaOfEffect = areaOfEffect;
		this.stunnedTime = stunnedTime;
		this.damageCauser = damageCauser;
		// Only x and y grow, so z stays at 1.
		trans.localScale = new Vector3(0.1f, 0.1f, 1f);
		alive = true;
		removeBecauseOfPathBurn = false;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(alive)
		{
			if(other.gameObject.CompareTag("tag_PathBurn"))
			{
				CreepBoss02PathBurn pathBurn = other.gameObject.GetComponent<CreepBoss02PathBurn>();
				if(pathBurn.IsPathBurning())
				{
					removeBecauseOfPathBurn = true;
					return;
				}
			}

			if(other.gameObject.CompareTag("tag_Creep"))
			{
				CreepAI2DBase creep = other.gameObject.GetComponent<CreepAI2DBase>();
				// Only live, non-invincible, unfrozen MovingCreeps without an existing
				// RigUranaEffect are affected, so effects never stack on one creep.
				if(creep.IsAlive() && !creep.IsInvincible() && creep.GetCreepType() == CreepAI2DBase.CreepType.MovingCreep && 
				   !creep.IsCreepFrozen && other.gameObject.GetComponent<RigUranaEffect>() == null)
				{
					AttachEffect(other.gameObject, creep);
				}
			}
		}
	}

	void AttachEffect(GameObject obj, CreepAI2DBase creep)
	{
		RigUranaEffect effect = obj.AddComponent<RigUranaEffect>();
		// When Init reports failure, no stone visual is spawned and the new component is removed
		// again.
		bool flag = effect.Init(damageAmount, stunnedTime, creep, damageCauser);
		if(flag)
		{
			GameObject effectStone = ObjectPoolManager.CreatePooled(effectPrefab, creep.GetCenter(), Quaternion.identity);
			// effectStone is passed by ref, so the lines after this use whatever object the call
			// leaves in it.
			creep.AttachFrozenSprite(ref effectStone);
			effectStone.transform.parent = obj.transform;
			effect.SetEffectVisual(effectStone);
		}
		else{
			effect.RemoveEffect();
		}
	}

	void OnDestroy()
	{
		trans = null;
		effectPrefab = null;
	}
}
