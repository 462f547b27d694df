/*
 * Drives the game through the test host's commands and frame stepping, then checks the screen
 * text, the loaded scene, the time scale and the saved data. Each test begins with TestGame.Fresh
 * or TestGame.Start to reset the engine and GameManager. It then builds any extra objects it needs
 * through Build.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	[Fact]
	public void FirstPlayRunsTheTutorialUntilQuit()
	{
		// The save is fresh and first play is never cleared, so loading scene 0 is expected to go
		// straight into the tutorial stage, Stage_002.
		CDataManager data = TestGame.Fresh();
		Program.Register();
		Engine.LoadScene(0);
		Engine.Frames(3);
		Assert.Equal("Stage_002", Application.loadedLevelName);
		Assert.StartsWith("P_Ferrari_458", GameManager.Instance.M_Player.name);
		Assert.NotNull(GameObject.Find("UI Root/UI Camera").GetComponent<DockPlaySceneTutorial>().tutorial);
		string start = Program.Command("screen");
		Assert.Contains("_panelStartTutorial", start);
		Assert.DoesNotContain("_labelSpeed", start);
		// After 160 frames the start panel is expected to have given way to the race display, with
		// a speed readout beside the tutorial panel.
		Engine.Frames(160);
		string race = Program.Command("screen");
		Assert.Contains("_labelSpeed: ", race);
		Assert.Contains("_panelTutorial", race);
		Assert.DoesNotContain("_panelStartTutorial", race);
		Program.Command("click OnClickButtonPauseGame");
		string pause = Program.Command("screen");
		Assert.Contains("_buttonRestart: RESTART", pause);
		Assert.DoesNotContain("Tutorial", pause);
		Program.Command("click OnClickButtonResume");
		Assert.Contains("_panelTutorial", Program.Command("screen"));
		Program.Command("click OnClickButtonPauseGame");
		// Restarting reloads Stage_002 and brings the start panel back, so the tutorial runs again
		// from the beginning.
		Program.Command("click OnClickButtonRestart");
		Assert.Equal("Stage_002", Application.loadedLevelName);
		Assert.Contains("_panelStartTutorial", Program.Command("screen"));
		// After 2500 frames the tutorial should be over. A time scale of zero freezes play, which
		// the unchanged clock label confirms 100 frames later.
		Engine.Frames(2500);
		string end = Program.Command("screen");
		Assert.Contains("_panelEndTutorial", end);
		Assert.DoesNotContain("_panelTutorial", end);
		Assert.Equal(0f, Time.timeScale);
		dfLabel time = GameObject.Find("UI Root/UI Camera").GetComponent<DockPlaySceneTutorial>().m_TOP._labelTime;
		string clock = time.Text;
		Engine.Frames(100);
		Assert.Equal(clock, time.Text);
		// Quitting returns to MainUI. The save is expected to record that first play is done and
		// that no car is chosen (-1).
		Program.Command("click OnClickButtonQuit");
		Assert.Equal("MainUI", Application.loadedLevelName);
		Assert.False(data.GetFirstPlay());
		Assert.Equal(-1, data.GetCurrentCar());
	}

	/// <summary>
	/// Makes a named object with a Collider and the script T under test, for the "touch" commands
	/// below to reach by name.
	/// </summary>
	static GameObject Button<T>(string name) where T : Component
	{
		GameObject go = Build.Obj(name);
		Build.Add<Collider>(go);
		Build.Add<T>(go);
		return go;
	}

	[Fact]
	public void TouchScriptsDoTheirJobs()
	{
		TestGame.Start("Stage_001");
		GameObject back = Button<BackToMenu>("BackToMenu");
		Retry retry = Button<Retry>("Retry").GetComponent<Retry>();
		retry.m_btnBackToMenu = back;
		retry.m_Player = GameManager.Instance.M_Player;
		SpeedInfo info = retry.m_Player.GetComponent<SpeedInfo>();
		// Setting HP to 1 and stopping time lets the Retry touch show its effects: full HP
		// restored, time resumed and both buttons hidden.
		info.m_PlayerHP = 1;
		Time.timeScale = 0;
		Program.Command("touch Retry");
		Assert.Equal(info.m_PlayerFullHP, info.HP);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(back.activeSelf || retry.gameObject.activeSelf);
		GameObject select = Button<SelectObject>("Select");
		Program.Command("touch Select");
		Assert.Same(select.transform, SelectObject.s_SelectedObject);
		Button<StarGame>("StarGame");
		Program.Command("touch StarGame");
		Assert.Equal("Stage_001", Application.loadedLevelName);
		Assert.Null(GameObject.Find("StarGame"));
		Button<BackToMenu>("BackToMenu");
		Program.Command("touch BackToMenu");
		Assert.Equal("MainUI", Application.loadedLevelName);
		// RestartGame sits on a GUITexture with a pixel inset instead of a Collider. With first
		// play set, its touch is expected to open Stage_002.
		GameObject restart = Build.Obj("Restart");
		Build.Add<GUITexture>(restart).pixelInset = new Rect(0, 0, 100, 40);
		Build.Add<RestartGame>(restart);
		GameManager.Instance.M_DataManager.SetFirstPlay(true);
		Time.timeScale = 0;
		Program.Command("touch Restart");
		Assert.Equal("Stage_002", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void LoadInfoShowsTheRaceFigures()
	{
		TestGame.Start("Stage_001");
		Engine.Frames(300);
		string text = GameObject.Find("LoadInfo").GetComponent<GUIText>().text;
		// Each figure in the overlay is checked against the live value it reports: active blue
		// enemies, the situation count and the item index.
		Assert.Contains("Enemy Blue: " + CEnemyFactory.Instance().m_pBluePool.Count(car => car.activeSelf), text);
		Assert.Contains("(" + CSituationFactory.Instance().m_nSituationCount + ")Situation Name: ", text);
		Assert.Contains("Item: " + ItemRandom.ItemIndex, text);
		Assert.Contains("\nFPS: 49.99", text);
	}

	[Fact]
	public void CarControllerPaintsItsCar()
	{
		TestGame.Fresh();
		CCarController car = Build.Add<CCarController>(Build.Obj("Car"));
		Build.Bind(car);
		car.m_vCarColor = Color.red;
		CCarController bare = Build.Add<CCarController>(Build.Obj("Bare")); // nothing bound: it turns itself off quietly
		// Standard error is captured for one frame so that any error printed while Bare turns
		// itself off fails the test.
		System.IO.TextWriter stderr = System.Console.Error, errors = new System.IO.StringWriter();
		System.Console.SetError(errors);
		Engine.Frame();
		System.Console.SetError(stderr);
		Assert.Equal("", errors.ToString());
		Assert.False(bare.enabled);
		Assert.Equal(Color.red, car.m_pBodyMaterial.GetColor("_CarPaint"));
		// SetColor is expected to repaint the wheel material as well as the body.
		car.SetColor(new Color(0, 0, 1));
		Assert.Equal(new Color(0, 0, 1), car.m_pWheelMaterial.GetColor("_CarPaint"));
		Cubemap map = new Cubemap();
		car.SetReflectionMap(map);
		Assert.Same(map, car.m_pGlassMaterial.GetTexture("_CubeTex"));
	}
}
