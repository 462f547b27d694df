/*
 * When a touch ends, reloads scene 0, hides this button and restores normal time scale.
 */
using UnityEngine;
using Common;

public class RestartGame : TouchButtonLogic 
{
	 void OnTouchEnd()
    {
        Application.LoadLevel(0);
        gameObject.SetActive(false);
        Time.timeScale = 1f;
    }
}
