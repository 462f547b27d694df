/*
 * Checks the shipped config tables as GameManager reads them, and that upgrade values parse the
 * same under a comma-decimal culture.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ConfigTests
{
	[Fact]
	public void ShippedConfigsReadBackThroughGameManager()
	{
		TestGame.Fresh();
		GameManager g = GameManager.Instance;

		Assert.Equal(new[] { 0, 2000, 5000, 10000, 18000, 30000, 50000 }, g.M_CarInfo.m_pListCar.ConvertAll(c => c.pricecoin));
		Assert.Equal(new[] { 0, 20, 50, 100, 180, 300, 500 }, g.M_CarInfo.m_pListCar.ConvertAll(c => c.pricegold));
		for (int i = 0; i < 7; i++)
		{
			JCarWithUpgradePath car = g.M_CarUpgrade._liCarWithUpgradePath[i];
			// Engine coin prices double per level and scale with the car's position. The second
			// car (i = 1) costs 200, 400, 800, 1600, then 0 at the last level.
			Assert.Equal(new[] { 100 * (i + 1), 200 * (i + 1), 400 * (i + 1), 800 * (i + 1), 0 }, car.m_Engine.m_liPrice_Coin);
			car.M_EngineLevel = 3;
			Assert.Equal(3, car.M_NormalSpeed);
			Assert.Equal(15, car.M_MaxUpgradeNormalSpeed);
		}

		JBossMode boss = g.M_RaceModeConfig.m_liBossMode[0];
		Assert.Equal(new[] { 2000, 2500, 3000, 3500, 4000, 4500, 5000 }, boss.M_RoadLenght);
		// The last boss's final DistanceB entry must lie beyond its 5000 road length.
		Assert.True(boss.Boss07[boss.Boss07.Count - 1].M_DistanceB > boss.M_RoadLenght[6]);
		Assert.Equal(10, g.M_RaceModeConfig.m_liEndlessMode[0].EndLessSituationConfig.Count);
		Assert.Equal(100, g.M_nLevelUpExp);
		Assert.Equal(30, g.m_jLevelUpconfig.m_pLevelConfigList.Count);
	}

	// a comma-decimal locale, and ", " between values, read the same numbers
	[Fact]
	public void UpgradeValuesReadTheSameInACommaDecimalLocale()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// de-DE treats the dot as a group mark, so the parser cannot lean on the current culture.
		// The old culture is restored in finally.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try { Assert.Equal(new[] { 0.5f, 1.5f }, new JUpgradePathConfig().ConvertStringtoFloatLevelUpgradePathValue("0.5, 1.5")); }
		finally { CultureInfo.CurrentCulture = culture; }
	}
}
