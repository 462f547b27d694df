/*
 * Holds boss mode's settings: per-race arrays for road length, fuel cost and win rewards, the
 * rewards per awesome, and, for each of seven bosses, one list of situation segments and one of
 * coin segments. The constructor creates all fourteen lists empty, while the arrays stay null and
 * the numbers stay zero until filled.
 */
using System.Collections.Generic;
using Common;

public class JBossMode
{
    /// <summary>
    /// One segment's settings: distance bounds, difficulty, spacing, and a minimum and maximum
    /// speed for each EEnemy colour except Null.
    /// </summary>
    public class BossConfig
    {
        public int M_DistanceA;
        public int M_DistanceB;
        public ESituationMode M_SiMode;
        public int M_BetweenDistance;
        public int M_SpeedBlueMin;
        public int M_SpeedBlueMax;
        public int M_SpeedGreenMin;
        public int M_SpeedGreenMax;
        public int M_SpeedRedMin;
        public int M_SpeedRedMax;
        public int M_SpeedRed1Min;
        public int M_SpeedRed1Max;
    }

    public class BossCoinConfig
    {
        public int M_Distance;
        public int M_ShapeID;
        public int M_DisBetween;
    }

    public string M_Description;
    public int[] M_RoadLenght;
    public int[] M_Cost_Fuel;
    public int[] M_WinCoin;
    public int[] M_WinGold;
    public int[] M_WinExp;
    public int M_CoinPerAwesome;
    public int M_ExpPerAwesome;

    public List<BossConfig> Boss01, Boss02, Boss03, Boss04, Boss05, Boss06, Boss07;
    public List<BossCoinConfig> BossCoin01, BossCoin02, BossCoin03, BossCoin04, BossCoin05, BossCoin06, BossCoin07;

    public JBossMode()
    {
        Boss01 = new List<BossConfig>(); Boss02 = new List<BossConfig>(); Boss03 = new List<BossConfig>(); Boss04 = new List<BossConfig>();
        Boss05 = new List<BossConfig>(); Boss06 = new List<BossConfig>(); Boss07 = new List<BossConfig>();
        BossCoin01 = new List<BossCoinConfig>(); BossCoin02 = new List<BossCoinConfig>(); BossCoin03 = new List<BossCoinConfig>(); BossCoin04 = new List<BossCoinConfig>();
        BossCoin05 = new List<BossCoinConfig>(); BossCoin06 = new List<BossCoinConfig>(); BossCoin07 = new List<BossCoinConfig>();
    }
}
