using UnityEngine;
public class DataFlow : MonoBehaviour {
	public static DataFlow current;
	public static string[] playerselection = new string[2] ;
	public static string[] TeamCOs = new string[3];
	public static string[] TeamRIGs = new string[3];
	public static string[] boo = new string[2] ;
	public static bool isFirstTimeCO = true; //This makes sure the Assignment to the team holder is the temporal CO's
	public static bool isFirstTimeRIG= true;
	/// <summary>
	/// Indexed by CO id 0 to 9.
	/// </summary>
	public static int[] CO_SPlevels = new int[10];
	public static int[] RIG_SPlevels = new int[10];
	/// <summary>
	/// Keeps the first instance across scene loads and destroys later copies.
	/// </summary>
	void Awake()
	{
		if(current != null && current != this  )
		{
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			current=this;
		}
	}
	
}
