/*
 * Turns the race-mode settings held by GameManager into lists of spawn situations for boss and
 * endless modes. Each frame it then decides whether the situation factory on the parent object
 * should spawn the next group. Awake builds both lists, taking one of seven boss tables chosen by
 * the current boss child. Update waits three seconds, then compares the spawn anchor, the player
 * and the last spawned enemy along z against the distances of the list entry at _currentSiType.
 * Spawn points are read again from GameManager on each spawn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    /// <summary>
    /// One spawn situation: two distance thresholds, a mode, a rank, the z gap required behind the
    /// last enemy and a min/max speed pair per colour. Serializable so both lists appear in the
    /// Unity inspector.
    /// </summary>
    [Serializable]
    public class SituationConfig
    {
        public int m_DistanceA;
        public int m_DistanceB;
        public Common.ESituationMode m_SiMode;
        public int m_SiRank;
        public int m_BetweenDistance;
        public int m_SpeedBlueMin;
        public int m_SpeedBlueMax;
        public int m_SpeedGreenMin;
        public int m_SpeedGreenMax;
        public int m_SpeedRedMin;
        public int m_SpeedRedMax;
        public int m_SpeedRed1Min;
        public int m_SpeedRed1Max;
    }
    /// <summary>
    /// Seconds counted since start. Spawning begins once this reaches 3, and it stops growing after
    /// that.
    /// </summary>
    public float m_Counttime;
    public GameObject[] m_pSpawnPoints;
    /// <summary>
    /// Index into whichever situation list the current mode uses. It must be below that list's
    /// count, or the list indexer in Update throws.
    /// </summary>
    public int _currentSiType;
    /// <summary>
    /// Static, so it outlives this component and carries across scene loads. Start sets it back to
    /// 0.
    /// </summary>
    public static int s_nEnemiesOnMap = 0;
    /// <summary>
    /// Each read first overwrites the field with GameManager's current spawn points, so the field
    /// never holds an older array than the manager.
    /// </summary>
    public GameObject[] M_pSpawnPoints
    {
        get
        {
            m_pSpawnPoints = GameManager.Instance.M_pSpawnPoints;
            return m_pSpawnPoints;
        }
    }
    private static EnemyController s_pInstance;
    /// <summary>
    /// Returns the component whose Awake ran last. It is null before any Awake.
    /// </summary>
    public static EnemyController Instance()
    {
        return s_pInstance;
    }
    public List<SituationConfig> m_lSituationBossBattleConfig = new List<SituationConfig>();
    public List<SituationConfig> m_lSituationEndlessConfig = new List<SituationConfig>();
    private void Awake()
    {
        s_pInstance = this;

        // boss mode setup
        List<JBossMode.BossConfig> liBossConfig = new List<JBossMode.BossConfig>();
        // Boss0 to Boss6 map to Boss01 to Boss07 of the first boss-mode entry. Any other value
        // keeps the empty list, which leaves the boss situation list empty.
        switch (GameManager.Instance.M_BossModeChildren)
        {
            case Common.EBossModeChildren.Boss0:
                liBossConfig = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].Boss01;
                break;

            case Common.EBossModeChildren.Boss1:
                liBossConfig = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].Boss02;
                break;

            case Common.EBossModeChildren.Boss2:
                liBossConfig = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].Boss03;
                break;

            case Common.EBossModeChildren.Boss3:
                liBossConfig = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].Boss04;
                break;

            case Common.EBossModeChildren.Boss4:
                liBossConfig = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].Boss05;
                break;

            case Common.EBossModeChildren.Boss5:
                liBossConfig = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].Boss06;
                break;

            case Common.EBossModeChildren.Boss6:
                liBossConfig = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].Boss07;
                break;
        }
        // Cleared so that entries set in the inspector never mix with the copied ones.
        m_lSituationBossBattleConfig.Clear();

        foreach (JBossMode.BossConfig config in liBossConfig)
        {
            SituationConfig _situationConfig = new SituationConfig();

            // m_SiRank is not copied for boss entries, so they keep rank 0.
            _situationConfig.m_DistanceA = config.M_DistanceA;
            _situationConfig.m_DistanceB = config.M_DistanceB;
            _situationConfig.m_SiMode = config.M_SiMode;
            _situationConfig.m_BetweenDistance = config.M_BetweenDistance;
            _situationConfig.m_SpeedBlueMin = config.M_SpeedBlueMin;
            _situationConfig.m_SpeedBlueMax = config.M_SpeedBlueMax;
            _situationConfig.m_SpeedGreenMin = config.M_SpeedGreenMin;
            _situationConfig.m_SpeedGreenMax = config.M_SpeedGreenMax;
            _situationConfig.m_SpeedRedMin = config.M_SpeedRedMin;
            _situationConfig.m_SpeedRedMax = config.M_SpeedRedMax;
            _situationConfig.m_SpeedRed1Min = config.M_SpeedRed1Min;
            _situationConfig.m_SpeedRed1Max = config.M_SpeedRed1Max;

            m_lSituationBossBattleConfig.Add(_situationConfig);
        }

        // endless mode setup
        List<JEndlessMode.EndlessConfig> liEndlessConfig = GameManager.Instance.M_RaceModeConfig.m_liEndlessMode[0].EndLessSituationConfig;
        m_lSituationEndlessConfig.Clear();

        foreach (JEndlessMode.EndlessConfig endlessConfig in liEndlessConfig)
        {
            SituationConfig _situationConfig = new SituationConfig();

            _situationConfig.m_DistanceA = endlessConfig.M_DistanceA;
            _situationConfig.m_DistanceB = endlessConfig.M_DistanceB;
            _situationConfig.m_SiMode = endlessConfig.M_SiMode;
            _situationConfig.m_SiRank = endlessConfig.M_SiRank;
            _situationConfig.m_BetweenDistance = endlessConfig.M_BetweenDistance;
            _situationConfig.m_SpeedBlueMin = endlessConfig.M_SpeedBlueMin;
            _situationConfig.m_SpeedBlueMax = endlessConfig.M_SpeedBlueMax;
            _situationConfig.m_SpeedGreenMin = endlessConfig.M_SpeedGreenMin;
            _situationConfig.m_SpeedGreenMax = endlessConfig.M_SpeedGreenMax;
            _situationConfig.m_SpeedRedMin = endlessConfig.M_SpeedRedMin;
            _situationConfig.m_SpeedRedMax = endlessConfig.M_SpeedRedMax;
            _situationConfig.m_SpeedRed1Min = endlessConfig.M_SpeedRed1Min;
            _situationConfig.m_SpeedRed1Max = endlessConfig.M_SpeedRed1Max;

            m_lSituationEndlessConfig.Add(_situationConfig);
        }
    }
    private void Start()
    {
        s_nEnemiesOnMap = 0;
    }
    private void Update()
    {
        // Until three seconds have passed, nothing is spawned.
        if (m_Counttime < 3f)
        {
            m_Counttime += Time.deltaTime;
        }
        else
        {
            switch (GameManager.Instance.M_nCurrentMode)
            {
                case Common.ERaceMode.EndlessMode:
                    // Used when no enemy has spawned yet. A value this low makes the gap test pass
                    // for any ordinary anchor position.
                    float maiTruocLastEnemy = -999f;
                    if (CEnemyFactory.m_lastEnemy != null)
                    {
                        maiTruocLastEnemy = CEnemyFactory.m_lastEnemy.transform.position.z;
                    }
                    float maiTruoc = GameManager.Instance.M_Spawns.transform.position.z;
                    float _BetweenDistance = m_lSituationEndlessConfig[_currentSiType].m_BetweenDistance;
                    float Distance_A = m_lSituationEndlessConfig[_currentSiType].m_DistanceA;
                    float Distance_B = m_lSituationEndlessConfig[_currentSiType].m_DistanceB;
                    float playerZ = GameManager.Instance.M_Player.transform.position.z;
                    float playerFDistance = GameManager.Instance.M_Player.GetComponent<SpeedInfo>().m_fDistance;
                    // Spawns when the anchor's lead over the player, plus the player's distance
                    // value, exceeds Distance_A, and the last enemy sits more than the gap behind
                    // the anchor. Example: anchor 100, player 40, distance 10 gives 70 > 50 with
                    // Distance_A 50. With a gap of 20 the last enemy must be below 80, so an enemy
                    // at 85 blocks the spawn.
                    if (maiTruoc - playerZ + playerFDistance > Distance_A && maiTruocLastEnemy < maiTruoc - _BetweenDistance)
                    {
                        // The factory is looked up on the parent each time, so the parent must
                        // carry a CSituationFactory.
                        transform.parent.GetComponent<CSituationFactory>().CreateSituationModeEndless(M_pSpawnPoints, m_lSituationEndlessConfig[_currentSiType]);
                    }
                    break;

                case Common.ERaceMode.BossMode:
                    // Boss mode starts from 0 rather than -999 when no enemy exists. The anchor
                    // must then be more than the gap above 0: anchor 30 with gap 20 passes, and
                    // anchor 15 fails.
                    maiTruocLastEnemy = 0f;
                    if (CEnemyFactory.m_lastEnemy != null)
                    {
                        maiTruocLastEnemy = CEnemyFactory.m_lastEnemy.transform.position.z;
                    }
                    maiTruoc = GameManager.Instance.M_Spawns.transform.position.z;
                    _BetweenDistance = m_lSituationBossBattleConfig[_currentSiType].m_BetweenDistance;
                    Distance_A = m_lSituationBossBattleConfig[_currentSiType].m_DistanceA;
                    Distance_B = m_lSituationBossBattleConfig[_currentSiType].m_DistanceB;
                    playerZ = GameManager.Instance.M_Player.transform.position.z;
                    playerFDistance = GameManager.Instance.M_Player.GetComponent<SpeedInfo>().m_fDistance;
                    if (maiTruoc - playerZ + playerFDistance > Distance_A && maiTruocLastEnemy < maiTruoc - _BetweenDistance)
                    {
                        // Same test as endless mode, but it reads the boss list, so an empty boss
                        // list throws here once the delay is over.
                        transform.parent.GetComponent<CSituationFactory>().CreateSituationModeBossBattle(M_pSpawnPoints, m_lSituationBossBattleConfig[_currentSiType]);
                    }
                    break;

                default:
                    break;
            }
        }
    }
}
