/*
 * Builds a debug text readout on every frame while _infoState is true. It shows active enemy
 * counts in the blue, green and red pools, player speed, HP, distance, the situation count and
 * name, elapsed game time, the item index, and a frame rate averaged over m_refreshTime. The enemy
 * collection and player objects are looked up lazily and cached. The finished text is written to
 * the attached GUIText.
 */
using UnityEngine;

public class LoadInfo : MonoBehaviour
{
    // Show Information

    // SITUATION
    public string m_SituationName = string.Empty;

    GameObject m_EnemyCollection;
    GameObject m_Player;

    float             m_gameTime = 0;
    string            _str;

    /// <summary>
    /// Cached after the first lookup by the Enemy tag; the lookup repeats for as long as the result
    /// stays null.
    /// </summary>
    GameObject M_EnemyCollection
    {
        get
        {
            if (m_EnemyCollection == null)
                m_EnemyCollection = GameObject.FindGameObjectWithTag("Enemy");
            return m_EnemyCollection;
        }
        set { m_EnemyCollection = value; }
    }
    GameObject  M_Player { get { if (m_Player == null) m_Player = GameManager.Instance.M_Player; return m_Player; } }
    // FPS Information
    public   bool    _infoState      = true;
    public   float   m_refreshTime   = 0.5f;
    int     m_frameCounter;
    float   m_timeCounter, m_lastFramerate;
    void Update()    //查FPS
    {
        if (_infoState)
        {
            // Frames and time add up until m_refreshTime is reached. On the next frame the rate is
            // set, so 30 frames over 0.5 s gives 60, and both counters reset.
            if (m_timeCounter < m_refreshTime)
            {
                m_timeCounter += Time.deltaTime;
                m_frameCounter++;
            }
            else
            {
                m_lastFramerate = m_frameCounter / m_timeCounter;
                m_frameCounter = 0;
                m_timeCounter = 0;
            }

            int tmpInt  = 0;
            // A pool item is counted only when its GameObject is active.
            foreach (GameObject item in M_EnemyCollection.GetComponent<CEnemyFactory>().m_pBluePool)
            {
                if (item.activeSelf)
                    tmpInt++;
            }
            _str = "Enemy Blue: " + tmpInt;

            tmpInt = 0;
            foreach (GameObject item in M_EnemyCollection.GetComponent<CEnemyFactory>().m_pGreenPool)
            {
                if (item.activeSelf)
                    tmpInt++;
            }
            _str += "\nEnemy Green: " + tmpInt;

            tmpInt = 0;
            foreach (GameObject item in M_EnemyCollection.GetComponent<CEnemyFactory>().m_pRedPool)
            {
                if (item.activeSelf)
                    tmpInt++;
            }
            _str += "\nEnemy Red: " + tmpInt;

            _str += "\nPlayer Speed: " + M_Player.GetComponent<SpeedInfo>().m_fSpeedCurrent.ToString("f0");
            _str += "\nHP: " + M_Player.GetComponent<SpeedInfo>().HP;
            _str += "\n(" + CSituationFactory.Instance().m_nSituationCount + ")" + "Situation Name: " + m_SituationName;
            // Game time advances only on frames where the readout is enabled.
            m_gameTime += Time.deltaTime;
            _str += "\nGame Time: " + Mathf.Round(m_gameTime) + " s";
            _str += "\nDistance: " + M_Player.GetComponent<SpeedInfo>().m_fDistance.ToString("f0") + "m";

            _str += "\nItem: " + ItemRandom.ItemIndex;

            _str += "\nFPS: " + m_lastFramerate;

            guiText.text = _str;
        }
    }
}
