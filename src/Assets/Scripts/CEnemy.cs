/*
 * Controls one pooled enemy car. Spawn places and activates it. Each frame, Update compares its z
 * with the player's to choose a detail model, and retires the enemy once it falls far behind.
 * Spawn raises EnemyController.s_nEnemiesOnMap and the retirement branch of Update lowers it, so
 * the count stays right only if each spawned enemy is later retired there. A retired enemy is
 * simply inactive, which is what CEnemyFactory.CreateEnemy looks for when it reuses pool entries.
 */
using UnityEngine;
public class CEnemy : MonoBehaviour
{
    public GameObject m_player;
    public Common.EEnemy m_type;
    public GameObject m_CenterOfEnemy;

    public GameObject m_modelHight;
    public GameObject m_modelMedium;
    public GameObject m_modelLow;

    public GameObject m_MainCollider;
    public GameObject m_BackCollider;
    public GameObject m_FrontCollider;
    public GameObject m_LeftCollider;
    public GameObject m_RightCollider;
    public GameObject m_SpeedUpCollider;

    /// <summary>
    /// Resolves the player from GameManager on first use and caches it, so an enemy without
    /// m_player set in the inspector still finds it.
    /// </summary>
    public GameObject M_player
    {
        get
        {
            if (m_player == null)
                m_player = GameManager.Instance.M_Player;
            return m_player;
        }
    }

    /// <summary>
    /// CEnemyFactory.CreateEnemy calls this only on inactive entries; colliders turned off by
    /// HideCollider come back here, and the crash flags are cleared so a reused enemy does not keep
    /// an old crash pose.
    /// </summary>
    public void Spawn(Vector3 position)
    {
        EnemyController.s_nEnemiesOnMap++;
        gameObject.transform.position = position;

        ShowCollider();

        gameObject.SetActive(true);
        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashFront", false);
        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", false);
        gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", false);
    }

    void Update()
    {
        // The gap is enemy z minus player z, so a negative gap means the enemy is behind; below
        // -1000 the enemy is retired and its crash flags and speed state are reset for its next
        // reuse.
        if ((gameObject.transform.position.z - M_player.transform.position.z) < -1000)
        {
            gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashFront", false);
            gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashLeft", false);
            gameObject.GetComponent<CEnemy>().m_modelHight.GetComponent<Animator>().SetBool("CrashRight", false);
            EnemyController.s_nEnemiesOnMap--;
            gameObject.SetActive(false);
            gameObject.GetComponent<SpeedController>().M_eState = Common.EStateSpeed.Normal;
        }
        else if ((gameObject.transform.position.z - M_player.transform.position.z) < 200.0f)
        {
            // Every gap from -1000 up to 200 lands here, so an enemy just behind the player also
            // keeps the high model; enemy z 1500 with player z 1000 gives 500 and falls to the
            // medium branch instead.
            m_modelMedium.SetActive(false);
            m_modelHight.SetActive(true);
        }
        else if ((gameObject.transform.position.z - M_player.transform.position.z) < 700.0f)
        {
            m_modelHight.SetActive(false);
            m_modelMedium.SetActive(true);
        }
        else
        {
            m_modelMedium.SetActive(false);
            m_modelHight.SetActive(false);
        }
    }

    /// <summary>
    /// Turns off all six collider objects; Spawn turns them back on through ShowCollider, so reuse
    /// restores them.
    /// </summary>
    public void HideCollider()
    {
        m_MainCollider.SetActive(false);
        m_BackCollider.SetActive(false);
        m_FrontCollider.SetActive(false);
        m_LeftCollider.SetActive(false);
        m_RightCollider.SetActive(false);
        m_SpeedUpCollider.SetActive(false);
    }

    public void ShowCollider()
    {
        m_MainCollider.SetActive(true);
        m_BackCollider.SetActive(true);
        m_FrontCollider.SetActive(true);
        m_LeftCollider.SetActive(true);
        m_RightCollider.SetActive(true);
        m_SpeedUpCollider.SetActive(true);
    }
}
