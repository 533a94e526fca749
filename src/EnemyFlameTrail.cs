/*
 * Plays a pooled particle trail aimed at a Tower2D and returns it to the pool once the particles
 * stop playing, or at once when the target is null or dead.
 */
using UnityEngine;

public class EnemyFlameTrail : MonoBehaviour {

	Tower2D lockedTarget;

	public void Init(Tower2D target) {
		lockedTarget = target;

		particleSystem.renderer.sortingLayerName = "Blasts";
		particleSystem.Play();
		if (lockedTarget != null && lockedTarget.IsAlive()) {
			FaceTarget();
		} else {
			RemoveParticals();
		}
	}

	void FixedUpdate() {
		if (!particleSystem.isPlaying)
			RemoveParticals();

	}

	void RemoveParticals() {
		particleSystem.Clear();
		particleSystem.Stop();
		ObjectPoolManager.DestroyPooled(gameObject);
	}

	void FaceTarget()
	{
		Vector3 pointsInTower1 = lockedTarget.GetPointInsideTower();

		// LookRotation points the transform's forward axis at a point inside the tower.
		transform.rotation = Quaternion.LookRotation(pointsInTower1 - transform.position);

		Vector3 pointsInTower2 = lockedTarget.GetPointInsideTower();
		transform.rotation = Quaternion.LookRotation(pointsInTower2 - transform.position);

	}

	void OnDestroy() {
		lockedTarget = null;


	}
}
