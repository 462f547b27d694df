/*
 * Starts races from the menu and checks them while they run: the car, boss, paint and upgrades
 * they are set up with, speeds, steering, traffic, coin shapes and the HUD. Race clicks the given
 * map buttons and then LET'S RACE, waits two frames for Stage_001 and returns the player. Dock
 * reads the HUD from the UI camera. Most tests switch off EnemyController to keep traffic out, and
 * Steer is also used by the boss-race test in RaceEndTests.
 */
using System.Linq;
using Common;
using UnityEngine;
using Xunit;

// Stage_001 reached from the menu's LET'S RACE: set-up, running, steering, traffic, coin shapes and the HUD.
public class RaceTests
{
	// the menu's race map clicks, then LET'S RACE
	static GameObject Race(params string[] clicks)
	{
		// Append adds LET'S RACE after the map clicks, so a call with no clicks still starts the
		// default race.
		foreach (string c in clicks.Append("OnClickButtonLetsRace")) Program.Command("click " + c);
		Engine.Frames(2);
		Assert.Equal("Stage_001", Application.loadedLevelName);
		return GameManager.Instance.M_Player;
	}

	static DockPlayScene Dock { get { return GameObject.Find("UI Root/UI Camera").GetComponent<DockPlayScene>(); } }

	[Fact]
	public void BossRaceIsSetUpWithTheChosenCarAndGoesWhenTheCountdownEnds()
	{
		// Car 2 with two bosses unlocked; the upgrades and paint set before the race must show in
		// the car's speeds and colour.
		TestGame.Start("MainUI", 2, 2);
		CDataManager data = GameManager.Instance.M_DataManager;
		data.SetLevelUpgradePath(3, "Tesla_Engine");
		data.SetLevelUpgradePath(2, "Tesla_Intake");
		data.SetTeslaColor(ECarPaint.color3);
		SpeedInfo s = Race("OnClickButtonBossBattle", "OnClickBoss2").GetComponent<SpeedInfo>();
		GameObject boss = GameManager.Instance.M_Opponent;
		// One string compares the scene names, the player's normal and maximum speed, and the
		// opponent's name, visibility and speeds, so a failure shows every value at once.
		Assert.Equal("Environment_01(Clone) P_Tesla_Roadter(Clone) 153/224 Opponent2(Clone) True 165/240", string.Join(" ", GameManager.Instance.M_Environment.name,
			s.name, s.m_fSpeedNormal + "/" + s.m_fSpeedMax, boss.name, boss.activeSelf, boss.GetComponent<SpeedInfo>().m_fSpeedNormal + "/" + boss.GetComponent<SpeedInfo>().m_fSpeedMax));
		Assert.Equal((Color)new Color32(250, 200, 0, 255), s.m_PlayerBody.renderer.material.GetColor("_CarPaint"));
		// The pause button is expected to appear between frames 145 and 150, when the countdown
		// ends.
		Engine.Frames(145);
		Assert.DoesNotContain("_buttonPauseGame", Program.Command("screen"));
		Engine.Frames(5);
		string screen = Program.Command("screen");
		Assert.Contains("_buttonPauseGame", screen);
		// At the start, the item bar reads 0 of 10 and the position slider runs to 3000.
		Assert.Contains("_progressBar_3: 0/10", screen);
		Assert.Matches("_sliderPositionMyCar: [0-9.]+/3000", screen);
	}

	[Fact]
	public void EndlessRaceRunsWithoutTheOpponentAgainstTheDistanceTarget()
	{
		TestGame.Start("MainUI");
		SpeedInfo s = Race("OnClickButtonEndless").GetComponent<SpeedInfo>();
		Assert.False(GameManager.Instance.M_Opponent.activeSelf);
		Assert.False(GameManager.Instance.M_Environment.GetComponent<RoadController>().m_Goal.activeSelf);
		Engine.Frames(400);
		Program.Command("click OnClickButtonPauseGame");
		string screen = Program.Command("screen");
		// After 400 frames and a pause, the label shows the rounded distance against the 8000M
		// target, and the opponent's marker is hidden.
		Assert.Contains("_labelDistance: " + Mathf.RoundToInt(s.m_fDistance) + "M/8000M", screen);
		Assert.Equal("00:51", Dock.m_TOP._labelTime.Text.Substring(0, 5));
		Assert.False(Dock.m_TOP._sliderPositionOpponent.Thumb.IsVisible);
	}

	[Fact]
	public void CarsComeUpToSpeedUnderTheirMaximumWhileRoadCameraAndWheelsFollow()
	{
		TestGame.Start("MainUI");
		GameObject player = Race("OnClickButtonBossBattle");
		GameObject.Find("EnemyController").SetActive(false);
		SpeedInfo p = player.GetComponent<SpeedInfo>(), b = GameManager.Instance.M_Opponent.GetComponent<SpeedInfo>();
		GameObject[] road = GameManager.Instance.M_Environment.GetComponent<RoadController>().m_RoadPool;
		Transform wheel = player.transform.Find("Wheels/Wheel_0");
		float d = p.m_fDistance;
		Quaternion turn = wheel.localRotation;
		// Road pieces whose z grew during a frame are counted, since that is how a piece moved
		// back to the front shows.
		int recycled = 0;
		for (int i = 0; i < 400; i++)
		{
			float[] z = road.Select(r => r.transform.localPosition.z).ToArray();
			Engine.Frame();
			recycled += road.Where((r, k) => r.transform.localPosition.z > z[k]).Count();
			// No frame may take either car over its maximum; after 400 frames, both are at least
			// at 90% of normal speed and each has gone over 400.
			Assert.True(p.FSpeedCurrent <= p.m_fSpeedMax && b.FSpeedCurrent <= b.m_fSpeedMax);
		}
		Assert.InRange(p.FSpeedCurrent, 0.9f * p.m_fSpeedNormal, p.m_fSpeedMax);
		Assert.InRange(b.FSpeedCurrent, 0.9f * b.m_fSpeedNormal, b.m_fSpeedMax);
		Assert.True(p.m_fDistance - d > 400 && b.m_fDistance > 400 && recycled > 3);
		Assert.NotEqual(turn, wheel.localRotation);
		// Holding D for 100 frames puts the player's particle object in the right lane at x 8,
		// with the camera following part of the way, between 4 and 8.
		Program.Command("key D");
		Engine.Frames(100);
		Assert.Equal(8f, GameObject.Find("PlayerPartical").transform.position.x);
		Assert.InRange(GameObject.Find("MainCameraManager").transform.position.x, 4f, 8f);
	}

	[Fact]
	public void KeysAndTouchButtonsMoveTheCarLaneByLaneWithinTheSideLimits()
	{
		TestGame.Start("MainUI");
		GameObject player = Race("OnClickButtonEndless");
		GameObject.Find("EnemyController").SetActive(false);
		// Each command is followed by 60 frames; the lanes read 8 8 0 -8 -8 0 -8 because D at x 8
		// and A at -8 move no further.
		string lanes = "";
		foreach (string c in new[] { "key D", "key D", "key A", "key A", "key A", "touch BRight", "touch BLeft" })
		{
			Program.Command(c);
			Engine.Frames(60);
			lanes += player.transform.position.x + " ";
		}
		Assert.Equal("8 8 0 -8 -8 0 -8 ", lanes);
		// BRight held down; a mouse button let go over BLeft releases only BLeft
		Engine.PointerTarget = GameObject.Find("BRight").GetComponent<Collider>();
		Engine.Touch(Vector2.zero, TouchPhase.Began); Engine.Frame();
		Engine.PointerTarget = GameObject.Find("BLeft").GetComponent<Collider>();
		Engine.MouseUp(Vector2.zero); Engine.Frame();
		// TurnRight must still be queued after the release over BLeft.
		Assert.Contains(EHandleEven.TurnRight, player.GetComponent<PlayerTurn>().m_KeyEvents);
	}

	[Fact]
	public void OpponentAndTrafficTurnOffTheLaneOfACarAhead()
	{
		TestGame.Start("MainUI");
		GameObject player = Race("OnClickButtonBossBattle");
		GameObject.Find("EnemyController").SetActive(false);
		Engine.Frames(300);
		// A Blue car is placed 15 ahead of the opponent, and a Green car 300 ahead of the player
		// in lane -8 with a Blue car 20 beyond it; within 120 frames, both the opponent and the
		// Green car must move to lane 0.
		Vector3 at = GameManager.Instance.M_Opponent.transform.position, ahead = player.transform.position + new Vector3(-8, 0, 300);
		CEnemyFactory.CreateEnemy(EEnemy.Blue, at + new Vector3(0, 0, 15), 50, 51, 0, 0, 0, 0, 0, 0);
		CEnemyFactory.CreateEnemy(EEnemy.Blue, ahead + new Vector3(0, 0, 20), 50, 51, 0, 0, 0, 0, 0, 0);
		CEnemyFactory.CreateEnemy(EEnemy.Green, ahead, 0, 0, 90, 91, 0, 0, 0, 0);
		GameObject green = CEnemyFactory.m_lastEnemy;
		Engine.Frames(120);
		Assert.Equal(0f, GameManager.Instance.M_Opponent.transform.position.x);
		Assert.Equal(0f, green.transform.position.x);
	}

	[Fact]
	public void TrafficComesInSituationsOfTheModeConfigAndLeavesFarBehind()
	{
		TestGame.Start("MainUI");
		GameObject player = Race("OnClickButtonBossBattle");
		CEnemyFactory f = CEnemyFactory.Instance();
		GameObject[] pools = f.m_pBluePool.Concat(f.m_pGreenPool).Concat(f.m_pRedPool).Concat(f.m_pRed1Pool).ToArray();
		Engine.Frames(145);
		// No situation has been laid by frame 145, before the countdown ends.
		Assert.Equal(0, CSituationFactory.Instance().m_nSituationCount);
		for (int i = 0; i < 600; i++)
		{
			bool[] was = pools.Select(c => c.activeSelf).ToArray();
			Engine.Frame();
			// Only cars switched on in this frame are checked: they must appear in a lane with a
			// normal speed of 50 to 59 for Blue and 60 to 69 for the others.
			foreach (GameObject car in pools.Where((c, k) => c.activeSelf && !was[k]))
			{
				Assert.Contains(car.transform.position.x, new[] { -8f, 0f, 8f });
				Assert.InRange(car.GetComponent<SpeedInfo>().m_fSpeedNormal, car.tag == "Blue" ? 50 : 60, car.tag == "Blue" ? 59 : 69);
			}
		}
		// After 600 frames, more than 3 situations have run, the situation type is 1 and a Green
		// car is on the road.
		Assert.True(CSituationFactory.Instance().m_nSituationCount > 3 && EnemyController.Instance()._currentSiType == 1);
		Assert.Contains(f.m_pGreenPool, c => c.activeSelf);
		float pz = player.transform.position.z;
		foreach (GameObject car in pools.Where(c => c.activeSelf))
		{
			CEnemy e = car.GetComponent<CEnemy>();
			float dz = car.transform.position.z - pz;
			// Cars less than 190 ahead must show the high model, and those 210 to 690 ahead the
			// medium one; the band from 190 to 210 and anything from 690 on go unchecked.
			if (dz < 190 || dz > 210 && dz < 690) Assert.Equal(dz < 190 ? "high" : "medium", e.m_modelHight.activeSelf ? "high" : e.m_modelMedium.activeSelf ? "medium" : "none");
		}
		// A Red car 1001 behind and gold 41 behind are both expected to be gone after one frame.
		CEnemyFactory.CreateEnemy(EEnemy.Red, new Vector3(0, 0, pz - 1001), 70, 71, 0, 0, 0, 0, 0, 0);
		GameObject red = CEnemyFactory.m_lastEnemy;
		CItemFactory.CreateItem(EItem.ItemDiamond, new Vector3(8, 1, pz - 41));
		GameObject gold = GameObject.FindGameObjectsWithTag("Gold").Single(g => g.transform.position.z == pz - 41);
		Engine.Frame();
		Assert.False(red.activeSelf || gold.activeSelf);
	}

	// steers into the left lane, then across to the right one and back, each 20 screens (every 20 frames) till `until` shows; returns the screens
	public static string Steer(string until)
	{
		string screens = "";
		for (int i = 0; i < 150 && !screens.Contains(until); i++)
		{
			// Each i is 20 frames: i 0 presses A once, i 20, 60, 100 and 140 press D twice, and i
			// 40, 80 and 120 press A twice, so the car swings between the side lanes for at most
			// 150 × 20 = 3000 frames.
			if (i % 20 == 0) foreach (string k in i == 0 ? new[] { "A" } : i % 40 == 20 ? new[] { "D", "D" } : new[] { "A", "A" }) Program.Command("key " + k);
			Engine.Frames(20);
			screens += Program.Command("screen");
		}
		return screens;
	}

	[Fact]
	public void SteeringAcrossTheLanesPicksUpTheGoldAndItemsTheSituationsLay()
	{
		TestGame.Start("MainUI");
		Race("OnClickButtonEndless");
		Engine.Frames(150);
		// Stops once 3 gold shows; all three item icons must have appeared on some screen on the
		// way.
		string screens = Steer("_labelGold: 3");
		foreach (string item in new[] { "_spriteItem_1", "_spriteItem_2", "_spriteItem_3" }) Assert.Contains(item, screens);
		Assert.Contains("_labelGold: 3", screens);
	}

	// the coins laid with one coin shape, by lane from the nearest
	static string NextCoinShape(ItemController items)
	{
		GameObject[] pool = CItemFactory.Instance().m_pCoinPool;
		// Waits up to 600 frames for _currentCoinSi to change, then lists the x of the coins
		// switched on in that frame with z under 50, nearest first; it returns null if no change
		// comes.
		for (int si = items._currentCoinSi, i = 0; i < 600; i++)
		{
			bool[] was = pool.Select(c => c.activeSelf).ToArray();
			Engine.Frame();
			if (items._currentCoinSi != si)
				return string.Join(" ", pool.Where((c, k) => c.activeSelf && !was[k] && c.transform.position.z < 50).OrderBy(c => c.transform.position.z).Select(c => c.transform.position.x));
		}
		return null;
	}

	[Fact]
	public void CoinShapesAreLaidAtTheirDistances()
	{
		TestGame.Start("MainUI");
		SpeedInfo s = Race("OnClickButtonBossBattle").GetComponent<SpeedInfo>();
		ItemController items = GameObject.Find("ItemController").GetComponent<ItemController>();
		// The first shape is five coins in the middle lane and the second runs from lane -8 to 8;
		// by then the car has gone 500 to 510.
		Assert.Equal("0 0 0 0 0", NextCoinShape(items));
		Assert.Equal("-8 -8 0 8 8", NextCoinShape(items));
		Assert.InRange(s.m_fDistance, 500, 510);
	}

	[Fact]
	public void HudShowsTheRaceAsItGoes()
	{
		TestGame.Start("MainUI");
		GameObject player = Race("OnClickButtonBossBattle");
		Engine.Frames(400);
		Program.Command("click OnClickButtonPauseGame");
		SpeedInfo s = player.GetComponent<SpeedInfo>(), b = GameManager.Instance.M_Opponent.GetComponent<SpeedInfo>();
		BehaviourUpdateCoin_Gold got = player.GetComponent<BehaviourUpdateCoin_Gold>();
		DockPlayScene.uiTOP top = Dock.m_TOP;
		// After 400 frames and a pause, each HUD value must equal its source: the rounded speed
		// with KM/H, HP, coins, gold, both distances on the sliders and the raw speed on the speed
		// slider.
		Assert.Equal(Mathf.RoundToInt(s.FSpeedCurrent) + " KM/H " + s.m_PlayerHP + " " + got.s_nCoinCollectedinRace + " " + got.s_nGoldCollectedinRace + " " + s.m_fDistance + " " + b.m_fDistance + " " + s.FSpeedCurrent,
			top._labelSpeed.Text + " " + top._labelHP.Text + " " + top._labelCoin.Text + " " + top._labelGold.Text + " " + top._sliderPositionMyCar.Value + " " + top._sliderPositionOpponent.Value + " " + top._sliderSpeed.Value);
		Assert.Equal("00:08", top._labelTime.Text.Substring(0, 5));
		// The screen text also prints HP, and the distance with no decimals.
		Assert.Contains("; HP: " + top._labelHP.Text + "; (", Program.Command("screen"));
		Assert.Contains("; Distance: " + s.m_fDistance.ToString("f0") + "m; ", Program.Command("screen"));
		// Nothing was picked up, so all three item bars are at 0.
		Assert.Equal(new[] { 0f, 0f, 0f }, new[] { top._progressBar_1.Value, top._progressBar_2.Value, top._progressBar_3.Value });
	}
}
