using UnityEngine;
using Common;

public class RestartGame : TouchButtonLogic 
{
	 void ButtonUp()
    {
        Application.LoadLevel(0);
        gameObject.SetActive(false);
        Time.timeScale = 1f;
    }
}
