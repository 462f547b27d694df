/*
 * Finish-line trigger that ends the race. The first car whose main collider enters decides between
 * the win and lose panels, takes input away from the player, switches the camera to its finish
 * view and then lets Update run timed UI steps. Update measures time with
 * Time.realtimeSinceStartup, so its waits keep running whatever Time.timeScale is. It waits three
 * seconds before the level-up panel when a level-up is pending, and three seconds before the
 * results, then restores timeScale to 1 and turns itself off. Boss progress advances only on a
 * player win.
 */
using UnityEngine;

public class aBehaviourGoal : MonoBehaviour 
{
	
    /// <summary>
    /// Real-time stamp of the last UI step. It is set when a car triggers the goal and again after
    /// the level-up panel is shown.
    /// </summary>
    private float timestart;
	private float timeduration =3f;
	private float timedurationlevel = 3f;
	
	
	public GameObject M_UICamera
	{
		get
		{
			return GameManager.Instance.M_MainGameUICamera;
		}
	}
	
    /// <summary>
    /// Kept off during the race; OnTriggerEnter turns it on.
    /// </summary>
    void Start()
    {
        enabled = false;
    }
    
	void Update()
	{
        if (M_UICamera.GetComponent<DockPlayScene>().m_CENTER._panelLose.IsVisible || M_UICamera.GetComponent<DockPlayScene>().m_CENTER._panelWin.IsVisible)
        {
            // With a level-up pending, the level-up panel comes 3 s after timestart. Resetting
            // timestart makes the later wait for the results count from that moment.
            if (M_UICamera.GetComponent<DockPlayScene>()._LevelUp)
            {
                if ((Time.realtimeSinceStartup - timestart) >= timedurationlevel)
                {
                    M_UICamera.GetComponent<DockPlayScene>().ShowLevelUpPanel();
                    AudioController.Play("PopupLevel", GameManager.Instance.M_Player.transform);
                    timestart = Time.realtimeSinceStartup;
                }
            }
            else if ((Time.realtimeSinceStartup - timestart) >= timeduration)
            {
                M_UICamera.GetComponent<DockPlayScene>().ShowResult();
                Time.timeScale = 1;
                enabled = false;
            }
        }

        else if (M_UICamera.GetComponent<DockPlayScene>().m_CENTER._panelLevelUp.IsVisible)
        {
            if ((Time.realtimeSinceStartup - timestart) >= timeduration)
            {
                M_UICamera.GetComponent<DockPlayScene>().ShowResult();
                Time.timeScale = 1;
                enabled = false;
            }
        }
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "MainCollider" && other.transform.parent.tag == "Player")
		{
            M_UICamera.GetComponent<DockPlayScene>().LoadResultDetail();
            M_UICamera.GetComponent<DockPlayScene>().ShowWinPanel();
            AudioController.Play("PopupWin", GameManager.Instance.M_Player.transform);

            // Boss progress moves only while M_nBossLevel is below 7, and only when
            // M_BossModeChildren equals M_nBossLevel cast to the enum.
            if (GameManager.Instance.M_nBossLevel < 7)
            {
                if (GameManager.Instance.M_BossModeChildren == (Common.EBossModeChildren)GameManager.Instance.M_nBossLevel)
                {
                    GameManager.Instance.M_nBossLevel++;
                    // The label takes its title from m_pListCar at the new level; for example,
                    // level 2 becomes 3 and the label uses entry 3. It is written only while the
                    // mode is before Boss6.
                    if (GameManager.Instance.M_BossModeChildren < Common.EBossModeChildren.Boss6)
                        M_UICamera.GetComponent<DockPlayScene>().m_CENTER._labelBossUnlock.Text = "BOSS " + GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_nBossLevel].title + " UNLOCKED!";
                }
                else M_UICamera.GetComponent<DockPlayScene>().m_CENTER._labelBossUnlock.Text = string.Empty;
               
            }
            else M_UICamera.GetComponent<DockPlayScene>().m_CENTER._labelBossUnlock.Text = string.Empty;
			
            // Player input stops before the camera takes over, so the car can no longer be steered
            // after the finish.
            GameManager.Instance.M_Player.GetComponent<PlayerTurn>().m_bGetInput = false;
			GameManager.Instance.M_Player.GetComponent<BehaviourInvisible>().Visible();
            
			GameManager.Instance.M_Player.GetComponent<BehaviourInvisible>().m_playerWheels.SetActive(false);
			GameManager.Instance.M_Player.GetComponent<BehaviourInvisible>().m_playerWheelsHigh.SetActive(true);

            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>().SetBool("finish", true);
            // Range(0,9) returns 0..8, so %3 picks view 0, 1 or 2 evenly.
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>().SetInteger("view", Random.Range(0, 9) % 3);
            GameObject.Find("MainCameraManager").GetComponent<BehaviourCameraMovement>().m_ViewStyle = BehaviourCameraMovement.EViewStyle.View_04;
			GameObject.Find("SituationManager").SetActive(false);

            // Starts the real-time clock that both of Update's waits measure against.
            timestart = Time.realtimeSinceStartup;
			// Disabling the trigger keeps the second car from firing it too, so only the first
			// arrival decides the result.
			gameObject.collider.enabled = false;
            // Update begins its timed steps from here.
            enabled = true;
		}

        else if (other.tag == "MainCollider" && other.transform.parent.tag == "Opponent")
		{
			// The opponent arrived first: the same shutdown as a win, but with the lose panel and
			// sound and no boss progress.
			M_UICamera.GetComponent<DockPlayScene>().LoadResultDetail();
            M_UICamera.GetComponent<DockPlayScene>().ShowLosePanel();
            AudioController.Play("PopupLose", GameManager.Instance.M_Player.transform);
   
			GameManager.Instance.M_Player.GetComponent<PlayerTurn>().m_bGetInput = false;
			GameManager.Instance.M_Player.GetComponent<BehaviourInvisible>().Visible();
			
            GameManager.Instance.M_Player.GetComponent<BehaviourInvisible>().m_playerWheels.SetActive(false);
			GameManager.Instance.M_Player.GetComponent<BehaviourInvisible>().m_playerWheelsHigh.SetActive(true);

            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>().SetBool("finish", true);
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>().SetInteger("view", Random.Range(0, 9) % 3);                                   
            GameObject.Find("MainCameraManager").GetComponent<BehaviourCameraMovement>().m_ViewStyle = BehaviourCameraMovement.EViewStyle.View_04;
			GameObject.Find("SituationManager").SetActive(false);

            timestart = Time.realtimeSinceStartup;
			gameObject.collider.enabled = false;
            enabled = true;
		}
	}
}
