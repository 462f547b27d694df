/*
 * Spawns waves of enemies, items and coins onto the road from grid layouts, with one row per step
 * forward in z and one column per spawn point. Awake loads the enemy counts for the current level,
 * thirty ranked custom layout configs and the coin shape data. It also builds an enemy pool and
 * collects nine built-in templates. Each wave call rolls between a loaded custom layout and a
 * template filled by RandomSituation, then walks the grid row by row and hands each cell to
 * CEnemyFactory or CItemFactory. Spawning stops early once the last enemy lies far enough ahead of
 * the player, which advances the EnemyController's situation counter. Awake must run before any
 * spawn call, since the spawn methods read the data it loads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common;

/// <summary>
/// Scene singleton: Awake stores the latest instance in s_pInstance, and the spawn methods skip
/// placing anything while that field is null.
/// </summary>
public class CSituationFactory : MonoBehaviour
{
    private GameManager m_GameManager;
    public int _DistanceToChangeSituation;
    /// <summary>
    /// Counts wave calls. Awake resets it to zero, and each CreateSituationMode call adds one at
    /// its start, whether or not anything spawns afterwards.
    /// </summary>
    public int m_nSituationCount; // dem so map da dung

    /// <summary>
    /// Enemy counts for the current level, read in Awake. m_AmountOfEnemy is their sum and sets
    /// both the pool size and the per-row quota that RandomSituation uses.
    /// </summary>
    public int m_AmountOfBlue, m_AmountOfGreen, m_AmountOfRed, m_AmountOfEnemy;
    /// <summary>
    /// Enemy pool for the random templates. Awake fills it in blue, green, red order, and every
    /// RandomSituation call shuffles it in place, so its order carries over from one call to the
    /// next.
    /// </summary>
    private EEnemy[] m_EnemyRandomList;

    /// <summary>
    /// Chance in percent of picking a custom layout. A roll of 1 to 100 at or below this value
    /// picks custom, so 70 sends rolls 1 to 70 (70 percent) to custom and 71 to 100 to random. A
    /// value of 0 always gives random and 100 always gives custom.
    /// </summary>
    [Range(0, 100)]
    public int m_ProbabilityOfCustomSituation = 70;

	//Medium Situation
	JSituationCustomConfig[] m_liJSituCustomLane = new JSituationCustomConfig[ 30 ];
	/// <summary>
	/// Coin grids indexed by shape ID; each nonzero cell becomes one coin.
	/// </summary>
	JSituationCoinsShape m_SiCoinsShape = new JSituationCoinsShape();

	//Random map config
    int m_widthRandomSituation = 5;
    /// <summary>
    /// Size of every built-in template below: 7 rows of 5 columns. RandomSituation loops on these
    /// two values rather than on the array lengths, so any new template must keep this shape.
    /// </summary>
    int m_heightRandomSituation = 7;
    /// <summary>
    /// In the built-in templates, 0 is an empty cell and 101 passes through unchanged and later
    /// spawns an item, as any value above 100 does. A -2 marks a cell that RandomSituation may fill
    /// from the enemy pool; any -2 left over becomes 0.
    /// </summary>
    int[,] _ranSi_01 =
    {
      {0, -2, -2, 0, -2},
      {-2, 0, 0, -2, 0},
      {0, 0, -2, 0, -2},
      {101,-2, 101, -2, 101},
      {-2, 0, 0, 0, -2},
      {0, -2, -2, -2, 0},
      {-2, 0, 0, 0, -2},
    };

    int[,] _ranSi_02 =
    {
      {0, -2, -2, 0, -2},
      {-2, 0, 0, -2, 0},
      {0, -2, 0, 101, -2},
      {101, 0, -2, -2, 101},
      {-2, 101, 0, 0, -2},
      {0, -2, -2, -2, 0},
      {-2, 0, 0, 0, -2},
    };

    int[,] _ranSi_03 =
    {
      {0, -2, -2, 0, 0},
      {-2, 0, 0, -2, 0},
      {0, -2, 101, 0, -2},
      {101, 0, -2, -2, 101},
      {-2, -2, 0, 0, -2},
      {0, 0, -2, -2, 0},
      {-2, -2, 0, 0, -2},
    };

    int[,] _ranSi_04 =
    {
      {-2, 0, -2, 0, -2},
      {0, -2, 0, -2, 0},
      {-2, 0, -2, 0, -2},
      {101,-2, 101, -2, 101},
      {-2, 0, 0, 0, -2},
      {0, -2, -2, 0, 0},
      {-2, 0, 0, -2, -2},
    };

    int[,] _ranSi_05 =
    {
      {-2, 0, -2, 0, -2},
      {0, -2, 0, -2, 0},
      {-2, 0, 0, 0, -2},
      {101, -2, -2, -2, 101},
      {-2, 0, 0, 0, -2},
      {0, -2, -2, 0, 0},
      {-2, 0, 0, -2, -2},
    };

    int[,] _ranSi_06 =
    {
      {-2, 0, -2, 0, -2},
      {0, -2, 0, -2, 0},
      {-2, 101, 0, 101, -2},
      {101,-2, -2, 0, 101},
      {-2, 0, 0, -2, -2},
      {0, -2, -2, 0, 0},
      {-2, 0, 0, -2, -2},
    };

    int[,] _ranSi_07 =
    {
      {-2, 0, -2, 0, -2},
      {0, -2, 0, -2, 0},
      {-2, 0, -2, 0, -2},
      {101,-2, 101, -2, 101},
      {-2, 0, 0, 0, -2},
      {0, -2, -2, -2, 0},
      {-2, 0, 0, 0, -2},
    };

    int[,] _ranSi_08 =
    {  
      {-2, 0, 0, 0, -2},
      {0, -2, -2, -2, 0},
      {-2, 101, 0, 101, -2},
      {101,-2, 101, -2, 101},
      {-2, 0, 0, 0, -2},
      {0, -2, -2, -2, 0},
      {-2, 0, 0, 0, -2},
    };

    int[,] _ranSi_09 =
    {
      {-2, 0, -2, 0, -2},
      {0, -2, 0, -2, 0},
      {0, 101, -2, 0, -2},
      {-2, -2, 101, -2, 0},
      {0, 0, -2, 101, -2},
      {0, -2, 0, -2, 0},
      {-2, 0, 0, 0, -2},
    };

    /// <summary>
    /// Holds the nine templates in order and is filled once in Awake. RandomSituation clones an
    /// entry before changing it, so the arrays stay as written.
    /// </summary>
    List<int[,]> m_RandomSituationList = new List<int[,]>();

    /// <summary>
    /// Lazily fetches GameManager.Instance. The plain reference test means the lookup runs only
    /// while the field is unset or was set to null.
    /// </summary>
    public GameManager M_GameManager
    {
        get
        {
            if (object.ReferenceEquals(m_GameManager, null))
            {
                m_GameManager = GameManager.Instance;
            }
            return m_GameManager;
        }
        set { m_GameManager = value; }
    }

    static CSituationFactory s_pInstance = null;



    /// <summary>
    /// Returns the component stored by the latest Awake, or null if no Awake has run yet.
    /// </summary>
    public static CSituationFactory Instance() 
    {
        return s_pInstance;
    
    }

    /// <summary>
    /// Loads all layout data once. GameManager must already report a valid M_nLevel, since the
    /// random config list is read at index level minus one, so level 1 reads entry 0.
    /// </summary>
    void Awake()
    {
        // The last Awake wins, so a second factory in the scene replaces the first as s_pInstance.
        s_pInstance = this;
		s_pInstance.m_nSituationCount = 0;
        JSituationRandomConfig jRandomConfig = new JSituationRandomConfig();
        jRandomConfig.Load("FileConfig/SituationRandomConfig");
        m_AmountOfBlue = jRandomConfig.m_pSituationRandomConfigList[M_GameManager.M_nLevel - 1].blue;
        m_AmountOfGreen = jRandomConfig.m_pSituationRandomConfigList[M_GameManager.M_nLevel - 1].green;
        m_AmountOfRed = jRandomConfig.m_pSituationRandomConfigList[M_GameManager.M_nLevel - 1].red;
        // The pool size equals this sum, so the loop below fills every slot from the three blocks.
        m_AmountOfEnemy = m_AmountOfBlue + m_AmountOfGreen + m_AmountOfRed;

        // Builds the pool in blue, green, red blocks. With amounts 2, 1 and 1 it is [Blue, Blue,
        // Green, Red] before any shuffling.
        m_EnemyRandomList = new EEnemy[m_AmountOfEnemy];

        for (int i = 0; i < m_EnemyRandomList.Length; i++)
        {
            if (i < m_AmountOfBlue)
                m_EnemyRandomList[i] = EEnemy.Blue;
            else if (i < m_AmountOfBlue + m_AmountOfGreen)
                m_EnemyRandomList[i] = EEnemy.Green;
            else if (i < m_AmountOfBlue + m_AmountOfGreen + m_AmountOfRed)
                m_EnemyRandomList[i] = EEnemy.Red;
            else m_EnemyRandomList[i] = Common.EEnemy.Null;
        }

        // The order of these calls sets the index that RandomSituation picks a template by.
        m_RandomSituationList.Add(_ranSi_01);
        m_RandomSituationList.Add(_ranSi_02);
        m_RandomSituationList.Add(_ranSi_03);
        m_RandomSituationList.Add(_ranSi_04);
        m_RandomSituationList.Add(_ranSi_05);
        m_RandomSituationList.Add(_ranSi_06);
        m_RandomSituationList.Add(_ranSi_07);
        m_RandomSituationList.Add(_ranSi_08);
        m_RandomSituationList.Add(_ranSi_09);

        //Load File Situation

  /*Medium Situation*/
          for (int i = 1; i <= m_liJSituCustomLane.Length; i++)
          {
              // Levels below 10 use a zero-padded number in the path, so i = 3 loads
              // "SituationLevel03_EasyConfig" while i = 12 loads "SituationLevel12_EasyConfig".
              // Each rank loads its easy, medium and hard files in that order.
              if (i < 10)
              {
                  m_liJSituCustomLane[i-1] = new JSituationCustomConfig();

                  m_liJSituCustomLane[i - 1].LoadEasyConfig("FileConfig/SituationConfig/SituationLevel0" + i + "_EasyConfig");
                  m_liJSituCustomLane[i - 1].LoadMedimuConfig("FileConfig/SituationConfig/SituationLevel0" + i + "_MediumConfig");
                  m_liJSituCustomLane[i - 1].LoadHardConfig("FileConfig/SituationConfig/SituationLevel0" + i + "_HardConfig");
              }
              else
              {
                  m_liJSituCustomLane[i - 1] = new JSituationCustomConfig();

                  m_liJSituCustomLane[i - 1].LoadEasyConfig("FileConfig/SituationConfig/SituationLevel" + i + "_EasyConfig");
                  m_liJSituCustomLane[i - 1].LoadMedimuConfig("FileConfig/SituationConfig/SituationLevel" + i + "_MediumConfig");
                  m_liJSituCustomLane[i - 1].LoadHardConfig("FileConfig/SituationConfig/SituationLevel" + i + "_HardConfig");
              }
          }

          // Coin shapes come from one file, which both coin methods share.
          m_SiCoinsShape.Load("FileConfig/SituationConfig/SituationCoinsConfig");
    }

    /// <summary>
    /// Tạo một map enemy theo mode và rank tương ứng
    /// </summary>
    public void CreateSituationModeEndless(GameObject[] SpawnPoints, EnemyController.SituationConfig _Siconfig)
    {
        int m_moveDistance = (int)M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance;
		// The rank selects the custom config entry (0 to 29), and the mode selects which layout
		// list inside that entry is used.
		int m_rank = _Siconfig.m_SiRank;
		int m_mode = (int)_Siconfig.m_SiMode;

        m_nSituationCount++;

        // isRandom first holds the 1 to 100 roll. The custom branch then reuses it as the index of
        // the chosen layout, taken as 0 to 99 modulo the list count, so a list of 3 gives an index
        // of 0 to 2.
        int isRandom = UnityEngine.Random.Range(1, 101);
        if (m_ProbabilityOfCustomSituation == 100 || isRandom <= m_ProbabilityOfCustomSituation)
        {
            //  0 --> custom
            isRandom = UnityEngine.Random.Range(0, 100) % (m_liJSituCustomLane[m_rank].m_lSituationRootFormat[m_mode].Count);

            // The layout index is already picked before this test, but no enemy or item is placed
            // while the singleton is null.
            if (s_pInstance != null)
            {
                // Row i is placed at z = i * m_BetweenDistance + the z of SpawnPoints[0]. With a
                // spacing of 10 and a first spawn point at z 200, row 3 lands at z 230.
                for (int i = 0; i < m_liJSituCustomLane[m_rank].m_lSituationRootFormat[m_mode][isRandom].GetLength(0);i ++)
                {
                    // The lane type is checked on every row, and any lane type other than the
                    // three handled here spawns nothing.
                    switch(M_GameManager.M_RoadLaneType) 
                    {
                        case Common.ELanes.FiveLane :
                        case Common.ELanes.ThreeAndFiveLane:
                            {
                                // Five-lane roads use every column, with column j going to
                                // SpawnPoints[j]. SpawnPoints therefore needs at least as many
                                // entries as the grid has columns.
                                for (int j = 0; j < m_liJSituCustomLane[m_rank].m_lSituationRootFormat[m_mode][isRandom].GetLength(1);j ++)
                                {
                                    int m_type = m_liJSituCustomLane[m_rank].m_lSituationRootFormat[m_mode][isRandom][i, j];

                                    // Values below 100, including 0 and negatives, go to
                                    // CreateEnemy as EEnemy at y 0. Values above 100 become items
                                    // at y 1, and exactly 100 spawns nothing.
                                    if (m_type < 100)
                                    {
                                        // All eight speed bounds from the config are passed for
                                        // every enemy, whatever its type.
                                        CEnemyFactory.CreateEnemy((EEnemy)m_type, new Vector3(SpawnPoints[j].transform.position.x, 0, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z),
                                            _Siconfig.m_SpeedBlueMin, _Siconfig.m_SpeedBlueMax, _Siconfig.m_SpeedGreenMin, _Siconfig.m_SpeedGreenMax, _Siconfig.m_SpeedRedMin, _Siconfig.m_SpeedRedMax, _Siconfig.m_SpeedRed1Min, _Siconfig.m_SpeedRed1Max);
                                    }
                                    else if (m_type > 100)
                                    {
                                        CItemFactory.CreateItem((Common.EItem)m_type, new Vector3(SpawnPoints[j].transform.position.x, 1, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z));
                                    }
                                }

                                // After each row, this compares the last spawned enemy's z lead
                                // over the player, plus the player's m_fDistance, with
                                // m_DistanceB. Past that limit, the remaining rows are dropped.
                                // The test reads CEnemyFactory.m_lastEnemy, so an enemy must
                                // already have been created.
                                if (CEnemyFactory.m_lastEnemy.transform.position.z - M_GameManager.M_Player.transform.position.z + M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance
                                    > _Siconfig.m_DistanceB)
                                {
                                    // Finds EnemyController on this object or its children each
                                    // time the cutoff is reached, and advances its _currentSiType
                                    // before returning.
                                    this.gameObject.GetComponentInChildren<EnemyController>()._currentSiType++;
                                    return;
                                }
                            }
                            break;
                        case Common.ELanes.ThreeLane :
                            {
                                // Three-lane roads drop the first and last columns. With 5
                                // columns, j runs from 1 to 3 and uses SpawnPoints[1] to
                                // SpawnPoints[3].
                                for (int j = 1; j < m_liJSituCustomLane[m_rank].m_lSituationRootFormat[m_mode][isRandom].GetLength(1) - 1; j++)
                                {
                                    int m_type = m_liJSituCustomLane[m_rank].m_lSituationRootFormat[m_mode][isRandom][i, j];

                                    if (m_type < 100)
                                    {
                                        CEnemyFactory.CreateEnemy((EEnemy)m_type, new Vector3(SpawnPoints[j].transform.position.x, 0, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z),
                                            _Siconfig.m_SpeedBlueMin, _Siconfig.m_SpeedBlueMax, _Siconfig.m_SpeedGreenMin, _Siconfig.m_SpeedGreenMax, _Siconfig.m_SpeedRedMin, _Siconfig.m_SpeedRedMax, _Siconfig.m_SpeedRed1Min, _Siconfig.m_SpeedRed1Max);
                                    }
                                    else if (m_type > 100)
                                    {
                                        CItemFactory.CreateItem((Common.EItem)m_type, new Vector3(SpawnPoints[j].transform.position.x, 1, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z));
                                    }
                                }

                                if(CEnemyFactory.m_lastEnemy.transform.position.z - M_GameManager.M_Player.transform.position.z + M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance
                                    > _Siconfig.m_DistanceB)
                                {
                                    this.gameObject.GetComponentInChildren<EnemyController>()._currentSiType++;
                                    return;
                                }
                            }
                            break;
                    }
                }
            }
        }
        else if (m_ProbabilityOfCustomSituation == 0 || isRandom >= m_ProbabilityOfCustomSituation)
        {
            //1 --> Random
            int[,] isRandomSituation = RandomSituation(); 

            // This branch runs when the roll is above the probability. RandomSituation is called
            // before the null test, so the enemy pool is reshuffled even when nothing spawns.
            if (s_pInstance != null)
            {
                // The same row, lane, cell-value and cutoff rules as the custom branch apply here,
                // to the filled 7 by 5 template.
                for (int i = 0; i < isRandomSituation.GetLength(0); i++)
                {
                    switch (M_GameManager.M_RoadLaneType)
                    {
                        case Common.ELanes.FiveLane:
                        case Common.ELanes.ThreeAndFiveLane:
                            {
                                for (int j = 0; j < isRandomSituation.GetLength(1); j++)
                                {
                                    int m_type = isRandomSituation[i, j];

                                    if (m_type < 100)
                                    {
                                        CEnemyFactory.CreateEnemy((EEnemy)m_type, new Vector3(SpawnPoints[j].transform.position.x, 0, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z),
                                            _Siconfig.m_SpeedBlueMin, _Siconfig.m_SpeedBlueMax, _Siconfig.m_SpeedGreenMin, _Siconfig.m_SpeedGreenMax, _Siconfig.m_SpeedRedMin, _Siconfig.m_SpeedRedMax, _Siconfig.m_SpeedRed1Min, _Siconfig.m_SpeedRed1Max);
                                    }
                                    else if (m_type > 100)
                                    {
                                        CItemFactory.CreateItem((Common.EItem)m_type, new Vector3(SpawnPoints[j].transform.position.x, 1, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z));
                                    }
                                }
                                if (CEnemyFactory.m_lastEnemy.transform.position.z - M_GameManager.M_Player.transform.position.z + M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance
                                    > _Siconfig.m_DistanceB)
                                {
                                    this.gameObject.GetComponentInChildren<EnemyController>()._currentSiType++;
                                    return;
                                }
                            }
                            break;
                        case Common.ELanes.ThreeLane:
                            {
                                for (int j = 1; j < isRandomSituation.GetLength(1) - 1; j++)
                                {
                                    int m_type = isRandomSituation[i, j];

                                    if (m_type < 100)
                                    {
                                        CEnemyFactory.CreateEnemy((EEnemy)m_type, new Vector3(SpawnPoints[j].transform.position.x, 0, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z),
                                            _Siconfig.m_SpeedBlueMin, _Siconfig.m_SpeedBlueMax, _Siconfig.m_SpeedGreenMin, _Siconfig.m_SpeedGreenMax, _Siconfig.m_SpeedRedMin, _Siconfig.m_SpeedRedMax, _Siconfig.m_SpeedRed1Min, _Siconfig.m_SpeedRed1Max);
                                    }
                                    else if (m_type > 100)
                                    {
                                        CItemFactory.CreateItem((Common.EItem)m_type, new Vector3(SpawnPoints[j].transform.position.x, 1, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z));
                                    }
                                }

                                if (CEnemyFactory.m_lastEnemy.transform.position.z - M_GameManager.M_Player.transform.position.z + M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance
                                    > _Siconfig.m_DistanceB)
                                {
                                    this.gameObject.GetComponentInChildren<EnemyController>()._currentSiType++;
                                    return;
                                }
                            }
                            break;
                    }
                }
            }
        }
    }

	/// <summary>
	/// Boss battle wave: it follows the endless path exactly, except that the rank comes from
	/// M_BossModeChildren instead of the config's m_SiRank.
	/// </summary>
	public void CreateSituationModeBossBattle(GameObject[] SpawnPoints, EnemyController.SituationConfig _Siconfig)
    {
        int m_moveDistance = (int)M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance;
        int m_roadLength = (int)M_GameManager.M_Environment.GetComponent<RoadController>().M_RaceLenght;
        // M_BossModeChildren, cast to int, must be a valid index from 0 to 29 into
        // m_liJSituCustomLane.
        int m_rank = (int)M_GameManager.M_BossModeChildren;
        int m_mode = (int)_Siconfig.m_SiMode;



        m_nSituationCount++;
        int isRandom = UnityEngine.Random.Range(1, 101);
        if (m_ProbabilityOfCustomSituation == 100 || isRandom <= m_ProbabilityOfCustomSituation)
        {
            //  0 --> custom
            isRandom = UnityEngine.Random.Range(0, 100) % (m_liJSituCustomLane[m_rank].m_lSituationRootFormat[m_mode].Count);

            if (s_pInstance != null)
            {
                for (int i = 0; i < m_liJSituCustomLane[m_rank].m_lSituationRootFormat[m_mode][isRandom].GetLength(0); i++)
                {
                    switch (M_GameManager.M_RoadLaneType)
                    {
                        case Common.ELanes.FiveLane:
                        case Common.ELanes.ThreeAndFiveLane:
                            {
                                for (int j = 0; j < m_liJSituCustomLane[m_rank].m_lSituationRootFormat[m_mode][isRandom].GetLength(1); j++)
                                {
                                    int m_type = m_liJSituCustomLane[m_rank].m_lSituationRootFormat[m_mode][isRandom][i, j];

                                    if (m_type < 100)
                                    {
                                        CEnemyFactory.CreateEnemy((EEnemy)m_type, new Vector3(SpawnPoints[j].transform.position.x, 0, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z),
                                            _Siconfig.m_SpeedBlueMin, _Siconfig.m_SpeedBlueMax, _Siconfig.m_SpeedGreenMin, _Siconfig.m_SpeedGreenMax, _Siconfig.m_SpeedRedMin, _Siconfig.m_SpeedRedMax, _Siconfig.m_SpeedRed1Min, _Siconfig.m_SpeedRed1Max);
                                    }
                                    else if (m_type > 100)
                                    {
                                        CItemFactory.CreateItem((Common.EItem)m_type, new Vector3(SpawnPoints[j].transform.position.x, 1, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z));
                                    }
                                }

                                if (CEnemyFactory.m_lastEnemy.transform.position.z - M_GameManager.M_Player.transform.position.z + M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance
                                    > _Siconfig.m_DistanceB)
                                {
                                    this.gameObject.GetComponentInChildren<EnemyController>()._currentSiType++;
                                    return;
                                }
                             }
                            break;
                        case Common.ELanes.ThreeLane:
                            {
                                for (int j = 1; j < m_liJSituCustomLane[m_rank].m_lSituationRootFormat[m_mode][isRandom].GetLength(1) - 1; j++)
                                {
                                    int m_type = m_liJSituCustomLane[m_rank].m_lSituationRootFormat[m_mode][isRandom][i, j];

                                    if (m_type < 100)
                                    {
                                        CEnemyFactory.CreateEnemy((EEnemy)m_type, new Vector3(SpawnPoints[j].transform.position.x, 0, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z),
                                            _Siconfig.m_SpeedBlueMin, _Siconfig.m_SpeedBlueMax, _Siconfig.m_SpeedGreenMin, _Siconfig.m_SpeedGreenMax, _Siconfig.m_SpeedRedMin, _Siconfig.m_SpeedRedMax, _Siconfig.m_SpeedRed1Min, _Siconfig.m_SpeedRed1Max);
                                    }
                                    else if (m_type > 100)
                                    {
                                        CItemFactory.CreateItem((Common.EItem)m_type, new Vector3(SpawnPoints[j].transform.position.x, 1, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z));
                                    }
                                }

                                if (CEnemyFactory.m_lastEnemy.transform.position.z - M_GameManager.M_Player.transform.position.z + M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance
                                    > _Siconfig.m_DistanceB)
                                {
                                    this.gameObject.GetComponentInChildren<EnemyController>()._currentSiType++;
                                    return;
                                }
                            }
                            break;
                    }
                }
            }
        }
        else if (m_ProbabilityOfCustomSituation == 0 || isRandom >= m_ProbabilityOfCustomSituation)
        {
            //1 --> Random
            int[,] isRandomSituation = RandomSituation();

            if (s_pInstance != null)
            {
                for (int i = 0; i < isRandomSituation.GetLength(0); i++)
                {
                    switch (M_GameManager.M_RoadLaneType)
                    {
                        case Common.ELanes.FiveLane:
                        case Common.ELanes.ThreeAndFiveLane:
                            {
                                for (int j = 0; j < isRandomSituation.GetLength(1); j++)
                                {
                                    int m_type = isRandomSituation[i, j];

                                    if (m_type < 100)
                                    {
                                        CEnemyFactory.CreateEnemy((EEnemy)m_type, new Vector3(SpawnPoints[j].transform.position.x, 0, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z),
                                            _Siconfig.m_SpeedBlueMin, _Siconfig.m_SpeedBlueMax, _Siconfig.m_SpeedGreenMin, _Siconfig.m_SpeedGreenMax, _Siconfig.m_SpeedRedMin, _Siconfig.m_SpeedRedMax, _Siconfig.m_SpeedRed1Min, _Siconfig.m_SpeedRed1Max);
                                    }
                                    else if (m_type > 100)
                                    {
                                        CItemFactory.CreateItem((Common.EItem)m_type, new Vector3(SpawnPoints[j].transform.position.x, 1, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z));
                                    }
                                }

                                if (CEnemyFactory.m_lastEnemy.transform.position.z - M_GameManager.M_Player.transform.position.z + M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance
                                    > _Siconfig.m_DistanceB)
                                {
                                    this.gameObject.GetComponentInChildren<EnemyController>()._currentSiType++;
                                    return;
                                }
                            }
                            break;
                        case Common.ELanes.ThreeLane:
                            {
                                for (int j = 1; j < isRandomSituation.GetLength(1) - 1; j++)
                                {
                                    int m_type = isRandomSituation[i, j];

                                    if (m_type < 100)
                                    {
                                        CEnemyFactory.CreateEnemy((EEnemy)m_type, new Vector3(SpawnPoints[j].transform.position.x, 0, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z),
                                            _Siconfig.m_SpeedBlueMin, _Siconfig.m_SpeedBlueMax, _Siconfig.m_SpeedGreenMin, _Siconfig.m_SpeedGreenMax, _Siconfig.m_SpeedRedMin, _Siconfig.m_SpeedRedMax, _Siconfig.m_SpeedRed1Min, _Siconfig.m_SpeedRed1Max);
                                    }
                                    else if (m_type > 100)
                                    {
                                        CItemFactory.CreateItem((Common.EItem)m_type, new Vector3(SpawnPoints[j].transform.position.x, 1, i * _Siconfig.m_BetweenDistance + SpawnPoints[0].transform.position.z));
                                    }
                                }

                                if (CEnemyFactory.m_lastEnemy.transform.position.z - M_GameManager.M_Player.transform.position.z + M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance
                                    > _Siconfig.m_DistanceB)
                                {
                                    this.gameObject.GetComponentInChildren<EnemyController>()._currentSiType++;
                                    return;
                                }
                            }
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Places a Coin item on every nonzero cell of shape m_ShapeID. Unlike the wave methods, it
    /// reads local positions and uses all columns whatever the lane type.
    /// </summary>
    public void CreateEndlessShapeCoin(GameObject[] SpawnPoints, ItemController.CoinSiConfig _SiCoinConfig)
    {
        if (s_pInstance != null)
        {
            // Rows run along z and columns map to spawn points, so the shape's column count must
            // not exceed SpawnPoints.Length.
            for (int i = 0; i < m_SiCoinsShape.m_lSiCoinShape[_SiCoinConfig.m_ShapeID].GetLength(0); i++)
            {
                for (int j = 0; j < m_SiCoinsShape.m_lSiCoinShape[_SiCoinConfig.m_ShapeID].GetLength(1); j++)
                {
                    if (m_SiCoinsShape.m_lSiCoinShape[_SiCoinConfig.m_ShapeID][i, j] != 0)
                    {
                        // With m_DisBetween of 2 and a first spawn point at local z 50, row 4 gets
                        // z 58; every coin sits at y 1.
                        Vector3 m_coinPos = new Vector3(SpawnPoints[j].transform.localPosition.x, 1, i * _SiCoinConfig.m_DisBetween + SpawnPoints[0].transform.localPosition.z);
                        CItemFactory.CreateItem(Common.EItem.Coin, m_coinPos);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Places boss battle coins the same way as CreateEndlessShapeCoin, reading the same shape
    /// list, local positions and spacing.
    /// </summary>
    public void CreateBossShapeCoin(GameObject[] SpawnPoints, ItemController.CoinSiConfig _SiCoinConfig)
    {
        if (s_pInstance != null)
        {
            for (int i = 0; i < m_SiCoinsShape.m_lSiCoinShape[_SiCoinConfig.m_ShapeID].GetLength(0); i++)
            {
                for (int j = 0; j < m_SiCoinsShape.m_lSiCoinShape[_SiCoinConfig.m_ShapeID].GetLength(1); j++)
                {
                    if (m_SiCoinsShape.m_lSiCoinShape[_SiCoinConfig.m_ShapeID][i, j] != 0)
                    {
                        Vector3 m_coinPos = new Vector3(SpawnPoints[j].transform.localPosition.x, 1, i * _SiCoinConfig.m_DisBetween + SpawnPoints[0].transform.localPosition.z);
                        CItemFactory.CreateItem(Common.EItem.Coin, m_coinPos);
                    }
                }
            }
        }
    }

    //Random Map
    public int[,] RandomSituation()
    {
        /* Random lại Enemy */
        int _random;
        // Swaps each pool slot with a randomly chosen one, in place. The pick is Range(1,100), so
        // 1 to 99, modulo the pool size. A pool of zero enemies makes this modulo throw
        // DivideByZeroException.
        for (int i = 0; i < m_EnemyRandomList.Length; i++)
        {
            _random = UnityEngine.Random.Range(1,100) % m_EnemyRandomList.Length;

            EEnemy _enemyTemp = m_EnemyRandomList[i];
            m_EnemyRandomList[i] = m_EnemyRandomList[_random];
            m_EnemyRandomList[_random] = _enemyTemp;
        }

        /* Random Map */
        _random = UnityEngine.Random.Range(1,100) % m_RandomSituationList.Count;
        // Clone gives a fresh copy, so filling it leaves the stored template unchanged for later
        // calls.
        int[,] _finalSituation = (int[,])m_RandomSituationList[_random].Clone();

        // The per-row quota uses integer division. 17 enemies over 7 rows gives 2 per row, so at
        // most 14 are placed and the pool index never runs past the pool length.
        int t_AmountOfEnemyBuffer = m_AmountOfEnemy/ m_heightRandomSituation;
        int m_tempIndexEnemy = 0;
        for (int i = 0; i < m_heightRandomSituation; i++)
        {
            List<int> m_tempRow = new List<int>();
            for (int j = 0; j < m_widthRandomSituation; j++)
            {
                // Collects one entry per -2 cell, left to right. Each entry is the next pool enemy
                // until the row quota runs out, then a -2 placeholder. A row with fewer -2 cells
                // than the quota takes fewer enemies.
                if (_finalSituation[i, j] == -2)
                {
                    if (t_AmountOfEnemyBuffer > 0)
                    {
                        // m_tempIndexEnemy keeps advancing across rows, so each pool enemy is used
                        // at most once per call.
                        m_tempRow.Add((int)m_EnemyRandomList[m_tempIndexEnemy++]);
                        t_AmountOfEnemyBuffer--;
                    }
                    else
                    {
                        m_tempRow.Add(-2);
                    }
                }
            }

            // Shuffles the row's entries so that enemies do not always fill the leftmost slots. A
            // row with no -2 cells leaves the list empty and skips this loop.
            for (int indexRow = 0; indexRow < m_tempRow.Count; indexRow++)
            {
                _random = UnityEngine.Random.Range(1, 100) % m_tempRow.Count;

                int _enemyTypeTemp = m_tempRow[indexRow];
                m_tempRow[indexRow] = m_tempRow[_random];
                m_tempRow[_random] = _enemyTypeTemp;
            }

            int indexTemp = 0;
            // Writes the shuffled entries back into the -2 cells in order. Row {0,-2,-2,0,-2} with
            // a quota of 2 collects [e1,e2,-2], which might shuffle to [-2,e1,e2] and give
            // {0,-2,e1,0,e2}.
            for (int j = 0; j < m_widthRandomSituation; j++)
            {
                if (_finalSituation[i, j] == -2)
                {
                     _finalSituation[i, j] = m_tempRow[indexTemp++];
                }
            }

            // The quota resets for the next row, so quota left unused in one row never carries
            // over.
            t_AmountOfEnemyBuffer = m_AmountOfEnemy / m_heightRandomSituation;
        }

        
		// Any -2 still left becomes 0, so the returned grid holds only 0, pool enemy values and
		// the template's 101 cells.
		for (int iK = 0; iK < m_heightRandomSituation; iK++)
		{
			for (int jK = 0; jK < m_widthRandomSituation; jK++)
			{
				if (_finalSituation[iK, jK] == -2)
				{
					_finalSituation[iK, jK] = 0;
				}
			}
		}
        


        // The caller receives a fresh 7 by 5 grid whose enemies come from the front of the
        // just-shuffled pool, in pool order.
        return _finalSituation;
    }
}
