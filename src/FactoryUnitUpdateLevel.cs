/*
 * Shows a unit's level badge by playing the animator state named "LevelBadges" plus the level,
 * with the animator's speed set to zero so the badge holds still, and toggles an optional
 * selection indicator.
 */
using UnityEngine;

// Factory unit - UpdateLevel - Common
public class FactoryUnitUpdateLevel : MonoBehaviour {
    public Animator anim;
    int level = 0;

    public GameObject SelectionIndicatorSprite;

    void Start() {
        anim.speed = 0;
        if (SelectionIndicatorSprite) {
            SelectionIndicatorSprite.SetActive(false);
        }

    }

    public void SetUpdateLevel(int level) {
        this.level = level;
        anim.Play("LevelBadges" + level);
    }

    public void ShowSelectionByTower(bool _show) {
        // Nothing happens when no indicator is assigned.
        if (SelectionIndicatorSprite) {
            if (_show) {
                SelectionIndicatorSprite.SetActive(true);
            }
            else {
                SelectionIndicatorSprite.SetActive(false);
            }
        }
    }

    void OnDestroy()
    {
        anim.StopPlayback();
        anim = null;

        SelectionIndicatorSprite = null;
    }

}
