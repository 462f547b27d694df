using System.IO;
using UnityEngine;
using Xunit;

public class RaceHostTests
{
	[Fact]
	public void RaceRunsAndTrafficComes()
	{
		Engine.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		GameManager.instance = new GameManager();
		GameManager.Instance.M_DataManager.SetFirstPlay(false);
		GameManager.Instance.M_DataManager.SetCurrentCar(0);
		Program.Register();
		Engine.LoadScene("Stage_001");
		Engine.Frames(300);
		Assert.True(GameManager.Instance.M_Player.GetComponent<SpeedInfo>().m_fDistance > 300);
		Assert.Contains(CEnemyFactory.Instance().m_pBluePool, car => car.activeSelf);
	}
}
