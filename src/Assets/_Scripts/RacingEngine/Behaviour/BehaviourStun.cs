/*
 * Applies a short stun: Stun resets the timer, blocks PlayerTurn input on objects tagged Player
 * and enables the component, and Update restores that input and disables itself after 0.3 seconds.
 */
using UnityEngine;

public class BehaviourStun : MonoBehaviour {
	public float m_CountTime = 1.0f;
	public GameObject _blueBrake;
	public GameObject _blueBrake2;	
	public GameObject _GreenBrake;
	public GameObject _RedBrake;

	// Use this for initialization
	void Start () {
	
	}

	private void Awake() {
		// Stays idle until Stun enables it.
		this.enabled = false;
	}

	// Update is called once per frame
	void Update () {
		m_CountTime +=  Time.deltaTime;
		// This 0.3 second threshold, not the field's initial 1.0, sets the stun length.
		if(m_CountTime >= 0.3f)
		{
			if(this.gameObject.tag == "Player")
			{
				this.gameObject.GetComponent<PlayerTurn>().m_bGetInput = true;
			}

			this.enabled = false;
		}

	}

	public void Stun()
	{

		m_CountTime = 0.0f;

		if (this.gameObject.tag == "Player") {
			this.gameObject.GetComponent<PlayerTurn> ().m_bGetInput = false;
		}

		this.enabled = true;
	}
}
