using UnityEngine;

public class PrintAllTags : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// F6 logs every active object tagged tag_Tower.
		if (Input.GetKeyDown (KeyCode.F6)) 
		{
			GameObject[] towers = GameObject.FindGameObjectsWithTag ("tag_Tower");
			for (int i = 0; i < towers.Length; i++) 
			{
				print (towers[i]);
			}
		}
	}
}
