/*
 * Keeps separate running coin and gold totals for a race, both zeroed on Start; CoinUpdate and
 * GoldUpdate each add their amount to one total.
 */
using UnityEngine;

public class BehaviourUpdateCoin_Gold : MonoBehaviour {
	public int s_nCoinCollectedinRace;
	public int s_nGoldCollectedinRace;

	// Use this for initialization
	void Start () {
		s_nCoinCollectedinRace = 0;
		s_nGoldCollectedinRace = 0;
	
	}
	public void CoinUpdate(int nAmount)
	{
		s_nCoinCollectedinRace += nAmount;
	}
	public void GoldUpdate(int nAmount)
	{
		s_nGoldCollectedinRace += nAmount;
	}
}
