using System;
using System.IO;
using System.Linq;
using Common;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class RaceTests
{
	readonly ITestOutputHelper o;
	public RaceTests(ITestOutputHelper o) { this.o = o; }
	void Log(string s) { o.WriteLine(s); }

	[Fact]
	public void Explore3()
	{
		StringWriter err = new StringWriter();
		Console.SetError(err);
		TestGame.Start("MainUI", 0);
		Log(Program.Command("click OnClickButtonRaceMap"));
		Log(Program.Command("click OnClickButtonEndless"));
		Log(Program.Command("click OnClickButtonLetsRace"));
		Engine.Frames(2);
		GameManager gm = GameManager.Instance;
		Log(Application.loadedLevelName + " " + gm.M_nCurrentMode + " opp " + gm.M_Opponent.activeSelf + " goal " + gm.M_Environment.GetComponent<RoadController>().m_Goal.activeSelf);
		for (int i = 0; i < 8; i++) { Engine.Frames(400); Log(Program.Command("screen")); Log("sit " + CSituationFactory.Instance().m_nSituationCount + " type " + EnemyController.Instance()._currentSiType); }
		Log(err.ToString());
	}

	[Fact]
	public void Explore2()
	{
		StringWriter err = new StringWriter();
		Console.SetError(err);
		TestGame.Start("Stage_001");
		GameObject p = GameManager.Instance.M_Player;
		Engine.Frames(150);
		foreach (string c in new[] { "key D", "key D", "key D", "key A", "key A", "key A", "key A", "touch BRight", "touch BRight", "touch BLeft" })
		{
			Log(c + Program.Command(c));
			Log(" x " + p.transform.position.x + " v " + p.GetComponent<SpeedInfo>().FSpeedCurrent);
			Engine.Frames(60);
			Log(" x " + p.transform.position.x + " input " + p.GetComponent<PlayerTurn>().m_bGetInput);
		}
		Log(err.ToString());
	}

	[Fact]
	public void Explore()
	{
		StringWriter err = new StringWriter();
		Console.SetError(err);
		TestGame.Start("MainUI", 2);
		GameManager.Instance.M_DataManager.SetTeslaColor(Common.ECarPaint.color3);
		Log(Program.Command("click OnClickButtonRaceMap"));
		Log(Program.Command("click OnClickButtonBossBattle"));
		Log(Program.Command("click OnClickBoss2"));
		Log(Program.Command("click OnClickButtonLetsRace"));
		Engine.Frames(2);
		Log(Application.loadedLevelName);
		GameManager gm = GameManager.Instance;
		GameObject p = gm.M_Player, op = gm.M_Opponent;
		SpeedInfo ps = p.GetComponent<SpeedInfo>(), os = op.GetComponent<SpeedInfo>();
		Log(gm.M_Environment.name + " " + p.name + " " + op.name + " " + op.activeSelf + " n " + ps.m_fSpeedNormal + " max " + ps.m_fSpeedMax + " acc " + ps.m_fAcceleration + " opp n " + os.m_fSpeedNormal + " " + os.m_fSpeedMax);
		Log("paint " + ps.m_PlayerBody.renderer.material.GetColor("_CarPaint"));
		Log(Program.Command("screen"));
		CEnemyFactory f = CEnemyFactory.Instance();
		for (int i = 0; i < 30; i++)
		{
			Engine.Frames(50);
			int act = f.m_pBluePool.Count(c => c.activeSelf) + f.m_pGreenPool.Count(c => c.activeSelf) + f.m_pRedPool.Count(c => c.activeSelf) + f.m_pRed1Pool.Count(c => c.activeSelf);
			int coins = CItemFactory.Instance().m_pCoinPool.Count(c => c.activeSelf);
			Log(i + ": p " + p.transform.position + " v " + ps.FSpeedCurrent.ToString("f1") + " d " + ps.m_fDistance.ToString("f0") + " | op " + op.transform.position + " v " + os.FSpeedCurrent.ToString("f1") + " d " + os.m_fDistance.ToString("f0") + " | enemies " + act + " coins " + coins + " sit " + CSituationFactory.Instance().m_nSituationCount + " type " + EnemyController.Instance()._currentSiType + " coinSi " + GameObject.Find("ItemController").GetComponent<ItemController>()._currentCoinSi
				+ " cam " + GameObject.Find("MainCameraManager").transform.position + " fx " + GameObject.Find("PlayerPartical").transform.position + " road0 " + gm.M_Environment.GetComponent<RoadController>().m_RoadPool[0].transform.localPosition.z);
		}
		Log(Program.Command("screen"));
		Log(err.ToString());
	}
}
