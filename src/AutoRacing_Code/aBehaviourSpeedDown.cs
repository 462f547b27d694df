/*
 * In Start, gets the SpeedInfo and SpeedController of the player and of the opponent from
 * GameManager. Both cars must therefore be set in GameManager before this object starts.
 */
using UnityEngine;

public class aBehaviourSpeedDown : MonoBehaviour 
{
	 SpeedInfo 		m_PlayerSpeedInfo;
	 SpeedInfo 		m_OpponentSpeedInfo;
	
	 SpeedController m_PlayerSpeedController;
	 SpeedController m_OpponentSpeedController;
	
	void Start()
	{
		m_PlayerSpeedInfo = GameManager.Instance.M_Player.GetComponent<SpeedInfo>();
		m_PlayerSpeedController = GameManager.Instance.M_Player.GetComponent<SpeedController>();
		
		m_OpponentSpeedInfo = GameManager.Instance.M_Opponent.GetComponent<SpeedInfo>();
		m_OpponentSpeedController = GameManager.Instance.M_Opponent.GetComponent<SpeedController>();	
	}
	
	
}
