/*
 * Keeps TurnLeft in the player's PlayerTurn key-event list between ButtonDown and ButtonUp,
 * reading the player from GameManager while the field is unset.
 */
using UnityEngine;
using System.Collections.Generic;

public class BLeft : MultiTouch
{
	public GameObject m_player;
	public GameObject M_player
	{
		get
		{
			if (m_player == null)
			{
				m_player = GameManager.Instance.M_Player;
			}
			return m_player;
		}
	}
	void ButtonDown ()
	{
		// The Exists check stops duplicates, so the single Remove on release clears the event.
		if (!M_player.GetComponent<PlayerTurn> ().m_KeyEvents.Exists (element => element == Common.EHandleEven.TurnLeft))
			M_player.GetComponent<PlayerTurn> ().m_KeyEvents.Add (Common.EHandleEven.TurnLeft);
	}
	void ButtonUp ()
	{
		M_player.GetComponent<PlayerTurn> ().m_KeyEvents.Remove (Common.EHandleEven.TurnLeft);
	}
}
