/*
 * Scales a pooled visual uniformly; after StopEffect, the next fixed step returns it to
 * ObjectPoolManager.
 */
using UnityEngine;

public class TowerFrozenByCreep : MonoBehaviour {

    bool startDestroy;

    public void InitEffect(float scale) {
        gameObject.transform.localScale = Vector3.one * scale;
    }

    void FixedUpdate() {
        if (startDestroy) {
            startDestroy = false;

            ObjectPoolManager.DestroyPooled(gameObject);
        }
    }

    public void StopEffect() {
        startDestroy = true;
    }
}
