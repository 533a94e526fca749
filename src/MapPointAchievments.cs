/*
 * Shows a map point's star rating: every achievement sprite is hidden, then the one whose index
 * equals the level's stored star count is activated.
 */
using UnityEngine;

public class MapPointAchievments : MonoBehaviour {

	public UISprite[] achievementSprites ;
	
	public void SetAchievements(int level)
	{
		int[] tempStars = ApplicationManager.current.dataManager.GetStarsOnSlot();
		
		ResetAchievements();
		
		// If GetStarsOnSlot()[4] is 2, then SetAchievements(4) activates achievementSprites[2], so
		// the array needs an entry for every possible count starting at 0.
		int starCount =  tempStars[level];
		
		NGUITools.SetActive(achievementSprites[starCount].gameObject , true);
		
		
	}
	 
	private void ResetAchievements() {
		
		for(int i = 0; i < achievementSprites.Length; i++)
		{
			NGUITools.SetActive(achievementSprites[i].gameObject , false);
		}
		
	}
}
