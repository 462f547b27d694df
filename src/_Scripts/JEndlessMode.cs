/*
 * Holds endless mode's settings: fuel cost, rewards per kilometre and per awesome, and situation
 * and coin segment lists that reuse boss mode's segment types, with situations adding a rank. The
 * constructor makes both lists empty.
 */
using System.Collections.Generic;

public class JEndlessMode
{
    public class EndlessConfig : JBossMode.BossConfig
    {
        public int M_SiRank;
    }

    public class EndlessCoinConfig : JBossMode.BossCoinConfig
    {
    }

    public string M_Description;
    public int M_CostFuel;
    public int M_CoinPerKM;
    public int M_CoinPerAwesome;
    public int M_ExpPerKM;
    public int M_ExpPerAwesome;

    public List<EndlessConfig> EndLessSituationConfig;
    public List<EndlessCoinConfig> EndLessSituationCoinConfig;

    public JEndlessMode()
    {
        EndLessSituationConfig = new List<EndlessConfig>();
        EndLessSituationCoinConfig = new List<EndlessCoinConfig>();
    }
}
