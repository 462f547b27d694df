/*
 * Gives the car a shield for a set time. Safe ends any invisibility, sets the shield flag on
 * SpeedInfo, activates m_Shield, shows the second item icon and enables the countdown in Update.
 * UnSafe runs when the countdown reaches zero or when BehaviourInvisible.Invisible calls it; it
 * undoes those steps and disables the component.
 */
using UnityEngine;

public class BehaviourSafe : MonoBehaviour {
	
	public bool m_bIsEnabled;
	public float m_fRemainTime;
	public float m_fEffectTime = 10.0f;
	public GameObject m_Shield;
	
	public GameObject m_Player;
	
	public Material m_sealbody;
	public Material m_soidbody;
	
	// Use this for initialization
	void Start () {
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		m_fRemainTime -= Time.deltaTime;
		if (m_fRemainTime <= 0.0f)
		{
			UnSafe();
		}
	}
	
	public void Safe()
	{
		gameObject.GetComponent<BehaviourInvisible>().Visible();
		gameObject.GetComponent<SpeedInfo>().m_isShield = true;
		m_fRemainTime = m_fEffectTime;
		m_Shield.SetActive(true);
		
		enabled = true;
        GameManager.Instance.M_MainGameUICamera.GetComponent<DockPlayScene>().m_TOP._spriteItem_2.Show();
	}
	
	public void UnSafe()
	{
		gameObject.GetComponent<SpeedInfo>().m_isShield = false;
		m_Shield.SetActive(false);
		
		enabled = false;
        GameManager.Instance.M_MainGameUICamera.GetComponent<DockPlayScene>().m_TOP._spriteItem_2.Hide();
	}
}
