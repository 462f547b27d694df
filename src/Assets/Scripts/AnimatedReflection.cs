/*
 * Scrolls the first material's _Translation value backwards by the great-grandparent's
 * current-to-max speed ratio times frame time.
 */
using UnityEngine;

public class AnimatedReflection : MonoBehaviour {

    public Material m_pMaterial;
    private float m_fOffset = 1f;
	
	void Start () {
        SetMaterial();
        // Disabling here stops Update from writing to a missing material.
        if (m_pMaterial == null)
        {
            enabled = false;
        }
	}
    public void SetMaterial()
    {
        m_pMaterial = gameObject.renderer.materials[0];
    }
	
	void Update () {
        Debug.Log(m_fOffset +" " + Time.deltaTime);
        m_fOffset = m_fOffset - transform.parent.parent.parent.GetComponent<SpeedInfo>().FSpeedCurrent / transform.parent.parent.parent.GetComponent<SpeedInfo>().m_fSpeedMax * Time.deltaTime;
        // Wraps a small negative offset back up, e.g. −0.005 becomes 0.995.
        if (m_fOffset < 0)
        {
            m_fOffset++;
        }
        m_pMaterial.SetFloat("_Translation", m_fOffset);
	}
}
