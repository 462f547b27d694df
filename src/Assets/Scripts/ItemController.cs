/*
 * Schedules coin formations along the road during a race. Awake copies the coin entries of the
 * chosen boss and of the first endless mode into CoinSiConfig lists. Update picks the list for the
 * current race mode. Once the spawn point's lead over the player plus the distance already run
 * passes the next entry's m_Distance, it has the parent's CSituationFactory build that entry and
 * moves _currentCoinSi on. Entries fire in list order, at most one per frame, each once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemController : MonoBehaviour
{
    [Serializable]
    public class CoinSiConfig
    {
        /// <summary>
        /// Trigger threshold that Update compares against; the shape and spacing values are only
        /// passed on to the factory.
        /// </summary>
        public int m_Distance;
        public int m_ShapeID;
        public int m_DisBetween;
    }
    /// <summary>
    /// Index of the next entry to fire. One counter serves whichever list Update picks, and nothing
    /// here resets it.
    /// </summary>
    public int _currentCoinSi;
    public List<CoinSiConfig> m_lCoinBossBattleConfig = new List<CoinSiConfig>();
    public List<CoinSiConfig> m_lCoinEndlessConfig = new List<CoinSiConfig>();
    private void Awake()
    {
        JBossMode bossMode = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0];
        // M_BossModeChildren, cast to int, picks the list, so its value 2 selects BossCoin03. A
        // value outside 0 to 6 throws here.
        List<JBossMode.BossCoinConfig>[] liBossCoin = { bossMode.BossCoin01, bossMode.BossCoin02, bossMode.BossCoin03, bossMode.BossCoin04, bossMode.BossCoin05, bossMode.BossCoin06, bossMode.BossCoin07 };
        m_lCoinBossBattleConfig.Clear();
        foreach (JBossMode.BossCoinConfig config in liBossCoin[(int)GameManager.Instance.M_BossModeChildren])
        {
            m_lCoinBossBattleConfig.Add(ToCoinSiConfig(config));
        }
        m_lCoinEndlessConfig.Clear();
        // Only the first endless mode's coin entries are used.
        foreach (JEndlessMode.EndlessCoinConfig config in GameManager.Instance.M_RaceModeConfig.m_liEndlessMode[0].EndLessSituationCoinConfig)
        {
            m_lCoinEndlessConfig.Add(ToCoinSiConfig(config));
        }
    }
    private CoinSiConfig ToCoinSiConfig(JBossMode.BossCoinConfig config)
    {
        CoinSiConfig _coinConfig = new CoinSiConfig();
        _coinConfig.m_Distance = config.M_Distance;
        _coinConfig.m_ShapeID = config.M_ShapeID;
        _coinConfig.m_DisBetween = config.M_DisBetween;
        return _coinConfig;
    }
    private void Update()
    {
        bool isBoss = GameManager.Instance.M_nCurrentMode == Common.ERaceMode.BossMode;
        List<CoinSiConfig> liConfig = isBoss ? m_lCoinBossBattleConfig : m_lCoinEndlessConfig;
        // Once every entry has fired, the rest of Update is skipped for good.
        if (_currentCoinSi >= liConfig.Count)
        {
            return;
        }
        float maiTruoc = GameManager.Instance.M_Spawns.transform.position.z;
        float playerZ = GameManager.Instance.M_Player.transform.position.z;
        float playerFDistance = GameManager.Instance.M_Player.GetComponent<SpeedInfo>().m_fDistance;
        // With the spawn point at z 300, the player at z 250 and m_fDistance 1000, the sum is
        // 1050. That fires an entry whose m_Distance is 1000 but not one at 1050, because the test
        // is strict.
        if (maiTruoc - playerZ + playerFDistance > liConfig[_currentCoinSi].m_Distance)
        {
            // The factory is looked up on the parent each time an entry fires, so this object must
            // sit under one that has a CSituationFactory.
            CSituationFactory factory = transform.parent.GetComponent<CSituationFactory>();
            if (isBoss)
            {
                factory.CreateBossShapeCoin(GameManager.Instance.M_pSpawnPoints, liConfig[_currentCoinSi]);
            }
            else
            {
                factory.CreateEndlessShapeCoin(GameManager.Instance.M_pSpawnPoints, liConfig[_currentCoinSi]);
            }
            _currentCoinSi++;
        }
    }
}
