/*
 * On trigger contact, knocks out objects whose collider's grandparent is tagged Enemy, passing
 * this object's parent as the source, then stays enabled for one second while Update counts time.
 */
using UnityEngine;

public class ShieldPower : MonoBehaviour {
	public float m_CountTime = 1.0f;
	public GameObject m_Bang;

	private void Awake() {
		this.enabled = false;
    }

    void OnTriggerEnter (Collider other) {
        // Opponent colliders are ignored and do not restart the timer.
        if (other.tag == "Opponent") return;

        m_CountTime = 0f ;

        // Requires the collider to have a parent and grandparent, and the parent to carry
        // BehaviourKnockOut.
        if (other.transform.parent.transform.parent.tag == "Enemy" && other.tag != "SpeedUpCollider") {
			other.transform.parent.GetComponent<BehaviourKnockOut>().KnockOut(this.gameObject.transform.parent.gameObject);
			Vector3 vPos = other.transform.parent.gameObject.transform.position;
		}

		this.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {

		m_CountTime += Time.deltaTime;
		if (m_CountTime >= 1f) {
			this.enabled = false;
		}
	}
}
