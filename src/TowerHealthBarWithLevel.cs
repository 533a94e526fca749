/*
 * Draws a tower health bar by shrinking a sprite's x scale to current over base health and tinting
 * it green, yellow or red. Awake caches the sprite's transform, scale and renderer and stops the
 * optional animator. InitHealthBar restores full width and plays the badge state for a level, and
 * UpdateHealthBar rescales the bar.
 */
using UnityEngine;

public class TowerHealthBarWithLevel : MonoBehaviour {
	
	public GameObject healthSprite;
    public Animator anim;
    Vector3 originalScale;
    Transform trans;
	float healthBase;
	float lowerLimit;
	SpriteRenderer HealthBarSprite;

    public virtual void Awake() {
        trans = healthSprite.transform;
        originalScale = healthSprite.transform.localScale;
        HealthBarSprite = healthSprite.GetComponent<SpriteRenderer>();
        // The smallest visible fraction is one tenth, so the bar never shrinks below one tenth
        // of the original x scale while the tower is alive.
        lowerLimit = 1f / 10;

        if (anim) {
            // At speed 0, the state that InitHealthBar plays stays on its first frame.
            anim.speed = 0;
        }
    }
	
    public virtual void InitHealthBar(float healthBase, int currentLevl, int specialUpdate) {
        trans.localScale = originalScale;
        HealthBarSprite.color = Color.green;


        this.healthBase = healthBase;

        HealthBarSprite.color = Color.green;
        healthSprite.transform.localScale = originalScale;

        if (anim) {
            // Level 3 plays the state named LevelBadges3.
            anim.Play("LevelBadges" + currentLevl);
        }
    }
	
    public virtual void UpdateHealthBar(float currentHealth){
        float healthScaleAmount;

        if (healthBase == 0) {
            healthScaleAmount = 1;
        } else {
            healthScaleAmount = currentHealth / healthBase;
        }

        // With base 1000, current 250 gives 0.25 and yellow, while current 50 gives 0.05, raised
        // to 0.1, and red. Zero or negative health gives width 0, and a ratio above 1 is not
        // capped.
        if (healthScaleAmount <= 0) {
            healthScaleAmount = 0;
        } else if (healthScaleAmount < lowerLimit) {
            healthScaleAmount = lowerLimit;
        }


        if (healthScaleAmount <= 0.3f && healthScaleAmount > 0.1f) {
            HealthBarSprite.color = Color.yellow;
        } else if (healthScaleAmount <= 0.1f) {
            HealthBarSprite.color = Color.red;
        } else {
            HealthBarSprite.color = Color.green;
        }

        trans.localScale = new Vector3(healthScaleAmount * originalScale.x, trans.localScale.y, trans.localScale.z);
        


    }

    void OnDestroy() {
        healthSprite = null;
        anim = null;
        trans = null;
        HealthBarSprite = null;
    }

}
