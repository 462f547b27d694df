/*
 * Coin or item-box pickup. When the player's main collider touches it while it is active, it
 * passes m_pnAmount to the player's BehaviourUpdateCoin_Gold.CoinUpdate. Item boxes then just
 * hide. Coins also play the particle taken from the player, play the pickup sound if sound is on,
 * and hide.
 */
using UnityEngine;

public class aBehaviourUpdateCoin : Item 
{
    public GameObject m_CoinUpParticle;
	public int m_pnAmount;

	/// <summary>
	/// Reads the particle object from the player's SpeedInfo, so GameManager's player must exist
	/// before this item wakes.
	/// </summary>
	void Awake()
	{
		m_CoinUpParticle = GameManager.Instance.M_Player.GetComponent<SpeedInfo>().m_PlayerPartical;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (m_bIsActive && other.tag == "MainCollider" && other.transform.parent.tag == "Player")
		{
			// Negative amounts are skipped while the player's shield is up, and the item then
			// stays in place.
			if (m_pnAmount < 0 && other.transform.parent.GetComponent<SpeedInfo>().m_isShield == true)
			{
                return;
			}

			other.transform.parent.GetComponent<BehaviourUpdateCoin_Gold>().CoinUpdate(m_pnAmount);
			
			if (this.tag == "ItemBox")
			{
                 gameObject.SetActive(false);
			}
			
			if (this.tag == "Coin")
			{
                m_CoinUpParticle.GetComponent<CoinController>().Play();
				
                if (GameManager.Instance.M_soundIsON)
                {
                    AudioController.Play("CoinPickUp", GameManager.Instance.M_Player.transform);
                }
               
                gameObject.SetActive(false);
			}				
			
		}
	}
}
