/*
 * Makes a car swerve sideways for a short time once AutoTurn is called, by writing to the Turn
 * component on the same object. AutoTurn turns this component on, resets the countdown and picks a
 * direction from the car's local x position. Update then sets Turn.M_nHorizontalMove every frame
 * until the countdown runs out. At that point it sets Turn.m_bKeyUp and turns itself off again.
 */
using UnityEngine;

public class BehaviourAutoTurn : MonoBehaviour
{
    /// <summary>
    /// A value of 0 gives a move of +1, and 1 gives a move of -1.
    /// </summary>
    private int         m_nTurn;
    public	float		m_fEffectTime = 0.1f;
    public	float		m_fRemainTime = 0.1f;

    /// <summary>
    /// Stays off until AutoTurn enables it, so Update does nothing before a hit.
    /// </summary>
    void	Start()
    {
        enabled = false;
    }
    
    void Update()
    {
        // Counts down in scaled time, so the swerve lasts about m_fEffectTime seconds of game
        // time.
        m_fRemainTime -= Time.deltaTime;
        
        if (m_fRemainTime > 0)
        {
            if (m_nTurn == 0)
            {
                gameObject.GetComponent<Turn>().M_nHorizontalMove = 1;
            }
            else
            {
                gameObject.GetComponent<Turn>().M_nHorizontalMove = -1;
            }
        }
        else
        {
            gameObject.GetComponent<Turn>().m_bKeyUp = true;
            enabled = false;
        }
    }

    public void AutoTurn()
    {
        enabled = true;
        m_fRemainTime = m_fEffectTime;

        // Opponents, and children of an Enemy, on a three-lane road steer back toward x=0 from any
        // off-center position. Otherwise only |x| > 10 decides; for example, x=12 gives m_nTurn 1
        // and a move of -1.
        if ((gameObject.tag == "Opponent" || gameObject.transform.parent.tag == "Enemy") & GameManager.Instance.M_RoadLaneType == Common.ELanes.ThreeLane)
        {
            if (gameObject.transform.localPosition.x > 0)
            {
                m_nTurn = 1;
            }
            else if (gameObject.transform.localPosition.x < 0)
            {
                m_nTurn = 0;
            }
            else
            {
                // Range(0,10) returns 0..9, so %2 picks 0 or 1 evenly.
                m_nTurn = Random.Range(0, 10) % 2;
            }
        }
        else
        {
            if (gameObject.transform.localPosition.x > 10)
            {
                m_nTurn = 1;
            }
            else if (gameObject.transform.localPosition.x < -10)
            {
                m_nTurn = 0;
            }
            else
            {
                m_nTurn = Random.Range(0, 10) % 2;
            }
        }

        // Cleared here and set again by Update when the countdown ends.
        gameObject.GetComponent<Turn>().m_bKeyUp = false;
    }

}
