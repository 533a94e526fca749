/*
 * Keeps the IDs of living towers whose colliders overlap this object's 2D trigger, and hands back
 * one of them at random. Entering adds an ID only when the tower is alive, and exiting removes it.
 * GetTowerInRange resolves the IDs through GameManager2D, drops stale ones and filters the rest by
 * the manager's attack-weight check.
 */
using UnityEngine;
using System.Collections.Generic;

public class CLTest : MonoBehaviour {

	public GameObject parentCreep;
	List<string> towersInRange;

	void Awake() {
		towersInRange = new List<string> ();
	}

	public void ClearAll() {
		towersInRange.Clear ();
		towersInRange.TrimExcess ();
	}

	void OnTriggerExit2D (Collider2D other) {
		if (other.gameObject.CompareTag ("tag_Tower")) {
			Tower2D tw = other.gameObject.GetComponent<Tower2D>();
			if (towersInRange.Contains(tw.towerID)) {
				towersInRange.Remove(tw.towerID);
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.CompareTag ("tag_Tower")) {
			Tower2D tw = other.gameObject.GetComponent<Tower2D>();
			if (tw.IsAlive()) {
				towersInRange.Add(tw.towerID);
			}
		}
	}

	public Tower2D GetTowerInRange() {
		Tower2D tw = null;
		int count = towersInRange.Count - 1;
		List<Tower2D> chosenOnes = new List<Tower2D> ();
		// Walk backwards so RemoveAt only shifts entries already visited; with three IDs, removing
		// index 2 leaves indices 0 and 1 in place.
		for (int i = count; i >= 0; i--) {
			tw = GameManager2D.current.GetTowerByID(towersInRange[i]);
			if (tw == null) {
				towersInRange.RemoveAt(i);
			} 
			else {
				if (!tw.IsAlive()) {
					towersInRange.RemoveAt(i);
				}
				else {
					if (GameManager2D.current.CheckAttackWeightOfTowerToAttack(tw)) {
						chosenOnes.Add(tw);
					}
				}
			}
		}

		if (chosenOnes.Count > 0) {
			return chosenOnes[Random.Range(0, chosenOnes.Count)];
		}

		return null;
	}

	void OnDestroy () {
		towersInRange.Clear();
		towersInRange.TrimExcess();
		towersInRange = null;
	}

	
}
