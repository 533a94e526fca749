/*
 * Reveals one to three stars in turn. Each play method sets the count and shows the first star,
 * and each playNext call shows the next star until the count is reached.
 */
using UnityEngine;

public class StarAnimContoller : MonoBehaviour 
{
	public GameObject[] starObjs;
	private int current;
	private int max;
	
	public void playBronzeAnim()
	{
		current = 0;
		max = 1;
		starObjs[current].SetActive(true);
	}
	
	public void playSilverAnim()
	{
		current = 0;
		max = 2;
		starObjs[current].SetActive(true);
	}
	
	public void playGoldAnim()
	{
		current = 0;
		max = 3;
		starObjs[current].SetActive(true);
		AudioManager.current.AU_WinGame_Star_3_Star();
	}
	
	public void playNext(UITweener _star)
	{
		// For silver (max 2), the first call shows star 1 and later calls do nothing.
		if(current < max-1)
		{
			current++;
			starObjs[current].SetActive(true);
			AudioManager.current.AU_WinGame_Star_12_Star();
		}
	}

    protected void OnDestroy()
    {
        starObjs    = null;
    }
}
