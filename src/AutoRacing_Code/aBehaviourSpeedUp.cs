/*
 * Trigger logic shared by two kinds of track objects, told apart by this object's tag. A
 * SpeedUpLane boosts any Player or Opponent car whose main collider enters it, and it hides two UI
 * arrow sprites. A SpeedUpCollider under an Enemy car handles two cases. When another Enemy's
 * front collider enters it, the two cars' speed targets and states are reset. When a Player or
 * Opponent main collider leaves it, that car's SpeedUp is triggered, and for the player an AWESOME
 * counter label is shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class aBehaviourSpeedUp : MonoBehaviour
{
    static Dictionary<string, int> fx = new Dictionary<string, int>()
    {
            {"Car_007", -12},{"Car_006",-12},{"Car_005",-12},{"Car_004",-11},
            {"Car_003",-11},{"Car_002",-11},{"Car_001",-11},{"OtherCar_001", -11},{"OtherCar_002", -11},{"OtherCar_003", -14},{"OtherCar_004", -13},
            {"OtherCar_005", -11},{"OtherCar_006", -11},{"OtherCar_007", -11},{"OtherCar_008", -11},{"OtherCarBike_02", -11},{"OtherCarBike_03", -11},
            {"OtherCar_Bear_01", -11},{"OtherCar_Bear_02",-11},{"OtherCar_Bear_03",-11},{"OtherCar_Bear_04",-11},{"OtherCar_Bear_05", -11},{"OtherCar_Bear_06",-11},
            {"OtherCarKing", -2},{"OtherCarHulk",-11},{"OtherCarHulkWinter",-12},{"OtherCarDark",-12},{"OtherCarDark2",-12}
    };

    static Dictionary<string, int> fy = new Dictionary<string, int>()
    {
            {"Car_007", 14},{"Car_006",14},{"Car_005",14},{"Car_004",16},
            {"Car_003",16},{"Car_002",16},{"Car_001",16},{"OtherCar_001", 16},{"OtherCar_002", 16},{"OtherCar_003", 15},{"OtherCar_004", 15},
            {"OtherCar_005", 16},{"OtherCar_006", 16},{"OtherCar_007", 16},{"OtherCar_008", 16},{"OtherCarBike_02", 16},{"OtherCarBike_03", 16},
            {"OtherCar_Bear_01", 16},{"OtherCar_Bear_02",16},{"OtherCar_Bear_03",16},{"OtherCar_Bear_04",16},{"OtherCar_Bear_05", 16},{"OtherCar_Bear_06", 16},
            {"OtherCarKing", 1},{"OtherCarHulk",16},{"OtherCarHulkWinter",13},{"OtherCarDark",16},{"OtherCarDark2",16}
    };
    /// <summary>
    /// Holds the AWESOME label from the latest lookup; the label is found again on every player
    /// exit.
    /// </summary>
    GameObject go;
	private void OnTriggerEnter(Collider other)
	{
		if(gameObject.tag=="SpeedUpLane" && other.tag == "MainCollider")
		{
            // Both sprites must exist at these paths, since the result of Find is used without a
            // null check.
            GameObject.Find("AutoRacing_Game/UI Root/PanelMain/SpriteRight").GetComponent<dfSprite>().Hide();
            GameObject.Find("AutoRacing_Game/UI Root/PanelMain/SpriteLeft").GetComponent<dfSprite>().Hide();
            
			// Player and Opponent cars get the same lane boost; any other parent tag is ignored.
			switch (other.transform.parent.tag)
			{
				case "Player":
					{
						BehaviourSpeedUp behavior = other.transform.parent.GetComponent<BehaviourSpeedUp>();
						behavior.ItemSpeedUp();
					}
					break;
                case "Opponent":
					{
						BehaviourSpeedUp behavior = other.transform.parent.GetComponent<BehaviourSpeedUp>();
						behavior.ItemSpeedUp();
					}
					break;			
			}				
		}
		
		// This only fires when both this collider's grandparent and the entering front collider's
		// grandparent are tagged Enemy.
		if(gameObject.tag=="SpeedUpCollider" && gameObject.transform.parent.parent.tag=="Enemy" && other.tag == "FrontCollider" && other.transform.parent.parent.tag=="Enemy")
		{
            // This car's target becomes 150% of its current speed and the other car's target
            // becomes 50%: at a speed of 80 each, the targets are 120 and 40.
            gameObject.transform.parent.GetComponent<SpeedController>()._fSpeedTarget=(gameObject.transform.parent.GetComponent<SpeedInfo>().FSpeedCurrent *150/100);
            other.transform.parent.GetComponent<SpeedController>()._fSpeedTarget = (other.transform.parent.GetComponent<SpeedInfo>().FSpeedCurrent * 50 / 100);
						
            gameObject.transform.parent.GetComponent<SpeedController>().M_eState = Common.EStateSpeed.Downto;
            other.transform.parent.GetComponent<SpeedController>().M_eState = Common.EStateSpeed.Upto;
		}

	}
	
	private void OnTriggerExit(Collider other)
	{
        if (gameObject.tag == "SpeedUpCollider" && gameObject.transform.parent.parent.tag == "Enemy" && other.tag == "MainCollider")
        {
            switch (other.transform.parent.tag)
            {
                case "Player":
                    {
                        BehaviourSpeedUp behavior = other.transform.parent.GetComponent<BehaviourSpeedUp>();
                        // m_other is set before SpeedUp so that the car's component already holds
                        // this collider object when SpeedUp runs.
                        behavior.m_other = this.gameObject;
                        
                        behavior.SpeedUp();
                        
                        go = GameObject.Find("AutoRacing_Game/UI Root/PanelMain/LabelAwesome");
                        if (go != null)
                        {
                            // The count is read from the GameManager's player after SpeedUp
                            // returns, and the whole label update is skipped if the label is not
                            // found.
                            go.GetComponent<dfLabel>().Text = "AWESOME X" + GameManager.Instance.M_Player.GetComponent<BehaviourSpeedUp>().m_AwesomeCount;
                            go.GetComponent<dfTweenGroup>().Stop();
                            go.GetComponent<dfLabel>().Show();
                            go.GetComponent<dfTweenVector2>().Play();
                        }
                    }
                    break;
                case "Opponent":
                    {
                        BehaviourSpeedUp behavior = other.transform.parent.GetComponent<BehaviourSpeedUp>();
                        behavior.m_other = this.gameObject;
                        
                        behavior.SpeedUp();
                    }
                    break;
            }
        }
        
	}
}
