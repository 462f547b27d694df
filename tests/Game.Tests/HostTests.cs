using System.IO;
using UnityEngine;
using Xunit;

public class HostTests
{
	[Fact]
	public void ReturningPlayerStartsInTheMenuWithTheirCoins()
	{
		Engine.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		GameManager.instance = new GameManager();
		GameManager.Instance.M_DataManager.SetFirstPlay(false);
		GameManager.Instance.M_DataManager.SetCoin(4321);
		Program.Register();
		Engine.LoadScene(0);
		Engine.Frames(3);
		Assert.Equal("MainUI", Application.loadedLevelName);
		Assert.Contains("_labelCoin: 4321", Program.Command("screen"));
	}
}
