/*
 * Each frame, snaps this object's x to the player's x, keeping its own height and depth.
 */
using UnityEngine;

public class TargetToPlayer : MonoBehaviour
{
    public GameObject m_Player;
    Vector3 newPos;

    /// <summary>
    /// Fetches the player from GameManager on first use if unassigned.
    /// </summary>
    public GameObject M_Player {
	    get {
		    if(m_Player == null)
		    {
			    m_Player = GameManager.Instance.M_Player;
		    }
		    return m_Player;
	    }
    }

    public GameObject m_efAwesome;
    public GameObject m_efPerfect;
    public GameObject m_efSpeedUp;
    void Update()
    {
        newPos = this.gameObject.transform.position;
        newPos.x = M_Player.transform.position.x;
        this.gameObject.transform.position = newPos;
    }
}
