/*
 * Lowers the player's HP in SpeedInfo when certain enemy colliders enter this object's trigger,
 * with the amount set by the collider's name and tag.
 */
using UnityEngine;

public class HpController : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        // A rear hit costs 1 HP for Blue, 2 for Green, and the full m_PlayerFullHP for Red. For
        // example, HP 5 hit from behind by Green becomes 3.
        if (other.name == "BackCollider")
        {
            switch (other.tag)
            {
                case "Blue":
                    gameObject.GetComponent<SpeedInfo>().HP--;
                    break;
                case "Green":
                    gameObject.GetComponent<SpeedInfo>().HP -= 2;
                    break;
                case "Red":
                    gameObject.GetComponent<SpeedInfo>().HP -= gameObject.GetComponent<SpeedInfo>().m_PlayerFullHP;
                    break;
                default:
                    break;
            }
        }
        else if (other.name == "LeftCollider" || other.name == "RightCollider")
        {
            // On side hits only Red does damage, taking 2 HP. Blue, Green and other tags are
            // ignored.
            switch (other.tag)
            {
                case "Blue":
                    break;
                case "Green":
                    break;
                case "Red":
                    gameObject.GetComponent<SpeedInfo>().HP -= 2;
                    break;
                default:
                    break;
            }
        }
    }
}
