/*
 * Drives the main menu's profile, achievement, cash shop and Facebook screens through button
 * clicks, then checks the labels that the screen command prints. TestGame.Click returns the screen
 * text after its clicks, so one call both acts and reads. Saved state is checked by replacing
 * GameManager.instance with a new manager and reading the totals again. OpenIAB.Pays decides
 * whether a purchase is paid, and FB.Posted records what was sent to Facebook.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ProfileShopTests
{
	[Fact]
	public void ProfileShowsBossTimesEndlessRecordAndLogin()
	{
		TestGame.Start("MainUI");
		// 12345 is expected as 02:03:45, which fits hundredths of a second (123.45 s is 2 min, 3 s
		// and 45 hundredths); boss 0 has no time set and shows zeros.
		GameManager.Instance.M_DataManager.SetBoss_BMW_HighScore(12345);
		GameManager.Instance.M_DataManager.SetEndless_HighScore(4321);
		string screen = TestGame.Click("OnClickButtonProfile");
		Assert.Contains("_labelBossHighScore_0: 00:00:00", screen);
		Assert.Contains("_labelBossHighScore_1: 02:03:45", screen);
		Assert.Contains("_labelEndlessHighScore: 4321M", screen);
		Assert.Contains("_buttonLoginFacebook: LOGIN", screen);
		// After logging in outside the UI, the profile button is clicked twice before the button
		// is expected to read LOGOUT.
		FB.Login();
		Assert.Contains("_buttonLoginFacebook: LOGOUT", TestGame.Click("OnClickButtonProfile", "OnClickButtonProfile"));
	}

	[Fact]
	public void BoughtCarMarksItsAchievementDoneAndItStaysDone()
	{
		TestGame.Start("MainUI");
		// 1000 gold is set first so that buying the car with gold can go through.
		GameManager.Instance.M_nGold = 1000;
		TestGame.Click("OnClickButtonGarage", "OnClickButtonCarStore", "CarStore_BMW_X6 MyCarButton", "OnClickButtonGarageBuyByGold");
		string screen = TestGame.Click("OnClickButtonAchievement");
		Assert.Contains("_LabelTitleAchievement: FIRST WHEELS", screen);
		Assert.Contains("_LabelDecsAchievement: REACH LEVEL 10", screen);
		Assert.Equal(6, TestGame.Menu._PanelAchievements.Count);
		// Collects the achievement descriptions drawn in red, which the test reads as done; only
		// the car-buying one may be among them.
		Action<string> onlyFirstWheelsDone = s => Assert.Equal(new[] { "BUY YOUR FIRST CAR" }, Regex.Matches(s, "_LabelDecsAchievement: (.*) \\[color 255,0,0\\]").Select(m => m.Groups[1].Value));
		onlyFirstWheelsDone(screen);

		// A new manager and a reloaded menu must still show only that one, so its done state has
		// to come from saved data.
		GameManager.instance = new GameManager();
		Engine.LoadScene("MainUI");
		onlyFirstWheelsDone(TestGame.Click("OnClickButtonAchievement"));
	}

	[Fact]
	public void CashShopCreditsOnlyPaidPurchasesOnScreenAndSaved()
	{
		TestGame.Start("MainUI");
		Assert.Contains("_labelTitleCashShop: GET MORE COIN", TestGame.Click("OnClickButtonCashShop", "OnClickButtonCashShopCoin"));
		// Coin packs bought while Pays is off leave the coin label at 0.
		Assert.Contains("_labelCoin: 0", TestGame.Click("OnClickButtonCoin1", "OnClickButtonCoin6"));
		Assert.Contains("_labelTitleCashShop: GET MORE GOLD", TestGame.Click("OnClickButtonCloseTextureCenterLeft", "OnClickButtonCashShopGold"));
		OnePF.OpenIAB.Pays = true;
		string screen;
		// Pays is reset in finally, so a failing click cannot leave later tests with paid
		// purchases.
		try { screen = TestGame.Click("OnClickButtonGold2", "OnClickButtonCashShopPack", "OnClickButtonPack6"); }
		finally { OnePF.OpenIAB.Pays = false; }
		// Gold2 and Pack6 together are expected to give 1000000 coins and 1050 gold on screen, and
		// a new manager must read the same totals from storage.
		Assert.Contains("_labelCoin: 1000000", screen);
		Assert.Contains("_labelGold: 1050", screen);
		Assert.Contains("_labelTitleCashShop: GET MORE PACK", screen);
		GameManager.instance = new GameManager();
		Assert.Equal(1000000, GameManager.Instance.M_nCoin);
		Assert.Equal(1050, GameManager.Instance.M_nGold);
	}

	[Fact]
	public void FacebookLoginShowsTheUserAndLogoutOrNoNetworkSaySo()
	{
		TestGame.Start("MainUI");
		string screen = TestGame.Click("OnClickButtonProfile", "OnClickButtonLoginFacebook");
		Assert.True(FB.IsLoggedIn);
		// The expected name comes from FB_LOCAL_USER when it is set, and otherwise is Local
		// Player.
		Assert.Contains("_labelUserName: " + (Environment.GetEnvironmentVariable("FB_LOCAL_USER") ?? "Local Player"), screen);
		Assert.Contains("_buttonLoginFacebook: LOGOUT", screen);
		// The avatar sprite's address is built from FB.UserId.
		Assert.Contains("WebSprite: http://graph.facebook.com/" + FB.UserId + "/picture", screen);
		Assert.Contains("_buttonLoginFacebook: LOGIN", TestGame.Click("OnClickButtonLoginFacebook"));
		Assert.False(FB.IsLoggedIn);
		// With no network, a login click shows the popup and leaves the user logged out.
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.Contains("_labelPopupInfo: INTERNET NOT FOUND", TestGame.Click("OnClickButtonLoginFacebook"));
		Assert.False(FB.IsLoggedIn);
	}

	[Fact]
	public void InviteSendsTheRequestOnlyWhenLoggedIn()
	{
		TestGame.Start("MainUI");
		// Counting from the posts already recorded keeps this check independent of earlier tests.
		int sent = FB.Posted.Count;
		Assert.Contains("_labelPopupInfo: LOGIN NOT COMPLETED", TestGame.Click("OnClickButtonProfile", "OnClickButtonInviteFacebook"));
		Assert.Equal(sent, FB.Posted.Count);
		// Hiding the popup, logging in and inviting again must add exactly one post: an app
		// request with the invite message.
		TestGame.Click("OnClickHideAllPopup", "OnClickButtonLoginFacebook", "OnClickButtonInviteFacebook");
		Assert.Equal(sent + 1, FB.Posted.Count);
		Assert.Equal("apprequests", FB.Posted[sent]["kind"]);
		Assert.Equal("Come to play with me!", FB.Posted[sent]["message"]);
	}

	[Fact]
	public void LeaderboardShowsThePostedScores()
	{
		TestGame.Start("MainUI");
		TestGame.Click("OnClickButtonProfile", "OnClickButtonLoginFacebook");
		// After 9876 is posted as the logged-in user, the first leaderboard row shows that user's
		// full name and score.
		FacebookManager.Instance().callPostScore(9876);
		string screen = TestGame.Click("OnClickButtonLeaderboard");
		Assert.Contains("_labelLeaderboardName_0: " + FacebookManager.Instance().FullName, screen);
		Assert.Contains("_labelLeaderboardValue_0: 9876", screen);
	}
}
