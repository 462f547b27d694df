/*
 * Pulls coins toward this object for a set time. Magnet resets an elapsed-time counter, enables
 * this component and shows the third item icon. Below m_fEffectTime, Update stops the BehaviourRun
 * of each active coin up to 25 units ahead on z; the second loop re-enables it and moves the coin
 * toward this object, keeping its height. Until two seconds later the icon is hidden; after that
 * the component disables itself.
 */
using UnityEngine;

public class BehaviourMagnet : MonoBehaviour {

	public float m_fRemainTime;
	
	public GameObject[] m_Coins;
	/// <summary>
	/// Fills the array from the item factory's coin pool on first use when it is empty.
	/// </summary>
	public GameObject[] M_Coins
	{
		get
		{
			if(m_Coins.Length==0)
			{
				m_Coins = CItemFactory.Instance().m_pCoinPool;
			}
			return m_Coins;
		}
	}
	
	public float m_fEffectTime = 10.0f;
	public float m_fEffectDistance = 20.0f;
	
	Vector3 _v3CoinPosition;
	Vector3 _v3CoinTarget;

	// Use this for initialization
	void Start () {
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		m_fRemainTime += Time.deltaTime;

		if (m_fRemainTime < m_fEffectTime)
		{
			foreach(GameObject coin in M_Coins)
			{
				if(coin.activeInHierarchy)
				{
					if(coin.transform.position.z > transform.position.z)
					{
						if ((coin.transform.position.z - transform.position.z <= 25.0f))
						{
							coin.GetComponent<BehaviourRun>().enabled = false;
						}
					}
				}
			}
		}
		else if(m_fRemainTime>(m_fEffectTime+2.0f)) //To avoid extilng (>2s)
		{
			enabled = false;
		}
		else if(m_fRemainTime>m_fEffectTime)
        {
            GameManager.Instance.M_MainGameUICamera.GetComponent<DockPlayScene>().m_TOP._spriteItem_3.Hide();
        }

		foreach(GameObject coin in M_Coins)
		{
			if(!coin.GetComponent<BehaviourRun>().enabled)
			{ 
				if(coin.activeSelf)
				{
					coin.GetComponent<BehaviourRun>().enabled = true;
					_v3CoinPosition = coin.transform.position;
					_v3CoinTarget = transform.position;
					_v3CoinTarget.y = _v3CoinPosition.y;
                    // Moves at 1.5 times the current speed; for example speed 40 and a 0.02 s
                    // frame move the coin up to 1.2 units this frame.
                    _v3CoinPosition = Vector3.MoveTowards(_v3CoinPosition, _v3CoinTarget, gameObject.GetComponent<SpeedInfo>().FSpeedCurrent * 1.5f * Time.deltaTime);
					coin.transform.position = _v3CoinPosition;
				}
			}
		}
	}
	
	public void Magnet()
	{
		m_fRemainTime = 0.0f;
		enabled = true;
        GameManager.Instance.M_MainGameUICamera.GetComponent<DockPlayScene>().m_TOP._spriteItem_3.Show();
	}
}
