/*
 * Checks the main menu: restoring a returning player's status, refilling fuel over time or for
 * gold, options that persist, choosing race mode and boss, starting a race, and stepping back with
 * Escape. Screen text is matched line by line, so a trailing \n pins the end of a value.
 */
using System;
using System.Globalization;
using Common;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void ReturningPlayerStartsInTheMenuWithTheSavedStatusAndFuelBack()
	{
		CDataManager data = TestGame.Fresh();
		data.SetFirstPlay(false);
		data.SetCurrentCar(0);
		data.AddItemBuying("0");
		data.AddItemBuying("3");
		data.SetDisplayName("ANNA");
		data.SetCoin(4321);
		data.SetGold(7);
		data.SetLevel(2);
		data.SetExp(30);
		data.SetBossLevel(2);
		data.SetFuel(3);
		// The fuel time is written twelve minutes back in round-trip format, which must yield two
		// cans, so 3 becomes 5.
		PlayerPrefs.SetString("FuelTime", DateTime.Now.AddMinutes(-12).ToString("o", CultureInfo.InvariantCulture));
		Program.Register();
		Engine.LoadScene(0);
		Engine.Frames(3);
		Assert.Equal("MainUI", Application.loadedLevelName);
		string s = Program.Command("screen");
		// Level 2 needs 200 exp, so 30 exp shows as 0.15 of the bar. With 5 cans, fuel sprites 0
		// to 4 are full and 5 is empty.
		foreach (string line in new[] { "_labelUserName: ANNA", "_labelUserLevelValue: 2\n", "_progressBarLevel: 0.15/1", "_labelCoin: 4321", "_labelGold: 7\n",
			"_spriteFuel_4: GasFull", "_spriteFuel_5: GasEmpty", "_panelMyCar_3", "_labelRaceModeName: ENDLESS MODE" })
			Assert.Contains(line, s);
		// Only bought cars get a panel, so 3 is shown and 1 is not. The current Mazda's button is
		// disabled, and boss level 2 enables bosses up to 2.
		Assert.DoesNotContain("_panelMyCar_1", s);
		Assert.Equal(5, data.GetFuel());
		Assert.False(GameObject.Find("MyCar_Madza3").GetComponent<dfButton>().IsEnabled);
		Assert.True(TestGame.Menu._buttonBoss[2].IsEnabled);
		Assert.False(TestGame.Menu._buttonBoss[3].IsEnabled);
		Assert.Equal("LAMBORGHINI REVENTON", TestGame.Menu._listGarageCarButton[6].Text);
	}

	[Fact]
	public void RefillTimerCountsDownAndAddsACan()
	{
		TestGame.Start("MainUI");
		GameManager.Instance.M_nFuel = 9;
		// At 0.4 s a frame, 5 frames are 2 s, so the wait shows 4:58.
		Time.fixedDeltaTime = 0.4f;
		Engine.Frames(5);
		Assert.Contains("_labelCountdown: 4:58", Program.Command("screen"));
		// 749 frames make 299.6 s, just short of the five-minute wait. 751 frames make 300.4 s and
		// add the can.
		Engine.Frames(744);
		Assert.Equal(9, GameManager.Instance.M_DataManager.GetFuel());
		Engine.Frames(2);
		Assert.Equal(10, GameManager.Instance.M_DataManager.GetFuel());
		string s = Program.Command("screen");
		Assert.Contains("_spriteFuel_9: GasFull", s);
		// With the tank full the countdown reads 0:00.
		Assert.Contains("_labelCountdown: 0:00", s);
	}

	[Fact]
	public void RefillCostsTwoGoldElseSendsToTheBank()
	{
		TestGame.Start("MainUI");
		CDataManager data = GameManager.Instance.M_DataManager;
		GameManager.Instance.M_nFuel = 2;
		GameManager.Instance.M_nGold = 3;
		Assert.Contains("_panelPopupNotEnoughFuel", TestGame.Click("OnClickButtonRefill"));
		// Fill now costs 2 gold: 3 leaves 1, the tank becomes 10 and the popups close. With 1 gold
		// left, the same click asks for gold and charges nothing.
		string s = TestGame.Click("OnclickButtonPopupFillNow");
		Assert.Contains("_labelGold: 1\n", s);
		Assert.Contains("_spriteFuel_9: GasFull", s);
		Assert.DoesNotContain("_panelPopup", s);
		Assert.Equal(10, data.GetFuel());
		Assert.Equal(1, data.GetGold());
		Assert.Contains("_panelPopupNotEnough_Gold_Cash", TestGame.Click("OnClickButtonRefill", "OnclickButtonPopupFillNow"));
		Assert.Equal(1, data.GetGold());
		s = TestGame.Click("OnClickButtonPopupGoToBank");
		Assert.Contains("_labelTitleCashShop: CASH SHOP", s);
		Assert.DoesNotContain("_panelPopup", s);
	}

	[Fact]
	public void OptionsFlipMusicSoundAndLanguageAndAreKept()
	{
		TestGame.Start("MainUI");
		string s = TestGame.Click("OnClickButtonOption");
		Assert.Contains("_buttonMusicToggle: ON", s);
		Assert.Contains("_buttonSoundToggle: ON", s);
		s = TestGame.Click("OnClickButtonMusic", "OnClickButtonSound");
		Assert.Contains("_buttonMusicToggle: OFF", s);
		Assert.Contains("_buttonSoundToggle: OFF", s);
		// Music off pauses the current track, and sound off sets the SFX category volume to 0.
		Assert.True(AudioController.GetCurrentMusic().paused);
		Assert.Equal(0, AudioController.GetCategory("SFX").Volume);
		Assert.Contains("_buttonLanguageToggle: ENGLISH", s);
		Assert.Contains("_buttonLanguageToggle: TIẾNG VIỆT", TestGame.Click("OnClickButtonLanguage"));
		Assert.Contains("_buttonLanguageToggle: ENGLISH", TestGame.Click("OnClickButtonLanguage"));

		// A new GameManager and an SFX volume forced to 1 show that reloading MainUI restores the
		// saved off settings.
		GameManager.instance = new GameManager();
		AudioController.SetCategoryVolume("SFX", 1);
		Program.Command("load MainUI");
		Engine.Frame();
		Assert.Equal(0, AudioController.GetCategory("SFX").Volume);
		s = TestGame.Click("OnClickButtonOption");
		Assert.Contains("_buttonMusicToggle: OFF", s);
		Assert.Contains("_buttonSoundToggle: OFF", s);
		Assert.Contains("_buttonMusicToggle: ON", TestGame.Click("OnClickButtonMusic"));
		Assert.False(AudioController.GetCurrentMusic().paused);
		Assert.True(GameManager.Instance.M_DataManager.GetMusic());
	}

	[Fact]
	public void ChoosingTheRaceShowsItsCostAndRewardAndOnlyTheUnlockedBosses()
	{
		TestGame.Start("MainUI", 6);
		string s = TestGame.Click("OnClickButtonBossBattle");
		Assert.Contains("_labelRaceModeName: BOSS BATTLE", s);
		Assert.Contains("_labelMapDesc: Beat the boss car to the finish line", s);
		Assert.Contains("_labelRewardValue: 2\n", s);
		Assert.Contains("_buttonBoss_1:  (disabled)", s);
		// A locked boss cannot be clicked, and the reward shown stays at boss 0's 2.
		Assert.Equal("OnClickBoss1 is disabled", Program.Command("click OnClickBoss1"));
		Assert.Contains("_labelRewardValue: 2\n", Program.Command("screen"));
		// boss 0 beaten (no traffic) unlocks boss 1
		TestGame.Click("OnClickBoss0", "OnClickButtonLetsRace");
		Engine.Frames(2);
		// Disabling EnemyController removes the traffic so the race against boss 0 can be won.
		GameObject.Find("EnemyController").SetActive(false);
		RaceEndTests.Until("_panelResultBoss");
		TestGame.Click("OnClickButtonContinue");
		Engine.Frames(2);
		s = TestGame.Click("OnClickBoss1");
		// Winning boss 0 unlocks boss 1, whose reward is 3. Boss 2 stays locked, and the last
		// chosen boss is saved as 1.
		Assert.Contains("_labelRewardValue: 3\n", s);
		Assert.Contains("_buttonBoss_2:  (disabled)", s);
		Assert.Equal(ERaceMode.BossMode, GameManager.Instance.M_nCurrentMode);
		Assert.Equal(1, GameManager.Instance.M_DataManager.GetBossLestRace());
		Assert.Equal("OnClickBoss2 is disabled", Program.Command("click OnClickBoss2"));
		s = TestGame.Click("OnClickButtonEndless");
		Assert.Contains("_labelRaceModeName: ENDLESS MODE", s);
		// Endless mode costs 1 fuel and rewards 50, while the chosen boss is kept.
		Assert.Contains("_labelFuleValue: 1\n", s);
		Assert.Contains("_labelRewardValue: 50", s);
		Assert.Equal(ERaceMode.EndlessMode, GameManager.Instance.M_nCurrentMode);
		Assert.Equal(EBossModeChildren.Boss1, GameManager.Instance.M_BossModeChildren);
	}

	[Fact]
	public void LetsRaceNeedsACarAndTheFuelThenLoadsTheRace()
	{
		TestGame.Start("MainUI", -1);
		// Started with -1, the menu shows the no-car popup. Fuel 0 then gives the fuel popup and
		// the menu stays.
		Assert.Contains("_panelPopupNoCar", TestGame.Click("OnClickButtonLetsRace"));
		GameManager.Instance.M_IDPlayerCar = 0;
		GameManager.Instance.M_nFuel = 0;
		Assert.Contains("_panelPopupNotEnoughFuel", TestGame.Click("OnClickHideAllPopup", "OnClickButtonLetsRace"));
		Assert.Equal("MainUI", Application.loadedLevelName);
		GameManager.Instance.M_nFuel = 2;
		// With fuel 2 the loading screen and a tip appear first. The race loads on the next frame,
		// using one can.
		Assert.Matches("\n_textureSpriteLoading\n_labelTip: [A-Z ]+\\.\n", TestGame.Click("OnClickButtonBossBattle", "OnClickButtonLetsRace"));
		Assert.Equal("MainUI", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal("Stage_001", Application.loadedLevelName);
		Assert.Equal(1, GameManager.Instance.M_DataManager.GetFuel());
	}

	[Fact]
	public void EscapeStepsBackAndQuitsFromTheMainMenu()
	{
		TestGame.Start("MainUI");
		// Each Escape steps back one level: car store to garage, garage to race map, then the quit
		// popup. Quit yes sets QuitRequested.
		TestGame.Click("OnClickButtonGarage", "OnClickButtonCarStore", "key Escape");
		Assert.True(TestGame.Menu._panelMainGarage.IsVisible);
		Assert.False(TestGame.Menu._panelMainGarageCarStore.IsVisible);
		Assert.Contains("_panelRaceMap", TestGame.Click("key Escape"));
		Assert.DoesNotContain("_panelPopupQuit", Program.Command("screen"));
		Assert.Contains("_panelPopupQuit", TestGame.Click("key Escape"));
		Assert.False(Engine.QuitRequested);
		TestGame.Click("OnClickButtonQuitYes");
		Assert.True(Engine.QuitRequested);
	}
}
