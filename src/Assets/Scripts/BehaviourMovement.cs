using UnityEngine;

public class BehaviourMovement : MonoBehaviour {

	SpeedInfo m_speed;
	
	Vector3 m_position;
	
	// Use this for initialization
	void Start () {
		// Update dereferences m_speed every frame, so a SpeedInfo must be on this object.
		m_speed = gameObject.GetComponent<SpeedInfo>();
	}
	
	// Update is called once per frame
	void Update () {
	
		m_position = gameObject.transform.localPosition;
		// Drifts along z only by speed above normal, times 0.001 per frame. For example, current
		// 12 and normal 10 gives +0.002.
		m_position.z = gameObject.transform.localPosition.z + (m_speed.m_fSpeedCurrent - m_speed.m_fSpeedNormal) * 0.001f;
		gameObject.transform.localPosition = m_position;
	}
}
