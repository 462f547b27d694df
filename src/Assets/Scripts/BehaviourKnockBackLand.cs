/*
 * Pushes a car briefly the other way after it hits land. KnockBack reverses its sideways move
 * direction and enables this component, and Update counts m_fEffectTime down before ending the
 * effect. The player also loses input for that time and gets it back when the countdown ends; an
 * opponent only has its direction flipped.
 */
using UnityEngine;

public class BehaviourKnockBackLand : MonoBehaviour
{

    public float m_fEffectTime = 0.3f;
    public float m_fRemainTime = 0.3f;

    #region Gettter and setter of Components
    private Turn m_Turn;
    /// <summary>
    /// Fetches Turn from this object on first use and keeps it for later calls.
    /// </summary>
    public Turn M_Turn
    {
        get
        {
            if (m_Turn == null)
            {
                m_Turn = gameObject.GetComponent<Turn>();
            }
            return m_Turn;
        }
    }
    private PlayerTurn m_PlayerTurn;
    public PlayerTurn M_PlayerTurn
    {
        get
        {
            if (m_PlayerTurn == null)
            {
                m_PlayerTurn = gameObject.GetComponent<PlayerTurn>();
            }
            return m_PlayerTurn;
        }
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        m_fRemainTime -= Time.deltaTime;
        // Strictly below zero: with 0.3 s and 0.2 s frames the countdown goes 0.1, then -0.1, so
        // the effect ends on the second frame.
        if (m_fRemainTime < 0.0f)
        {
            switch (gameObject.tag)
            {
                case "Player":
                    M_PlayerTurn.m_bGetInput = true;
                    break;
            }
            enabled = false;
        }
    }

    // Knock back on collide land
    public void KnockBack()
    {
        // Any tag other than Player or Opponent still enables the component, but without resetting
        // the countdown.
        switch (gameObject.tag)
        {
            case "Player":
                m_fRemainTime = m_fEffectTime;
                M_PlayerTurn.m_bGetInput = false;
                // Sets the move to exactly 1 in the opposite direction whatever its size, so 3
                // becomes -1; a move of 0 stays 0.
                if (M_PlayerTurn.m_nHorizontalMove > 0)
                {
                    M_PlayerTurn.m_nHorizontalMove = -1;
                }
                else if (m_PlayerTurn.m_nHorizontalMove < 0)
                {
                    M_PlayerTurn.m_nHorizontalMove = 1;
                }
                break;
            case "Opponent":
                m_fRemainTime = m_fEffectTime;
                if (M_Turn.m_nHorizontalMove > 0)
                {
                    M_Turn.m_nHorizontalMove = -1;
                }
                else if (m_Turn.m_nHorizontalMove < 0)
                {
                    M_Turn.m_nHorizontalMove = 1;
                }
                break;
        }
        enabled = true; // Enable update for knock back time
    }
}
