/*
 * Keeps one pool of inactive clones for each of seven pickup kinds, built in Awake and handed out
 * by the static CreateItem. Awake registers the static instance and runs Reserve, which destroys
 * old pool contents, allocates each array from its max count and fills it with clones of that
 * kind's single template. CreateItem activates the first inactive entry of the requested kind at
 * the given position. Entries become free again when CItem.Update deactivates them after the
 * player passes, and when every entry of a kind is active the request fails rather than adding
 * clones.
 */
using UnityEngine;

public class CItemFactory : MonoBehaviour
{
    public GameObject m_pCoinTemplate;
    /// <summary>
    /// Only the coin pool is public; the other pools are private and are handed out only through
    /// CreateItem.
    /// </summary>
    public GameObject[] m_pCoinPool;
    public GameObject m_pItemDiamondTemplate;
    private GameObject[] m_pItemDiamondPool;
    public GameObject m_pItemInvisibleTemplate;
    private GameObject[] m_pItemInvisiblePool;
    public GameObject m_pItemMagnetTemplate;
    private GameObject[] m_pItemMagnetPool;
    public GameObject m_pItemRandomTemplate;
    private GameObject[] m_pItemRandomPool;
    public GameObject m_pItemSealTemplate;
    private GameObject[] m_pItemSealPool;
    public GameObject m_pSpeedUpLaneTemplate;
    private GameObject[] m_pSpeedUpLanePool;

    /// <summary>
    /// Range attributes bound only the inspector sliders; each value sizes its pool array in Init
    /// and its clone loop in Create, which caps how many items of that kind can be active at once.
    /// </summary>
    [Range(20, 100)]
    public int m_nMaxCoin = 50;
    [Range(5, 10)]
    public int m_nMaxItemDiamond = 5;
    [Range(5, 10)]
    public int m_nMaxItemInvisible = 5;
    [Range(5, 10)]
    public int m_nMaxItemMagnet = 5;
    [Range(5, 10)]
    public int m_nMaxItemRandom = 5;
    [Range(5, 10)]
    public int m_nMaxItemSeal = 5;
    /// <summary>
    /// The default of 5 is below the 10 to 20 slider range; Range does not clamp the field in code,
    /// so 5 is used unless the value is changed in the inspector.
    /// </summary>
    [Range(10, 20)]
    public int m_nMaxSpeedUpLane = 5;

    /// <summary>
    /// Null until Awake runs and replaced by whichever factory wakes last; CreateItem returns false
    /// while it is null.
    /// </summary>
    private static CItemFactory s_pInstance = null;

    public static CItemFactory Instance()
    {
        return s_pInstance;
    }

    private void Awake()
    {
        s_pInstance = this;
        Reserve();
    }

    //----------------------------------------------------------------------------------------------------------------//

    private void Reserve()
    {
        // Destroy must run before Init replaces the array references, or the old clones could no
        // longer be reached; Create then fills the arrays Init allocated.
        Destroy();
        Init();
        Create();
    }

    private void Init()
    {
        // Arrays are sized exactly to the max counts, and Create fills every slot with a clone.
        m_pCoinPool = new GameObject[m_nMaxCoin];
        m_pItemDiamondPool = new GameObject[m_nMaxItemDiamond];
        m_pItemInvisiblePool = new GameObject[m_nMaxItemInvisible];
        m_pItemMagnetPool = new GameObject[m_nMaxItemMagnet];
        m_pItemRandomPool = new GameObject[m_nMaxItemRandom];
        m_pItemSealPool = new GameObject[m_nMaxItemSeal];
        m_pSpeedUpLanePool = new GameObject[m_nMaxSpeedUpLane];

    }

    private void Create()
    {
        for (int i = 0; i < m_nMaxCoin; ++i)
        {
            // Clones take the template's parent rather than the factory, so they sit beside the
            // template in the hierarchy; they start inactive, which marks them as free.
            GameObject item = (GameObject)Instantiate(m_pCoinTemplate);
            item.transform.parent = m_pCoinTemplate.transform.parent;
            item.SetActive(false);
            m_pCoinPool[i] = item;
        }

        for (int i = 0; i < m_nMaxItemDiamond; ++i)
        {
            GameObject item = (GameObject)Instantiate(m_pItemDiamondTemplate);
            item.transform.parent = m_pItemDiamondTemplate.transform.parent;
            item.SetActive(false);
            m_pItemDiamondPool[i] = item;
        }

        for (int i = 0; i < m_nMaxItemInvisible; ++i)
        {
            GameObject item = (GameObject)Instantiate(m_pItemInvisibleTemplate);
            item.transform.parent = m_pItemInvisibleTemplate.transform.parent;
            item.SetActive(false);
            m_pItemInvisiblePool[i] = item;
        }

        for (int i = 0; i < m_nMaxItemMagnet; ++i)
        {
            GameObject item = (GameObject)Instantiate(m_pItemMagnetTemplate);
            item.transform.parent = m_pItemMagnetTemplate.transform.parent;
            item.SetActive(false);
            m_pItemMagnetPool[i] = item;
        }

        for (int i = 0; i < m_nMaxItemRandom; ++i)
        {
            GameObject item = (GameObject)Instantiate(m_pItemRandomTemplate);
            item.transform.parent = m_pItemRandomTemplate.transform.parent;
            item.SetActive(false);
            m_pItemRandomPool[i] = item;
        }

        for (int i = 0; i < m_nMaxItemSeal; ++i)
        {
            GameObject item = (GameObject)Instantiate(m_pItemSealTemplate);
            item.transform.parent = m_pItemSealTemplate.transform.parent;
            item.SetActive(false);
            m_pItemSealPool[i] = item;
        }

        for (int i = 0; i < m_nMaxSpeedUpLane; ++i)
        {
            GameObject item = (GameObject)Instantiate(m_pSpeedUpLaneTemplate);
            item.transform.parent = m_pSpeedUpLaneTemplate.transform.parent;
            item.SetActive(false);
            m_pSpeedUpLanePool[i] = item;
        }

    }

    /// <summary>
    /// Called before Init, so on the first Awake the private pools are still null and skipped; any
    /// objects already held in the public coin pool are destroyed.
    /// </summary>
    private void Destroy()
    {
        if (m_pCoinPool != null)
        {
            foreach (GameObject it in m_pCoinPool)
            {
                DestroyObject(it);
            }
        }

        if (m_pItemDiamondPool != null)
        {
            foreach (GameObject it in m_pItemDiamondPool)
            {
                DestroyObject(it);
            }
        }
        if (m_pItemInvisiblePool != null)
        {
            foreach (GameObject it in m_pItemInvisiblePool)
            {
                DestroyObject(it);
            }
        }
        if (m_pItemMagnetPool != null)
        {
            foreach (GameObject it in m_pItemMagnetPool)
            {
                DestroyObject(it);
            }
        }
        if (m_pItemRandomPool != null)
        {
            foreach (GameObject it in m_pItemRandomPool)
            {
                DestroyObject(it);
            }
        }
        if (m_pItemSealPool != null)
        {
            foreach (GameObject it in m_pItemSealPool)
            {
                DestroyObject(it);
            }
        }
        if (m_pSpeedUpLanePool != null)
        {
            foreach (GameObject it in m_pSpeedUpLanePool)
            {
                DestroyObject(it);
            }
        }

    }


    /// <summary>
    /// Returns true once an inactive entry of the given type is placed and activated. Returns false
    /// when no factory has woken, when every entry is active or lacks CItem, or when type has no
    /// case.
    /// </summary>
    static public bool CreateItem(Common.EItem type, Vector3 position)
    {
        if (s_pInstance != null)
        {
            switch (type)
            {
                case Common.EItem.Coin:
                    {
                        foreach (GameObject it in s_pInstance.m_pCoinPool)
                        {
                            if (!(it.activeInHierarchy) && it.GetComponent<CItem>() != null)
                            {
                                // Spawn only moves the object, so it works while the clone is
                                // still inactive; activation follows.
                                it.GetComponent<CItem>().Spawn(position);
                                it.SetActive(true);
                                // Only coins also re-enable their BehaviourRun component each time
                                // they are reused.
                                it.GetComponent<BehaviourRun>().enabled = true;
                                return true;
                            }
                        }
                        break;
                    }
                case Common.EItem.ItemDiamond:
                    {
                        foreach (GameObject it in s_pInstance.m_pItemDiamondPool)
                        {
                            if (!(it.activeInHierarchy) && it.GetComponent<CItem>() != null)
                            {
                                it.GetComponent<CItem>().Spawn(position);
                                it.SetActive(true);
                                return true;
                            }
                        }
                        break;
                    }
                case Common.EItem.ItemInvisible:
                    {
                        foreach (GameObject it in s_pInstance.m_pItemInvisiblePool)
                        {
                            if (!(it.activeInHierarchy) && it.GetComponent<CItem>() != null)
                            {
                                it.GetComponent<CItem>().Spawn(position);
                                it.SetActive(true);
                                return true;
                            }
                        }
                        break;
                    }
                case Common.EItem.ItemMagnet:
                    {
                        foreach (GameObject it in s_pInstance.m_pItemMagnetPool)
                        {
                            if (!(it.activeInHierarchy) && it.GetComponent<CItem>() != null)
                            {
                                it.GetComponent<CItem>().Spawn(position);
                                it.SetActive(true);
                                return true;
                            }
                        }
                        break;
                    }
                case Common.EItem.ItemRandom:
                    {
                        foreach (GameObject it in s_pInstance.m_pItemRandomPool)
                        {
                            if (!(it.activeInHierarchy) && it.GetComponent<CItem>() != null)
                            {
                                it.GetComponent<CItem>().Spawn(position);
                                it.SetActive(true);
                                // RandomItem is called after activation on every reuse, so the
                                // same clone is rolled again each time it is handed out.
                                it.GetComponent<ItemRandom>().RandomItem();
                                return true;
                            }
                        }
                        break;
                    }
                case Common.EItem.ItemSeal:
                    {
                        foreach (GameObject it in s_pInstance.m_pItemSealPool)
                        {
                            if (!(it.activeInHierarchy) && it.GetComponent<CItem>() != null)
                            {
                                it.GetComponent<CItem>().Spawn(position);
                                it.SetActive(true);
                                return true;
                            }
                        }
                        break;
                    }
                case Common.EItem.SpeedUpLane:
                    {
                        foreach (GameObject it in s_pInstance.m_pSpeedUpLanePool)
                        {
                            if (!(it.activeInHierarchy) && it.GetComponent<CItem>() != null)
                            {
                                it.GetComponent<CItem>().Spawn(position);
                                it.SetActive(true);
                                return true;
                            }
                        }
                        break;
                    }

            }

        }

        // Nothing is activated on this path, so the caller gets false and no pool entry changes.
        return false;

    }

}
