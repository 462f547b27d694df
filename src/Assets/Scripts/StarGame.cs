/*
 * On a ButtonUp message from MultiTouch, loads the Stage_001 scene.
 */
using UnityEngine;

public class StarGame : MultiTouch
{
	void ButtonUp ()
	{
		Application.LoadLevel ("Stage_001");
	}
}
