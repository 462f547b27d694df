/*
 * Runs a timed nitro boost on a car. SpeedUp and ItemSpeedUp reset an elapsed-time counter, switch
 * on the nitro particles (and, for the player, a screen effect and sound) and enable the
 * component. Update then adds frame time until the counter reaches m_fEffectTime, hides the
 * particles and disables the component again. Both entry points also write the boost amount into
 * the SpeedController on the same object. SpeedUp takes that amount from the color tag of
 * m_other's parent, and ItemSpeedUp uses the lane value. The player effect objects are looked up
 * lazily through a TargetToPlayer component found by scene path.
 */
using System.Collections.Generic;
using UnityEngine;

public class BehaviourSpeedUp : MonoBehaviour {
	/// <summary>
	/// Seconds elapsed since the last boost started. Every boost call resets it to 0, and Update
	/// compares it with m_fEffectTime.
	/// </summary>
	public float m_fRemainTimeb = 1.0f;
	/// <summary>
	/// Its parent's tag picks the boost value in SpeedUp, so it must have a parent before SpeedUp
	/// runs or reading transform.parent.tag throws.
	/// </summary>
	public GameObject m_other;
	public float m_fEffectTime = 1.0f;
	private int m_countSpeedUp;
	/// <summary>
	/// Counts SpeedUp calls on the player only; ItemSpeedUp does not add to it.
	/// </summary>
	public int m_AwesomeCount;
	public GameObject m_NitroParticle;

    public GameObject m_SpeedUpParticle;
    public GameObject M_SpeedUpParticle
    {
        get
        {
            if (m_SpeedUpParticle == null)
            {
                // Found once and cached in the field. If nothing exists at that path, Find returns
                // null and GetComponent throws.
                m_SpeedUpParticle = GameObject.Find("AutoRacing_Game/PlayerPartical").GetComponent<TargetToPlayer>().m_efSpeedUp;
            }
            return m_SpeedUpParticle;
        }
    }

    public GameObject m_AwesomeParticle;
    public GameObject M_AwesomeParticle
    {
        get
        {
            if (m_AwesomeParticle == null)
            {
                m_AwesomeParticle = GameObject.Find("AutoRacing_Game/PlayerPartical").GetComponent<TargetToPlayer>().m_efAwesome;
            }
            return m_AwesomeParticle;
        }
    }

    public GameObject m_PerfectParticle;
    public GameObject M_PerfectParticle
    {
        get
        {
            if (m_PerfectParticle == null)
            {
                m_PerfectParticle = GameObject.Find("AutoRacing_Game/PlayerPartical").GetComponent<TargetToPlayer>().m_efPerfect;
            }
            return m_PerfectParticle;
        }
    }

    public SpeedInfo m_SpeedInfo;
    public SpeedInfo M_SpeedInfo
    {
        get
        {
            if (m_SpeedInfo == null)
            {
                // If no SpeedInfo is attached, the field stays null and every access queries
                // again.
                m_SpeedInfo = gameObject.GetComponent<SpeedInfo>();
            }
            return m_SpeedInfo;
        }
    }

    public SpeedController m_SpeedControl;
    public SpeedController M_SpeedControl
    {
        get
        {
            if (m_SpeedControl == null)
            {
                m_SpeedControl = gameObject.GetComponent<SpeedController>();
            }
            return m_SpeedControl;
        }
    }

    static Dictionary<string, int> gd;


	private void Awake() {
		// The object starts disabled because the counter already equals the default effect time of
		// 1. Running Update now would switch the boost visuals off at once. Update only runs after
		// a boost call enables the component.
		this.enabled = false;
    }

    void Update ()
	{
		m_fRemainTimeb += Time.deltaTime ;

		// For example, with an effect time of 1 at 60 fps, about 60 frames pass before the visuals
		// are turned off.
		if (m_fRemainTimeb >= m_fEffectTime) {
            if (this.gameObject.tag == "Player") M_SpeedUpParticle.SetActive(false);
            m_NitroParticle.SetActive( false);
            this.enabled = false;
		}
	}

    public void SpeedUp()
    {
        // Objects tagged neither Player nor Opponent get no visuals and stay disabled, but they
        // still receive the speed value below.
        if (this.gameObject.tag == "Player")
        {
            m_fRemainTimeb = 0f;
            M_SpeedUpParticle.SetActive(true);
            m_NitroParticle.SetActive(true);
            this.enabled = true;

			// The sound plays only when the global sound setting is on, and it is positioned at
			// the player's transform.
			if (GameManager.Instance.M_soundIsON)
			{
				AudioController.Play("SpeedUp", GameManager.Instance.M_Player.transform);
			}
			m_AwesomeCount++;
        }
        else if (this.gameObject.tag == "Opponent")
        {
            m_fRemainTimeb = 0f;
            m_NitroParticle.SetActive(true);
            this.enabled = true;
        }

		// For example, a Red parent copies d_speedup_Red into both d_speedup and d_speedup_bonus.
		// Any other tag leaves both values unchanged.
		switch (m_other.transform.parent.tag)
		{
			case "Blue":
				M_SpeedControl.d_speedup = M_SpeedControl.d_speedup_Blue;
				M_SpeedControl.d_speedup_bonus = M_SpeedControl.d_speedup_Blue;
				break;

			case "Green":
				M_SpeedControl.d_speedup = M_SpeedControl.d_speedup_Green;
				M_SpeedControl.d_speedup_bonus = M_SpeedControl.d_speedup_Green;
				break;

			case "Red":
				M_SpeedControl.d_speedup = M_SpeedControl.d_speedup_Red;
				M_SpeedControl.d_speedup_bonus = M_SpeedControl.d_speedup_Red;
				break;
		}
	}

	public void ItemSpeedUp() {
		if (this.gameObject.tag == "Player") {
			m_fRemainTimeb = 0f;
            M_SpeedUpParticle.SetActive(true);
            m_NitroParticle.SetActive(true);
			this.enabled = true;

			if (GameManager.Instance.M_soundIsON) {
				AudioController.Play("SpeedUp", GameManager.Instance.M_Player.transform);
			}

		} else if (this.gameObject.tag == "Opponent") {
			m_fRemainTimeb = 0f;
            m_NitroParticle.SetActive(true);
			this.enabled = true;
		}
        // Item boosts always use the lane value, whatever the colors involved.
        M_SpeedControl.d_speedup = M_SpeedControl.d_speedup_Lane;
        M_SpeedControl.d_speedup_bonus = M_SpeedControl.d_speedup_Lane;
    }
}
