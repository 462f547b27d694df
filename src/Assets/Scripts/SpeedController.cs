/*
 * Drives a car's speed each frame and ties the engine sound's pitch to it. Start copies
 * acceleration tuning from the car table: objects tagged "Opponent" use the boss-mode child's car,
 * and objects tagged "Player" use the player's chosen car. a_config_plus comes from
 * SpeedInfo.m_fAcceleration, which SpeedInfo sets in its Awake, and Unity runs Awake before Start.
 * Update sets the playing loop's pitch from the speed ratio. It then either runs a small state
 * machine that eases enemies toward normal, minimum, maximum or a target speed, or integrates the
 * acceleration model in A_current into SpeedInfo.FSpeedCurrent.
 */
using UnityEngine;
using Common;

public class SpeedController : MonoBehaviour {

    /// <summary>
    /// Read by Update for objects under an "Enemy" parent; StateSpeedUp and StateSpeedDown set it
    /// back to Normal once their target is reached.
    /// </summary>
    private Common.EStateSpeed m_eState = Common.EStateSpeed.Normal;
    public Common.EStateSpeed M_eState
    {
        get
        {
            return m_eState;
        }
        set
        {
            m_eState = value;
        }
    }

    public float _fSpeedUp;
    public float _fSpeedDown;

    /// <summary>
    /// Target speed for the Upto and Downto states.
    /// </summary>
    public float _fSpeedTarget;

    private  SpeedInfo _Speed;
    
	/// <summary>
	/// Acceleration carried between frames by A_current; a_base, b_base and c_base are overwritten
	/// on each call.
	/// </summary>
	public float a_current;
	public float a_base;
    
    public float a_config_plus;
    public float a_config_minus;
    
    public float alpha_plus;
    public float alpha_minus;
    
    public float b_base;
    
    public float b_config_plus;
    public float b_config_minus;
    public float beta_plus;
    public float beta_minus;
    
    public float c_base;
    public float d_speedup;
    /// <summary>
    /// One-shot bonus that A_current applies once and then clears to 0.
    /// </summary>
    public float d_speedup_bonus;
    public float d_speedup_Lane;
    public float d_speedup_Blue;
    public float d_speedup_Green;
    public float d_speedup_Red;

    void Start()
    {
        _Speed = gameObject.GetComponent<SpeedInfo>();
        switch (gameObject.tag.ToString())
        {
            case "Opponent":
                Car temCar = GameManager.Instance.M_CarInfo.m_pListCar[(int)GameManager.Instance.M_BossModeChildren];
                
                a_config_plus = _Speed.m_fAcceleration;
                a_config_minus = temCar.Aconf_minus;
                
                alpha_plus = temCar.Alpha_plus;
                alpha_minus = temCar.Alpha_minus;
                
                b_config_plus = temCar.Bconf_plus;
                b_config_minus = temCar.Bconf_minus;
                
                d_speedup_Lane = temCar.DspeedUpLane;
                d_speedup_Blue = temCar.DspeedUpBlue;
                d_speedup_Green = temCar.DspeedUpGreen;
                d_speedup_Red = temCar.DspeedUpRed;

                break;

            case "Player":
                Car temCarPlayer = GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar];

                a_config_plus = _Speed.m_fAcceleration;
                a_config_minus = temCarPlayer.Aconf_minus;

                alpha_plus = temCarPlayer.Alpha_plus;
                alpha_minus = temCarPlayer.Alpha_minus;

                b_config_plus = temCarPlayer.Bconf_plus;
                b_config_minus = temCarPlayer.Bconf_minus;

                d_speedup_Lane = temCarPlayer.DspeedUpLane;
                d_speedup_Blue = temCarPlayer.DspeedUpBlue;
                d_speedup_Green = temCarPlayer.DspeedUpGreen;
                d_speedup_Red = temCarPlayer.DspeedUpRed;

                break;

			default:
				break;
        }
    }

    void Update()
    {
        // Runs only while a "Running" clip for the player's car id is playing and this object is
        // the player. Pitch is a base plus speed/max times a gain, e.g. car 2 at 90 of 180 gives
        // 0.58 + 0.5 × 1.5 = 1.33.
        if (AudioController.GetPlayingAudioObjects("Running" + GameManager.Instance.M_IDPlayerCar, false).Length > 0 && gameObject.tag == "Player")
        {
            switch (GameManager.Instance.M_IDPlayerCar)
            {
                case 0:
                    AudioController.GetPlayingAudioObjects("Running" + GameManager.Instance.M_IDPlayerCar, false)[0].pitch = 0.72f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 1f;
                    break;
                case 1:
                    AudioController.GetPlayingAudioObjects("Running" + GameManager.Instance.M_IDPlayerCar, false)[0].pitch = 0.72f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 1f;
                    break;
                case 2:
                    AudioController.GetPlayingAudioObjects("Running" + GameManager.Instance.M_IDPlayerCar, false)[0].pitch = 0.58f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 1.5f;
                    break;
                case 3:
                    AudioController.GetPlayingAudioObjects("Running" + GameManager.Instance.M_IDPlayerCar, false)[0].pitch = 0.58f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 1.5f;
                    break;
                case 4:
                    AudioController.GetPlayingAudioObjects("Running" + GameManager.Instance.M_IDPlayerCar, false)[0].pitch = 0.44f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 2.0f;
                    break;
                case 5:
                    AudioController.GetPlayingAudioObjects("Running" + GameManager.Instance.M_IDPlayerCar, false)[0].pitch = 0.31f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 2.5f;
                    break;
                case 6:
                    AudioController.GetPlayingAudioObjects("Running" + GameManager.Instance.M_IDPlayerCar, false)[0].pitch = 0.17f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 3f;
                    break;
            }
        }
        else if (AudioController.GetPlayingAudioObjects("OpponentRun", false).Length > 0 && gameObject.tag == "Opponent")
        {
            // The same pitch table, chosen by the boss-mode child and applied to the "OpponentRun"
            // clip.
            switch ((int)GameManager.Instance.M_BossModeChildren)
            {
                case 0:
                    AudioController.GetPlayingAudioObjects("OpponentRun", false)[0].pitch = 0.72f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 1f;
                    break;
                case 1:
                    AudioController.GetPlayingAudioObjects("OpponentRun", false)[0].pitch = 0.72f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 1f;
                    break;
                case 2:
                    AudioController.GetPlayingAudioObjects("OpponentRun", false)[0].pitch = 0.58f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 1.5f;
                    break;
                case 3:
                    AudioController.GetPlayingAudioObjects("OpponentRun", false)[0].pitch = 0.58f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 1.5f;
                    break;
                case 4:
                    AudioController.GetPlayingAudioObjects("OpponentRun", false)[0].pitch = 0.44f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 2.0f;
                    break;
                case 5:
                    AudioController.GetPlayingAudioObjects("OpponentRun", false)[0].pitch = 0.31f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 2.5f;
                    break;
                case 6:
                    AudioController.GetPlayingAudioObjects("OpponentRun", false)[0].pitch = 0.17f + transform.GetComponent<SpeedInfo>().FSpeedCurrent / transform.GetComponent<SpeedInfo>().m_fSpeedMax * 3f;
                    break;
            }	
        }
		
        // Objects under an "Enemy" parent use the state machine; every other object integrates
        // A_current.
        if (gameObject.transform.parent.tag == "Enemy")
        {
            // These reset the easing rates to 10 and 1 every frame, overriding any inspector
            // values of _fSpeedUp and _fSpeedDown for enemies.
            RangeSpeedUp();
            RangeSpeedDown();
            switch (M_eState)
            {
                case Common.EStateSpeed.Normal:
                    StateNormal();
                    break;
                case Common.EStateSpeed.Min:
                    StateSpeedDown(_Speed.m_fSpeedMin);
                    break;
                case Common.EStateSpeed.Downto:
                    StateSpeedDown(_fSpeedTarget);
                    break;
                case Common.EStateSpeed.Max:
                    StateSpeedUp(_Speed.m_fSpeedMax);
                    break;
                case Common.EStateSpeed.Upto:
                    StateSpeedUp(_fSpeedTarget);
                    break;
                default:
                    break;
            }
        }
        else 
        {
            // Euler step: speed grows by the current acceleration times frame time. SpeedInfo then
            // caps it at m_fSpeedMax for tagged cars.
            _Speed.FSpeedCurrent += A_current() * Time.deltaTime;
        }
    }

    private void StateNormal()
    {
        if (gameObject.transform.parent.tag == "Enemy")
        {
            // Lerp closes the fraction rate × deltaTime of the gap each frame. At 0.02 s that is
            // 20% of the gap when below normal and 2% when above.
            if (_Speed.FSpeedCurrent < _Speed.m_fSpeedNormal)
            {
                _Speed.FSpeedCurrent = Mathf.Lerp(_Speed.FSpeedCurrent, _Speed.m_fSpeedNormal, _fSpeedUp * Time.deltaTime);
            }
            else if (_Speed.FSpeedCurrent > _Speed.m_fSpeedNormal)
            {
                _Speed.FSpeedCurrent = Mathf.Lerp(_Speed.FSpeedCurrent, _Speed.m_fSpeedNormal, _fSpeedDown * Time.deltaTime);
            }
        }
    }
    private void StateSpeedUp(float _speedTarget)
    {
        if (gameObject.transform.parent.tag == "Enemy")
        {
            _Speed.FSpeedCurrent = Mathf.Lerp(_Speed.FSpeedCurrent, _speedTarget, _fSpeedUp * Time.deltaTime);
            // Lerp never passes the target, so the state ends once speed is within 0.2 below it; a
            // target under the current speed ends it at once.
            if (_speedTarget - 0.2f <= _Speed.FSpeedCurrent)
            {
                M_eState = Common.EStateSpeed.Normal;
            }
        }
    }
    private void StateSpeedDown(float _speedTarget)
    {
        if (gameObject.transform.parent.tag == "Enemy")
        {
            _Speed.FSpeedCurrent = Mathf.Lerp(_Speed.FSpeedCurrent, _speedTarget, _fSpeedDown * Time.deltaTime);
            // Mirrors StateSpeedUp: returns to Normal once speed is within 0.2 above the target.
            if (_Speed.FSpeedCurrent <= _speedTarget + 0.2f)
            {
                M_eState = Common.EStateSpeed.Normal;
            }
        }
    }

    //------------------------------------------------------------run equation--------------------------------------

    private float A_current()
    {
        // a_base is the acceleration the model aims for. Below normal speed it is a_config_plus ×
        // (1 − v/normal)^alpha_plus, e.g. 20 × (1 − 50/100)^2 = 5, and it falls to 0 at normal
        // speed.
        if (_Speed.FSpeedCurrent <= _Speed.m_fSpeedNormal)
        {
            a_base = a_config_plus * Mathf.Pow((1 - _Speed.FSpeedCurrent / _Speed.m_fSpeedNormal), alpha_plus);
        }
        else
        {
            // Above normal the ratio is inverted, so (1 − normal/v) is 0 at normal and rises
            // toward 1 as v grows; v 125 with normal 100 gives 0.2 before the power.
            a_base = a_config_minus * Mathf.Pow((1 - _Speed.m_fSpeedNormal / _Speed.FSpeedCurrent), alpha_minus);
        }

        // b_base moves a_current part of the way toward a_base, using b_config_plus when rising
        // and b_config_minus when falling. With a_base 5, a_current 0 and b_config_plus 0.1, the
        // step is 0.5.
        if (a_current <= a_base)
        {
            b_base = (a_base - a_current) * b_config_plus;
        }
        else
        {
            b_base = (a_base - a_current) * b_config_minus;
        }

        // c_base adds the one-shot bonus, scaled by how far speed is below max. The FSpeedCurrent
        // cap keeps v at or below max for tagged cars, so the power's base stays at 0 or more.
        c_base = a_config_plus * Mathf.Pow((1 - _Speed.FSpeedCurrent / _Speed.m_fSpeedMax), alpha_plus) * d_speedup_bonus;
        // Clearing the bonus here makes it count for a single call.
        d_speedup_bonus = 0;

        a_current = a_current + b_base + c_base;

        return a_current;
    }
    private void RangeSpeedUp()
    {
        if (gameObject.transform.parent.tag == "Enemy")
        {
            // With these rates, enemies close a speed gap ten times faster when speeding up than
            // when slowing down.
            _fSpeedUp = 10f;
        }
    }
    private void RangeSpeedDown()
    {
        if (gameObject.transform.parent.tag == "Enemy")
        {
            _fSpeedDown = 1f;
        }
    }
}
