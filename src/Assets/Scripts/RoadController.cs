/*
 * Scrolls a pool of road pieces back along z at the player's current speed, and jumps each piece
 * that passes the limit forward by the pool's full length. Awake places the side limits for the
 * lane layout and measures the piece spacing into the static s_fDistand. In boss mode it shows the
 * goal the race length ahead of m_Go; otherwise it hides it. The player, the speed source, the
 * pool and the race length are each fetched on first use through their properties.
 */
using UnityEngine;

public class RoadController : MonoBehaviour
{
    /// <summary>
    /// Spacing between road pieces, written in Awake; being static, every instance shares the last
    /// value written.
    /// </summary>
    public static float s_fDistand = 0f;

    public float m_RaceLenght;

    public float M_RaceLenght
    {
        get
        {
            if (m_RaceLenght == 0)
            {
                // A zero length counts as unset, so it is read from the boss-mode road-length
                // table at the current boss-mode child.
                m_RaceLenght = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_RoadLenght[(int)GameManager.Instance.M_BossModeChildren];
            }
            return m_RaceLenght;
        }
        set
        {
            m_RaceLenght = value;
        }
    }
    
    public GameObject m_SideLimitLeft, m_SideLimitRight;
    public GameObject m_Goal;
    public GameObject m_Go;

    public GameObject m_player;
    
    public  GameObject M_player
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
    
	public GameObject[] m_RoadPool;

    public GameObject[] M_RoadPool
    {
        get {
            // An empty inspector array falls back to every object tagged "Road".
            if (m_RoadPool.Length == 0)
            {
                m_RoadPool = GameObject.FindGameObjectsWithTag("Road");
            }
            return m_RoadPool;
        }
    }
	
	public SpeedInfo m_speedInfoPlayer;

    public SpeedInfo M_speedInfoPlayer
    {
        get
        {
            if (m_speedInfoPlayer == null)
            {
                m_speedInfoPlayer = M_player.GetComponent<SpeedInfo>();
            }
            return m_speedInfoPlayer;
        }
    }
	
	Vector3 _v3Position = Vector3.zero;

	void Awake () {
        // Clearing the length makes the goal placement below read the config value.
        m_RaceLenght = 0;
        
        switch (GameManager.Instance.M_RoadLaneType)
        {
            case Common.ELanes.FiveLane:
                m_SideLimitLeft.transform.position = new Vector3(-27f, 0, m_SideLimitLeft.transform.position.z);
                m_SideLimitRight.transform.position = new Vector3(27f, 0, m_SideLimitLeft.transform.position.z);
                break;
            case Common.ELanes.ThreeLane:
                m_SideLimitLeft.transform.position = new Vector3(-17f, 0, m_SideLimitLeft.transform.position.z);
                m_SideLimitRight.transform.position = new Vector3(17f, 0, m_SideLimitLeft.transform.position.z);
                break;
            default:
                break;
        }
		
        s_fDistand = GetRoadDistance(M_RoadPool);

        if (GameManager.Instance.M_nCurrentMode == Common.ERaceMode.BossMode)
        {
            m_Goal.SetActive(true);
            m_Goal.transform.position = new Vector3(0f, m_Goal.transform.position.y, m_Go.transform.position.z + M_RaceLenght);
        }
        else
        {
            m_Goal.SetActive(false);
        }
	}

    void Update()
    {
        Move();
    }

    private float GetRoadDistance(GameObject[] _lRoadList)
    {
        float totalZ = 0;
        int index = 0;
        int indexSum = 0;
        foreach (GameObject road in _lRoadList)
        {
            totalZ += road.transform.localPosition.z;
            indexSum += index++;
        }
        // Sums the z positions and divides by 0+1+…+(n−1), so if the i-th piece sits at z = i·d
        // the result is d; e.g. pieces at 0, 20 and 40 give 60 / 3 = 20.
        return Mathf.Abs(totalZ / indexSum);
    }

    private void Move()
    {
        foreach (GameObject road in M_RoadPool)
        {
            _v3Position = road.transform.localPosition;
            _v3Position.z -= M_speedInfoPlayer.m_fSpeedCurrent * Time.deltaTime;
            // With four pieces 20 apart, a piece at z −20.5 has passed −20 and moves to −20.5 + 80
            // = 59.5.
            if (_v3Position.z <= -s_fDistand)
            {
                _v3Position.z += s_fDistand * M_RoadPool.Length;
            }
			road.transform.localPosition = _v3Position;
        }
    }
}
