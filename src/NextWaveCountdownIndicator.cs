/*
 * Shows a countdown to the next wave and a fading difficulty message. ActivateTimer stores the
 * duration and start time and shows or hides the label. FixedUpdate recomputes the remaining
 * seconds from Time.time on each tick.
 */
using UnityEngine;

public class NextWaveCountdownIndicator : MonoBehaviour 
{
	public UILabel nextWaveIndicator;
	public UILabel NextWaveDifficulty;
	private int availableTime;
	private float guiTime;
	private float startTime;
	private float curTime;
	private int displaySeconds;
	private int displayMinutes;
	private int restSec;
	public TweenAlpha DifficultyMsgAlpha;
	
	// Start
	void Start () 
	{
	}

	// FixedUpdate
	void FixedUpdate () 
	{
		if(availableTime > 0)
		{
			// Remaining time is rounded up: availableTime 30 and startTime 10 at Time.time 14.2
			// give 25.8, shown as 26. The modulo 60 keeps only the seconds part.
			guiTime 	= Time.time - startTime;
			curTime 	= availableTime;
 			curTime 	-= guiTime;
			
			restSec		= Mathf.CeilToInt(curTime);
			displaySeconds	= restSec % 60; 
			
			nextWaveIndicator.text	= "Next wave begins in : ".ToUpper()+displaySeconds.ToString("D2");
		}
	}
	
	public void ActivateTimer(int _availableTime, float _startTime)
	{
		Debug.Log(":::::::::: >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> "+Time.time+"");
    	availableTime	= _availableTime;
		startTime		= _startTime;
		if(_availableTime > 0)
		{
			NGUITools.SetActive(nextWaveIndicator.gameObject, true);
		}
		else
		{
			NGUITools.SetActive(nextWaveIndicator.gameObject, false);
		}
	}

	public void ShowDifficultyFactor()
	{
		NGUITools.SetActive(NextWaveDifficulty.gameObject, true);
		DifficultyMsgAlpha.Reset();
		// A factor of 1.5 displays as "DIFFICULTY x 150%"; the alpha tween was reset first so it
		// replays from the start.
		NextWaveDifficulty.text = "DIFFICULTY x " + (GameManager2D.current.GameDifficultyFactor * 100f).ToString() + "%";
		DifficultyMsgAlpha.Play(true);
	}
	
	public void HideDifficultyFactor()
	{
		NGUITools.SetActive(NextWaveDifficulty.gameObject , false);
	}

    void OnDestroy()
    {
		nextWaveIndicator 	= null;
		NextWaveDifficulty	= null;
		DifficultyMsgAlpha	= null;
    }
}
