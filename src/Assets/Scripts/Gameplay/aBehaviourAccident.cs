/*
 * Lazily finds the object tagged "Accident" and caches it for later reads.
 */
using UnityEngine;

public class aBehaviourAccident : MonoBehaviour 
{
	public GameObject m_Accident;

	public GameObject M_Accident
	{
		get 
		{ 
			// Searches only while the field is null, so an object assigned in the inspector is
			// kept and a failed search repeats.
			if (m_Accident == null) 
			{
				m_Accident = GameObject.FindGameObjectWithTag("Accident");
			}
			return m_Accident;
		}
	}


	void OnTriggerEnter(Collider other) 
	{
		
	}
}
