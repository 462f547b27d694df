/*
 * Keeps a chase camera behind the player car. Start places it according to m_ViewStyle and saves
 * that position as m_TargetPos. Each Update rewrites the target's z, and for most styles its x,
 * from the player's position and speed, then steps toward it with Vector3.MoveTowards. The player
 * and its SpeedInfo come lazily from GameManager.Instance.M_Player unless they are assigned.
 */
using UnityEngine;

public class BehaviourCameraMovement : MonoBehaviour
{
    public enum EViewStyle
    {
        View_01,
        View_02,
        View_03,
        View_04
    }

    public	EViewStyle	m_ViewStyle;
    private	Vector3		m_TargetPos;
    public	SpeedInfo	m_PlayerInfo;
    public	GameObject	m_Player;
    
    /// <summary>
    /// Returns the assigned SpeedInfo if there is one; otherwise it looks the component up once on
    /// M_Player and caches it.
    /// </summary>
    public	SpeedInfo	M_PlayerInfo
    {
        get {
            if (m_PlayerInfo == null)
            {
                m_PlayerInfo = M_Player.GetComponent<SpeedInfo>();
            }
            
            return m_PlayerInfo;
        }
    }
    
    public	GameObject	M_Player
    {
        get {
            if (m_Player == null)
            {
                m_Player = GameManager.Instance.M_Player;
            }
            
            return m_Player;
        }
    }

    void Start()
    {
        // View_04 has no case here, so that style keeps whatever position and rotation the camera
        // already had.
        switch (m_ViewStyle)
        {
            case EViewStyle.View_01:
                {
                    gameObject.transform.position = new Vector3(M_Player.transform.position.x, 8.21f, -425.3f);
                    gameObject.transform.rotation = new Quaternion(7.5f, 0, 0, 180f);
                }
                break;
            case EViewStyle.View_02:
                {
                    gameObject.transform.position = new Vector3(0f, 14.1f, -433.56f);
                    gameObject.transform.rotation = new Quaternion(9.479999f, 0, 0, 180f);
                }
                break;
            case EViewStyle.View_03:
                {
                    gameObject.transform.position = new Vector3(M_Player.transform.position.x, 4.4f, -413.22f);
                    gameObject.transform.rotation = new Quaternion(0.44f, 0, 0, 180f);
                }
                break;
        }
        
        // Update never changes y, so this height is kept; View_02 also keeps this x.
        m_TargetPos = gameObject.transform.localPosition;
    }
    
    Rect Left = new Rect(0, 0, Screen.width / 2, Screen.height);
    Rect Right = new Rect(Screen.width / 2, 0, Screen.width, Screen.height);

    void Update()
    {
        switch (m_ViewStyle)
        {
            case EViewStyle.View_01:
                {
                    // The distance grows with speed: at speed 130 the target sits 20 + 130/13 = 30
                    // units behind the player.
                    m_TargetPos.z = M_Player.transform.position.z - 20f - M_PlayerInfo.FSpeedCurrent / 13;
                    m_TargetPos.x = M_Player.transform.position.x;

                    // Step size scales with the camera's horizontal gap to the player: a turn
                    // speed of 100 and a gap of 4 give 100/200 * 4/2 = 1 unit this frame.
                    transform.position = Vector3.MoveTowards(transform.position, m_TargetPos, M_Player.GetComponent<PlayerTurn>().m_fTurnSpeed / 200 * (Mathf.Abs(transform.position.x - m_TargetPos.x) / 2));
                }
                break;
            case EViewStyle.View_02:
                {
                    // x is never updated for this style, so the camera stays on the x set in Start
                    // while trailing 25 + speed/7 behind.
                    m_TargetPos.z = M_Player.transform.position.z - 25f - M_PlayerInfo.FSpeedCurrent / 7;

                    transform.position = Vector3.MoveTowards(transform.position, m_TargetPos, M_Player.GetComponent<PlayerTurn>().m_fTurnSpeed / 100);
                }
                break;
            case EViewStyle.View_03:
                {
                    m_TargetPos.z = M_Player.transform.position.z - M_PlayerInfo.FSpeedCurrent / 7;
                    m_TargetPos.x = M_Player.transform.position.x;

                    transform.position = Vector3.MoveTowards(transform.position, m_TargetPos, M_Player.GetComponent<PlayerTurn>().m_fTurnSpeed / 200 * (Mathf.Abs(transform.position.x - m_TargetPos.x) / 2));
                }
                break;
            case EViewStyle.View_04:
                {
                    m_TargetPos.z = M_Player.transform.position.z - 20;
                    m_TargetPos.x = M_Player.transform.position.x;

                    // This is the same gap-scaled step as View_01 but without the /200, so it
                    // moves 200 times as far for the same gap.
                    transform.position = Vector3.MoveTowards(transform.position, m_TargetPos, M_Player.GetComponent<PlayerTurn>().m_fTurnSpeed * (Mathf.Abs(transform.position.x - m_TargetPos.x) / 2));
                }
                break;
        }

    }

}
