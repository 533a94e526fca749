/*
 * Plays the nitrous reward effect. The Animator starts paused, and PlayRotation stores the claimed
 * amount and resumes it. StopRotation shows a "+amount" label with restarted tweens, refreshes the
 * total from DataManager.current.NitrousPerSlot and pauses the Animator at the end of the frame.
 * PlayRotation must come first so the shown amount is current.
 */
using UnityEngine;
using System.Collections;

public class AchievementNitrusAnimation : MonoBehaviour 
{
    Animator _Animator;
    public GameObject countAnimation;
    private UILabel countAnimationValue;
    public UILabel nitrusValue;
    TweenPosition position_Tweener;
    TweenAlpha alpha_Tweener;
    private int nitrusAmountToIncrese;

	void Start () 
    {
        _Animator = gameObject.GetComponent<Animator>();
        // Speed 0 holds the animation still until PlayRotation sets it to 1.
        _Animator.speed = 0;
        countAnimationValue = countAnimation.GetComponent<UILabel>();
        position_Tweener = countAnimation.GetComponent<TweenPosition>();
        alpha_Tweener = countAnimation.GetComponent<TweenAlpha>();
        countAnimation.SetActive(false);
    }

    // Gem animation Stop
    public void StopRotation()
    {
        PlayTweenerAnimation(nitrusAmountToIncrese);
        nitrusValue.text = DataManager.current.NitrousPerSlot.ToString();
        StartCoroutine("StopAnim");
    }

    // Gem animation Started...
    public void PlayRotation(int val)
    {
        nitrusAmountToIncrese = val;
        _Animator.speed = 1;
    }

    IEnumerator StopAnim()
    {
        yield return new WaitForEndOfFrame();
        _Animator.speed = 0;
    }

    void OnDestroy()
    {
        _Animator = null;
        countAnimation = null;
        countAnimationValue = null;
        nitrusValue = null;
        position_Tweener = null;
        alpha_Tweener = null;
    }

    void PlayTweenerAnimation(int val)
    {
        countAnimation.SetActive(true);
        countAnimationValue.text = ("+" + val.ToString());
        // Resetting both tweens first makes each claim replay them from the start.
        alpha_Tweener.Reset();
        position_Tweener.Reset();
        alpha_Tweener.Play(true);
        position_Tweener.Play(true);
    }
}
