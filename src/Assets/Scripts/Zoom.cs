/*
 * Moves the transform along the line to m_Center by pinch or W/S keys and keeps it aimed at the
 * center; the pinch value eases to zero once fingers lift.
 */
using UnityEngine;

public class Zoom : MonoBehaviour
{
	public Transform m_Center;
	public float m_fMaxZoom;
	public float m_fMinZoom;
	public float m_fZoomDistance;
	public float m_fZoomSpeed = 1;
	
	float _fNewDistance;
	float _fOldDistance;
	void Start ()
	{
		
	}
	
	void Update ()
	{
		if (Input.touchCount > 1) {
			Vector2 prePos_1, prePos_2;
			
			prePos_1 = Input.GetTouch (0).deltaPosition;
			prePos_2 = Input.GetTouch (1).deltaPosition;
			
			_fNewDistance = Vector2.Distance (Input.GetTouch (0).position, Input.GetTouch (1).position);
			// Subtracting each touch's delta gives last frame's positions; e.g. fingers 100 px
			// apart now and 90 before make m_fZoomDistance +10.
			_fOldDistance = Vector2.Distance (Input.GetTouch (0).position - prePos_1, Input.GetTouch (1).position - prePos_2);
			
			m_fZoomDistance = _fNewDistance - _fOldDistance;
			
		} else {
			m_fZoomDistance = Mathf.Lerp (m_fZoomDistance, 0f, 0.05f);
			
			_fNewDistance = _fOldDistance = 0f;
		}
		
		if (Input.GetKey (KeyCode.W)) {
			m_fZoomDistance = 0.05f;
		}
		if (Input.GetKey (KeyCode.S)) {
			m_fZoomDistance = -0.05f;
		}
		
		// Positive values move toward the center only while farther than m_fMaxZoom; negative ones
		// give MoveTowards a negative step, moving away only while nearer than m_fMinZoom.
		if (m_fZoomDistance > 0 && Vector3.Distance (transform.position, m_Center.position) > m_fMaxZoom)
			transform.position = Vector3.MoveTowards (transform.position, m_Center.position, m_fZoomDistance * m_fZoomSpeed * Time.deltaTime);
		
		if (m_fZoomDistance < 0 && Vector3.Distance (transform.position, m_Center.position) < m_fMinZoom)
			transform.position = Vector3.MoveTowards (transform.position, m_Center.position, m_fZoomDistance * m_fZoomSpeed * Time.deltaTime);
		
		transform.LookAt (m_Center);
	}
}
