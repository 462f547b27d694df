/*
 * Moves an object along m_v3Direction by the difference between its own current speed and the
 * player's, so its motion is relative to the player car.
 */
using UnityEngine;

public class BehaviourRun : MonoBehaviour
{
    #region Getter and setter of components
    public SpeedInfo m_speedInfo;
    public SpeedInfo M_speedInfo
    {
        get
        {
            if (m_speedInfo == null)
            {
                m_speedInfo = gameObject.GetComponent<SpeedInfo>();
            }
            return m_speedInfo;
        }
    }
    public GameObject m_Player;
    public GameObject M_Player
    {
        get
        {
            if (m_Player == null)
            {
                m_Player = GameManager.Instance.M_Player;
            }
            return m_Player;
        }
    }
    #endregion

    public Vector3 m_v3Direction;

    Vector3 _v3Position;

    // Update is called once per frame
    void Update()
    {
        _v3Position = transform.localPosition;
        // Example: own speed 30, player speed 50, direction (0,0,1) and a 0.02 s frame move it 0.4
        // back on z; equal speeds leave it still.
        _v3Position += m_v3Direction * (M_speedInfo.m_fSpeedCurrent - M_Player.GetComponent<SpeedInfo>().m_fSpeedCurrent) * Time.deltaTime;
        transform.localPosition = _v3Position;
    }
}
