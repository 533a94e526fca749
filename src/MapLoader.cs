/*
 * Instantiates a map prefab from Resources for the current LevelInfo.LevelID. On OpenGL ES 3 or
 * later it loads the tiled version; otherwise it loads a single image scaled by 2.0284. LevelToMap
 * turns the level ID into the resource name's suffix.
 */
using UnityEngine;

public class MapLoader : MonoBehaviour 
{
	private int OpenGL_ES_Version;
	
	// Use this for initialization
	void Start () 
	{
		// Takes the character at index 10, the major number in a string such as "OpenGL ES 3.0"; a
		// shorter string or a non-digit there makes Substring or int.Parse throw.
		OpenGL_ES_Version = int.Parse(SystemInfo.graphicsDeviceVersion.Substring(10,1)); 		
		
		if(OpenGL_ES_Version >= 3)
		{
			GameObject newMapClone = Instantiate(Resources.Load("Tiles/Map"+LevelToMap()+"_Tiles")) as GameObject; 		
		}
		else 
		{
			GameObject newMapClone = Instantiate(Resources.Load("Images/Map"+LevelToMap()+"_Image")) as GameObject; 
			Debug.Log (newMapClone.name);
			newMapClone.transform.localScale = new Vector3(2.0284f, 2.0284f, 1.0f);
		}
		
	}
	
	private string LevelToMap()
	{
		string ret = string.Empty;
		// For example, level 12 falls in the second branch and becomes "09", giving
		// "Tiles/Map09_Tiles".
		if(LevelInfo.LevelID <= 6)
		{
			ret = LevelInfo.LevelID.ToString("D2");
			
		}
		else if(LevelInfo.LevelID >= 10 && LevelInfo.LevelID <= 16)
		{
			//10,11,12,13,14,15,16 normal = 07,08,09,10,11,12,13 
			//(.-3)
			ret = (LevelInfo.LevelID - 3).ToString("D2");
		}
		else if(LevelInfo.LevelID == 20)
		{
			ret = "14";
		}
		else if(LevelInfo.LevelID == 21 || LevelInfo.LevelID == 22)
		{
			ret = "15";
		}
		else
		{
			//7,8,9,17,18,19 
			switch (LevelInfo.LevelID) 
			{
			case 7: //02 bonus
				ret = "02Bonus";
				break;
			
			case 8: //04 bonus
				ret = "04Bonus";
				break;
			
			case 9: //05 bonus
				ret = "05Bonus";
				break;
			
			case 17: //08 bonus
				ret = "08Bonus";
				break;
			
			case 18: //09 bonus
				ret = "09Bonus";
				break;
			
			case 19: //12 bonus
				ret = "12Bonus";
				break;
			}
		}
		
		return ret;
	}

}
