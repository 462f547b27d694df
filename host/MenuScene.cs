/*
 * Builds the main menu scene in code: a DockMenu on "UI Root/UI Camera" whose UI fields are filled
 * with nested dfGUI controls, car-store, upgrade and achievement templates, and a hidden showroom
 * with seven car models. Register hands BuildMenu to the engine as "MainUI" with index 1.
 * BuildMenu sets a few fields by hand and binds the Layout lines in order, each panel's line after
 * the line that creates that panel. It then binds everything left flat under the UI Root. Only
 * after that does it hide the Hidden list and add tweens, because those steps need the bound
 * objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;

public static class MenuScene
{
	// "panel: fields inside it"; the panel "" is the UI Root; the rest of DockMenu's fields are bound flat under the UI Root
	static readonly string[] Layout =
	{
		": _panelMainMenu _panelRaceMap _panelMap _panelBossBattleMode _panelOption _panelLeaderboard _panelProfile _panelCashShop _panelAchievement _panelPopup _textureSpriteLoading",
		"_panelMain: _labelUserName _labelUserLevelValue _labelCountdown _labelCoin _labelGold _progressBarLevel _spriteFuel _buttonOption _buttonLeaderboard _buttonAchievement _buttonRefill _buttonCash _panelGarage _panelMainGarage _panelMainGarageCarStore _panelMainGarageCarUpgrade _panelCarUpgrade",
		"_panelMainMenu: _buttonBossBattle _buttonRandom",
		"_panelRaceMap: _labelRaceModeName _labelMapDesc _labelFuleValue _labelReward _labelRewardValue _spriteCoinGoldValue _spriteMapBoss _spriteMapEndless",
		"_panelBossBattleMode: _buttonBoss",
		"_panelGarage: _lbCarName _lbTurnSpeedValue _lbNormalSpeedValue _lbMaxSpeedValue _lbAccelerationValue _pgbTurnSpeedValue _pgbNormalSpeedValue _pgbMaxSpeedValue _pgbAccelerationValue _buttonGrageBuy _buttonGrageUnlockCar _buttonLeft _buttonRight _buttonFreeCameraIn _buttonColor_1 _buttonColor_2 _buttonColor_3 _buttonColor_4 _buttonColor_5",
		"_panelCarUpgrade: _labelTitleCarUpgrade _labelDescCarUpgrade _spriteCarUpgrade _buttonGrageUpgrade _btPriceCoin _spriteCoinGoldUpgrade",
		"_panelOption: _buttonMusicToggle _buttonSoundToggle _buttonLanguageToggle",
		"_panelLeaderboard: _labelLeaderboardName _labelLeaderboardValue",
		"_panelProfile: _labelBossHighScore _labelEndlessHighScore _buttonLoginFacebook _buttonInviteFacebook",
		"_panelCashShop: _labelTitleCashShop _buttonCloseCashShop _panelCashShopCategory _panelCashShopCoin _panelCashShopGold _panelCashShopPack",
		"_panelCashShopCategory: _buttonCoin _buttonGold _buttonPack",
		"_panelAchievement: _scrollPanelAchievement",
		"_panelPopup: _panelPopupInfo _panelPopupNoCar _panelPopupNotEnough_Gold_Cash _panelPopupNotEnoughFuel _panelPopupQuit",
		"_panelPopupInfo: _labelPopupInfo",
		"_textureSpriteLoading: _labelTip",
	};
	/// <summary>
	/// Each name here must be a DockMenu field holding a component whose object carries a
	/// dfControl. The _Out buttons and _textureSpriteCenterLeft exist only once the flat Bind has
	/// run.
	/// </summary>
	const string Hidden = "_panelBossBattleMode _panelGarage _panelMainGarage _panelMainGarageCarStore _panelMainGarageCarUpgrade _panelCarUpgrade _panelOption _panelLeaderboard _panelProfile _panelCashShop _panelAchievement _panelPopup _panelPopupInfo _panelPopupNoCar _panelPopupNotEnough_Gold_Cash _panelPopupNotEnoughFuel _panelPopupQuit _textureSpriteCenterLeft _buttonFreeCameraIn _buttonFreeCameraOut _buttonColor_1 _buttonColor_2 _buttonColor_3 _buttonColor_4 _buttonColor_5 _buttonColor_1_Out _buttonColor_2_Out _buttonColor_3_Out _buttonColor_4_Out _buttonColor_5_Out";

	// handler name -> the button whose click the scene binds to it (a disabled button takes no click)
	public static readonly Dictionary<string, dfControl> Clicks = new Dictionary<string, dfControl>();

	public static void Register()
	{
		Engine.RegisterScene("MainUI", 1, BuildMenu);
	}

	static GameObject Field(DockMenu m, string name)
	{
		// Reads a public DockMenu field by name and returns its object; the field must already
		// hold a component, or the cast or the .gameObject access throws.
		return ((Component)typeof(DockMenu).GetField(name).GetValue(m)).gameObject;
	}

	static void BuildMenu()
	{
		// The dock sits on "UI Camera" under "UI Root" because Program.Click looks it up at that
		// path.
		GameObject root = Build.Obj("MainMenu"), uiRoot = Build.Obj("UI Root", root);
		DockMenu m = Build.Add<DockMenu>(Build.Obj("UI Camera", uiRoot));
		m._dfGUIManager = Build.Add<dfGUIManager>(uiRoot);
		Build.Add<dfLanguageManager>(uiRoot).DataFile = (TextAsset)Resources.Load("Language");
		// _panelMain is set before the Layout loop because the "_panelMain:" line looks it up with
		// Field.
		m._panelMain = Build.Add<dfPanel>(Build.Obj("PanelMain", uiRoot));
		GameObject avatar = Build.Obj("ButtonAvatar", Build.Add<dfTextureSprite>(Build.Obj("TextureTopLeft", m._panelMain.gameObject)).gameObject);
		m._buttonAvatar = Build.Add<dfButton>(avatar);
		Build.Add<dfWebSprite>(Build.Obj("WebSprite", avatar));
		foreach (string line in Layout)
		{
			string[] p = line.Split(':');
			// Splitting "_panelOption: _buttonMusicToggle ..." gives "_panelOption" and "
			// _buttonMusicToggle ..."; Bind's split drops the leading space. An empty panel name
			// puts the controls under the UI Root.
			Build.Bind(m, p[0] == "" ? uiRoot : Field(m, p[0]), p[1]);
		}
		// OnClickBoss0 to OnClickBoss6 map to _buttonBoss slots 0 to 6, which Bind fills only when
		// DockMenu already holds an array that long. Program.Click reads this map to refuse a
		// disabled button.
		for (int i = 0; i < 7; i++) Clicks["OnClickBoss" + i] = m._buttonBoss[i];
		m._buttonLanguageToggle.LocalizationKey = "LANGUAGE";

		m._listGarageCarButton = new List<dfLabel>();
		m._panelMyCar = new List<dfPanel>();
		// Each of the seven cars gets a store button under the garage car store and a button in
		// its own panel under the main menu. Both buttons carry a ClickCarButton for the same car
		// index.
		for (int i = 0; i < 7; i++)
		{
			string car = ((ECarList)i).ToString();
			GameObject store = Build.Obj("CarStore_" + car, Field(m, "_panelMainGarageCarStore"));
			m._buttonCarStore[i] = Build.Add<dfButton>(store);
			CarButton(store, m, i);
			m._listGarageCarButton.Add(Build.Add<dfLabel>(Build.Obj("Label", store)));
			m._panelMyCar.Add(Build.Add<dfPanel>(Build.Obj("_panelMyCar_" + i, Field(m, "_panelMainMenu"))));
			GameObject mine = Build.Obj("MyCar_" + car, m._panelMyCar[i].gameObject);
			Build.Add<dfButton>(mine);
			CarButton(mine, m, i);
		}
		m._panelMyCarUpgrade = new List<dfPanel>();
		// Each of the ten upgrade paths gets one panel and one button, whose ClickUpgradePath
		// holds the path and points back at the menu.
		for (int i = 0; i < 10; i++)
		{
			m._panelMyCarUpgrade.Add(Build.Add<dfPanel>(Build.Obj("_panelMyCarUpgrade_" + i, Field(m, "_panelMainGarageCarUpgrade"))));
			GameObject b = Build.Obj("Upgrade_" + (EUpgradePathList)i, m._panelMyCarUpgrade[i].gameObject);
			Build.Add<dfButton>(b);
			ClickUpgradePath u = Build.Add<ClickUpgradePath>(b);
			u._UpradePath = (EUpgradePathList)i;
			u._dockMenu = m;
		}

		// The row and its two achievement panels are templates kept in DockMenu's prefab fields,
		// built as children of the scroll panel.
		GameObject row = Build.Obj("AchievementRow", m._scrollPanelAchievement.gameObject);
		Build.Add<dfPanel>(row);
		m._prefabScrollPanelAchievement = row;
		m._prefabPanelAchievement_1 = AchievementPanel("Achievement_1", row);
		m._prefabPanelAchievement_2 = AchievementPanel("Achievement_2", row);

		m._objectShowRoom = Build.Obj("ShowRoom", root);
		GameObject center = Build.Obj("Center", m._objectShowRoom);
		m.m_modelMazda3 = Model("Mazda3", center);
		m.m_modelBMWx6 = Model("BMW_X6", center);
		m.m_modelTeslaRoadter = Model("Tesla_Roadter", center);
		m.m_modelHSV_GTS_Eseries_3MY11 = Model("HSV_GTS_Eseries_3MY11", center);
		m.m_modelAudiR8 = Model("AudiR8", center);
		m.m_modelFerrari458 = Model("Ferrari458", center);
		m.m_modelLambo_Reventon = Model("Lambo_Reventon", center);
		// All seven models start inactive, and Mazda3 is the first car viewed. The camera is
		// tagged MainCamera, sits at (0,2,5) and aims at Center. Zoom is off, and the whole
		// showroom is inactive.
		m._viewCar = m.m_modelMazda3;
		m._objectShowRoomCamera = Build.Obj("ShowRoomCamera", m._objectShowRoom, "MainCamera");
		m._objectShowRoomCamera.transform.position = new Vector3(0, 2, 5);
		Build.Add<Camera>(m._objectShowRoomCamera);
		Build.Add<CustomCamera>(m._objectShowRoomCamera).focusObj = center;
		Build.Add<SlideToRotate>(m._objectShowRoomCamera).m_Center = center.transform;
		Zoom zoom = Build.Add<Zoom>(m._objectShowRoomCamera);
		zoom.m_Center = center.transform;
		zoom.m_fMaxZoom = 3;
		zoom.m_fMinZoom = 8;
		zoom.enabled = false;
		m._objectShowRoom.SetActive(false);

		// With no filter, every DockMenu field still null is bound directly under the UI Root;
		// fields the Layout loop filled are not rebuilt.
		Build.Bind(m, uiRoot);
		foreach (string f in Hidden.Split(' ')) Field(m, f).GetComponent<dfControl>().Hide();
		// The tweens come after the flat Bind because the _buttonColor_i_Out objects are created
		// only there.
		for (int i = 1; i <= 5; i++)
		{
			Build.Add<dfTweenVector2>(Field(m, "_buttonColor_" + i));
			Build.Add<dfTweenVector2>(Field(m, "_buttonColor_" + i + "_Out"));
		}
		if (FacebookManager.Instance() == null) Build.Add<FacebookManager>(Build.Obj("FacebookManager"));
	}

	static void CarButton(GameObject go, DockMenu m, int car)
	{
		ClickCarButton c = Build.Add<ClickCarButton>(go);
		c._car = (ECarList)car;
		c._dockMenu = m;
	}

	static GameObject AchievementPanel(string name, GameObject row)
	{
		GameObject go = Build.Obj(name, row);
		Build.Add<dfPanel>(go);
		// With no parent given, UI_AchievementDetail's unset fields become children of the
		// achievement panel itself.
		Build.Bind(Build.Add<UI_AchievementDetail>(go));
		return go;
	}

	static GameObject Model(string name, GameObject center)
	{
		GameObject go = Build.Obj(name, center);
		Build.Add<Renderer>(Build.Obj("Body", go)).materials = new Material[] { new Material() };
		go.SetActive(false);
		return go;
	}
}
