/*
 * Coin or gold pickup that credits both a coin amount and a gold amount to the player, then flies
 * toward a point under the main camera. On trigger it applies both amounts, plays the matching
 * sound, and turns on BehaviourRun and its own Update. Update moves the object toward that point
 * at 100 units per second while its y is below 10. Once y reaches 10, it turns itself off, sets x
 * and y to zero and deactivates the object.
 */
using UnityEngine;

public class aBehaviourUpdateCoin_Gold : Item 
{
    public GameObject m_CoinUpParticle;
    public int m_pnAmountCoin;
	public int m_pnAmountGold;
    /// <summary>
    /// Holds the flight target, and on the last frame the reset position.
    /// </summary>
    private Vector3 _pos;
    void Awake()
    {
        // Update runs only after a pickup turns it on.
        enabled = false;
    }


    void Update()
    {
        if (gameObject.transform.position.y < 10)
        {
            // Looked up by path every frame, so the target follows the camera as it moves.
            _pos = GameObject.Find("AutoRacing_Game/MainCameraManager/MainCamera/GameObject").transform.position;
            // MoveTowards never overshoots the target; at 60 fps each step covers about 1.67
            // units.
            transform.position = Vector3.MoveTowards(transform.position, _pos, 100 * Time.deltaTime);
        }

        else
        {
            enabled = false;
            // Keeps z while x and y go to 0, then the object is deactivated.
            _pos = transform.position;
            _pos.x = 0;
            _pos.y = 0;
            transform.position = _pos;
            gameObject.SetActive(false);
        }
    }
    
    
    void OnTriggerEnter(Collider other)
	{
        // Identifies the player by aBehaviour._ColliderName instead of by tags, so colliders that
        // enter are expected to carry aBehaviour.
        if (m_bIsActive && other.GetComponent<aBehaviour>()._ColliderName == aBehaviour.ECollider.MainColliderPlayer)
		{
			// A negative coin amount under an active shield cancels the whole pickup, gold
			// included.
			if (m_pnAmountCoin < 0 && other.transform.parent.GetComponent<SpeedInfo>().m_isShield == true)
			{
                return;
			}

            other.transform.parent.GetComponent<BehaviourUpdateCoin_Gold>().CoinUpdate(m_pnAmountCoin);
			// Gold is credited right after coins on the same touch; either amount may be zero.
			other.transform.parent.GetComponent<BehaviourUpdateCoin_Gold>().GoldUpdate(m_pnAmountGold);
						
            if (this.tag == "Gold")
			{
                if (GameManager.Instance.M_soundIsON)
                {
                    AudioController.Play("GoldPickUp", GameManager.Instance.M_Player.transform);
                }
                
                // Tags other than Gold and Coin get the amounts credited but start no flight.
                gameObject.GetComponent<BehaviourRun>().enabled = true;
                enabled = true;
			}
            
			if (this.tag == "Coin")
			{
                if (GameManager.Instance.M_soundIsON)
                {
                    AudioController.Play("CoinPickUp", GameManager.Instance.M_Player.transform);
                }
               
                gameObject.GetComponent<BehaviourRun>().enabled = true;
                enabled = true;
			}				
			
		}
	}
}
