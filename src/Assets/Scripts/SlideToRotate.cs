/*
 * Orbits the transform around m_Center from touch drags or A/D keys: horizontal slide spins
 * m_Center about its up axis, and vertical slide sets the height.
 */
using UnityEngine;

public class SlideToRotate : MonoBehaviour
{
	public Transform m_Center;
	
	public float m_fSlideSpeed = 10;
	public Vector2 _SlideDistanceTarget = new Vector2 ();
	public Vector2 _SlideDistance = new Vector2 ();
	
	void Update ()
	{
		if (Input.touchCount > 0) {
			if (Input.GetTouch (0).deltaPosition != Vector2.zero) {
				
				_SlideDistanceTarget = Input.GetTouch (0).deltaPosition;
				
				// Lerping by deltaTime eases the smoothed slide toward the latest drag delta,
				// while with no touches it decays toward zero.
				_SlideDistance = Vector2.Lerp (_SlideDistance, _SlideDistanceTarget, Time.deltaTime);
			}
		} else {
			_SlideDistance = Vector2.Lerp (_SlideDistance, Vector2.zero, Time.deltaTime);
		}
		
		// Skipped with two or more touches, the case Zoom handles.
		if (Input.touchCount < 2) {
			if (Input.GetKey (KeyCode.A)) {
				_SlideDistance.x = 2;
			}
			if (Input.GetKey (KeyCode.D)) {
				_SlideDistance.x = -2;
			}
			m_Center.Rotate (m_Center.up, _SlideDistance.x * m_fSlideSpeed * Time.deltaTime);
			
			Vector3 pos = transform.position;
			// Upward drags lower the height, e.g. y=10 at speed 10 over 0.02 s drops 0.4, clamped
			// to 0.5–4.
			pos.y += -_SlideDistance.y * m_fSlideSpeed / 5 * Time.deltaTime;
			pos.y = Mathf.Clamp (pos.y, 0.5f, 4);
			transform.position = pos;
			
			Vector3 v = transform.localEulerAngles;
			v.x = Mathf.Clamp (v.x, 0f, 360f);
			transform.localEulerAngles = v;
			transform.LookAt (m_Center);
		}
	}
}
