/*
 * Shows the shield for m_fEffectTime seconds after Safe is called, counting elapsed time upward in
 * Update and hiding the shield and disabling itself when time runs out.
 */
using UnityEngine;

public class BehaviourStrong : MonoBehaviour {
	public bool m_bIsEnabled;
	public float m_fRemainTime;
	public float m_fEffectTime = 10.0f;
	public GameObject m_Shield;
	void Start () {
		// Starting at the full effect time means the shield counts as expired until Safe resets
		// the timer to zero.
		m_fRemainTime = m_fEffectTime;
		this.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		m_fRemainTime += Time.deltaTime;
		if (m_fRemainTime >= m_fEffectTime) {
            m_Shield.SetActive( false);
            this.enabled = false;
		}
	}

	public void Safe(){
		m_Shield.SetActive (true);
		m_fRemainTime = 0;
		this.enabled = true;
	}
}
