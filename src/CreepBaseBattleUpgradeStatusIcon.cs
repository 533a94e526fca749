/*
 * Pooled status icon that shows either a health or damage sprite and attaches itself to a given
 * parent; Remove hands it back to ObjectPoolManager instead of destroying it.
 */
using UnityEngine;

public class CreepBaseBattleUpgradeStatusIcon : MonoBehaviour {

	public Sprite healthSprite;
	public Sprite damageSprite;
	private SpriteRenderer battleSprite;

	void Awake(){
		this.battleSprite = this.gameObject.GetComponent<SpriteRenderer>();
	}
	
	void Start () {
	}
	
	public void SetHealthSprite(Transform parent){
		this.battleSprite.sprite = this.healthSprite;
		// Reparenting makes the icon follow the parent's transform.
		this.transform.parent = parent;
	}
	
	public void SetDamageSprite(Transform parent){
		this.battleSprite.sprite = this.damageSprite;
		this.transform.parent = parent;
	}
	
	public void Remove(){
		ObjectPoolManager.DestroyPooled(this.gameObject);
	}

	#region cleanup

	void OnDestroy() {
		healthSprite = null;
		damageSprite = null;
		battleSprite = null;
	}

	#endregion
}
