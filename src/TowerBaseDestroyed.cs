/*
 * Swaps a base between its intact and destroyed visuals. Start shows the intact object and enables
 * the collider unless isTowerEngaged is set. InfromTowerDestroyed, reached through
 * TowerBase2D.HideBaseFromGamee, shows the destroyed object and disables the collider.
 */
using UnityEngine;

public class TowerBaseDestroyed : MonoBehaviour
{
	public bool isTowerEngaged = false;
	public GameObject TowerBase_Original;
	public GameObject TowerBase_Destroyed;
	private Collider2D TowerBaseCollider;

	void Start()
	{
		TowerBaseCollider = gameObject.GetComponent<Collider2D>();
		TowerBase_Original.SetActive(true);
		TowerBase_Destroyed.SetActive(false);
		if(isTowerEngaged == true)
		{
			TowerBaseCollider.enabled = false;
		}
		else
		{
			TowerBaseCollider.enabled = true;
		}
	}

	// change
	public void InfromTowerDestroyed()
	{
		TowerBase_Original.SetActive(false);
		TowerBase_Destroyed.SetActive(true);
		TowerBaseCollider.enabled = false;
	}

	//OnDestroy
	private void OnDestroy()
	{
		TowerBase_Original			= null;
		TowerBase_Destroyed			= null;
		TowerBaseCollider			= null;
	}
}
