/*
 * Acts as a global hub for the game, holding the player's scene objects, their saved progress and
 * their loaded config data. Most scene objects are built lazily on first access: a prefab is
 * loaded from Resources, made a child of the object tagged "Root", and activated. Saved values
 * such as coins, gold, fuel and level are cached on first read from CDataManager, and every
 * assignment writes back to it at once. Config objects are created and loaded from their files
 * once, then reused. Some properties depend on others being set first, such as the lane type
 * before the environment and the car ID before the player.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// The static field is filled when the class is first used. It is created with new rather than
    /// through a scene GameObject, so it is reached through Instance and not through any scene
    /// component.
    /// </summary>
    public static GameManager instance = new GameManager();
    public static GameManager Instance
    {
        get
        {
            // ReferenceEquals checks only for a true null reference, so Unity's overloaded
            // equality for destroyed objects plays no part here.
            if (object.ReferenceEquals(instance, null))
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
    #region M_MainGameUICamera
    public GameObject M_MainGameUICamera
    {
        get
        {
            // The lookup runs on every access and returns null if no object carries the tag.
            return GameObject.FindGameObjectWithTag("MainGameUICamera");
        }
    }
    #endregion

    #region M_Environment
    public GameObject m_Environment;
    public GameObject M_Environment
    {
        get
        {
            // Unity's overloaded == also treats a destroyed object as null, so the environment is
            // rebuilt on the next access after it is destroyed, for example after a scene change.
            if (m_Environment == null)
            {
                // The lane type is read only on the first build, so M_RoadLaneType must be set
                // before the first access. With ThreeAndFiveLane the Environment_02 prefab is
                // used, and any other lane value falls back to Environment_01.
                if (M_RoadLaneType == Common.ELanes.ThreeAndFiveLane)
                {
                    m_Environment = Instantiate(Resources.Load("Prefab/Stage_001_scene/Environment_02")) as GameObject;
                    // FindGameObjectWithTag returns null when no object has the "Root" tag, and
                    // then .transform throws. Every lazy prefab in this class depends on that root
                    // object existing.
                    m_Environment.transform.parent = GameObject.FindGameObjectWithTag("Root").transform;
                    m_Environment.SetActive(true);
                }
                else
                {
                    m_Environment = Instantiate(Resources.Load("Prefab/Stage_001_scene/Environment_01")) as GameObject;
                    m_Environment.transform.parent = GameObject.FindGameObjectWithTag("Root").transform;
                    m_Environment.SetActive(true);
                }
            }

            return m_Environment;
        }
    }
    #endregion

    #region M_Spawns
    private GameObject m_Spawns;
    public GameObject M_Spawns
    {
        get
        {
            if (m_Spawns == null)
            {
                // The same Spawns instance is shared with M_pSpawnPoints, which reads from its
                // SpawnController.
                m_Spawns = Instantiate(Resources.Load("Prefab/Stage_001_scene/Spawns")) as GameObject;
                m_Spawns.transform.parent = GameObject.FindGameObjectWithTag("Root").transform;
                m_Spawns.SetActive(true);
            }
            return m_Spawns;
        }
    }
    #endregion

    #region M_SpawnPoints
    private GameObject[] m_pSpawnPoints;
    public GameObject[] M_pSpawnPoints
    {
        get
        {
            // The array is read again from the SpawnController on every access, and this access
            // also creates the Spawns prefab if it does not exist yet. The private field only
            // holds the latest result.
            m_pSpawnPoints = M_Spawns.GetComponent<SpawnController>().m_pSpawnPoints;
            return m_pSpawnPoints;
        }
    }
    #endregion

    #region Enemies
    /// <summary>
    /// The pool arrays are public and are not filled anywhere in this class. Whatever assigns them
    /// also decides their sizes.
    /// </summary>
    public GameObject[] m_pBluePool;
    public GameObject[] m_pGreenPool;
    public GameObject[] m_pRedPool;
    public GameObject[] m_pBlackPool;

    public GameObject[] m_pCoinPool;

    public GameObject[] m_pItemPool;
    #endregion

    #region M_Player
    private GameObject m_Player;
    /// <summary>
    /// The value -1 marks "not read yet". The first get loads the saved car from CDataManager. If
    /// the store itself returns -1, it is read again on every access.
    /// </summary>
    private int m_IDPlayerCar = -1;
    public int M_IDPlayerCar
    {
        get
        {
            if (m_IDPlayerCar == -1)
            {
                m_IDPlayerCar = M_DataManager.GetCurrentCar();
            }
            return m_IDPlayerCar;
        }
        // Setting the ID does not rebuild an existing M_Player. The new car appears only once
        // m_Player is null again.
        set
        {
            m_IDPlayerCar = value;
            M_DataManager.SetCurrentCar(value);
        }
    }

    public string M_strPlayerName
    {
        get
        {
            return M_DataManager.GetDisplayName();
        }
        set
        {
            M_DataManager.SetDisplayName(value);
        }
    }

    /// <summary>
    /// Only the first three bytes are used, as red, green and blue, with alpha fixed at 255, so the
    /// array needs at least three elements. Example: {200, 30, 30} sets both _CarPaint and
    /// _SpecularColor to (200, 30, 30, 255).
    /// </summary>
    public void PaintCar(byte[] _Color)
    {
        // PaintCar goes through M_Player, so it is called only after m_Player has been assigned.
        // Otherwise the getter would try to create the player again.
        M_Player.GetComponent<SpeedInfo>().m_PlayerBody.renderer.material.SetColor("_CarPaint", new Color32(_Color[0], _Color[1], _Color[2], 255));
        M_Player.GetComponent<SpeedInfo>().m_PlayerBody.renderer.material.SetColor("_SpecularColor", new Color32(_Color[0], _Color[1], _Color[2], 255));
    }

    public GameObject M_Player
    {
        get
        {
            if (m_Player == null)
            {
                // Each case from 0 to 6 loads that car's prefab, then reads that car's saved paint
                // choice and applies the matching color array from M_CarInfo.m_pListCar at the
                // same index. An ID outside 0 to 6 falls to default, which leaves m_Player null
                // and returns null.
                switch (M_IDPlayerCar)
                {
                    case 0:
                        m_Player = Instantiate(Resources.Load("Prefab/Stage_001_scene/Player/P_Mazda3")) as GameObject;
                        m_Player.transform.parent = GameObject.FindGameObjectWithTag("Root").transform;
                        m_Player.SetActive(true);

                        // A paint value that matches none of color1 to color5 skips PaintCar, so
                        // the prefab keeps its own material colors.
                        switch (M_DataManager.GetMazdaColor())
                        {
                            case Common.ECarPaint.color1:
                                // This step depends on m_pListCar holding an entry at the car ID.
                                // For example, ID 0 with color2 uses m_pListCar[0].color2.
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color1);
                                break;
                            case Common.ECarPaint.color2:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color2);
                                break;
                            case Common.ECarPaint.color3:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color3);
                                break;
                            case Common.ECarPaint.color4:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color4);
                                break;
                            case Common.ECarPaint.color5:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color5);
                                break;
                        }
                        break;
                    case 1:
                        m_Player = Instantiate(Resources.Load("Prefab/Stage_001_scene/Player/P_BMW_X6")) as GameObject;
                        m_Player.transform.parent = GameObject.FindGameObjectWithTag("Root").transform;
                        m_Player.SetActive(true);
                        switch (M_DataManager.GetBMWColor())
                        {
                            case Common.ECarPaint.color1:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color1);
                                break;
                            case Common.ECarPaint.color2:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color2);
                                break;
                            case Common.ECarPaint.color3:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color3);
                                break;
                            case Common.ECarPaint.color4:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color4);
                                break;
                            case Common.ECarPaint.color5:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color5);
                                break;
                        }
                        break;
                    case 2:
                        m_Player = Instantiate(Resources.Load("Prefab/Stage_001_scene/Player/P_Tesla_Roadter")) as GameObject;
                        m_Player.transform.parent = GameObject.FindGameObjectWithTag("Root").transform;
                        m_Player.SetActive(true);
                        switch (M_DataManager.GetTeslaColor())
                        {
                            case Common.ECarPaint.color1:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color1);
                                break;
                            case Common.ECarPaint.color2:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color2);
                                break;
                            case Common.ECarPaint.color3:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color3);
                                break;
                            case Common.ECarPaint.color4:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color4);
                                break;
                            case Common.ECarPaint.color5:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color5);
                                break;
                        }
                        break;
                    case 3:
                        m_Player = Instantiate(Resources.Load("Prefab/Stage_001_scene/Player/P_HSV_GTS_E_Series_3_MY11")) as GameObject;
                        m_Player.transform.parent = GameObject.FindGameObjectWithTag("Root").transform;
                        m_Player.SetActive(true);
                        switch (M_DataManager.GetHSVColor())
                        {
                            case Common.ECarPaint.color1:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color1);
                                break;
                            case Common.ECarPaint.color2:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color2);
                                break;
                            case Common.ECarPaint.color3:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color3);
                                break;
                            case Common.ECarPaint.color4:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color4);
                                break;
                            case Common.ECarPaint.color5:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color5);
                                break;
                        }
                        break;
                    case 4:
                        m_Player = Instantiate(Resources.Load("Prefab/Stage_001_scene/Player/P_AudiR8")) as GameObject;
                        m_Player.transform.parent = GameObject.FindGameObjectWithTag("Root").transform;
                        m_Player.SetActive(true);
                        switch (M_DataManager.GetAudiColor())
                        {
                            case Common.ECarPaint.color1:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color1);
                                break;
                            case Common.ECarPaint.color2:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color2);
                                break;
                            case Common.ECarPaint.color3:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color3);
                                break;
                            case Common.ECarPaint.color4:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color4);
                                break;
                            case Common.ECarPaint.color5:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color5);
                                break;
                        }
                        break;
                    case 5:
                        m_Player = Instantiate(Resources.Load("Prefab/Stage_001_scene/Player/P_Ferrari_458")) as GameObject;
                        m_Player.transform.parent = GameObject.FindGameObjectWithTag("Root").transform;
                        m_Player.SetActive(true);
                        switch (M_DataManager.GetFerrariColor())
                        {
                            case Common.ECarPaint.color1:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color1);
                                break;
                            case Common.ECarPaint.color2:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color2);
                                break;
                            case Common.ECarPaint.color3:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color3);
                                break;
                            case Common.ECarPaint.color4:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color4);
                                break;
                            case Common.ECarPaint.color5:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color5);
                                break;
                        }
                        break;
                    case 6:
                        m_Player = Instantiate(Resources.Load("Prefab/Stage_001_scene/Player/P_Lamboghini_Reventon")) as GameObject;
                        m_Player.transform.parent = GameObject.FindGameObjectWithTag("Root").transform;
                        m_Player.SetActive(true);
                        switch (M_DataManager.GetLamborColor())
                        {
                            case Common.ECarPaint.color1:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color1);
                                break;
                            case Common.ECarPaint.color2:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color2);
                                break;
                            case Common.ECarPaint.color3:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color3);
                                break;
                            case Common.ECarPaint.color4:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color4);
                                break;
                            case Common.ECarPaint.color5:
                                PaintCar(M_CarInfo.m_pListCar[M_IDPlayerCar].color5);
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            return m_Player;
        }
    }
    #endregion

    #region M_Oppoent
    private GameObject m_Opponent;
    public GameObject M_Opponent
    {
        get
        {
            if (m_Opponent == null)
            {
                // The opponent prefab is picked by appending the integer value of
                // M_BossModeChildren to the path. For example, a value of 2 loads
                // "Opponent/Opponent2". This reads the saved boss race the first time it is used.
                m_Opponent = Instantiate(Resources.Load("Prefab/Stage_001_scene/Opponent/Opponent" + (int)M_BossModeChildren)) as GameObject;
                m_Opponent.transform.parent = GameObject.FindGameObjectWithTag("Root").transform;
                m_Opponent.SetActive(true);

                // In endless mode the opponent is still created and parented, but it is switched
                // off straight away. The object exists in both modes, and only its active state
                // differs.
                if (M_nCurrentMode == Common.ERaceMode.EndlessMode)
                {
                    m_Opponent.SetActive(false);
                }
            }
            return m_Opponent;
        }
    }
    #endregion

    #region M_Label
    private GameObject m_LableInfo;
    public GameObject M_LableInfo
    {
        get
        {
            if (m_LableInfo == null)
            {
                m_LableInfo = Instantiate(Resources.Load("Prefab/Stage_001_scene/Label")) as GameObject;
                m_LableInfo.transform.parent = GameObject.FindGameObjectWithTag("Root").transform;
                m_LableInfo.SetActive(true);
            }
            return m_LableInfo;
        }
    }
    #endregion

    #region M_Coin
    /// <summary>
    /// Coins are cached with the same -1 "not loaded" sentinel as the other saved counters. Each
    /// set writes the cache and the store together, with no range check.
    /// </summary>
    private int m_nCoin = -1;
    public int M_nCoin
    {
        get
        {
            if (m_nCoin == -1)
            {
                m_nCoin = M_DataManager.GetCoin();
            }
            return m_nCoin;
        }
        set
        {
            m_nCoin = value;
            M_DataManager.SetCoin(value);
        }
    }
    #endregion

    #region M_Gold
    private int m_nGold = -1;
    public int M_nGold
    {
        get
        {
            if (m_nGold == -1)
            {
                m_nGold = M_DataManager.GetGold();
            }
            return m_nGold;
        }
        set
        {
            m_nGold = value;
            M_DataManager.SetGold(value);
        }
    }
    #endregion

    #region M_nRewardGoldUpLevel
    /// <summary>
    /// This shares m_jLevelUpconfig with M_nLevelUpExp, and whichever is read first loads the file.
    /// It looks up the entry for the current M_nLevel, so GetConfigByLevel must return a non-null
    /// entry for that level.
    /// </summary>
    public int M_nRewardGoldUpLevel
    {
        get
        {
            if (object.ReferenceEquals(m_jLevelUpconfig, null))
            {
                m_jLevelUpconfig = new JLevelUpConfig();
                m_jLevelUpconfig.Load("FileConfig/LevelUpConfig");
            }
            return m_jLevelUpconfig.GetConfigByLevel(M_nLevel).rewardgold;
        }
    }
    #endregion

    #region M_nRewardFuelWinRace
    private int m_nRewardFuelWinRace;
    public int M_nRewardFuelWinRace
    {
        get
        {
            // Boss and endless modes reset the value to 0. For any other mode the getter returns
            // the field's current value, which starts at 0.
            switch (M_nCurrentMode)
            {
                case Common.ERaceMode.BossMode:
                    m_nRewardFuelWinRace = 0;
                    break;
                case Common.ERaceMode.EndlessMode:
                    m_nRewardFuelWinRace = 0;
                    break;
                default:
                    break;
            }
            return m_nRewardFuelWinRace;
        }
    }

    #endregion

    #region M_nLevelUpExp
    /// <summary>
    /// The field is public, so an instance assigned from outside takes the place of the file load
    /// in both level-up properties.
    /// </summary>
    public JLevelUpConfig m_jLevelUpconfig;
    public int M_nLevelUpExp
    {
        get
        {
            if (object.ReferenceEquals(m_jLevelUpconfig, null))
            {
                m_jLevelUpconfig = new JLevelUpConfig();
                m_jLevelUpconfig.Load("FileConfig/LevelUpConfig");
            }
            // This gives the score needed for the current M_nLevel. Changing M_nLevel changes the
            // result on the next read, since the lookup is not cached.
            return m_jLevelUpconfig.GetConfigByLevel(M_nLevel).scoreneeded;
        }
    }
    #endregion

    #region M_nRewardExp
    public int M_nRewardExp
    {
        get
        {
            // The reward is a fixed 50 whatever the mode or level.
            return 50;
        }
    }
    #endregion

    #region M_nExp
    private int m_nExp = -1;
    public int M_nExp
    {
        get
        {
            if (m_nExp == -1)
            {
                m_nExp = M_DataManager.GetExp();
            }
            return m_nExp;
        }
        set
        {
            m_nExp = value;
            M_DataManager.SetExp(value);
        }
    }
    #endregion

    #region M_nFuel
    private int m_nFuel = -1;
    public int M_nFuel
    {
        get
        {
            if (m_nFuel == -1)
            {
                m_nFuel = M_DataManager.GetFuel();
            }
            return m_nFuel;
        }
        set
        {
            // Fuel is clamped to the range 0 to 10. Only values strictly between the bounds call
            // SetFuelTime. For example, setting 12 stores 10 and setting -3 stores 0, both without
            // SetFuelTime, while setting 5 stores 5 and calls SetFuelTime. Setting exactly 10 also
            // takes the first branch.
            if (value >= 10)
            {
                m_nFuel = 10;
                M_DataManager.SetFuel(10);
            }
            else if (value <= 0)
            {
                m_nFuel = 0;
                M_DataManager.SetFuel(0);
            }
            else
            {
                m_nFuel = value;
                M_DataManager.SetFuel(value);
                M_DataManager.SetFuelTime();
            }
        }
    }
    #endregion

    #region M_nLevel + M_nLevelInRace
    private int m_nLevel = -1;
    public int M_nLevel
    {
        get
        {
            if (m_nLevel == -1)
            {
                m_nLevel = M_DataManager.GetLevel();
            }
            return m_nLevel;
        }
        set
        {
            m_nLevel = value;
            M_DataManager.SetLevel(value);
        }
    }
    /// <summary>
    /// The in-race level is a plain public field. Unlike M_nLevel it is never cached from or
    /// written to CDataManager.
    /// </summary>
    public int m_nLevelInRace;
    public int M_nLevelInRace
    {
        get
        {
            return m_nLevelInRace;
        }
        set
        {
            m_nLevelInRace = value;
        }
    }
    #endregion

    #region M_nBossLevel
    private int m_nBossLevel = -1;
    public int M_nBossLevel
    {
        get
        {
            if (m_nBossLevel == -1)
            {
                m_nBossLevel = M_DataManager.GetBossLevel();
            }
            return m_nBossLevel;
        }
        set
        {
            // The boss level is capped at 6 but has no lower bound. For example, setting 9 stores
            // 6, while a negative value is stored as it is.
            if (value > 6)
            {
                m_nBossLevel = 6;
                M_DataManager.SetBossLevel(6);
            }
            else
            {
                m_nBossLevel = value;
                M_DataManager.SetBossLevel(value);
            }
        }
    }
    #endregion

    #region M_nCurrentMode + M_EndlessModeChildren + M_BossModeChildren
    /// <summary>
    /// The mode starts as EndlessMode on each run because it is not persisted. Both M_Opponent and
    /// M_nRewardFuelWinRace read it.
    /// </summary>
    private Common.ERaceMode m_nCurrentMode = Common.ERaceMode.EndlessMode;
    public Common.ERaceMode M_nCurrentMode
    {
        get
        {
            return m_nCurrentMode;
        }
        set
        {
            m_nCurrentMode = value;
        }
    }

    /// <summary>
    /// The endless sub-mode is kept only in memory and is never saved.
    /// </summary>
    public Common.EEndlessModeChildren m_EndlessModeChildren = Common.EEndlessModeChildren.NguocChieu;
    public Common.EEndlessModeChildren M_EndlessModeChildren
    {
        get
        {
            return m_EndlessModeChildren;
        }
        set
        {
            m_EndlessModeChildren = value;
        }
    }

    /// <summary>
    /// The value is held as an int so that -1 can mean "not loaded". The getter casts it to
    /// EBossModeChildren, and the setter saves the int form through SetBossLestRace.
    /// </summary>
    private int m_BossModeChildren = -1;
    public Common.EBossModeChildren M_BossModeChildren
    {
        get
        {
            if (m_BossModeChildren == -1)
            {
                m_BossModeChildren = M_DataManager.GetBossLestRace();
            }
            return (Common.EBossModeChildren)m_BossModeChildren;
        }
        set
        {
            m_BossModeChildren = (int)value;
            M_DataManager.SetBossLestRace((int)value);
        }
    }
    #endregion

    #region M_AchievementManager
    private CAchievement_Manager m_AchievementManager;
    public CAchievement_Manager M_AchievementManager
    {
        get
        {
            // The manager is created and Init is called once. Init runs before the first caller
            // gets the instance.
            if (object.ReferenceEquals(m_AchievementManager, null))
            {
                m_AchievementManager = new CAchievement_Manager();
                m_AchievementManager.Init();
            }
            return m_AchievementManager;
        }
    }
    #endregion

    #region M_CarUpgrade
    private JUpgradePathConfig m_CarUpgrade;
    public JUpgradePathConfig M_CarUpgrade
    {
        get
        {
            if (object.ReferenceEquals(m_CarUpgrade, null))
            {
                // All seven per-car upgrade config files are loaded together on first access,
                // whichever car is actually used.
                m_CarUpgrade = new JUpgradePathConfig();
                m_CarUpgrade.LoadMadzaUpgradePathConfig("FileConfig/UpgradeConfig_Madza");
                m_CarUpgrade.LoadBMWUpgradePathConfig("FileConfig/UpgradeConfig_BMWX6");
                m_CarUpgrade.LoadTeslaUpgradePathConfig("FileConfig/UpgradeConfig_Tesla");
                m_CarUpgrade.LoadHSVUpgradePathConfig("FileConfig/UpgradeConfig_HSVGTS");
                m_CarUpgrade.LoadAudiUpgradePathConfig("FileConfig/UpgradeConfig_AudiR8");
                m_CarUpgrade.LoadFerrariUpgradePathConfig("FileConfig/UpgradeConfig_Ferrari");
                m_CarUpgrade.LoadLamborghiniUpgradePathConfig("FileConfig/UpgradeConfig_Lamborghini");

            }
            return m_CarUpgrade;
        }
    }

    private JCarInfo m_CarInfo;
    public JCarInfo M_CarInfo
    {
        get
        {
            // The car list loaded here is indexed by car ID when M_Player picks a paint array, so
            // its order must match the IDs 0 to 6 used there.
            if (object.ReferenceEquals(m_CarInfo, null))
            {
                m_CarInfo = new JCarInfo();
                m_CarInfo.Load("FileConfig/CarStoreInfoDetail");
            }
            return m_CarInfo;
        }
    }
    #endregion

    #region M_RaceModeConfig
    private JRaceModeConfig m_RaceModeConfig;
    public JRaceModeConfig M_RaceModeConfig
    {
        get
        {
            if (object.ReferenceEquals(m_RaceModeConfig, null))
            {
                // The boss and endless mode configs are loaded together into one object on first
                // access.
                m_RaceModeConfig = new JRaceModeConfig();
                m_RaceModeConfig.LoadBossModeConfig("FileConfig/ModeBossConfig");
                m_RaceModeConfig.LoadEndlessModeConfig("FileConfig/ModeEndlessConfig");
            }
            return m_RaceModeConfig;
        }
    }
    #endregion

    #region M_GameControl
    /// <summary>
    /// The control scheme defaults to Accelerometer and is not persisted, so it resets on each run.
    /// </summary>
    public Common.EControl m_GameControl = Common.EControl.Accelerometer;
    public Common.EControl M_GameControl
    {
        get
        {
            return m_GameControl;
        }
        set
        {
            m_GameControl = value;
        }
    }
    #endregion

    #region m_soundIsON
    /// <summary>
    /// Sound and music are not cached here. Every get and set goes straight to CDataManager.
    /// </summary>
    public bool M_soundIsON
    {
        get
        {
            return M_DataManager.GetSound();
        }
        set
        {
            M_DataManager.SetSound(value);
        }
    }
    #endregion

    #region m_musicIsON
    public bool M_musicIsON
    {
        get
        {
            return M_DataManager.GetMusic();
        }
        set
        {
            M_DataManager.SetMusic(value);
        }
    }
    #endregion

    #region M_DataManager
    private CDataManager m_DataManager;
    public CDataManager M_DataManager
    {
        get
        {
            if (object.ReferenceEquals(m_DataManager, null))
            {
                // Most persisted properties in this class go through this one instance, so it is
                // created on first need and never replaced.
                m_DataManager = new CDataManager();
            }
            return m_DataManager;
        }
    }
    #endregion

    #region Roadlanes
    /// <summary>
    /// The lane type is not persisted. It must be set before the first M_Environment access,
    /// because that getter reads it only once.
    /// </summary>
    private Common.ELanes m_RoadLaneType;
    public Common.ELanes M_RoadLaneType
    {
        get
        {
            return m_RoadLaneType;
        }
        set
        {
            m_RoadLaneType = value;
        }
    }
    #endregion
}
