/*
 * Each frame, once the pause button is visible, shows the tutorial panel while EvadeOK is zero or
 * less; when EvadeOK turns positive it hides the top bar, shows the end panel and freezes game
 * time.
 */
using UnityEngine;

public class TuTorial : MonoBehaviour
{
    public int EvadeOK;
    private DockPlaySceneTutorial dock;

    void Start()
    {
        dock = GetComponent<DockPlaySceneTutorial>();
    }

    void Update()
    {
        if (!dock.m_TOP._buttonPauseGame.IsVisible)
        {
            return;
        }
        if (EvadeOK > 0)
        {
            dock.HideAllTop();
            dock.m_CENTER._panelTutorial.Hide();
            dock.m_CENTER._panelEndTutorial.Show();
            Time.timeScale = 0;
        }
        else
        {
            dock.m_CENTER._panelStartTutorial.Hide();
            dock.m_CENTER._panelTutorial.Show();
        }
    }
}
