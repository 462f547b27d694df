/*
 * Trigger that makes cars swerve when an enemy car's back collider touches it.
 */
using UnityEngine;

public class aBehaviourTurnWhenHit : MonoBehaviour 
{
	void OnTriggerEnter(Collider other)
	{
        // The entering collider's grandparent must be tagged Enemy. Its parent car swerves only if
        // that car has BehaviourAutoTurn.
        if (other.tag == "BackCollider" && other.transform.parent.parent.tag == "Enemy")
		{
            if (other.transform.parent.GetComponent<BehaviourAutoTurn>() != null)
            {
                other.transform.parent.GetComponent<BehaviourAutoTurn>().AutoTurn();
            }

            // When this trigger is the opponent's main collider, the opponent swerves as well.
            if (gameObject.tag == "MainCollider" && gameObject.transform.parent.tag == "Opponent")
            {
                gameObject.transform.parent.GetComponent<BehaviourAutoTurn>().AutoTurn();
            }
		}
    }
}
