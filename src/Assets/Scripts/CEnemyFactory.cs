/*
 * Builds fixed-size pools of inactive enemy clones for four colours at Awake and hands them out
 * through the static CreateEnemy. Awake registers this component as the static instance and runs
 * Reserve, which destroys earlier pool contents, allocates arrays sized by the max counts and
 * fills them with clones of randomly chosen templates. CreateEnemy reuses the first inactive entry
 * of the requested colour. An enemy goes back to its pool only when CEnemy.Update deactivates it,
 * and when every entry is active the call fails instead of growing the pool.
 */
using UnityEngine;
using System;

public class CEnemyFactory : MonoBehaviour
{
    public GameObject[] m_pBlueTemplate;
    public GameObject[] m_pGreenTemplate;
    public GameObject[] m_pRedTemplate;
    public GameObject[] m_pRed1Template;
    public GameObject[] m_pBluePool;
    public GameObject[] m_pGreenPool;
    public GameObject[] m_pRedPool;
    public GameObject[] m_pRed1Pool;

    /// <summary>
    /// Range bounds only the inspector slider; the value sizes the matching pool array in Init and
    /// the clone loop in Create.
    /// </summary>
    [Range(20, 100)]
    public int m_nMaxBlueCount = 50;
    [Range(20, 100)]
    public int m_nMaxGreenCount = 50;
    [Range(20, 100)]
    public int m_nMaxRedCount = 50;
    [Range(20, 100)]
    public int m_nMaxRed1Count = 50;

    /// <summary>
    /// Running spawn tallies shared by all instances; CreateEnemy raises them and nothing in this
    /// class lowers them, and Red and Red1 spawns both raise m_nCountEnemyR.
    /// </summary>
    public static int m_nCountEnemyB;
    public static int m_nCountEnemyG;
    public static int m_nCountEnemyR;
    public static int m_nCountEnemy = 0;
    /// <summary>
    /// Holds the enemy most recently handed out by CreateEnemy; it is overwritten only on a
    /// successful call.
    /// </summary>
    public static GameObject m_lastEnemy;

    /// <summary>
    /// Set in Awake, so the last factory to wake is the one Instance and CreateEnemy use; while it
    /// is null, CreateEnemy returns false.
    /// </summary>
    private static CEnemyFactory s_pInstance;

    // Use this for initialization
    private void Awake()
    {
        s_pInstance = this;
        Reserve();
    }

    public static CEnemyFactory Instance()
    {
        return s_pInstance;
    }

    //----------------------------------------------------------------------------------------------------------------//

    private void Reserve()
    {
        // Order matters: old clones must be destroyed while the old arrays still reference them,
        // and Create fills the arrays that Init allocates.
        Destroy();
        Init();
        Create();
    }

    /// <summary>
    /// Null arrays are skipped, so a run with no pools yet does nothing; any objects already held
    /// in a pool array are destroyed.
    /// </summary>
    private void Destroy()
    {
        if (m_pBluePool != null)
        {
            foreach (GameObject it in m_pBluePool)
            {
                DestroyObject(it);
            }
        }

        if (m_pGreenPool != null)
        {
            foreach (GameObject it in m_pGreenPool)
            {
                DestroyObject(it);
            }
        }
        if (m_pRedPool != null)
        {
            foreach (GameObject it in m_pRedPool)
            {
                DestroyObject(it);
            }
        }
        if (m_pRed1Pool != null)
        {
            foreach (GameObject it in m_pRed1Pool)
            {
                DestroyObject(it);
            }
        }

    }

    private void Init()
    {
        m_pBluePool = new GameObject[m_nMaxBlueCount];
        m_pGreenPool = new GameObject[m_nMaxGreenCount];
        m_pRedPool = new GameObject[m_nMaxRedCount];
        m_pRed1Pool = new GameObject[m_nMaxRed1Count];
    }

    private void Create()
    {
        for (int i = 0; i < m_nMaxBlueCount; ++i)
        {
            // The int overload of Random.Range excludes its upper bound, so for a non-empty
            // template array nRand is a valid index; an empty array gives 0 and the indexing
            // throws.
            int nRand = UnityEngine.Random.Range(0, m_pBlueTemplate.Length);
            GameObject item = (GameObject)Instantiate(m_pBlueTemplate[nRand]);
            // Clones are parented under the factory and start inactive, which is how CreateEnemy
            // recognises them as free.
            item.transform.parent = gameObject.transform;
            item.SetActive(false);
            m_pBluePool[i] = item;
        }

        for (int i = 0; i < m_nMaxGreenCount; ++i)
        {
            int nRand = UnityEngine.Random.Range(0, m_pGreenTemplate.Length);
            GameObject item = (GameObject)Instantiate(m_pGreenTemplate[nRand]);
            item.transform.parent = gameObject.transform;
            item.SetActive(false);
            m_pGreenPool[i] = item;
        }

        for (int i = 0; i < m_nMaxRedCount; ++i)
        {
            int nRand = UnityEngine.Random.Range(0, m_pRedTemplate.Length);
            GameObject item = (GameObject)Instantiate(m_pRedTemplate[nRand]);
            item.transform.parent = gameObject.transform;
            item.SetActive(false);
            m_pRedPool[i] = item;
        }

        for (int i = 0; i < m_nMaxRed1Count; ++i)
        {
            int nRand = UnityEngine.Random.Range(0, m_pRed1Template.Length);
            GameObject item = (GameObject)Instantiate(m_pRed1Template[nRand]);
            item.transform.parent = gameObject.transform;
            item.SetActive(false);
            m_pRed1Pool[i] = item;
        }

    }

    /// <summary>
    /// The eight speed bounds come as min/max pairs, one pair per colour, and only the pair
    /// matching type is used. Returns false when no factory has woken, when the pool has no
    /// inactive entry carrying CEnemy, or when type matches no case.
    /// </summary>
    static public bool CreateEnemy(Common.EEnemy type, Vector3 position,
        int m_SpeedBlueMin, int m_SpeedBlueMax,
        int m_SpeedGreenMin, int m_SpeedGreenMax,
        int m_SpeedRedMin, int m_SpeedRedMax,
        int m_SpeedRed1Min, int m_SpeedRed1Max)
    {
        if (s_pInstance != null)
        {
            switch (type)
            {
                case Common.EEnemy.Blue:
                    {
                        foreach (GameObject it in s_pInstance.m_pBluePool)
                        {
                            // An entry is free when it is inactive in the hierarchy; the CEnemy
                            // check skips clones whose template lacks that component.
                            if (!(it.activeInHierarchy) && it.GetComponent<CEnemy>() != null)
                            {
                                it.GetComponent<CEnemy>().Spawn(position);
                                // Both speeds come from the int Random.Range, so min 10 and max 15
                                // give a whole number from 10 to 14 (equal bounds give the min);
                                // normal and current speed are drawn separately and can differ.
                                it.GetComponent<SpeedInfo>().m_fSpeedNormal = UnityEngine.Random.Range(m_SpeedBlueMin, m_SpeedBlueMax);
                                it.GetComponent<SpeedInfo>().FSpeedCurrent = UnityEngine.Random.Range(m_SpeedBlueMin, m_SpeedBlueMax);
                                m_nCountEnemyB++;
                                // Only a successful spawn overwrites m_lastEnemy, so a failed call
                                // leaves the previous enemy recorded.
                                m_lastEnemy = it;
                                return true;
                            }
                        }
                        break;
                    }
                case Common.EEnemy.Green:
                    {
                        foreach (GameObject it in s_pInstance.m_pGreenPool) 
                        {
                            if (!(it.activeInHierarchy) && it.GetComponent<CEnemy>() != null)
                            {

                                it.GetComponent<CEnemy>().Spawn(position);
                                it.GetComponent<SpeedInfo>().m_fSpeedNormal = UnityEngine.Random.Range(m_SpeedGreenMin, m_SpeedGreenMax);
                                it.GetComponent<SpeedInfo>().FSpeedCurrent = UnityEngine.Random.Range(m_SpeedGreenMin, m_SpeedGreenMax);
                                m_nCountEnemyG++;
                                m_lastEnemy = it;
                                return true;
                            }
                        }
                        break;
                    }
                case Common.EEnemy.Red:
                    {
                        foreach (GameObject it in s_pInstance.m_pRedPool)
                        {
                            if (!(it.activeInHierarchy) && it.GetComponent<CEnemy>() != null)
                            {
                                it.GetComponent<CEnemy>().Spawn(position);
                                it.GetComponent<SpeedInfo>().m_fSpeedNormal = UnityEngine.Random.Range(m_SpeedRedMin, m_SpeedRedMax);
                                it.GetComponent<SpeedInfo>().FSpeedCurrent = UnityEngine.Random.Range(m_SpeedRedMin, m_SpeedRedMax);
                                m_nCountEnemyR++;
                                m_lastEnemy = it;
                                return true;
                            }
                        }
                        break;
                    }
                case Common.EEnemy.Red1:
                    {
                        foreach (GameObject it in s_pInstance.m_pRed1Pool)
                        {
                            if (!(it.activeInHierarchy) && it.GetComponent<CEnemy>() != null)
                            {
                                it.GetComponent<CEnemy>().Spawn(position);
                                it.GetComponent<SpeedInfo>().m_fSpeedNormal = UnityEngine.Random.Range(m_SpeedRed1Min, m_SpeedRed1Max);
                                it.GetComponent<SpeedInfo>().FSpeedCurrent = UnityEngine.Random.Range(m_SpeedRed1Min, m_SpeedRed1Max);
                                m_nCountEnemyR++;
                                m_lastEnemy = it;
                                return true;
                            }
                        }
                        break;
                    }
            }

        }

        // Reached on a missing instance, an exhausted pool or an unmatched type; on this path no
        // tally or m_lastEnemy changes.
        return false;
    }
}
