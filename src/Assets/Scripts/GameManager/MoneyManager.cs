/// <summary>
/// Adds each coin change to a static total and to a per-round count, and clamps only the per-round
/// count at zero, so 20 - 30 gives 0.
/// </summary>
public class MoneyManager : UnityEngine.MonoBehaviour
{
	
	public static int       m_pnCoinTotal = 0;          // 目前遊戲幣
	public static int       s_pnCoinPerRound;           // 每輪遊戲幣
	
	public static void CoinUpdate(int nAmount)
	{		
		m_pnCoinTotal += nAmount;					// 更新遊戲幣
		s_pnCoinPerRound += nAmount;				// 更新每輪遊戲幣

        // s_pnCoinPerRound >= 0
		s_pnCoinPerRound = (int)UnityEngine.Mathf.Clamp(s_pnCoinPerRound, 0, float.PositiveInfinity);
	}
}
