/*
 * Steers the player car from the A and D keys. Update keeps held turn keys in m_KeyEvents, and the
 * most recent key decides the direction, which goes through M_nHorizontalMove to an Animator
 * parameter. While a direction is set, Move slides the car toward x = ±17 and yaws it toward
 * ±m_frotateAngle. With no direction, the yaw eases back to m_fRotate. Turning rate scales with
 * current speed over maximum speed.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

public class PlayerTurn : MonoBehaviour
{
    public GameObject[] m_lLanes;
    public float m_contTurnSpeed;
    public float m_fTurnSpeed;
    public float m_fRotate;
    public int m_nHorizontalMove = 0;
    public GameObject m_Animator;
    private float m_fCountTime;
    public bool LeftDown;
    public bool LeftUP;
    public bool RightDown;
    public bool RightUp;
    public float _InputAccelerometer;
    public EControl m_GameControl;
	public float m_frotateAngle = 25f;
	public bool m_bGetInput = true;
	private bool m_bKeyUp = true;
    public List<EHandleEven> m_KeyEvents = new List<EHandleEven>();

	public GameObject[] M_lLanes
    {
        get
        {
            // Every read refreshes the array from GameManager, so lane positions follow the spawn
            // points at the time of the call.
            m_lLanes = GameManager.Instance.M_pSpawnPoints;
            return m_lLanes;
        }
    }

    public int M_nHorizontalMove
    {
        get
        {
            return m_nHorizontalMove;
        }
        
        set
        {
            // Only -1, 0 and 1 are forwarded to the Animator. Any other value is still stored but
            // leaves the Animator parameter unchanged.
            if ((m_Animator != null) && (m_Animator.GetComponent<Animator>() != null))
            {
                if (value == -1)
                {
                    m_Animator.GetComponent<Animator>().SetInteger("m_nHorizontalMove", -1);
                }
                
                if (value == 1)
                {
                    m_Animator.GetComponent<Animator>().SetInteger("m_nHorizontalMove", 1);
                }
                
                if (value == 0)
                {
                    m_Animator.GetComponent<Animator>().SetInteger("m_nHorizontalMove", 0);
                }
            }
                        
            m_nHorizontalMove = value;
        }
    } 
	
	void Start()
	{
        newpos = this.transform.localPosition;
		m_bGetInput = true;
        // The base turn speed is the car's own turn speed plus its upgrade bonus, both indexed by
        // the same player car ID, so the two lists must share car order.
        m_contTurnSpeed = GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].turnspeed + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[GameManager.Instance.M_IDPlayerCar].M_TurnSpeed;
	}
    
    void Update()
    {   
        // The turning rate scales with speed. For example, a base of 20 at current speed 50 and
        // maximum 100 gives 10. At zero speed the rate is 0, so neither the slide nor the yaw
        // progresses.
        m_fTurnSpeed = m_contTurnSpeed * gameObject.GetComponent<SpeedInfo>().FSpeedCurrent / gameObject.GetComponent<SpeedInfo>().m_fSpeedMax;
	
		if (Input.GetKey(KeyCode.A))
		{
			if (!m_KeyEvents.Exists(element => element == EHandleEven.TurnLeft))
				m_KeyEvents.Add(EHandleEven.TurnLeft);
		}

		if (Input.GetKey(KeyCode.D))
		{
			if (!m_KeyEvents.Exists(element => element == EHandleEven.TurnRight))
				m_KeyEvents.Add(EHandleEven.TurnRight);
		}

		if (Input.GetKeyUp(KeyCode.A))
		{
			m_KeyEvents.Remove(EHandleEven.TurnLeft);
		}

		if (Input.GetKeyUp(KeyCode.D))
		{
			m_KeyEvents.Remove(EHandleEven.TurnRight);
		}

        if (m_KeyEvents.Count == 0)
        {
            m_bKeyUp = true;
        }
        else
        {
            m_bKeyUp = false;
        }

        if (m_bGetInput && !m_bKeyUp)
        {
			// The last key still held wins, so pressing D while holding A turns right. The value
			// comes from casting the enum, and the clamp below keeps it within -1 to 1.
			M_nHorizontalMove = (int)m_KeyEvents[m_KeyEvents.Count - 1];
        }
        M_nHorizontalMove = Mathf.Clamp(M_nHorizontalMove, -1, 1);

        if (M_nHorizontalMove == 0)
        {
            Vector3 angle = this.transform.localEulerAngles;
            angle.y = Mathf.LerpAngle(angle.y, m_fRotate, (m_fTurnSpeed / 4) * Time.deltaTime);
            this.transform.localEulerAngles = angle;
        }

        if (M_nHorizontalMove != 0)
        {
            Move();
        }
    }

    public Vector3 newpos ;
    void Move()
    {
		Vector3 angle = this.transform.localEulerAngles;
	
        if (M_nHorizontalMove > 0)
        {
            newpos.x =17f;
			angle.y = Mathf.LerpAngle(angle.y, m_frotateAngle, (m_fTurnSpeed / 2) * Time.deltaTime);
        }
        else if (M_nHorizontalMove < 0)
        {
            newpos.x = -17f;
			angle.y = Mathf.LerpAngle(angle.y, -m_frotateAngle, (m_fTurnSpeed / 2) * Time.deltaTime);
        }
		
		// Releasing the keys does not reset M_nHorizontalMove, so the car keeps sliding until it
		// comes within 1 unit of a lane. Its target then switches from ±17 to that lane's x.
		if(m_bKeyUp)
		{
			foreach (GameObject go in M_lLanes)
	        {
	            if (Mathf.Abs(this.transform.position.x - go.transform.position.x) <= 1f)
	            {
					newpos.x = go.transform.position.x;
	            }
	        }			
		}
		
		this.transform.position = Vector3.MoveTowards(this.transform.position, newpos, m_fTurnSpeed * Time.deltaTime);
		
		this.transform.localEulerAngles = angle;
		
		if(m_bKeyUp)
		{
			foreach (GameObject go in M_lLanes)
	        {
	            // The condition holds only when x matches a lane exactly, which happens once
	            // MoveTowards lands on newpos. The direction then clears and the position snaps
	            // there, which stops further Move calls.
	            if (Mathf.Abs(this.transform.position.x - go.transform.position.x) <= 0f)
	            {
	                M_nHorizontalMove = 0;
					newpos.x = go.transform.position.x;
					this.transform.position = newpos;
	            }
	        }		
		}
    }
}
