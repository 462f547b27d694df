/*
 * Sends OnTouchBegan or OnTouchEnd to this object's components whenever a touch begins or ends
 * inside its GUITexture, once per matching touch.
 */
using UnityEngine;

public class TouchButtonLogic : MonoBehaviour
{
	
	void Update ()
	{
		if (Input.touches.Length <= 0) {
			return;
		} else {
			for (int i = 0; i < Input.touchCount; i++) {
				if (guiTexture.HitTest (Input.GetTouch (i).position)) {
					
					if (Input.GetTouch (i).phase == TouchPhase.Began) {
						SendMessage ("OnTouchBegan");
					}
					
					if (Input.GetTouch (i).phase == TouchPhase.Ended) {
						SendMessage ("OnTouchEnd");
					}
				}
			}
		}
	}
}
