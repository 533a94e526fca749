/*
 * On a right click, turns the cursor into a world point at z 0, finds the index of the nearest
 * spot, advances it to the next index with wrap-around, and logs it 1-based. The nearest-spot
 * search writes straight into the startIndex field, which the advance step then reads.
 */
using UnityEngine;

public class PathBurn : MonoBehaviour {

	private Vector3 mousPos;
	public GameObject[] spots;

	private int startIndex = -1;
	private int dirIndex = -1;

	void Start () {
	}
	
	void Update () {
	
		if(Input.GetMouseButtonDown(1))
		{
			mousPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			mousPos = new Vector3(mousPos.x,mousPos.y,0f);
			GetNearestSpot(mousPos);
			startIndex = GetNextSpot(startIndex);
			Debug.Log("Possible Spot : "+ (startIndex+1));
		}
	}

	/// <summary>
	/// Measures from the mousPos field rather than pos_. On a tie the lower index is kept, and an
	/// empty spots array leaves startIndex as it was.
	/// </summary>
	void GetNearestSpot(Vector3 pos_)
	{
		float dist;
		float minDist = 0f;
		for(int i = 0;i < spots.Length;i++)
		{
			dist = Vector3.Distance(mousPos,spots[i].transform.position);
			// Logs each spot's dot product and distance to the cursor, with the spot numbered from
			// 1.
			Debug.Log("mousePos -> spot["+(i+1)+"] : "+Vector3.Dot(mousPos,spots[i].transform.position) +"  "+Vector3.Distance(mousPos,spots[i].transform.position));
			if(i==0)
			{
				minDist = dist;
				startIndex =  i;
			}
			else if(dist < minDist)
			{
				minDist = dist;
				startIndex = i;
			}
		}
	}

	int GetNextSpot(int id_)
	{
		// Wraps around at the end; with 4 spots, 3 becomes 0 and 1 becomes 2, and the initial −1
		// becomes 0.
		if(id_ >= spots.Length-1)
		{
			id_ = 0;
		}
		else
		{
			id_ ++;
		}
		return id_;
	}

	Vector3 GetDirectionalSpot(Vector3 pos_)
	{
		float dist;
		float minDist = 0f;
		for(int i = 0;i < spots.Length;i++)
		{
			dist = Vector3.Dot(mousPos,spots[i].transform.position);
		}
		
		return Vector3.zero;
	}
}
