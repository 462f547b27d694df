/*
 * Holds a car's speed limits, current speed, distance run and hit points. Awake fills the limits
 * from the car table plus upgrades: by boss-mode child for "Opponent" objects and by chosen car id
 * for "Player" objects. Update adds speed × deltaTime to m_fDistance. The FSpeedCurrent setter
 * caps speed for those two tags, and the HP setter starts the destroy behaviour at zero or below.
 */
using UnityEngine;
using Common;
public class SpeedInfo : MonoBehaviour
{
	public GameObject m_PlayerBody;
	public GameObject m_PlayerPartical;
    
    public int m_PlayerHP = 7;
    public int m_PlayerFullHP = 7;

    private GameManager m_GameManager;
    private GameManager M_GameManager
    {
        get
        {
            // ReferenceEquals tests for a real null reference instead of Unity's overloaded ==
            // check, so the manager is fetched once and then reused.
            if (ReferenceEquals(m_GameManager, null))
            {
                m_GameManager = GameManager.Instance;
            }
            return m_GameManager;
        }
    }

    public float m_CountTime = 2.0f;

    public int HP
    {
        get
        {
            return m_PlayerHP;
        }

        set
        {
            // At 0 or below, and only when a BehaviourDestroyed component is present, the car is
            // destroyed and the crash sprite's tween switches to ping-pong; the value is stored
            // either way.
            if (value <= 0 && gameObject.GetComponent<BehaviourDestroyed>() != null)
            {
                gameObject.GetComponent<BehaviourDestroyed>().Destroyed();

                GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().GetComponent<dfTweenFloat>().LoopType = dfTweenLoopType.PingPong;
            }
            m_PlayerHP = value;
        }
    }

    private JCarInfo _carinfo = new JCarInfo();
    
    public float m_fDistance;
    
    public float m_fSpeedCurrent;
    public float FSpeedCurrent
    {
        get
        {
            return this.m_fSpeedCurrent;
        }
        set
        {
            // Only "Opponent" and "Player" objects are capped, and only from above; there is no
            // lower bound.
            if (gameObject.tag == "Opponent" || gameObject.tag == "Player")
            {
                if (value > m_fSpeedMax)
                {
                    value = m_fSpeedMax;
                }
            }
            this.m_fSpeedCurrent = value;
        }
    }
    public float m_fSpeedMin;
    public float m_fSpeedNormal;
    public float m_fSpeedMax;
    public float m_fAcceleration;
    public float m_fSpeedAddforOpponent = 0;

    public bool m_isShield = false;
    public bool m_isInvisible = false;

    public GameObject m_WheelsHigh, m_WheelsLow;

    void Awake()
    {
        m_PlayerHP = 7;
        m_PlayerFullHP = 7;
        switch (gameObject.tag.ToString ())
        {
		case "Opponent":
            // Opponents take the base stats plus the maximum upgrade plus m_fSpeedAddforOpponent,
            // and that extra is also added to acceleration.
            m_fSpeedNormal = M_GameManager.M_CarInfo.m_pListCar[(int)M_GameManager.M_BossModeChildren].normalspeed + M_GameManager.M_CarUpgrade._liCarWithUpgradePath[(int)M_GameManager.M_BossModeChildren].M_MaxUpgradeNormalSpeed + m_fSpeedAddforOpponent;
			m_fSpeedMax = M_GameManager.M_CarInfo.m_pListCar[(int)M_GameManager.M_BossModeChildren].maxspeed + M_GameManager.M_CarUpgrade._liCarWithUpgradePath[(int)M_GameManager.M_BossModeChildren].M_MaxUpgradeMaxSpeed + m_fSpeedAddforOpponent;
            m_fAcceleration = M_GameManager.M_CarInfo.m_pListCar[(int)M_GameManager.M_BossModeChildren].acceleration + M_GameManager.M_CarUpgrade._liCarWithUpgradePath[(int)M_GameManager.M_BossModeChildren].M_MaxUpgradeAcceleration + m_fSpeedAddforOpponent;
			// Starts level with the player's speed at this moment, plus the same extra.
			FSpeedCurrent = M_GameManager.M_Player.GetComponent<SpeedInfo> ().FSpeedCurrent + m_fSpeedAddforOpponent;

            // The test car overrides the table values for normal and max speed.
            if((int)M_GameManager.M_BossModeChildren == (int)Common.EBossMode.TEST_CAR)
            {
                m_fSpeedNormal = 105f;
                m_fSpeedMax = 185f;
            }
			break;

		case "Player":
            m_fSpeedNormal = M_GameManager.M_CarInfo.m_pListCar[M_GameManager.M_IDPlayerCar].normalspeed + M_GameManager.M_CarUpgrade._liCarWithUpgradePath[M_GameManager.M_IDPlayerCar].M_NormalSpeed;
            m_fSpeedMax = M_GameManager.M_CarInfo.m_pListCar[M_GameManager.M_IDPlayerCar].maxspeed + M_GameManager.M_CarUpgrade._liCarWithUpgradePath[M_GameManager.M_IDPlayerCar].M_MaxSpeed;
            m_fAcceleration = M_GameManager.M_CarInfo.m_pListCar[M_GameManager.M_IDPlayerCar].acceleration + M_GameManager.M_CarUpgrade._liCarWithUpgradePath[M_GameManager.M_IDPlayerCar].M_Acceleration;
            // The player starts at half its normal speed, e.g. 60 for a normal speed of 120.
            FSpeedCurrent = m_fSpeedNormal  / 2;
			break;
		default:
			break;
        }
    }
    public void ReLoad()
    {
        // Resets enemies to normal speed; the empty catch swallows any exception, such as one from
        // an object with no parent.
        try
        {
            if (gameObject.transform.parent.tag == "Enemy")
            {
                FSpeedCurrent = m_fSpeedNormal;
            }
        }
        catch { }
    }
    
    void Update()
    {
        m_fDistance += m_fSpeedCurrent * Time.deltaTime;
    }
}
