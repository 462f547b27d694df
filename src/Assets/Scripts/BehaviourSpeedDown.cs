/*
 * Sets this object's current speed to a fixed 10 through SpeedInfo.
 */
using UnityEngine;

public class BehaviourSpeedDown : MonoBehaviour {
	public void SpeedDowm()
	{
		gameObject.GetComponent<SpeedInfo>().FSpeedCurrent = 10.0f;
	}
}
