/*
 * Keeps a running coin total for one race, zeroed on Start and raised by CoinUpdate.
 */
using UnityEngine;

public class BehaviourUpdateCoin : MonoBehaviour {
	public int s_nCoinCollectedinRace;
	
	// Use this for initialization
	void Start () {
		s_nCoinCollectedinRace = 0;
	}
	public void CoinUpdate(int nAmount)
	{
		s_nCoinCollectedinRace += nAmount;
	}
}
