/*
 * Steers a car sideways between lane positions taken from GameManager's spawn points and tilts its
 * yaw while it moves. Start leaves the component disabled, and setting M_nHorizontalMove enables
 * it. Update then shifts x at M_fTurnSpeed within the lane range. When m_bKeyUp is set, it snaps
 * to a lane within 0.5 units, which zeroes the direction. While the direction is 0, it eases the
 * yaw back toward m_fRotate.
 */
using UnityEngine;
using Common;

public class Turn : MonoBehaviour {

    public GameObject[] m_lLanes;
    public GameObject[] M_lLanes
    {
        get
        {
            // Re-reads the spawn points on every access, so m_lLanes holds the array from the
            // latest access.
            m_lLanes = GameManager.Instance.M_pSpawnPoints;
            return m_lLanes;
        }
    }

    public float m_contTurnSpeed;
    public float m_fTurnSpeed;
    
    public float M_fTurnSpeed
    {
        get
        {
            if (gameObject.tag == "Opponent")
            {
                // Opponents turn in proportion to speed, e.g. m_contTurnSpeed 20 at 90 of 180
                // gives 10; every other object turns at a fixed 10.
                m_fTurnSpeed = m_contTurnSpeed * gameObject.GetComponent<SpeedInfo>().FSpeedCurrent / gameObject.GetComponent<SpeedInfo>().m_fSpeedMax;
            }
            else
            {
                m_fTurnSpeed = 10f;
            }
            return m_fTurnSpeed;
        }
        
    }

    public float m_fRotate = 0;
    public float m_frotateAngle = 25f;
    public int m_nHorizontalMove;
    public int M_nHorizontalMove 
    { 
        get
        {
            return m_nHorizontalMove;
        }
        set
        {
            m_nHorizontalMove = value;
            enabled = true;
        }
    }

    public bool m_bGetInput = true;
    public bool LeftDown;
    public bool LeftUP;
    public bool RightDown;
    public bool RightUp;

	void Start()
    {
        m_nHorizontalMove = 0;
        
        m_contTurnSpeed = GameManager.Instance.M_CarInfo.m_pListCar[(int)GameManager.Instance.M_BossModeChildren].turnspeed + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[(int)GameManager.Instance.M_BossModeChildren].M_MaxUpgradeTurnSpeed;
        enabled = false;
	}

	void Update()
	{
        // Going through the property clamps the direction to −1…1 and keeps the component enabled.
        M_nHorizontalMove = Mathf.Clamp(m_nHorizontalMove, -1, 1);

		if(m_nHorizontalMove == 0)
		{
			Vector3 v3Rotation = transform.localEulerAngles;
			v3Rotation.y = Mathf.LerpAngle(v3Rotation.y, m_fRotate, M_fTurnSpeed / 4f * Time.deltaTime);
            
			// Snaps a tiny leftover yaw to exactly 0.
			if(v3Rotation.y < 0.0001f && v3Rotation.y > -0.0001f)
			{
				v3Rotation.y = 0;
			}
			transform.localEulerAngles = v3Rotation;
		}

		if(m_nHorizontalMove != 0)
        {
            Move();
        }
	}
    
    private void Move()
    {
		Vector3 v3Position = transform.localPosition;
		if(M_nHorizontalMove > 0)
			v3Position.x += M_fTurnSpeed * Time.deltaTime;
		
		if(M_nHorizontalMove < 0)
			v3Position.x -= M_fTurnSpeed * Time.deltaTime;

        switch (GameManager.Instance.M_RoadLaneType)
        {
            case ELanes.ThreeLane:
                // Three-lane roads leave out the outermost spawn points, keeping x between the
                // second lane and the second-to-last lane.
                v3Position.x = Mathf.Clamp(v3Position.x, M_lLanes[1].transform.localPosition.x, m_lLanes[m_lLanes.Length - 2].transform.localPosition.x);
                break;
            case ELanes.FiveLane:
            case ELanes.ThreeAndFiveLane:
                v3Position.x = Mathf.Clamp(v3Position.x, M_lLanes[0].transform.localPosition.x, m_lLanes[m_lLanes.Length - 1].transform.localPosition.x);
                break;
            default:
                break;
        }

        if (m_bKeyUp == true)
		{
			foreach(var item in M_lLanes)
			{
				// Snapping zeroes the direction, so the tilt below is skipped this frame and
				// Update eases the yaw back from the next frame.
				if(Mathf.Abs(v3Position.x - item.transform.localPosition.x) <= 0.5f)
				{
                    M_nHorizontalMove = 0;
                    v3Position.x = item.transform.localPosition.x;
				}	
			}
		}
		
		Vector3 v3Rotation = transform.localEulerAngles;
		
        if(M_nHorizontalMove > 0)
        {
            v3Rotation.y = Mathf.LerpAngle(v3Rotation.y, m_frotateAngle, M_fTurnSpeed * Time.deltaTime);
        }
        
        if(M_nHorizontalMove < 0)
        {
            v3Rotation.y = Mathf.LerpAngle(v3Rotation.y, -m_frotateAngle, M_fTurnSpeed * Time.deltaTime);
        }
		
        transform.localPosition = v3Position;
		transform.localEulerAngles = v3Rotation;
    }

    public bool m_bKeyUp = true;

}
