/*
 * Shows the blip sprite, then a coroutine waits two seconds and hides it again.
 */
using UnityEngine;
using System.Collections;

public class GridItemBlip : MonoBehaviour {

    public UISprite Blip;

    public void ShowBlip()
    {
        NGUITools.SetActive(Blip.gameObject ,true);
        StartCoroutine(HideBlip());

    }

    IEnumerator HideBlip()
    {
        yield return new WaitForSeconds(2);
        NGUITools.SetActive(Blip.gameObject,false);
    }
}
