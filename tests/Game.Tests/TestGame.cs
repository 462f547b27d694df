using System.IO;
using UnityEngine;

// Starts each test on a fresh engine, save folder and GameManager, as a new run of the game.
public static class TestGame
{
	public static CDataManager Fresh()
	{
		Engine.Reset();
		FB.Logout();
		// A new random folder per call, so no save written by an earlier test is read back.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		GameManager.instance = new GameManager();
		return GameManager.Instance.M_DataManager;
	}

	// A returning player with the given car chosen (and the bosses up to bossLevel open), then the scene loaded through the host.
	public static string Start(string scene, int car = 0, int bossLevel = 0)
	{
		CDataManager data = Fresh();
		// These are set before the scene loads, so it starts with them.
		data.SetFirstPlay(false);
		data.SetCurrentCar(car);
		data.SetBossLevel(bossLevel);
		Program.Register();
		Engine.LoadScene(scene);
		Engine.Frames(3);
		return Program.Command("screen");
	}

	// clicks each handler (or runs a whole "key ..." command), none printing anything, then returns the screen
	public static string Click(params string[] names)
	{
		// "key ..." commands pass through whole; any other name becomes "click name", and any
		// output fails the test.
		foreach (string n in names) Xunit.Assert.Equal("", Program.Command(n.StartsWith("key ") ? n : "click " + n));
		return Program.Command("screen");
	}

	public static DockMenu Menu { get { return GameObject.Find("MainMenu/UI Root/UI Camera").GetComponent<DockMenu>(); } }
}
