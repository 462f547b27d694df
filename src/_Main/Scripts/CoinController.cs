using UnityEngine;

public class CoinController : MonoBehaviour {

    private int m_CurrentParticle;
    public GameObject[] m_MoneyUpParticle = new GameObject[10];
    private float m_CountTime = 1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Play()
    {
        m_MoneyUpParticle[m_CurrentParticle].particleSystem.Play();
        m_CurrentParticle++;
        if (m_CurrentParticle == 10)
        {
            m_CurrentParticle = 0;
        }
    }
}
