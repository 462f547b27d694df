/*
 * On button release, loads the scene named MainUI.
 */
using UnityEngine;

public class BackToMenu : MultiTouch
{
	void ButtonUp ()
	{
		Application.LoadLevel ("MainUI");
	}
}
