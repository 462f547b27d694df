/*
 * In Auto mode, orbits the camera around the world origin at radius 5, with its height swinging
 * between 1 and 3. SlideToRotate's slide distance changes the orbit speed. If focusObj is set, it
 * shifts the main camera's projection sideways with an off-center frustum. Manual mode resets that
 * projection every frame. SwicthButton toggles Zoom along with the mode.
 */
using UnityEngine;

public class CustomCamera : MonoBehaviour
{
	public enum ECameraState
	{
		Auto = 0,
		Manual
	};
	public ECameraState m_CameraState;
	
	float angle;
	float orbitAngle;
	Vector2 _SlideDistance;
	
	public GameObject focusObj;
	void Start ()
	{

	}
	
	void Update ()
	{
		if (m_CameraState == ECameraState.Auto) {
			CameraAuto ();
		}
				
		
		if (m_CameraState == ECameraState.Manual) {
			CameraManual ();
		}

	}
	
	void CameraAuto ()
	{
		_SlideDistance = this.transform.GetComponent<SlideToRotate> ()._SlideDistance;
		
		// Clamped to between -15 and 10 per axis. Only x is used, so the orbit rate runs from 0.2
		// - 3 = -2.8 to 0.2 + 2 = 2.2 radians per second.
		if (_SlideDistance.x > 10)
			_SlideDistance.x = 10;
		if (_SlideDistance.y > 10)
			_SlideDistance.y = 10;
		if (_SlideDistance.x < -15)
			_SlideDistance.x = -15;
		if (_SlideDistance.y < -15)
			_SlideDistance.y = -15;
		
		angle += 0.2f * Time.deltaTime;
		orbitAngle += (0.2f + _SlideDistance.x / 5) * Time.deltaTime;
		
		Vector3 pos = this.transform.position;
		pos.x = 5 * Mathf.Sin (orbitAngle);
		pos.y = 2 + 1 * Mathf.Sin (angle);
		pos.z = 5 * Mathf.Cos (orbitAngle);
		this.transform.position = pos;
		this.transform.LookAt (Vector3.zero);
		
		if (focusObj) {
			Vector2 xy = Vector2.zero;
			xy.x = -0.05f;
			SetVanishingPoint (Camera.main, xy);
		
		}
	}
	
	void CameraManual ()
	{
		Camera.main.ResetProjectionMatrix ();
	}
	void SetVanishingPoint (Camera cam, Vector2 perspectiveOffset)
	{
		if (cam) {
			Matrix4x4 m = cam.projectionMatrix;
			
			// Width and height come from the diagonal terms, which the off-center shift leaves
			// unchanged. Re-applying every frame therefore keeps the same offset instead of adding
			// to it.
			float w = (2.0f * cam.nearClipPlane) / m.m00;
			float h = (2.0f * cam.nearClipPlane) / m.m11;
			
			// With x = -0.05, left becomes -w/2 + 0.05, moving the near-plane window 0.05 to the
			// right.
			float left = -w / 2 - perspectiveOffset.x;
			float right = left + w;
			
			float bottom = -h / 2 - perspectiveOffset.y;
			float top = bottom + h;
			cam.projectionMatrix = PerspectiveOffCenter (left, right, bottom, top, cam.nearClipPlane, cam.farClipPlane);
		}
	}
	
	Matrix4x4 PerspectiveOffCenter (float left, float right, float bottom, float top, float near, float far)
	{
		// Same layout as the glFrustum matrix: column 2 holds the off-center terms, and row 3
		// holds the -1 for the perspective divide.
		float x = 2 * near / (right - left);
		float y = 2 * near / (top - bottom);
		
		float a = (right + left) / (right - left);
		float b = (top + bottom) / (top - bottom);
		float c = -(far + near) / (far - near);
		float d = -(2 * far * near) / (far - near);
		float e = -1;
		
		Matrix4x4 mat = Matrix4x4.identity;
		
		mat [0, 0] = x;
		mat [0, 1] = 0.0f;
		mat [0, 2] = a;
		mat [0, 3] = 0.0f;
		
		mat [1, 0] = 0.0f;
		mat [1, 1] = y;
		mat [1, 2] = b;
		mat [1, 3] = 0.0f;
		
		mat [2, 0] = 0.0f;
		mat [2, 1] = 0.0f;
		mat [2, 2] = c;
		mat [2, 3] = d;
		
		mat [3, 0] = 0.0f;
		mat [3, 1] = 0.0f;
		mat [3, 2] = e;
		mat [3, 3] = 0.0f;
		
		return mat;
	}
	public void SwicthButton ()
	{
		this.transform.GetComponent<Zoom> ().enabled = !this.transform.GetComponent<Zoom> ().enabled;
		if (m_CameraState == ECameraState.Auto) {
			m_CameraState = ECameraState.Manual;
		} else {
			m_CameraState = ECameraState.Auto;
		}
		
	}
}
