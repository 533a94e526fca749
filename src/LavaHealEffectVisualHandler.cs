using UnityEngine;

/// <summary>
/// Heals a creep by a fraction of its life per second until the time runs out; a frozen creep keeps
/// the effect but stops healing when it has a lava handler.
/// </summary>
public class LavaHealEffectVisualHandler : MonoBehaviour {

	//Effect related
	private float healingPercentage;
	private float damageDuration;
	private CreepAI2DBase creep;
	private float effectLifeTime;

	//--Visual object (splash burn)
	private GameObject healVisual;

	//--Used if it is inside the area of effect
	private LavaBurnerAndHealer lavaHandler;
	private bool muted;				//means lava handler causes mute

	public void Init(float healingPercentage, float damageDuration, CreepAI2DBase creep, GameObject healVisual)
	{
		this.healingPercentage = healingPercentage;
		this.damageDuration = damageDuration;
		this.creep = creep;
		this.healVisual = healVisual;
		this.lavaHandler = null;
		muted = false;

		effectLifeTime = 0;
	}

	public void Init(float healingPercentage, float damageDuration, CreepAI2DBase creep, GameObject healVisual, LavaBurnerAndHealer lavaHandler)
	{
		this.healingPercentage = healingPercentage;
		this.damageDuration = damageDuration;
		this.creep = creep;
		this.healVisual = healVisual;
		this.lavaHandler = lavaHandler;
		muted = false;

		effectLifeTime = 0;
	}

	public void SetEffectVisual(GameObject healVisual)
	{
		this.healVisual = healVisual;
	}

	public void RemoveEffect()
	{
		if (healVisual != null) {
			healVisual.GetComponent<SafeRemove>().Remove();
			healVisual = null;
		}
		// Only this component is destroyed; the creep itself stays.
		Destroy(gameObject.GetComponent<LavaHealEffectVisualHandler>());
	}

	private void MuteEffect()
	{
		if (healVisual != null) {
			healVisual.SetActive(false);
		}
		muted = true;
	}

	void Update()
	{
		if(creep.IsAlive())
		{
			// Frozen creeps are not healed: with a lava handler the visual is only hidden, without
			// one the effect is removed.
			if (creep.IsCreepFrozen) {
				//looks nicer if it is removed
				//but inside lava teleposrt, onnly effect is removed and re-added in later time
				//but I found that slightly annoying!
				if (lavaHandler != null) {
					MuteEffect();
				} else {
					RemoveEffect();
				}
			} else {
				//animation is playing and healing rate is healingPercentage!
				if (muted) {
					if (lavaHandler != null) {
						if (healVisual != null) {
							healVisual.SetActive(true);
						}
					} else {
						RemoveEffect();
					}
					muted = false;
				} else {
					// Heal is per second times frame time; 0.2 over 0.5 s heals 10 percent.
					creep.HealCreepByPercentage(healingPercentage * Time.deltaTime);
				}
				// Time spent frozen is not counted, so freezing stretches the effect.
				effectLifeTime += Time.deltaTime;
				if (effectLifeTime >= damageDuration) {
					RemoveEffect();
				}
			}
		}
	}

	void OnDestroy() {
		creep = null;
		healVisual = null;
	}
}
