/*
 * Drives the menu's garage through TestGame.Click and Program.Command and checks the screen text
 * they return. Menu starts MainUI, marks the given cars as bought and reloads so the owned-car
 * list includes them. The tests cover browsing, buying with coins or gold, choosing a car, paint,
 * upgrades and the free camera.
 */
using Common;
using UnityEngine;
using Xunit;

public class GarageTests
{
	/// <summary>
	/// owned[0] is also passed to TestGame.Start, so at least one id is needed. Ids are stored as
	/// strings, which is how IsItemBuying("1") reads them.
	/// </summary>
	static CDataManager Menu(params int[] owned)
	{
		TestGame.Start("MainUI", owned[0]);
		foreach (int car in owned) GameManager.Instance.M_DataManager.AddItemBuying(car.ToString());
		Program.Command("load MainUI"); // the menu shows the owned cars
		Engine.Frames(3);
		return GameManager.Instance.M_DataManager;
	}

	[Fact]
	public void BrowsingShowsEachCarsModelStatsPricesAndColours()
	{
		CDataManager data = Menu(0, 2);
		// Engine level 2 on the Mazda gives normal speed 132, one above the 131 seen at level 1 in
		// the upgrade test.
		data.SetLevelUpgradePath(2, "Madza_Engine");
		Assert.Contains("_lbNormalSpeedValue: 132", TestGame.Click("OnClickButtonGarage"));
		string s = TestGame.Click("OnClickButtonCarStore", "CarStore_BMW_X6");
		Assert.Contains("_lbCarName: BMW X6", s);
		// The BMW's max speed 205 sits on a bar out of 300. Its prices of 2000 coin and 20 gold
		// match the car table.
		Assert.Contains("_pgbMaxSpeedValue: 205/300", s);
		Assert.Contains("_buttonGrageBuy: 2000", s);
		Assert.Contains("_buttonGrageUnlockCar: 20", s);
		Assert.True(GameObject.Find("ShowRoom/Center/BMW_X6").activeSelf);
		// Paint button 1 takes the car's color1, 30, 60, 200, with alpha 255.
		Assert.Equal(new Color32(30, 60, 200, 255), TestGame.Menu._buttonColor_1.NormalBackgroundColor);
		s = TestGame.Click("OnClickButtonBack");
		Assert.Contains("_lbCarName: MAZDA 3", s);
		Assert.DoesNotContain("CarStore_BMW_X6", s);
		Assert.Contains("_lbCarName: TESLA ROADSTER", TestGame.Click("OnClickChoiceCarRight"));
		Assert.Contains("_lbCarName: MAZDA 3", TestGame.Click("OnClickChoiceCarLeft"));
		s = TestGame.Click("OnClickButtonRaceMap");
		Assert.Contains("_panelRaceMap", s);
		Assert.DoesNotContain("_lbCarName", s);
		Assert.False(TestGame.Menu._objectShowRoom.activeSelf);
	}

	[Fact]
	public void BuyingWithCoinsNeedsTheBossBeatenAndTheCoins()
	{
		CDataManager data = Menu(0);
		// Without boss level 1 the BMW is refused whatever the coins.
		Assert.Contains("YOU NEED TO WIN BOSS MAZDA 3 TO UNLOCK", TestGame.Click("OnClickButtonGarage", "OnClickButtonCarStore", "CarStore_BMW_X6", "OnClickButtonGarageBuyByCoin"));
		GameManager.Instance.M_nBossLevel = 1;
		// 1999 is one short of the BMW's 2000-coin price.
		GameManager.Instance.M_nCoin = 1999;
		Assert.Contains("_panelPopupNotEnough_Gold_Cash", TestGame.Click("OnClickButtonGarageBuyByCoin"));
		GameManager.Instance.M_nCoin = 2500;
		// 2500 buys it and leaves 500, with id 1 owned and made current.
		Assert.Contains("CONGRATULATION ! BMW X6 IS YOURS NOW !", TestGame.Click("OnClickButtonGarageBuyByCoin"));
		Assert.Equal(500, data.GetCoin());
		Assert.True(data.IsItemBuying("1"));
		Assert.Equal(1, data.GetCurrentCar());
	}

	[Fact]
	public void BuyingWithGoldTakesTheGoldPrice()
	{
		CDataManager data = Menu(0);
		// The Tesla costs 50 gold: 49 falls short, and 60 buys it and leaves 10.
		GameManager.Instance.M_nGold = 49;
		Assert.Contains("_panelPopupNotEnough_Gold_Cash", TestGame.Click("OnClickButtonGarage", "OnClickButtonCarStore", "CarStore_Tesla_Roadter", "OnClickButtonGarageBuyByGold"));
		GameManager.Instance.M_nGold = 60;
		Assert.Contains("CONGRATULATION ! TESLA ROADSTER IS YOURS NOW !", TestGame.Click("OnClickButtonGarageBuyByGold"));
		Assert.Equal(10, data.GetGold());
		Assert.True(data.IsItemBuying("2"));
		Assert.Equal(2, data.GetCurrentCar());
	}

	[Fact]
	public void ChoosingAnOwnedCarMakesItTheRaceCar()
	{
		CDataManager data = Menu(0, 1);
		TestGame.Click("MyCar_BMW_X6 SelectedCar");
		Assert.Equal(1, data.GetCurrentCar());
		// The current car's button is disabled while the others stay enabled.
		Assert.False(GameObject.Find("MyCar_BMW_X6").GetComponent<dfButton>().IsEnabled);
		Assert.True(GameObject.Find("MyCar_Madza3").GetComponent<dfButton>().IsEnabled);
	}

	[Fact]
	public void PaintIsSavedAndTheRaceCarWearsIt()
	{
		CDataManager data = Menu(0);
		TestGame.Click("OnClickButtonGarage", "OnClickButtonCarStore", "OnClickButtonColor_2");
		Color blue = new Color32(30, 60, 200, 255);
		// The paint goes to the showroom body's _CarPaint and is saved as color2. The race car
		// loaded next wears the same colour.
		Assert.Equal(blue, GameObject.Find("ShowRoom/Center/Mazda3/Body").GetComponent<Renderer>().materials[0].GetColor("_CarPaint"));
		Assert.Equal(ECarPaint.color2, data.GetMazdaColor());
		Program.Command("load Stage_001");
		Engine.Frames(3);
		Assert.Equal(blue, GameManager.Instance.M_Player.GetComponent<SpeedInfo>().m_PlayerBody.renderer.material.GetColor("_CarPaint"));
	}

	[Fact]
	public void UpgradeChargesRaisesTheLevelAndStopsAtMax()
	{
		CDataManager data = Menu(0);
		// With 250 coins the first Mazda engine step costs 100 and leaves 150. The second step
		// costs 200, so it fails and the level stays 1.
		GameManager.Instance.M_nCoin = 250;
		string s = TestGame.Click("OnClickButtonGarage", "OnClickButtonShopUpgrade", "Upgrade_Engine");
		Assert.Contains("_buttonGrageUpgrade: UPGRADE", s);
		Assert.Contains("_btPriceCoin: 100", s);
		Assert.Contains("INCREASE NORMAL SPEED TO 131", s);
		s = TestGame.Click("OnClickButtonGarageUpgrade");
		Assert.Contains("_lbNormalSpeedValue: 131", s);
		Assert.Equal(150, data.GetCoin());
		Assert.Equal(1, data.GetLevelUpgradePath("Madza_Engine"));
		Assert.Contains("_panelPopupNotEnough_Gold_Cash", TestGame.Click("OnClickButtonGarageUpgrade"));
		Assert.Equal(1, data.GetLevelUpgradePath("Madza_Engine"));
		// At level 4 the last step's coin price is 0 and it costs 5 gold instead, still shown in
		// _btPriceCoin with a Gold sprite.
		data.SetLevelUpgradePath(4, "Madza_Engine");
		GameManager.Instance.M_nGold = 6;
		Assert.Contains("_btPriceCoin: 5", TestGame.Click("Upgrade_Engine"));
		Assert.Equal("Gold", TestGame.Menu._spriteCoinGoldUpgrade.SpriteName);
		// The first click raises the level to 5 and leaves 1 gold. The second click finds the
		// maximum and charges nothing.
		Assert.Contains("_buttonGrageUpgrade: MAX UPGRADE", TestGame.Click("OnClickButtonGarageUpgrade", "OnClickButtonGarageUpgrade"));
		Assert.Equal(5, data.GetLevelUpgradePath("Madza_Engine"));
		Assert.Equal(1, data.GetGold());
	}

	[Fact]
	public void FreeCameraHidesTheMenuAndTurnsAndZoomsOnInput()
	{
		Menu(0);
		TestGame.Click("OnClickButtonGarage", "OnClickButtonCarStore");
		string s = TestGame.Click("OnClickButtonFreeCamera");
		Assert.DoesNotContain("PanelMain", s);
		Assert.DoesNotContain("_lbCarName", s);
		Assert.Contains("_buttonFreeCameraOut", s);
		Assert.Contains("_buttonColor_1_Out", s);
		Transform cam = TestGame.Menu._objectShowRoomCamera.transform, center = GameObject.Find("ShowRoom/Center").transform;
		float yaw = center.localEulerAngles.y;
		// Key A turns the car's centre to a higher yaw. A one-finger drag from x 400 to 100 then
		// turns it lower.
		Program.Command("key A");
		Assert.True(center.localEulerAngles.y > yaw);
		yaw = center.localEulerAngles.y;
		Engine.Touch(new Vector2(400, 100), TouchPhase.Began); Engine.Frame();
		Engine.Touch(new Vector2(100, 100), TouchPhase.Moved); Engine.Frame();
		Assert.True(center.localEulerAngles.y < yaw);
		float d = Vector3.Distance(cam.position, center.position);
		Program.Command("key W");
		Assert.True(Vector3.Distance(cam.position, center.position) < d);
		Engine.Frames(300);
		d = Vector3.Distance(cam.position, center.position);
		// Two fingers start 300 apart and end 200 apart, and that pinch must move the camera
		// farther from the car.
		Engine.Touch(new Vector2(0, 0), TouchPhase.Began); Engine.Touch(new Vector2(300, 0), TouchPhase.Began); Engine.Frame();
		Engine.Touch(new Vector2(50, 0), TouchPhase.Moved); Engine.Touch(new Vector2(250, 0), TouchPhase.Moved); Engine.Frame();
		Assert.True(Vector3.Distance(cam.position, center.position) > d);
		// Escape leaves free camera, brings PanelMain back and turns the Zoom component off.
		Assert.Contains("PanelMain", Program.Command("key Escape") + Program.Command("screen"));
		Assert.False(cam.GetComponent<Zoom>().enabled);
	}
}
