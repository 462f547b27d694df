/*
 * Pickup that, while active, calls Invisible on the player's BehaviourInvisible when the player's
 * main collider touches it. It then plays the item sound if sound is on and hides itself.
 */
using UnityEngine;

public class aBehaviourInvisible : Item 
{
	void OnTriggerEnter(Collider other)
	{
		if (m_bIsActive && other.transform.parent.tag == "Player" && other.tag == "MainCollider")
		{   
			BehaviourInvisible behavior = other.transform.parent.GetComponent<BehaviourInvisible>();
			behavior.Invisible();
			
			// Only objects named as a clone of ItemBoxRandom are also marked inactive.
			if (this.gameObject.name == "ItemBoxRandom(Clone)")
				this.m_bIsActive = false;						
		
            if (GameManager.Instance.M_soundIsON)
            {
                AudioController.Play("Item", GameManager.Instance.M_Player.transform);
            }
            gameObject.SetActive(false);
		}
	}
}
