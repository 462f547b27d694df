/*
 * Shared enums for race modes, lanes, cars, paints, upgrades, enemies, items, speed states and
 * difficulty. Several set explicit numbers, such as EHandleEven's -1 and 1 and EItem starting at
 * 101.
 */
namespace Common
{
    public enum ERaceMode { EndlessMode, BossMode }
    public enum EEndlessModeChildren { NguocChieu }
    /// <summary>
    /// Boss0 to Boss6 give seven values, the same count as the seven boss lists in JBossMode.
    /// </summary>
    public enum EBossModeChildren { Boss0 = 0, Boss1 = 1, Boss2 = 2, Boss3 = 3, Boss4 = 4, Boss5 = 5, Boss6 = 6 }
    public enum EBossMode { TEST_CAR }
    public enum ELanes { ThreeLane, FiveLane, ThreeAndFiveLane }
    /// <summary>
    /// CDataManager saves paints as these numbers, so reordering the members changes what saved
    /// paints mean.
    /// </summary>
    public enum ECarPaint { color1, color2, color3, color4, color5 }
    public enum ECarList { Madza3 = 0, BMW_X6 = 1, Tesla_Roadter = 2, HSV_GTS_E_Series_3_MY11 = 3, AudiR8 = 4, Ferrari458 = 5, LamborReventon = 6 }
    public enum EUpgradePathList { Handling = 0, Brakes = 1, Engine = 2, Tires = 3, Turbo = 4, Intake = 5, Nitrous = 6, Body = 7, GearBox = 8, Drivetrain = 9 }
    public enum EControl { Accelerometer }
    public enum EHandleEven { TurnLeft = -1, TurnRight = 1 }
    // situation grid cells: below 100 an EEnemy (0 nothing), 100 nothing, above 100 an EItem
    public enum EEnemy { Null = 0, Blue = 1, Green = 2, Red = 3, Red1 = 4 }
    public enum EItem { Coin = 101, ItemDiamond = 102, ItemInvisible = 103, ItemMagnet = 104, ItemRandom = 105, ItemSeal = 106, SpeedUpLane = 107 }
    public enum EStateSpeed { Normal, Min, Downto, Max, Upto }
    public enum ESituationMode { Easy = 0, Medium = 1, Hard = 2 }
    public enum EAchievementEvent { AddCoin, AddGold, BuyCar, LevelUp }
}
