/*
 * Pauses the game by setting Unity's global time scale to zero.
 */
using UnityEngine;

public class FreezeTime : MonoBehaviour {

    public void freezeGame()
    {
        Time.timeScale = 0;
    }
}
