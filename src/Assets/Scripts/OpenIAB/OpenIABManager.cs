/*
 * Runs in-app purchases through OpenIAB and credits the result when the store reports success. A
 * caller first sets the context with setStatusPayment and then calls purchaseProduct. The success
 * handler acts on that stored context and then clears all three flags, so each purchase needs its
 * own setStatusPayment. Failures are only logged. When created through Instance, the object
 * survives scene loads.
 */
using UnityEngine;
using System;

public class OpenIABManager : MonoBehaviour
{
    public enum ProductType { COIN1, COIN2, COIN3, COIN4, COIN5, COIN6, GOLD1, GOLD2, GOLD3, GOLD4, GOLD5, GOLD6, PACK1, PACK2, PACK3, PACK4, PACK5, PACK6 }

    private static readonly int[] s_pnGold = { 30, 50, 100, 200, 400, 1000 };
    private static OpenIABManager instance = null;
    private bool m_isShop, m_isRevenge, m_isRefill;
    private int m_nCoin, m_nGold;

    public static OpenIABManager Instance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("OpenIABManager");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<OpenIABManager>();
        }
        return instance;
    }

    void Awake()
    {
        instance = this;
        OnePF.OpenIAB.init(new OnePF.Options());
    }

    void OnEnable()
    {
        OnePF.OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OnePF.OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
    }

    void OnDisable()
    {
        OnePF.OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OnePF.OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
    }

    public void setStatusPayment(bool shop, bool revenge, bool refill, string coin, string gold)
    {
        m_isShop = shop;
        m_isRevenge = revenge;
        m_isRefill = refill;
        m_nCoin = int.Parse(coin);
        m_nGold = int.Parse(gold);
    }

    public void purchaseProduct(ProductType type, string payload = "")
    {
        // The SKU sent is the enum name in lower case, so GOLD3 becomes "gold3"; the success
        // handler parses it back ignoring case.
        OnePF.OpenIAB.purchaseProduct(type.ToString().ToLower(), payload);
    }

    void purchaseSucceededEvent(OnePF.Purchase purchase)
    {
        ProductType type = (ProductType)Enum.Parse(typeof(ProductType), purchase.Sku, true);
        // Only the first flag that is set is acted on. A shop purchase credits the amounts given
        // to setStatusPayment, not an amount taken from the SKU.
        if (m_isShop)
        {
            GameManager.Instance.M_nCoin += m_nCoin;
            GameManager.Instance.M_nGold += m_nGold;
            GameObject menu = GameObject.Find("MainMenu/UI Root/UI Camera");
            if (menu != null)
            {
                menu.GetComponent<DockMenu>()._labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
                menu.GetComponent<DockMenu>()._labelGold.Text = GameManager.Instance.M_nGold.ToString();
            }
        }
        else if (m_isRevenge)
        {
            // Gold comes from the product's place within its group of six. GOLD3 is value 8, and 8
            // % 6 = 2, which gives 100 gold; COIN and PACK products index the same table.
            GameManager.Instance.M_nGold += s_pnGold[(int)type % 6];
            GameManager.Instance.M_MainGameUICamera.SendMessage("OnClickButtonRevenge");
        }
        else if (m_isRefill)
        {
            GameManager.Instance.M_nFuel = 10;
        }
        m_isShop = m_isRevenge = m_isRefill = false;
    }

    void purchaseFailedEvent(int errorCode, string error)
    {
        Debug.Log("Purchase failed: " + error);
    }
}
