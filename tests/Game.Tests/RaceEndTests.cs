/*
 * Follows races to their ends: boss wins and losses, the endless time limit, repairs, pause,
 * restart and fuel, and sharing the result. Race starts from the menu with a chosen car, boss and
 * number of unlocked bosses, then switches traffic off. Crash ends a race by taking all HP, and
 * Until polls the screen every 10 frames for a label. Results are checked against a new
 * CDataManager, which reads what was saved, and against the HUD's result labels.
 */
using System.Linq;
using Common;
using UnityEngine;
using Xunit;

public class RaceEndTests
{
	static GameManager Game { get { return GameManager.Instance; } }
	static SpeedInfo Info { get { return Game.M_Player.GetComponent<SpeedInfo>(); } }
	static DockPlayScene Hud { get { return Game.M_MainGameUICamera.GetComponent<DockPlayScene>(); } }
	/// <summary>
	/// Each read runs the screen command again, so two reads can differ once frames have passed
	/// between them.
	/// </summary>
	static string Screen { get { return Program.Command("screen"); } }

	// a race started from the menu with that car (and boss, the bosses up to `unlocked` open); no traffic comes, so only the test's own crashes happen
	static void Race(int car, int boss = -1, int unlocked = 0)
	{
		TestGame.Start("MainUI", car, unlocked);
		// Without a boss, LET'S RACE starts the endless race, as the tests that pass only a car
		// show.
		if (boss >= 0) { Program.Command("click OnClickButtonBossBattle"); Program.Command("click OnClickBoss" + boss); }
		Program.Command("click OnClickButtonLetsRace");
		NoTraffic();
	}

	static void NoTraffic()
	{
		// Two frames let the race scene load before EnemyController is looked up by name; a
		// restarted race needs this call again.
		Engine.Frames(2);
		GameObject.Find("EnemyController").SetActive(false);
	}

	// a red car's back just ahead: all HP gone
	static void Crash()
	{
		Vector3 p = Game.M_Player.transform.position;
		// 6.5 ahead is the spot where a Red car's crash takes all HP, and one frame lets the crash
		// happen.
		CEnemyFactory.CreateEnemy(EEnemy.Red, new Vector3(p.x, 0, p.z + 6.5f), 50, 50, 50, 50, 50, 50, 50, 50);
		Engine.Frame();
	}

	public static string Until(string text)
	{
		// Polls at most 800 times, 10 frames apart (8000 frames in all), then asserts, so a label
		// that never appears fails with the screen text.
		for (int i = 0; i < 800 && !Screen.Contains(text); i++) Engine.Frames(10);
		Assert.Contains(text, Screen);
		return Screen;
	}

	// boss 1 against a slower (car 0) or faster (car 6) car; it unlocks the next boss only while it is the newest one
	[Theory]
	[InlineData(6, 1, true)]
	[InlineData(6, 2, true)]
	[InlineData(0, 1, false)]
	public void BossRaceGoesToTheFirstCarThroughTheGoal(int car, int unlocked, bool wins)
	{
		// Cases: car 6 with boss 1 as the newest wins and unlocks the next boss; with 2 unlocked,
		// car 6 wins without unlocking and the boss level stays 2; car 0 loses and nothing
		// unlocks.
		Race(car, 1, unlocked);
		string s = Until(wins ? "_panelWin" : "_panelLose");
		Assert.Equal(wins && unlocked == 1, s.Contains("_labelBossUnlock: BOSS TESLA ROADSTER UNLOCKED!"));
		if (wins) Assert.Contains("_labelLevelUpValue: 2", Until("_panelLevelUp"));
		s = Until("_panelResultBoss");
		// A win pays 800 coins and a loss pays 0, and a win takes the level from 1 to 2.
		Assert.Contains("_labelRewardCoinValueBoss: " + (wins ? 800 : 0), s);
		CDataManager saved = new CDataManager();
		Assert.Equal(wins && unlocked == 1 ? 2 : unlocked, saved.GetBossLevel());
		Assert.Equal(wins ? 2 : 1, saved.GetLevel());
		// Win exp is 150 less the 100 used by the level-up to 2, so 50, plus 5 per awesome; a loss
		// keeps only the awesome bonus, for example 3 awesomes give 15.
		Assert.Equal((wins ? 150 - 100 : 0) + 5 * Game.M_Player.GetComponent<BehaviourSpeedUp>().m_AwesomeCount, saved.GetExp());
		Assert.Equal(wins, saved.GetBoss_BMW_HighScore() > 0);
		// The saved totals must equal the totals that the result panel shows.
		Assert.Equal(int.Parse(Hud.m_CENTER._labelTotalCoinValueBoss.Text), saved.GetCoin());
		Assert.Equal(int.Parse(Hud.m_CENTER._labelTotalGoldValueBoss.Text), saved.GetGold());
	}

	// boss 0 with its traffic and items, steered from lane to lane: the goal takes the traffic off the road, so no repair comes and the race is paid once
	[Fact]
	public void WonBossRaceStopsItsTrafficAndIsPaidOnceWithTheGoldPickedUp()
	{
		TestGame.Start("MainUI");
		TestGame.Click("OnClickButtonBossBattle", "OnClickBoss0", "OnClickButtonLetsRace");
		Engine.Frames(150);
		// Steer collects every screen until the result panel, so the win, gold and item icons can
		// be found anywhere on the way.
		string screens = RaceTests.Steer("_panelResultBoss");
		int gold = Game.M_Player.GetComponent<BehaviourUpdateCoin_Gold>().s_nGoldCollectedinRace;
		Assert.True(gold > 0);
		foreach (string s in new[] { "_panelWin", "_labelGold: " + gold, "_spriteItem_1", "_spriteItem_2", "_spriteItem_3" }) Assert.Contains(s, screens);
		CEnemyFactory traffic = CEnemyFactory.Instance();
		// No car from the three pools may still be active after the goal.
		Assert.DoesNotContain(traffic.m_pBluePool.Concat(traffic.m_pGreenPool).Concat(traffic.m_pRedPool), c => c.activeInHierarchy);
		Engine.Frames(500);
		Assert.DoesNotContain("_panelRevenge", screens + Screen);
		// The gold total is 2 more than the gold picked up, so 3 picked up shows 5, and the menu
		// must show the same.
		Assert.Equal((2 + gold).ToString(), Hud.m_CENTER._labelTotalGoldValueBoss.Text);
		string coins = Hud.m_CENTER._labelTotalCoinValueBoss.Text;
		string menu = TestGame.Click("OnClickButtonContinue");
		// The trailing newline makes the number match in full, so 12 cannot pass as the start of
		// 120.
		Assert.Contains("_labelCoin: " + coins + "\n", menu);
		Assert.Contains("_labelGold: " + (2 + gold) + "\n", menu);
	}

	[Fact]
	public void EndlessTargetAddsTimeTillTheTimeRunsOutThenTheResultIsSaved()
	{
		Race(2);
		// The coin balance is set to 9500 so the saved total can be checked as 9500 plus the run's
		// coins.
		Game.M_nCoin = 9500;
		// By the time the target reads 18000M, the clock is expected to show over a minute, the
		// time added by reaching the 8000M target.
		Assert.Contains("_labelTime: 01:0", Until("/18000M"));
		// Under ten seconds, the clock is expected in red.
		Assert.Matches("_labelTime: 00:0[0-9:]+ \\[color 255,0,0\\]\n", Until("_labelTime: 00:0"));
		// The time-out panel comes before the endless result.
		Assert.DoesNotContain("_panelResultEndless", Until("_panelTimeOut"));
		string s = Until("_panelResultEndless");
		CDataManager saved = new CDataManager();
		// The record is saved in metres; 17 km gives a reward of 17 × 50 = 850 coins and an exp of
		// 17 × 20 = 340, less the 100 used for level 2, so 240.
		int km = saved.GetEndless_HighScore() / 1000;
		Assert.Equal(17, km);
		Assert.Contains("_labelRewardCoinValueEndless: " + km * 50, s);
		Assert.Equal(9500 + int.Parse(Hud.m_CENTER._labelTotalCoinValueEndless.Text), saved.GetCoin());
		Assert.Equal(2, saved.GetLevel());
		Assert.Equal(km * 20 - 100, saved.GetExp());
		// A freshly initialised achievement manager must read the first achievement as done.
		CAchievement_Manager achievements = new CAchievement_Manager();
		achievements.Init();
		Assert.True(achievements.m_AchievementSystem[0].m_state);
	}

	[Fact]
	public void RepairCostsGoldDoublingEachTimeThenTheUnpaidMiniShopEndsTheRace()
	{
		Race(0, 0);
		// With 3 gold, the first repair costs 2 and leaves 1; the second costs 4, more than is
		// left, and opens the mini shop.
		Game.M_nGold = 3;
		Engine.Frames(100);
		Crash();
		Assert.Contains("_buttonRevenge: REPAIR: 2", Screen);
		// While the repair panel is up, the game is frozen at time scale 0.
		Assert.Equal(0f, Time.timeScale);
		Program.Command("click OnClickButtonRevenge");
		Assert.Equal(1, new CDataManager().GetGold());
		Assert.Equal(7, Info.HP);
		// After a repair, HP is back at 7 and the car is invisible for a while; the distance still
		// grows afterwards, so the race goes on.
		Assert.True(Game.M_Player.GetComponent<BehaviourInvisible>().m_isInvisible);
		Assert.DoesNotContain("_panelRevenge", Screen);
		Engine.Frames(150);
		float d = Info.m_fDistance;
		Engine.Frames(200);
		Assert.True(Info.m_fDistance > d);
		Crash();
		Assert.Contains("_buttonRevenge: REPAIR: 4", Screen);
		Program.Command("click OnClickButtonRevenge");
		Assert.Contains("_labelOutOfMoney", Screen);
		// Gold1 clicked with Pays off adds nothing, so gold stays 1, and closing the shop then
		// ends the race with the result panel.
		Program.Command("click OnClickButtonGold1");
		Assert.Contains("_labelUserGold: 1", Screen);
		Assert.Equal(1, new CDataManager().GetGold());
		Program.Command("click OnClickButtonCloseShop");
		Assert.Contains("_panelResultBoss", Screen);
	}

	[Fact]
	public void PauseStopsTheRaceResumeCountsBackInLeavingTheAppPausesAndQuitGoesToTheMenu()
	{
		Race(0);
		Engine.Frames(200);
		Program.Command("click OnClickButtonPauseGame");
		// While paused, the distance must not change across 100 frames.
		float d = Info.m_fDistance;
		Engine.Frames(100);
		Assert.Equal(d, Info.m_fDistance);
		Program.Command("click OnClickButtonMusicToggle");
		Program.Command("click OnClickButtonSoundToggle");
		string s = Screen;
		Assert.Contains("_buttonMusic: OFF", s);
		Assert.Contains("_buttonSound: OFF", s);
		// Both toggles are saved as off.
		Assert.False(new CDataManager().GetMusic() || new CDataManager().GetSound());
		Program.Command("click OnClickButtonResume");
		// Resume starts a countdown; 150 frames later, time runs at 1 again and the pause button
		// is back.
		Assert.Contains("_label3", Screen);
		Engine.Frames(150);
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("_buttonPauseGame", Screen);
		// The background command acts as leaving the app and pauses the race.
		Program.Command("background");
		Assert.Contains("_panelPauseGame", Screen);
		Assert.Equal(0f, Time.timeScale);
		Program.Command("click OnClickButtonQuit");
		Assert.Equal("MainUI", Application.loadedLevelName);
		// Quitting loads the menu and restores time scale 1.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RestartTakesFuelOrRefillsForGoldAndContinueShowsTheNewTotalsInTheMenu()
	{
		Race(0, 0);
		Game.M_nGold = 2;
		Engine.Frames(100);
		Program.Command("click OnClickButtonPauseGame");
		Program.Command("click OnClickButtonRestart");
		// A restart takes one fuel, leaving 8, and starts the distance over.
		Assert.Equal(8, new CDataManager().GetFuel());
		Assert.True(Info.m_fDistance < 5);
		Game.M_nFuel = 0;
		Program.Command("click OnClickButtonPauseGame");
		Program.Command("click OnClickButtonRestart");
		// With no fuel, a restart shows the out-of-fuel panel; refilling for the 2 gold set above
		// gives 9 fuel and 0 gold.
		Assert.Contains("_panelOutOfFuel", Screen);
		Program.Command("click OnClickButtonReFill");
		Assert.Equal(9, new CDataManager().GetFuel());
		Assert.Equal(0, new CDataManager().GetGold());
		// The restarted race needs its traffic switched off again.
		NoTraffic();
		Engine.Frames(300);
		Crash();
		Program.Command("click OnClickButtonNoRevenge");
		Assert.Contains("_panelResultBoss", Screen);
		string coins = Hud.m_CENTER._labelTotalCoinValueBoss.Text;
		// With fuel at 0 and no gold left, the refill cannot be paid; closing the shop leaves the
		// result panel with the saved coins unchanged.
		Game.M_nFuel = 0;
		Program.Command("click OnClickButtonRestart");
		Program.Command("click OnClickButtonReFill");
		Program.Command("click OnClickButtonCloseShop");
		Assert.Contains("_panelResultBoss", Screen);
		Assert.Equal(int.Parse(coins), new CDataManager().GetCoin());
		Program.Command("click OnClickButtonContinue");
		Engine.Frames(2);
		Assert.Equal("MainUI", Application.loadedLevelName);
		// Continue loads the menu, which shows those coins.
		Assert.Contains("_labelCoin: " + coins, Screen);
	}

	[Fact]
	public void FacebookLoginAndShareFromTheResultAndANewRecordReachesTheMenuLeaderboard()
	{
		Race(0);
		Engine.Frames(100);
		Crash();
		Program.Command("click OnClickButtonNoRevenge");
		Assert.Contains("_buttonLoginFacebookEndless: LOGIN", Screen);
		// A login from the result panel reports no network while the network is unreachable.
		Application.internetReachability = NetworkReachability.NotReachable;
		Program.Command("click OnClickButtonLoginFacebook");
		Assert.Contains("_labelInfoEndless: INTERNET NOT FOUND", Screen);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Program.Command("click OnClickButtonLoginFacebook");
		Assert.True(FB.IsLoggedIn);
		// A second click while logged in shares instead, and the posted message carries the final
		// distance.
		Program.Command("click OnClickButtonLoginFacebook");
		Assert.Contains("_labelInfoEndless: SHARE COMPLETED", Screen);
		Assert.Contains(" has reached " + Hud.finalDistance + "m.", FB.Posted[FB.Posted.Count - 1]["message"]);
		int first = new CDataManager().GetEndless_HighScore();
		// A restart raced for 300 frames instead of 100 is expected to set a higher record, which
		// then tops the menu leaderboard.
		Program.Command("click OnClickButtonRestart");
		NoTraffic();
		Engine.Frames(300);
		Crash();
		Program.Command("click OnClickButtonNoRevenge");
		int record = new CDataManager().GetEndless_HighScore();
		Assert.True(record > first);
		Program.Command("click OnClickButtonContinue");
		Engine.Frames(2);
		Program.Command("click OnClickButtonLeaderboard");
		Assert.Contains("_labelLeaderboardValue_0: " + record, Screen);
	}
}
