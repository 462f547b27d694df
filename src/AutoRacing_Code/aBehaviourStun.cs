/*
 * Trigger that calls Stun on the player's BehaviourStun when the player's main collider enters.
 */
using UnityEngine;

public class aBehaviourStun : MonoBehaviour 
{
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "MainCollider" && other.transform.parent.tag == "Player")
		{
			other.transform.parent.GetComponent<BehaviourStun>().Stun();
		}
	}
}
