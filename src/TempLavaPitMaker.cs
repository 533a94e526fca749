/*
 * On F4, spawns a pooled copy of splashBurnApplicator at this object's position and initialises
 * its SlugLavaPit with 1, 15 and a creep ID picked at random in Start.
 */
using UnityEngine;

public class TempLavaPitMaker : MonoBehaviour 
{
	public GameObject splashBurnApplicator;
	string creepID;

	void Start () {
		creepID = "creepid" +  Random.Range(100, 100000);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.F4)) 
		{
			MakePit();
		}
	}

	void MakePit() {
		GameObject lavaPit = ObjectPoolManager.CreatePooled (splashBurnApplicator, transform.position, Quaternion.identity);
		SlugLavaPit slp = lavaPit.GetComponent<SlugLavaPit>();
		slp.Init (1f, 15f, creepID);
	}


}
