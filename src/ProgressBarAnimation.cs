/*
 * Animates a UISprite's fill amount toward a new value. Each UpgradeBarAnim method either sets the
 * fill at once or stores a start value, target, speed and delay, then raises a flag. Update counts
 * the delay down, moves the fill at a constant speed for the duration and snaps it to the target.
 * An optional overlay is told about each jump or animation.
 */
using UnityEngine;

public class ProgressBarAnimation : MonoBehaviour
{
	private float currentValue;
	private UISprite progressBarSprite;
	private bool startWork;
	private bool startWork3;
	private bool startMove;
	private float movingDuration;
	private float elapseVal;
	private float newValue;
	private bool isCurrent;
	private float duration;
	private float speed;
	
	private float isCurrentDelay;
    private float isCurrentDelay3;
	
	public SlidingBarOverlayAnim overlayAnim; 

	
	// Use this for initialization
	void Awake(){
		progressBarSprite = gameObject.GetComponent<UISprite>();
		progressBarSprite.fillAmount = 0f;
		movingDuration = 0f;

	}
	
    public void UpgradeBarAnim(float newValue, bool isCurrent, bool fromStart, bool isItself){

		// A full bar is treated like a fresh start, so it jumps straight to the new value instead
		// of animating.
		if(fromStart || progressBarSprite.fillAmount == 1f){
			progressBarSprite.fillAmount = newValue;
			if (overlayAnim != null)
				overlayAnim.InformNoAnimation(newValue);
		}

		else
			if(isItself){
				
				this.newValue = newValue;
           
				this.isCurrent = isCurrent;
				elapseVal = 0f;
				duration = 0.3f;
				// This path always animates a 0.2 step over 0.3 seconds from 0.2 below the target,
				// so target 0.6 starts at 0.4 and moves about 0.667 per second.
				speed = 0.2f/duration;
				
				if(newValue!=0f)
                   currentValue = newValue-0.2f; 
					
				
				isCurrentDelay = 0.3f;
				
				if (overlayAnim != null)
						overlayAnim.InformAnimation(currentValue, newValue, speed, duration, false);
					
				      startWork = true;
               
			}
	
	}
    public void UpgradeBarAnim_TowerUpgrades(float newValue,float currentVal, bool isCurrent, bool fromStart, bool isItself){
		
		if(fromStart || progressBarSprite.fillAmount == 1f){
			progressBarSprite.fillAmount = newValue;
			if (overlayAnim != null)
				overlayAnim.InformNoAnimation(newValue);
		}
		
		else
			if(isItself){

             float tempNewValue = newValue - currentVal;
				
                this.newValue = newValue;
				
				this.isCurrent = isCurrent;
				elapseVal = 0f;
				duration = 0.3f;
				// Speed covers the gap from the caller's current value, so going from 0.3 to 0.9
				// over 0.3 seconds gives 2 per second, and currentValue works back to 0.3.
				speed = tempNewValue/duration;
				
				if(newValue!=0f)
					currentValue = newValue-tempNewValue; 
				
				
				isCurrentDelay = 0.3f;
				
				if (overlayAnim != null)
					overlayAnim.InformAnimation(currentValue, newValue, speed, duration, false);
				
				startWork = true;

            }
		
	}
	
	public void UpgradeBarAnim_TowerStart(float newValue, float currentVal, bool isCurrent, bool fromStart, bool isItself){
		
		if(fromStart || progressBarSprite.fillAmount == 1f){
			progressBarSprite.fillAmount = newValue;
			if (overlayAnim != null)
				overlayAnim.InformNoAnimation(newValue);
		}
		
		else
			if(isItself){
             
				float tempNewValue = newValue - currentVal;
				
                this.newValue = newValue;
				
				this.isCurrent = isCurrent;
				elapseVal = 0f;
				duration = 0.3f;
				speed = tempNewValue/duration;
				
				if(newValue!=0f)
					currentValue = newValue-tempNewValue; 
				
				
				// This path uses longer delays and, for the current bar, only tells the overlay
				// from Update once the 0.8 second delay ends.
				isCurrentDelay = 1.2f;
                isCurrentDelay3 = 0.8f;
				
				startWork3 = true;

            }
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(startWork){
			if(!isCurrent){
				// A bar that is not current waits for the delay before it moves, and the delay is
				// reset for the next request.
				isCurrentDelay -= Time.fixedDeltaTime;

				
				if(isCurrentDelay<0){
						startMove = true;
						startWork = false;
					    isCurrentDelay = 0.3f;
				}
			}
			else {
					startMove = true;
					startWork = false;
			}
		}
		
		
		if(startWork3){
			if(!isCurrent){
				isCurrentDelay -= Time.fixedDeltaTime;
				
				if(isCurrentDelay<0){
					startMove = true;
					startWork3 = false;
					isCurrentDelay = 1.2f;
				}
			}
			else {
				isCurrentDelay3 -= Time.fixedDeltaTime;
				
				if(isCurrentDelay3<0){
					if (overlayAnim != null)
						overlayAnim.InformAnimation(currentValue, newValue, speed, duration, false);
					
					startMove = true;
					startWork3 = false;
					isCurrentDelay3 = 0.8f;
				}
			}
		}


		// A target of zero never animates, so the fill stays where it was last set.
		if(startMove && newValue!=0f){
			movingDuration += Time.deltaTime;
			elapseVal += speed*Time.deltaTime;
			
			progressBarSprite.fillAmount = currentValue+elapseVal;
			
			// Once the elapsed time passes the duration, the fill is snapped to the target, which
			// removes any overshoot from the last frame's step.
			if(movingDuration > duration){
				currentValue = newValue;
				progressBarSprite.fillAmount =  currentValue;
				elapseVal = 0f;
				movingDuration = 0f;
				startMove = false;
			} 
		}  
		
	}
	
    void OnDestroy(){
    progressBarSprite = null;

	}


}
