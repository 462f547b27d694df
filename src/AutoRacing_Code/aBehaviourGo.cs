/*
 * Start-line trigger. When the main collider of the player or the opponent enters, it plays the
 * countdown sound and swaps that car's high wheel model for the low one.
 */
using UnityEngine;

public class aBehaviourGo : MonoBehaviour {
	/// <summary>
	/// Shared by both branches and never reset, so the sound plays for whichever car arrives first
	/// and not again.
	/// </summary>
	private bool _isPlayGoSound = true;	
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "MainCollider" && other.transform.parent.tag=="Player")
		{
			if(_isPlayGoSound)
			{
				AudioController.Play("GoCountdown",GameManager.Instance.M_Player.transform);
				_isPlayGoSound = false;
			}
			GameManager.Instance.M_Player.GetComponent<BehaviourInvisible>().m_playerWheels.SetActive(true);
			GameManager.Instance.M_Player.GetComponent<BehaviourInvisible>().m_playerWheelsHigh.SetActive(false);
		}

		else if (other.tag == "MainCollider" && other.transform.parent.tag=="Opponent")
		{

			if(_isPlayGoSound)
			{
				AudioController.Play("GoCountdown",GameManager.Instance.M_Player.transform);
				_isPlayGoSound = false;
			}
			// Reaches the opponent through GameManager rather than through the object that
			// collided.
			GameManager.Instance.M_Opponent.GetComponent<SpeedInfo>().m_WheelsLow.SetActive(true);
			GameManager.Instance.M_Opponent.GetComponent<SpeedInfo>().m_WheelsHigh.SetActive(false);
		}
	}

}
