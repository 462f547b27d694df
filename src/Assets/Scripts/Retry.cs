/*
 * On release, refills the player's HP, restores normal time scale, and hides the back-to-menu
 * button and this button.
 */
using UnityEngine;

public class Retry : MultiTouch
{
	public GameObject m_btnBackToMenu;
	public GameObject m_Player;
	
	void ButtonUp ()
	{
		
		m_Player.GetComponent<SpeedInfo> ().HP = m_Player.GetComponent<SpeedInfo> ().m_PlayerFullHP;
		Time.timeScale = 1f;
		m_btnBackToMenu.SetActive (false);
		gameObject.SetActive (false);
	}
}
