/*
 * Moves this object along m_v3Direction at its own speed minus the player's, and resets its speed
 * relative to the player's when it drops over 150 units behind or gets over 300 ahead.
 */
using UnityEngine;

public class Run : MonoBehaviour
{
    public Vector3 m_v3Direction;
    public GameObject m_Player;


    private Vector3 _v3Position;
    private SpeedInfo _Speed;

    void Awake()
    {
        _Speed = gameObject.GetComponent<SpeedInfo>();
        m_Player = GameManager.Instance.M_Player;
    }

    public float m_AfterSpeed;
    public float m_BeforSpeed;

    void FixedUpdate()
    {
        _v3Position = transform.localPosition;
        // Using the speed difference keeps the object still relative to the player when both
        // speeds match.
        _v3Position += m_v3Direction * (_Speed.m_fSpeedCurrent - m_Player.GetComponent<SpeedInfo>().m_fSpeedCurrent) * Time.fixedDeltaTime;
        transform.localPosition = _v3Position;
    }
    void Update()
    {
        if (m_Player.transform.position.z - transform.position.z > 150f)
        {
            // When far behind it gets the player's speed plus m_AfterSpeed; when far ahead, the
            // player's speed minus m_BeforSpeed.
            gameObject.GetComponent<SpeedInfo>().FSpeedCurrent = m_AfterSpeed + m_Player.GetComponent<SpeedInfo>().FSpeedCurrent;
        }
        else if (transform.position.z - m_Player.transform.position.z > 300f)
        {
            gameObject.GetComponent<SpeedInfo>().FSpeedCurrent = -m_BeforSpeed + m_Player.GetComponent<SpeedInfo>().FSpeedCurrent;
        }
    }
}
