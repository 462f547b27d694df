/*
 * Drives the garage and main-menu screen of a racing game. It reads player state from the
 * GameManager singleton, fills dfGUI labels, panels and buttons, and turns button clicks into
 * purchases, upgrades, settings and a race start. OnEnable calls FillData and then opens the boss
 * or endless tab. Update runs the fuel refill countdown and routes the Escape key according to
 * which panel is visible. Most click handlers first call OnClickHideAll or OnClickHideAllPopup so
 * only one side panel or popup stays open, and then show their own. The showroom car is tracked in
 * _ShowRoomCarSelected and drawn by LoadSRPrefabModel, while the player's active car is
 * GameManager.Instance.M_IDPlayerCar, where -1 means none.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// The public dfGUI and GameObject fields are assigned in the Inspector. The methods below
/// dereference them directly, so each one must be set before the object is enabled.
/// </summary>
public class DockMenu : MonoBehaviour
{
	/// <summary>
	/// Holds the scene load started by StartLoading. It is kept in a field so the coroutine can set
	/// allowSceneActivation on the same handle after it resumes.
	/// </summary>
	private AsyncOperation async;
	
	public dfGUIManager _dfGUIManager;
	/// <summary>
	/// Ten fuel slot sprites. UpdateFuelBar marks slot i full when i is below M_nFuel, so this
	/// length is the most units the bar can show. It matches the value 10 that CountFuelTime and
	/// the refill popup treat as a full tank.
	/// </summary>
	public dfSprite[] _spriteFuel = new dfSprite[10];

	//Panel main
	public dfLabel _labelUserName, _labelUserLevelValue, _labelCountdown, _labelCoin, _labelGold, _labelTip;
	public dfButton _buttonOption, _buttonLeaderboard, _buttonAchievement, _buttonAvatar, _buttonRefill, _buttonCash,
	_buttonFreeCameraIn, _buttonFreeCameraOut, _buttonBossBattle, _buttonRandom;
	public dfProgressBar _progressBarLevel;
	public dfPanel _panelMap, _panelMain;
		public dfTextureSprite  _textureSpriteCenterRight, _textureSpriteCenterLeft;
	
	/// <summary>
	/// Seconds left until the next fuel unit. Awake replaces the 300 default with
	/// GetTimerefillingfuel, and CountFuelTime lowers it every frame.
	/// </summary>
	float m_FuelCountTime = 300f, m_ShipCarCountTime = 300f;
	/// <summary>
	/// Minute and second parts of the countdown. CountFuelTime recomputes them from m_FuelCountTime
	/// each frame before writing _labelCountdown.
	/// </summary>
	int m_minute, m_second;

	//Panel cashshop
	public dfPanel _panelCashShop;
	
	//Panel profile
	public dfPanel _panelProfile;
	
	//Panel main menu
	public dfPanel _panelMainMenu;

	//Panel main garage
	public dfPanel _panelMainGarage;
	public dfPanel _panelMainGarageCarStore;
	public dfPanel _panelMainGarageCarUpgrade;

	//Panel car upgrade
	public dfPanel _panelCarUpgrade;

	//Panel game mode selection
	public dfPanel _panelGarage;
	
	//Panel race map
	public dfPanel _panelRaceMap;
	/// <summary>
	/// _labelFuleValue and _labelRewardValue show the fuel cost and reward of the selected mode.
	/// OnClickButtonEndless and OnClickBoss0 to OnClickBoss6 overwrite them whenever the mode or
	/// boss changes.
	/// </summary>
	public dfLabel _labelRaceModeName, _labelMapDesc, _labelFuleValue, _labelReward, _labelRewardValue;
	public dfSprite _spriteCoinGoldValue;
	
	//Panel boss battle
	public dfPanel _panelBossBattleMode;
	/// <summary>
	/// Only one of these two map sprites is shown at a time. OnClickButtonBossBattle shows the boss
	/// map and OnClickButtonEndless shows the endless map.
	/// </summary>
	public dfSprite _spriteMapBoss, _spriteMapEndless;
	
	//Panel background
	public dfTextureSprite _textureSpriteBackground;

	public AudioController m_AudioController;
	
	//Panel popup
	public dfPanel _panelPopup, _panelPopupInfo, _panelPopupNoCar, _panelPopupNotEnough_Gold_Cash, _panelPopupNotEnoughFuel, _panelPopupQuit;
	/// <summary>
	/// Shared text of the generic info popup. ShowBuyCarBoss, ShowOkMessage and the Facebook
	/// handlers write it before showing _panelPopupInfo.
	/// </summary>
	public dfLabel _labelPopupInfo;

	//Panel option
	public dfPanel _panelOption;
	public dfButton _buttonMusicToggle, _buttonSoundToggle, _buttonLanguageToggle;
	//Panel achievement
	public dfScrollPanel _scrollPanelAchievement;
	public dfPanel _panelAchievement;
	public GameObject _prefabScrollPanelAchievement, _prefabPanelAchievement_1, _prefabPanelAchievement_2;
	/// <summary>
	/// Achievement panels in the same order as M_AchievementManager.m_AchievementSystem, so panel i
	/// shows entry i. FillData builds the list once, only while it is empty.
	/// </summary>
	public List<dfPanel> _PanelAchievements;

	/// <summary>
	/// Achievement events collected since the achievement panel was last opened. The car purchase
	/// handlers add BuyCar, and OnClickButtonAchievement passes the list to RaiseEvent and then
	/// clears it.
	/// </summary>
	private List<Common.EAchievementEvent> m_events = new List<Common.EAchievementEvent>();

	//Panel leaderboard
	public dfLabel[] _labelLeaderboardName = new dfLabel[10];
	/// <summary>
	/// Ten leaderboard rows. OnClickButtonLeaderboard fills at most this many, stopping at index 10
	/// even when more names are stored.
	/// </summary>
	public dfLabel[] _labelLeaderboardValue = new dfLabel[10];
	public dfPanel _panelLeaderboard;
	
	//Model ShowRoom
	public GameObject _objectShowRoom, _objectShowRoomCamera, _selectCar, _viewCar;
	public GameObject	m_modelMazda3,
						m_modelBMWx6,
						m_modelTeslaRoadter,
						m_modelHSV_GTS_Eseries_3MY11,
						m_modelAudiR8,
						m_modelFerrari458,
						m_modelLambo_Reventon;

	//Panel garage
	public dfSprite	_spriteCoinGoldUpgrade;
	public dfButton _buttonGrageUpgrade,
					_buttonGrageUnlockCar,
					_buttonGrageBuy;
	public dfLabel 	_lbCarName,
					_lbTurnSpeedValue,
					_lbNormalSpeedValue,
					_lbMaxSpeedValue,
					_lbAccelerationValue;
	public dfProgressBar 	_pgbTurnSpeedValue,
							_pgbNormalSpeedValue,
							_pgbMaxSpeedValue,
							_pgbAccelerationValue;
	public dfButton _btPriceCoin;
	/// <summary>
	/// _buttonBoss, _buttonCarStore and _labelBossHighScore are indexed by the int value of the
	/// boss or car enum, from 0 to 6. Each array therefore needs all seven entries assigned.
	/// </summary>
	public dfButton[] _buttonBoss = new dfButton[7];
	public dfButton[] _buttonCarStore = new dfButton[7];
	public dfLabel[] _labelBossHighScore = new dfLabel[7];
	/// <summary>
	/// Labels on the garage car buttons. FillData gives each one the title of the car named by the
	/// ClickCarButton on the label's parent object.
	/// </summary>
	public List<dfLabel>	_listGarageCarButton;

	/// <summary>
	/// The car shown in the showroom, which can differ from the active car M_IDPlayerCar while
	/// browsing the store. Painting, colour saving, upgrade charging and purchases all act on this
	/// value.
	/// </summary>
	private Common.ECarList _ShowRoomCarSelected;
	/// <summary>
	/// The upgrade path last picked in the upgrade screen. OnClickUpgradePathSelected sets it, and
	/// the upgrade button and OnClickButtonShopUpgrade read it.
	/// </summary>
	private Common.EUpgradePathList _GaraUpgradePathSelected;

	//Panel upgrade
	public dfButton 	_buttonLeft,
						_buttonRight;
	public dfLabel 		_labelDescCarUpgrade,
						_labelTitleCarUpgrade;
	public dfSprite 	_spriteCarUpgrade;

	//color
	public dfButton 	_buttonColor_1,
						_buttonColor_2,
						_buttonColor_3,
						_buttonColor_4,
						_buttonColor_5,
						_buttonColor_1_Out,
						_buttonColor_2_Out,
						_buttonColor_3_Out,
						_buttonColor_4_Out,
						_buttonColor_5_Out;

	//Panel Cash Shop
	public dfPanel			_panelCashShopCategory,
							_panelCashShopCoin,
							_panelCashShopGold,
							_panelCashShopPack;
	public dfButton 	_buttonCloseCashShop;
	public dfLabel 		_labelTitleCashShop;

	public dfButton 	_buttonCoin,
						_buttonGold,
						_buttonPack;
	//Panel Profile
	public List<dfPanel> _panelMyCar;
	public List<dfPanel> _panelMyCarUpgrade;
	/// <summary>
	/// Values written to m_ButtonBuy_UpgradeCarState: BuyCar when the store or an unowned car is
	/// shown, GetUpgrade in the upgrade screen, and Disable in the plain garage view.
	/// </summary>
	private enum EButtonBuy_UpgradeCarState
	{
		BuyCar,
		GetUpgrade,
		Disable
	}
	
	private EButtonBuy_UpgradeCarState m_ButtonBuy_UpgradeCarState;
	public List<dfLabel> _labelHighScore;
	
	//Loading progress bar
	public dfTextureSprite _textureSpriteLoading;
	bool _canUpgrade;

	public dfButton _buttonLoginFacebook, _buttonInviteFacebook;
	public dfLabel _labelEndlessHighScore;
	/// <summary>
	/// The background track name picked at random in FillData. OnClickButtonMusic plays this name
	/// when music is switched back on and no track has been started yet.
	/// </summary>
	string _nameMusic = string.Empty;

	/// <summary>
	/// Loads the refill interval before the first Update, so the first countdown uses the stored
	/// interval instead of the field's default of 300.
	/// </summary>
	void Awake()
	{
		m_FuelCountTime = GameManager.Instance.M_DataManager.GetTimerefillingfuel();
	}
	/// <summary>
	/// Runs each time the menu object becomes active. FillData refreshes every label first, then
	/// the tab matching M_nCurrentMode is opened, so the mode chosen before a race is still
	/// selected afterwards.
	/// </summary>
	void OnEnable()
	{
		FillData();
		
		Debug.Log(GameManager.Instance.M_nCurrentMode.ToString());
		Debug.Log("1");
		if (GameManager.Instance.M_nCurrentMode == Common.ERaceMode.EndlessMode)
		{
			Debug.Log("2");
			OnClickButtonEndless();
		}
		else
		{
			OnClickButtonBossBattle();
		}
	}
	
	/// <summary>
	/// Ticks the fuel countdown every frame, then checks panels in order when Escape is released.
	/// If the main menu is visible it asks to quit; if the garage is visible it returns to the map.
	/// A hidden _panelMain means the free camera is on, so it is switched off. In any other case
	/// the handler steps back within the garage.
	/// </summary>
	void Update () 
	{
		CountFuelTime();
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (_panelMainMenu.IsVisible)
			{
				ShowQuitMessage();
			}
			else if (_panelMainGarage.IsVisible)
			{
				OnClickButtonRaceMap();
			}
			else if (!_panelMain.IsVisible)
			{
				OnClickButtonFreeCamera();
			}
			else
			{
				OnClickButtonBack();
			}
		}
	}
	
	/// <summary>
	/// Coroutine started by OnClickButtonLetsRace. Yielding the AsyncOperation suspends it until
	/// the load reports done, and allowSceneActivation is then set on the same handle.
	/// </summary>
	IEnumerator StartLoading()
	{
		async = Application.LoadLevelAsync("Stage_001");
		yield return async;
		async.allowSceneActivation = true;
	}
	
	/// <summary>
	/// Refreshes the whole menu from GameManager: display name, level bar, fuel earned while away,
	/// currencies, car labels, achievements, boss locks, owned cars, audio settings and the
	/// Facebook name. It is called from OnEnable, so it reruns every time the menu is shown.
	/// </summary>
	private void FillData()
	{
		//Panel main
		_labelUserName.Text = GameManager.Instance.M_DataManager.GetDisplayName();
		_labelUserLevelValue.Text = GameManager.Instance.M_nLevel.ToString();
		
		// The level table is loaded from the config file on every call. The entry for the current
		// level supplies scoreneeded; for example, 150 exp against 600 needed fills the bar to
		// 0.25.
		JLevelUpConfig lLevelConfig = new JLevelUpConfig();
		lLevelConfig.Load("FileConfig/LevelUpConfig");
		JLevelUpConfigEntry lEntryConfig = lLevelConfig.GetConfigByLevel(GameManager.Instance.M_nLevel);
		int lScore = GameManager.Instance.M_nExp;
		// Both operands are cast to float so the division keeps its fraction. If scoreneeded is 0,
		// the float result is Infinity or NaN rather than an exception.
		float lValue = (float)lScore/(float)lEntryConfig.scoreneeded;
		_progressBarLevel.Value = lValue;

		// The saved fuel time string is parsed with Convert.ToDateTime, which throws
		// FormatException if the text is not a date. The difference to DateTime.Now is the time
		// spent away from the menu.
		System.DateTime lastTime = System.Convert.ToDateTime(GameManager.Instance.M_DataManager.GetFuelTime());
		System.TimeSpan timeElapsed = System.DateTime.Now - lastTime;
		// Whole elapsed minutes are divided by 5 to give fuel units. For example, 1 day, 2 hours
		// and 7 minutes is (24+2)*60+7 = 1567 minutes, which gives 313 units. Leftover minutes and
		// all seconds are dropped by the integer division.
		int numberOfIncreaseFuel = (((timeElapsed.Days*24) + timeElapsed.Hours) * 60 + timeElapsed.Minutes) / 5;
		// The earned units are added to M_nFuel exactly as computed. UpdateFuelBar then draws at
		// most ten full slots, however large the sum is.
		GameManager.Instance.M_nFuel += numberOfIncreaseFuel;
		UpdateFuelBar();
		
		_labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
		_labelGold.Text = GameManager.Instance.M_nGold.ToString();
		// The ClickCarButton on each label's parent holds the car enum, and its int value indexes
		// m_pListCar. A label whose parent lacks that component would fail here.
		foreach (dfLabel _label_ in _listGarageCarButton)
		{
			_label_.Text = GameManager.Instance.M_CarInfo.m_pListCar[(int)_label_.transform.parent.GetComponent<ClickCarButton>()._car].title;
		}
		
		//Panel Achievement
		if (_PanelAchievements.Count == 0)
		{
			// FillAchievement adds rows to the scroll panel. Guarding on an empty list keeps later
			// calls from FillData from appending a second set of rows.
			FillAchievement();
		}

		// Disables boss buttons above the reached boss level, counting down from 6. With
		// M_nBossLevel at 2, buttons 6, 5, 4 and 3 are disabled; at 6 or more, none are. Nothing
		// here enables a button again.
		for (int i = 6; i > GameManager.Instance.M_nBossLevel; i--)
		{
			_buttonBoss[i].Disable();
		}

		FillMyCarCollection();
		//Panel Option
		if (GameManager.Instance.M_soundIsON)
		{
			// SFX volume follows the saved sound flag. Music is handled separately at the end of
			// this method.
			AudioController.SetCategoryVolume("SFX", 1);
		}
		else
		{
			AudioController.SetCategoryVolume("SFX", 0);
		}
		
		// Hides the loading overlay that OnClickButtonLetsRace shows, so it is not visible when
		// the menu is filled again.
		_textureSpriteLoading.Hide();
		
		//Changing content if using facebook
		if (FB.IsLoggedIn && FacebookManager.Instance().FullName != null)
		{
			// When Facebook is logged in and reports a name, that name replaces the display name
			// written at the top of this method.
			_labelUserName.Text = FacebookManager.Instance().FullName;
		}

		// Random.Range with int bounds excludes the upper bound, so it returns 0 to 9. Taking that
		// modulo 2 picks either track with equal chance.
		switch (UnityEngine.Random.Range(0, 10)%2)
		{
		case 0:
			_nameMusic = "BackGroundMusic";
			break;
		case 1:
			_nameMusic = "BackGroundMusic_01";
			break;
		}
		// Music starts only if it is enabled. Otherwise _nameMusic is still kept, so
		// OnClickButtonMusic can start that track later.
		if (GameManager.Instance.M_musicIsON)
		{
			AudioController.PlayMusic(_nameMusic);
		}
	}
	
	/// <summary>
	/// Shows the profile panel of each owned car, matching list index to M_CarInfo.m_pListCar. It
	/// disables the active car's button so that car cannot be picked again and enables every other
	/// button. _panelMyCar must not be longer than the car list.
	/// </summary>
	private void FillMyCarCollection()
	{
		for (int i = 0; i < _panelMyCar.Count; i++)
		{
			if (GameManager.Instance.M_DataManager.IsItemBuying(GameManager.Instance.M_CarInfo.m_pListCar[i].id.ToString()))
			{
				_panelMyCar[i].Show();
			}
			else
			{
				_panelMyCar[i].Hide();
			}
			//Current Car Button Disable
			if (GameManager.Instance.M_IDPlayerCar == i)
			{
				_panelMyCar[i].GetComponentInChildren<dfButton>().Disable();
			}
			else
			{
				_panelMyCar[i].GetComponentInChildren<dfButton>().Enable();
			}
		}
	}
	/// <summary>
	/// Shows the panel for each of the ten upgrade paths of the active car whose m_isSell flag is
	/// set. The count is fixed at 10, so _panelMyCarUpgrade and the car's m_liUpgradePath both need
	/// at least ten entries.
	/// </summary>
	private void FillMyCarUpgradeCollection()
	{
		for (int i = 0; i < 10; i++)
		{
			if (GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[GameManager.Instance.M_IDPlayerCar].m_liUpgradePath[i].m_isSell)
			{
				_panelMyCarUpgrade[i].Show();
			}
			else
			{
				_panelMyCarUpgrade[i].Hide();
			}
		}
	}
	/// <summary>
	/// Builds the achievement panels from two panels already in the scene, plus one scroll row
	/// prefab for each further pair. For 12 achievements the loop runs 12/2-1 = 5 times, giving 2 +
	/// 10 = 12 panels. For 13 it still gives 12, so the last entry gets no panel.
	/// </summary>
	private void FillAchievement()
	{
		_PanelAchievements.Add(_prefabPanelAchievement_1.GetComponent<dfPanel>());
		_PanelAchievements.Add(_prefabPanelAchievement_2.GetComponent<dfPanel>());
		for (int i = 0; i < GameManager.Instance.M_AchievementManager.m_AchievementSystem.Count / 2 - 1; i++)
		{
			dfControl lRow = _scrollPanelAchievement.AddPrefab(_prefabScrollPanelAchievement);
			// GetComponentsInChildren also returns the row's own dfPanel at index 0, so indexes 1
			// and 2 are the two child slots of the row.
			_PanelAchievements.Add(lRow.GetComponentsInChildren<dfPanel>()[1]);
			_PanelAchievements.Add(lRow.GetComponentsInChildren<dfPanel>()[2]);
		}
		// Titles and descriptions are written by index, so m_AchievementSystem must have at least
		// as many entries as panels were created.
		for (int i = 0; i < _PanelAchievements.Count; i++)
		{
			UI_AchievementDetail lDetail = _PanelAchievements[i].GetComponent<UI_AchievementDetail>();
			lDetail._LabelDecsAchievement.Text = GameManager.Instance.M_AchievementManager.m_AchievementSystem[i].m_description.ToString();
			lDetail._LabelTitleAchievement.Text = GameManager.Instance.M_AchievementManager.m_AchievementSystem[i].m_title.ToString();
		}
	}
	/// <summary>
	/// Writes the upgrade preview for one path of the active car, M_IDPlayerCar: the stats after
	/// the next level and the price of reaching it. Every case follows the same pattern. Level 5 is
	/// the cap; past it the label reads NO MORE UPGRADE and both prices stay 0.
	/// </summary>
	public void FillUpgradePathDetailInfo(Common.EUpgradePathList _UpgradePath)
	{
		int priceCoin = 0,
			priceGold = 0;
		
		float tempAcceleration;
		float tempMaxSpeed;
		float tempTurnSpeed;
		float tempNormalSpeed;
		
		JCarWithUpgradePath lTempCar = GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[GameManager.Instance.M_IDPlayerCar];
		switch (_UpgradePath)
		{
		case Common.EUpgradePathList.Handling:
			if (lTempCar.M_HandlingLevel < 5)
			{
				// The level is raised only around the two property reads, so the values taken are
				// what the car's properties report at the next level. It is lowered again at once,
				// leaving the stored level unchanged.
				lTempCar.M_HandlingLevel++;
				
				tempMaxSpeed = lTempCar.M_MaxSpeed;
				tempTurnSpeed = lTempCar.M_TurnSpeed;
				
				lTempCar.M_HandlingLevel--;
				// Adds the car's base stat from M_CarInfo to the upgrade value, the same sum that
				// FillDetailInfoOfCar shows in the stat panel.
				tempMaxSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].maxspeed;
				tempTurnSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].turnspeed;
				// The second line appears only when the path's max speed table has a non-zero
				// entry for the next level. Level 4 reads index 5, so each table needs six
				// entries.
				if (lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liMaxSpeed[lTempCar.M_HandlingLevel + 1] != 0)
				{
					// The "\\n" in this literal is a backslash followed by n, not a newline
					// character, and the label receives those two characters.
					_labelDescCarUpgrade.Text = "INCREASE TURN SPEED TO " + tempTurnSpeed + "\\n" + "DECREASE MAX SPEED TO " +
						tempMaxSpeed;
				}
				else
				{
					_labelDescCarUpgrade.Text = "INCREASE TURN SPEED TO " + tempTurnSpeed;
				}
				// Prices are read at the current level, which is the cost of reaching the next
				// one: level 2 reads index 2. GotUpgradePath charges the same index.
				priceCoin = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Coin[lTempCar.M_HandlingLevel];
				priceGold = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Gold[lTempCar.M_HandlingLevel];
			}
			else
			{
				_labelDescCarUpgrade.Text = "NO MORE UPGRADE";
			}
			break;
		// Same steps as Handling. This path previews acceleration and turn speed, and the
		// acceleration table decides whether the second line is shown.
		case Common.EUpgradePathList.Brakes:
			if (lTempCar.M_BrakesLevel < 5)
			{
				lTempCar.M_BrakesLevel++;
				
				tempAcceleration = lTempCar.M_Acceleration;
				tempTurnSpeed = lTempCar.M_TurnSpeed;
				lTempCar.M_BrakesLevel--;
				tempAcceleration += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].acceleration;
				tempTurnSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].turnspeed;
				if (lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liAcceleration[lTempCar.M_BrakesLevel + 1] != 0)
				{
					_labelDescCarUpgrade.Text = "INCREASE TURN SPEED TO " + tempTurnSpeed + "\\n" + "DECREASE ACCELERATION TO " +
						tempAcceleration;
				}
				else
				{
					_labelDescCarUpgrade.Text = "INCREASE TURN SPEED TO " + tempTurnSpeed;
				}
				priceCoin = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Coin[lTempCar.M_BrakesLevel];
				priceGold = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Gold[lTempCar.M_BrakesLevel];
			}
			else
			{
				_labelDescCarUpgrade.Text = "NO MORE UPGRADE";
			}
			break;
		// Engine previews normal speed and turn speed. The turn speed table at the next level
		// decides whether the second line is shown.
		case Common.EUpgradePathList.Engine:
			if (lTempCar.M_EngineLevel < 5)
			{
				lTempCar.M_EngineLevel++;

				tempNormalSpeed = lTempCar.M_NormalSpeed;
				tempTurnSpeed = lTempCar.M_TurnSpeed;
				lTempCar.M_EngineLevel--;
				tempNormalSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].normalspeed;
				tempTurnSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].turnspeed;
				if (lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liTurnSpeed[lTempCar.M_EngineLevel + 1] != 0)
				{
					_labelDescCarUpgrade.Text = "INCREASE NORMAL SPEED TO " + tempNormalSpeed + "\\n" + "DECREASE TURN SPEED TO " +
						tempTurnSpeed;
				}
				else
				{
					_labelDescCarUpgrade.Text = "INCREASE NORMAL SPEED TO " + tempNormalSpeed;
				}
				priceCoin = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Coin[lTempCar.M_EngineLevel];
				priceGold = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Gold[lTempCar.M_EngineLevel];
			}
			else
			{
				_labelDescCarUpgrade.Text = "NO MORE UPGRADE";
			}
			break;
		// Tires previews normal speed and acceleration. The acceleration table decides whether the
		// second line is shown.
		case Common.EUpgradePathList.Tires:
			if (lTempCar.M_TiresLevel < 5)
			{
				lTempCar.M_TiresLevel++;
				
				tempNormalSpeed = lTempCar.M_NormalSpeed;
				tempAcceleration = lTempCar.M_Acceleration;
				
				lTempCar.M_TiresLevel--;
				tempNormalSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].normalspeed;
				tempAcceleration += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].acceleration;
				if (lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liAcceleration[lTempCar.M_TiresLevel + 1] != 0)
				{
					_labelDescCarUpgrade.Text = "INCREASE NORMAL SPEED TO " + tempNormalSpeed + "\\n" + "INCREASE ACCELERATION TO " +
						tempAcceleration;
				}
				else
				{
					_labelDescCarUpgrade.Text = "INCREASE NORMAL SPEED TO " + tempNormalSpeed;
				}
				priceCoin = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Coin[lTempCar.M_TiresLevel];
				priceGold = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Gold[lTempCar.M_TiresLevel];
			}
			else
			{
				_labelDescCarUpgrade.Text = "NO MORE UPGRADE";
			}
			break;
		// Turbo previews normal speed and max speed. The normal speed table decides whether the
		// second line is shown.
		case Common.EUpgradePathList.Turbo:
			if (lTempCar.M_TurboLevel < 5)
			{
				lTempCar.M_TurboLevel++;
				
				tempNormalSpeed = lTempCar.M_NormalSpeed;
				tempMaxSpeed = lTempCar.M_MaxSpeed;
				
				lTempCar.M_TurboLevel--;
				tempNormalSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].normalspeed;
				tempMaxSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].maxspeed;
				if (lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liNormalSpeed[lTempCar.M_TurboLevel + 1] != 0)
				{
					_labelDescCarUpgrade.Text = "INCREASE NORMAL SPEED TO " + tempNormalSpeed + "\\n" + "INCREASE MAX SPEED TO " +
						tempMaxSpeed;
				}
				else
				{
					_labelDescCarUpgrade.Text = "INCREASE NORMAL SPEED TO " + tempNormalSpeed;
				}
				priceCoin = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Coin[lTempCar.M_TurboLevel];
				priceGold = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Gold[lTempCar.M_TurboLevel];
			}
			else
			{
				_labelDescCarUpgrade.Text = "NO MORE UPGRADE";
			}
			break;
		// Intake previews max speed first and turn speed second. The turn speed table decides
		// whether the second line is shown.
		case Common.EUpgradePathList.Intake:
			if (lTempCar.M_IntakeLevel < 5)
			{
				lTempCar.M_IntakeLevel++;
				
				tempMaxSpeed = lTempCar.M_MaxSpeed;
				tempTurnSpeed = lTempCar.M_TurnSpeed;
				
				lTempCar.M_IntakeLevel--;
				tempMaxSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].maxspeed;
				tempTurnSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].turnspeed;
				if (lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liTurnSpeed[lTempCar.M_IntakeLevel + 1] != 0)
				{
					_labelDescCarUpgrade.Text = "INCREASE MAX SPEED TO " + tempMaxSpeed + "\\n" + "DECREASE TURN SPEED TO " +
						tempTurnSpeed;
				}
				else
				{
					_labelDescCarUpgrade.Text = "INCREASE MAX SPEED TO " + tempMaxSpeed;
				}
				priceCoin = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Coin[lTempCar.M_IntakeLevel];
				priceGold = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Gold[lTempCar.M_IntakeLevel];
			}
			else
			{
				_labelDescCarUpgrade.Text = "NO MORE UPGRADE";
			}
			break;
		// Nitrous previews max speed first and normal speed second. The normal speed table decides
		// whether the second line is shown.
		case Common.EUpgradePathList.Nitrous:
			if (lTempCar.M_NitrousLevel < 5)
			{
				lTempCar.M_NitrousLevel++;
				
				tempNormalSpeed = lTempCar.M_NormalSpeed;
				tempMaxSpeed = lTempCar.M_MaxSpeed;
				
				lTempCar.M_NitrousLevel--;
				tempNormalSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].normalspeed;
				tempMaxSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].maxspeed;
				if (lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liNormalSpeed[lTempCar.M_NitrousLevel + 1] != 0)
				{
					_labelDescCarUpgrade.Text = "INCREASE MAX SPEED TO " + tempMaxSpeed + "\\n" + "DECREASE NORMAL SPEED TO " +
						tempNormalSpeed;
				}
				else
				{
					_labelDescCarUpgrade.Text = "INCREASE MAX SPEED TO " + tempMaxSpeed;
				}
				priceCoin = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Coin[lTempCar.M_NitrousLevel];
				priceGold = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Gold[lTempCar.M_NitrousLevel];
			}
			else
			{
				_labelDescCarUpgrade.Text = "NO MORE UPGRADE";
			}
			break;
		
		// Body previews acceleration and max speed. The max speed table decides whether the second
		// line is shown.
		case Common.EUpgradePathList.Body:
			if (lTempCar.M_BodyLevel < 5)
			{
				lTempCar.M_BodyLevel++;
				
				tempAcceleration = lTempCar.M_Acceleration;
				tempMaxSpeed = lTempCar.M_MaxSpeed;
				
				lTempCar.M_BodyLevel--;
				tempAcceleration += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].acceleration;
				tempMaxSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].maxspeed;
				if (lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liMaxSpeed[lTempCar.M_BodyLevel + 1] != 0)
				{
					_labelDescCarUpgrade.Text = "INCREASE ACCELERATION TO " + tempAcceleration + "\\n" + "INCREASE MAX SPEED TO " +
						tempMaxSpeed;
				}
				else
				{
					_labelDescCarUpgrade.Text = "INCREASE ACCELERATION TO " + tempAcceleration;
				}
				priceCoin = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Coin[lTempCar.M_BodyLevel];
				priceGold = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Gold[lTempCar.M_BodyLevel];
			}
			else
			{
				_labelDescCarUpgrade.Text = "NO MORE UPGRADE";
			}
			break;
		// GearBox reads the same two stats as Body but words the second line as a decrease.
		case Common.EUpgradePathList.GearBox:
			if (lTempCar.M_GearBoxLevel < 5)
			{
				lTempCar.M_GearBoxLevel++;
				
				tempAcceleration = lTempCar.M_Acceleration;
				tempMaxSpeed = lTempCar.M_MaxSpeed;
				
				lTempCar.M_GearBoxLevel--;
				tempAcceleration += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].acceleration;
				tempMaxSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].maxspeed;
				if (lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liMaxSpeed[lTempCar.M_GearBoxLevel + 1] != 0)
				{
					_labelDescCarUpgrade.Text = "INCREASE ACCELERATION TO " + tempAcceleration + "\\n" + "DECREASE MAX SPEED TO " +
						tempMaxSpeed;
				}
				else
				{
					_labelDescCarUpgrade.Text = "INCREASE ACCELERATION TO " + tempAcceleration;
				}
				priceCoin = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Coin[lTempCar.M_GearBoxLevel];
				priceGold = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Gold[lTempCar.M_GearBoxLevel];
			}
			else
			{
				_labelDescCarUpgrade.Text = "NO MORE UPGRADE";
			}
			break;
		// Drivetrain previews acceleration first and normal speed second. The acceleration table
		// decides whether the second line is shown.
		case Common.EUpgradePathList.Drivetrain:
			if (lTempCar.M_DrivetrainLevel < 5)
			{
				lTempCar.M_DrivetrainLevel++;
				
				tempNormalSpeed = lTempCar.M_NormalSpeed;
				tempAcceleration = lTempCar.M_Acceleration;
				
				lTempCar.M_DrivetrainLevel--;
				tempNormalSpeed += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].normalspeed;
				tempAcceleration += GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].acceleration;
				if (lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liAcceleration[lTempCar.M_DrivetrainLevel + 1] != 0)
				{
					_labelDescCarUpgrade.Text = "INCREASE ACCELERATION TO " + tempAcceleration + "\\n" + "DECREASE NORMAL SPEED TO " +
						tempNormalSpeed;
				}
				else
				{
					_labelDescCarUpgrade.Text = "INCREASE ACCELERATION TO " + tempAcceleration;
				}
				priceCoin = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Coin[lTempCar.M_DrivetrainLevel];
				priceGold = lTempCar.m_liUpgradePath[(int)_UpgradePath].m_liPrice_Gold[lTempCar.M_DrivetrainLevel];
			}
			else
			{
				_labelDescCarUpgrade.Text = "NO MORE UPGRADE";
			}
			break;
		}
		// Any non-zero price means a level is left to buy. Both prices at 0, the capped case,
		// gives MAX UPGRADE, and OnClickButtonGarageUpgrade checks for that text before charging.
		_buttonGrageUpgrade.Text = priceCoin > 0 || priceGold > 0 ? "UPGRADE" : "MAX UPGRADE";
		if (priceCoin > 0 || priceGold > 0)
		{
			// The larger price decides the currency shown, with ties going to gold. Coin 500 and
			// gold 0 shows 500 with the coin sprite; coin 0 and gold 20 shows 20 with the gold
			// sprite. When both are 0 this block is skipped and _btPriceCoin keeps its previous
			// text.
			if (priceCoin > priceGold)
			{
				_spriteCoinGoldUpgrade.SpriteName = "Coin";
				_btPriceCoin.Text = priceCoin.ToString();
			}
			else
			{
				_spriteCoinGoldUpgrade.SpriteName = "Gold";
				_btPriceCoin.Text = priceGold.ToString();
			}
		}
		
		// The currency sprite is hidden by comparing against the button text set just above, so
		// the sprite and the text stay in step.
		if (_buttonGrageUpgrade.Text == "MAX UPGRADE")
		{
			_spriteCoinGoldUpgrade.Hide();
		}
		else
		{
			_spriteCoinGoldUpgrade.Show();
		}
	}

	/// <summary>
	/// Fills the stat panel for a car index from 0 to 6. Each stat is the base value plus that
	/// car's upgrade bonus. Every bar's MaxValue comes from the car at index 6 with its maximum
	/// upgrades, so all cars are scaled against that one.
	/// </summary>
	private void FillDetailInfoOfCar(int _carID)
	{
		_lbCarName.Text = GameManager.Instance.M_CarInfo.m_pListCar[_carID].title.ToString();
		
		_lbTurnSpeedValue.Text = (GameManager.Instance.M_CarInfo.m_pListCar[_carID].turnspeed + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[_carID].M_TurnSpeed).ToString();
		_pgbTurnSpeedValue.MaxValue = GameManager.Instance.M_CarInfo.m_pListCar[6].turnspeed + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[6].M_MaxUpgradeTurnSpeed;
		_pgbTurnSpeedValue.Value = GameManager.Instance.M_CarInfo.m_pListCar[_carID].turnspeed + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[_carID].M_TurnSpeed;
		
		_lbNormalSpeedValue.Text = (GameManager.Instance.M_CarInfo.m_pListCar[_carID].normalspeed + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[_carID].M_NormalSpeed).ToString();
		_pgbNormalSpeedValue.MaxValue = GameManager.Instance.M_CarInfo.m_pListCar[6].normalspeed + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[6].M_MaxUpgradeNormalSpeed;
		_pgbNormalSpeedValue.Value = GameManager.Instance.M_CarInfo.m_pListCar[_carID].normalspeed + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[_carID].M_NormalSpeed;
		
		_lbMaxSpeedValue.Text = (GameManager.Instance.M_CarInfo.m_pListCar[_carID].maxspeed + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[_carID].M_MaxSpeed).ToString();
		_pgbMaxSpeedValue.MaxValue = GameManager.Instance.M_CarInfo.m_pListCar[6].maxspeed + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[6].M_MaxUpgradeMaxSpeed;
		_pgbMaxSpeedValue.Value = GameManager.Instance.M_CarInfo.m_pListCar[_carID].maxspeed + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[_carID].M_MaxSpeed;
		
		_lbAccelerationValue.Text = (GameManager.Instance.M_CarInfo.m_pListCar[_carID].acceleration + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[_carID].M_Acceleration).ToString();
		_pgbAccelerationValue.MaxValue = GameManager.Instance.M_CarInfo.m_pListCar[6].acceleration + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[6].M_MaxUpgradeAcceleration;
		_pgbAccelerationValue.Value = GameManager.Instance.M_CarInfo.m_pListCar[_carID].acceleration + GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[_carID].M_Acceleration;
		
		// For an owned car, the buy buttons are hidden and the car is saved as current through
		// SetCurrentCar. The purchase handlers rely on this call to persist a car they have just
		// bought. For an unowned car, the buttons show its coin and gold prices.
		if (GameManager.Instance.M_DataManager.IsItemBuying(GameManager.Instance.M_CarInfo.m_pListCar[_carID].id.ToString()))
		{
			_buttonGrageBuy.Hide();
			_buttonGrageUnlockCar.Hide();
			GameManager.Instance.M_DataManager.SetCurrentCar(_carID);
		}
		else
		{
			_buttonGrageBuy.Show();
			_buttonGrageUnlockCar.Show();

			_buttonGrageBuy.Text = GameManager.Instance.M_CarInfo.m_pListCar[_carID].pricecoin.ToString();
			_buttonGrageUnlockCar.Text = GameManager.Instance.M_CarInfo.m_pListCar[_carID].pricegold.ToString();
			m_ButtonBuy_UpgradeCarState = EButtonBuy_UpgradeCarState.BuyCar;
		}

		//Color
		_ShowRoomCarSelected = (Common.ECarList)_carID;

		// Both colour button sets get the car's five RGB triples with full alpha, for the Normal
		// and Focus states alike. Each colorN array needs at least three bytes.
		_buttonColor_1.NormalBackgroundColor = _buttonColor_1.FocusBackgroundColor = new Color32(GameManager.Instance.M_CarInfo.m_pListCar[_carID].color1[0],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color1[1],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color1[2], 255);
		
		_buttonColor_2.NormalBackgroundColor = _buttonColor_2.FocusBackgroundColor = new Color32(GameManager.Instance.M_CarInfo.m_pListCar[_carID].color2[0],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color2[1],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color2[2], 255);
		
		_buttonColor_3.NormalBackgroundColor = _buttonColor_3.FocusBackgroundColor = new Color32(GameManager.Instance.M_CarInfo.m_pListCar[_carID].color3[0],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color3[1],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color3[2], 255);
		
		_buttonColor_4.NormalBackgroundColor = _buttonColor_4.FocusBackgroundColor = new Color32(GameManager.Instance.M_CarInfo.m_pListCar[_carID].color4[0],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color4[1],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color4[2], 255);
		
		_buttonColor_5.NormalBackgroundColor = _buttonColor_5.FocusBackgroundColor = new Color32(GameManager.Instance.M_CarInfo.m_pListCar[_carID].color5[0],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color5[1],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color5[2], 255);
		
		// The _Out buttons are the set shown while the free camera is on, and they carry the same
		// colours as the in-panel set.
		_buttonColor_1_Out.NormalBackgroundColor = _buttonColor_1_Out.FocusBackgroundColor = new Color32(GameManager.Instance.M_CarInfo.m_pListCar[_carID].color1[0],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color1[1],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color1[2], 255);
		
		_buttonColor_2_Out.NormalBackgroundColor = _buttonColor_2_Out.FocusBackgroundColor = new Color32(GameManager.Instance.M_CarInfo.m_pListCar[_carID].color2[0],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color2[1],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color2[2], 255);
		
		_buttonColor_3_Out.NormalBackgroundColor = _buttonColor_3_Out.FocusBackgroundColor = new Color32(GameManager.Instance.M_CarInfo.m_pListCar[_carID].color3[0],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color3[1],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color3[2], 255);
		
		_buttonColor_4_Out.NormalBackgroundColor = _buttonColor_4_Out.FocusBackgroundColor = new Color32(GameManager.Instance.M_CarInfo.m_pListCar[_carID].color4[0],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color4[1],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color4[2], 255);
		
		_buttonColor_5_Out.NormalBackgroundColor = _buttonColor_5_Out.FocusBackgroundColor = new Color32(GameManager.Instance.M_CarInfo.m_pListCar[_carID].color5[0],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color5[1],
		                                                                                         GameManager.Instance.M_CarInfo.m_pListCar[_carID].color5[2], 255);
	}
	
	//On Click Button
	public void OnClickButtonOption()
	{
		AudioController.Play("Click");
		// A second press closes the option panel. OnClickHideAll also hides _panelCarUpgrade and
		// the left backdrop, so when the upgrade garage is open, OnClickButtonShopUpgrade is
		// called to bring them back. The leaderboard, achievement, profile and cash shop handlers
		// follow the same toggle.
		if (_panelOption.IsVisible)
		{
			OnClickHideAll();
			if (_panelMainGarageCarUpgrade.IsVisible)
			{
				OnClickButtonShopUpgrade();
			}
		}
		else
		{
			OnClickHideAll();
			_textureSpriteCenterLeft.Show();
			_panelOption.Show();
			// Toggle texts are set from the saved flags each time the panel opens, so they reflect
			// changes made elsewhere.
			if(GameManager.Instance.M_musicIsON)
			{
				_buttonMusicToggle.Text = "ON";
			}
			else
			{
				_buttonMusicToggle.Text = "OFF";
			}
			if(GameManager.Instance.M_soundIsON)
			{
				_buttonSoundToggle.Text = "ON";
			}
			else
			{
				_buttonSoundToggle.Text = "OFF";
			}
		}
	}
	
	/// <summary>
	/// Flips music based on M_musicIsON and saves the choice with SetMusic. When turning music on,
	/// a track that was never started is played by _nameMusic, and a paused track is resumed.
	/// </summary>
	public void OnClickButtonMusic()
	{
		AudioController.Play("Click");
		if (GameManager.Instance.M_musicIsON)
		{
			_buttonMusicToggle.Text = "OFF";
			AudioController.PauseMusic(0);
			GameManager.Instance.M_DataManager.SetMusic(false);
		}
		else
		{
			_buttonMusicToggle.Text = "ON";
			if (AudioController.GetCurrentMusic() == null)
			{
				AudioController.PlayMusic(_nameMusic);
			}
			else
			{
				AudioController.UnpauseMusic(0);
			}
			GameManager.Instance.M_DataManager.SetMusic(true);
		}
	}
	
	/// <summary>
	/// Switches SFX volume between 0 and 1 and saves the choice. FillData applies the same volume
	/// the next time the menu is filled.
	/// </summary>
	public void OnClickButtonSound()
	{
		AudioController.Play("Click");
		if (GameManager.Instance.M_soundIsON)
		{
			_buttonSoundToggle.Text = "OFF";
			AudioController.SetCategoryVolume("SFX", 0);
			GameManager.Instance.M_DataManager.SetSound(false);
		}
		else
		{
			_buttonSoundToggle.Text = "ON";
			AudioController.SetCategoryVolume("SFX", 1);
			GameManager.Instance.M_DataManager.SetSound(true);
		}
	}
	/// <summary>
	/// Looks up the dfLanguageManager on the object named UI Root on each call. VI switches to EN,
	/// and any other current language switches to VI.
	/// </summary>
	public void OnClickButtonLanguage()
	{
		AudioController.Play("Click");
		dfLanguageManager lManager = GameObject.Find("UI Root").GetComponent<dfLanguageManager>();
		if (lManager.CurrentLanguage == dfLanguageCode.VI)
		{
			lManager.LoadLanguage(dfLanguageCode.EN);
		}
		else
		{
			lManager.LoadLanguage(dfLanguageCode.VI);
		}
	}
	public void OnClickButtonLeaderboard()
	{
		AudioController.Play("Click");
		if (_panelLeaderboard.IsVisible)
		{
			OnClickHideAll();
			if (_panelMainGarageCarUpgrade.IsVisible)
			{
				OnClickButtonShopUpgrade();
			}
		}
		else
		{
			OnClickHideAll();
			_textureSpriteCenterLeft.Show();
			_panelLeaderboard.Show();
			// Requests the Facebook leaderboard only when online and logged in. The rows below are
			// filled from the data manager lists in the same call, whatever that request does.
			if(Application.internetReachability != NetworkReachability.NotReachable && FB.IsLoggedIn)
			{
				FacebookManager.Instance().callGetLeaderboard();
			}
			
			List<string> mNames = GameManager.Instance.M_DataManager.GetUserName();
			List<string> mScores = GameManager.Instance.M_DataManager.GetUserScore();
			// Fills at most ten rows. Each name index is also used on the score list, so the score
			// list must be at least as long as the names shown. Rows beyond the stored count keep
			// their earlier text.
			for (int i = 0; i < mNames.Count; i++)
			{
				if (i == 10)
				{
					break;
				}
				_labelLeaderboardName[i].Text = mNames[i].ToString();
				_labelLeaderboardValue[i].Text = mScores[i].ToString();
			}
		}
	}
	
	public void OnClickButtonAchievement()
	{
		AudioController.Play("Click");
		if (_panelAchievement.IsVisible)
		{
			OnClickHideAll();
			if (_panelMainGarageCarUpgrade.IsVisible)
			{
				OnClickButtonShopUpgrade();
			}
		}
		else
		{
			OnClickHideAll();
			_textureSpriteCenterLeft.Show();
			_panelAchievement.Show();
			// Passes the queued events to the achievement manager, then colours the description
			// red for each achievement whose m_state is true. Clearing the queue afterwards means
			// each event is raised only once.
			GameManager.Instance.M_AchievementManager.RaiseEvent(m_events);
			//raise event change state then re-show
			for(int i=0; i<_PanelAchievements.Count; i++)
			{	
				if(GameManager.Instance.M_AchievementManager.m_AchievementSystem[i].m_state == true)
				{
					_PanelAchievements[i].GetComponent<UI_AchievementDetail>()._LabelDecsAchievement.Color = Color.red;
				}
				
			}
			m_events.Clear();

		}
	}
	
	public void OnClickButtonProfile()
	{
		AudioController.Play("Click");
		if (_panelProfile.IsVisible)
		{
			OnClickHideAll();
			if (_panelMainGarageCarUpgrade.IsVisible)
			{
				OnClickButtonShopUpgrade();
			}
		}
		else
		{
			OnClickHideAll();
			_textureSpriteCenterLeft.Show();
			//set high score
			_labelBossHighScore[0].Text = SecondToTime(GameManager.Instance.M_DataManager.GetBoss_Mazda_HighScore());
			_labelBossHighScore[1].Text = SecondToTime(GameManager.Instance.M_DataManager.GetBoss_BMW_HighScore());
			_labelBossHighScore[2].Text = SecondToTime(GameManager.Instance.M_DataManager.GetBoss_Tesla_HighScore());
			_labelBossHighScore[3].Text = SecondToTime(GameManager.Instance.M_DataManager.GetBoss_GTS_HighScore());
			_labelBossHighScore[4].Text = SecondToTime(GameManager.Instance.M_DataManager.GetBoss_Audi_HighScore());
			_labelBossHighScore[5].Text = SecondToTime(GameManager.Instance.M_DataManager.GetBoss_Ferrari_HighScore());
			_labelBossHighScore[6].Text = SecondToTime(GameManager.Instance.M_DataManager.GetBoss_Lambo_HighScore());
			_labelEndlessHighScore.Text = GameManager.Instance.M_DataManager.GetEndless_HighScore().ToString() + "M";
			
			_panelProfile.Show();
			
			// The login button text doubles as state: OnClickButtonLoginFacebook logs in when it
			// reads LOGIN and logs out otherwise.
			if(FB.IsLoggedIn)
			{
				_buttonLoginFacebook.Text = "LOGOUT";
			}
			else
			{
				_buttonLoginFacebook.Text = "LOGIN";
			}
		}
	}
	
	public void OnClickButtonCashShop()
	{
		AudioController.Play("Click");
		if (_panelCashShop.IsVisible)
		{
			OnClickHideAll();
			if (_panelMainGarageCarUpgrade.IsVisible)
			{
				OnClickButtonShopUpgrade();
			}
		}
		else
		{
			OnClickHideAll();
			_textureSpriteCenterLeft.Show();
			// Opening the shop always starts on the category list with the default title. The
			// category buttons then swap in a single page.
			_panelCashShop.Show();
			_panelCashShopCategory.Show();
			_panelCashShopCoin.Hide();
			_panelCashShopGold.Hide();
			_panelCashShopPack.Hide();
			_labelTitleCashShop.Text = "CASH SHOP";
		}
	}
	
	/// <summary>
	/// Close button of the left panel. In the cash shop, a Back sprite means a category page is
	/// open, so it returns to the category list and restores the X sprite. With the X sprite it
	/// closes like the toggle handlers. Outside the shop it only hides the side panels.
	/// </summary>
	public void OnClickButtonCloseTextureCenterLeft()
	{
		AudioController.Play("Cancel");
		if (_buttonCloseCashShop.IsVisible)
		{
			if (_buttonCloseCashShop.BackgroundSprite == "Back")
			{
				_panelCashShopCoin.Hide();
				_panelCashShopGold.Hide();
				_panelCashShopPack.Hide();
				_panelCashShopCategory.Show();
				_buttonCloseCashShop.BackgroundSprite = "X";
				_labelTitleCashShop.Text = "CASH SHOP";
			}
			else
			{
				OnClickHideAll();
				if (_panelMainGarageCarUpgrade.IsVisible)
				{
					OnClickButtonShopUpgrade();
				}
			}
		}
		else
		{
			OnClickHideAll();
		}
	}
	
	/// <summary>
	/// Switches from the race map to the 3D showroom and garage menu, with the buy/upgrade state
	/// set to Disable. With an active car, its model and stats are loaded and the car arrows shown.
	/// Otherwise the arrows are hidden, since stepping between cars needs at least one owned car.
	/// </summary>
	public void OnClickButtonGarage()
	{
		AudioController.Play("Click");
		_textureSpriteBackground.Hide();
		_textureSpriteCenterLeft.Hide();
		
		_textureSpriteCenterRight.Hide();
		_objectShowRoom.SetActive(true); 
		_panelMainMenu.Hide();
		_panelRaceMap.Hide();
		_panelMap.Hide();
		_panelGarage.Show();
		_buttonFreeCameraIn.Hide();
		
		_buttonColor_1.Hide();
		_buttonColor_2.Hide();
		_buttonColor_3.Hide();
		_buttonColor_4.Hide();
		_buttonColor_5.Hide();

		_panelMainGarage.Show();
		
		m_ButtonBuy_UpgradeCarState = EButtonBuy_UpgradeCarState.Disable;
		if (GameManager.Instance.M_IDPlayerCar >= 0)
		{
			LoadSRPrefabModel((Common.ECarList)GameManager.Instance.M_IDPlayerCar);
			FillDetailInfoOfCar(GameManager.Instance.M_IDPlayerCar);
			_buttonLeft.Show();
			_buttonRight.Show();
		}
		else
		{
			_buttonLeft.Hide();
			_buttonRight.Hide();
		}
	}
	
	/// <summary>
	/// Reverses OnClickButtonGarage: the showroom object is deactivated and the map panels return.
	/// FillMyCarCollection then reapplies the active car's disabled button.
	/// </summary>
	public void OnClickButtonRaceMap()
	{
		AudioController.Play("Click");
		_textureSpriteBackground.Show();
		_textureSpriteCenterRight.Show();
		_objectShowRoom.SetActive(false); 
		_buttonFreeCameraIn.Hide();
		
		_buttonColor_1.Hide();
		_buttonColor_2.Hide();
		_buttonColor_3.Hide();
		_buttonColor_4.Hide();
		_buttonColor_5.Hide();
		
		_panelMainGarage.Hide();
		_panelGarage.Hide();
		_panelRaceMap.Show();
		_panelMap.Show();
		_panelMainMenu.Show();
		FillMyCarCollection();
	}
	
	/// <summary>
	/// Opens the car store over the showroom with colour and buy buttons. With no active car, the
	/// first car is picked through OnClickButtonCarSelected, which also loads its model and sets
	/// _ShowRoomCarSelected.
	/// </summary>
	public void OnClickButtonCarStore()
	{
		AudioController.Play("Click");
		OnClickHideAll();
		_panelMainGarage.Hide();
		_panelMainGarageCarStore.Show();
		_textureSpriteCenterRight.Show();
		_buttonFreeCameraIn.Show();

		_buttonColor_1.Show();
		_buttonColor_2.Show();
		_buttonColor_3.Show();
		_buttonColor_4.Show();
		_buttonColor_5.Show();

		_buttonGrageBuy.Show();
		_buttonGrageUnlockCar.Show();
		_buttonGrageUpgrade.Hide();
		
		m_ButtonBuy_UpgradeCarState = EButtonBuy_UpgradeCarState.BuyCar;
		if (GameManager.Instance.M_IDPlayerCar >= 0)
		{
			LoadSRPrefabModel((Common.ECarList)GameManager.Instance.M_IDPlayerCar);
			FillDetailInfoOfCar(GameManager.Instance.M_IDPlayerCar);
		}
		else
		{
			OnClickButtonCarSelected(Common.ECarList.Madza3);
		}
		// Buttons in their Default state get the hover sprite as their idle look. The selected
		// car's button then gets its focus sprite, leaving one highlighted entry.
		for (int i = 0; i < 7; i++)
		{
			if (_buttonCarStore[i].State == dfButton.ButtonState.Default)
			{
				_buttonCarStore[i].BackgroundSprite = _buttonCarStore[i].HoverSprite;
			}
		}
		_buttonCarStore[(int)_ShowRoomCarSelected].BackgroundSprite = _buttonCarStore[(int)_ShowRoomCarSelected].FocusSprite;
	}
	
		
	/// <summary>
	/// Opens the upgrade screen for the active car. When M_IDPlayerCar is -1, it shows the no-car
	/// popup and returns before touching any panel.
	/// </summary>
	public void OnClickButtonShopUpgrade()
	{
		AudioController.Play("Click");
		if (GameManager.Instance.M_IDPlayerCar == -1)
		{
			ShowNoCarMessage();
			return;
		}
		OnClickHideAll();
		_textureSpriteCenterRight.Show();
		_buttonFreeCameraIn.Hide();

		_buttonColor_1.Hide();
		_buttonColor_2.Hide();
		_buttonColor_3.Hide();
		_buttonColor_4.Hide();
		_buttonColor_5.Hide();

		_buttonGrageBuy.Hide();
		_buttonGrageUnlockCar.Hide();
		_buttonGrageUpgrade.Show();
		
		if (GameManager.Instance.M_IDPlayerCar >= 0)
		{
			_panelMainGarage.Hide();
			
			_panelMainGarageCarStore.Hide();
			_panelMainGarageCarUpgrade.Show();
			
			_textureSpriteCenterLeft.Show();
			_panelCarUpgrade.Show();
			
			m_ButtonBuy_UpgradeCarState = EButtonBuy_UpgradeCarState.GetUpgrade;
			// The preview is filled for the last chosen path, then OnClickUpgradePathSelected
			// switches to Handling and fills it again, so the screen always opens on Handling.
			FillUpgradePathDetailInfo(_GaraUpgradePathSelected);
			FillMyCarUpgradeCollection();
			OnClickUpgradePathSelected(Common.EUpgradePathList.Handling);
		}
	}
	
	/// <summary>
	/// Returns from the store or upgrade screen to the garage. All seven models are deactivated,
	/// then LoadSRPrefabModel reactivates only the active car's model. _ShowRoomCarSelected is
	/// reset to that car, dropping any browsing done in the store.
	/// </summary>
	public void OnClickButtonBack()
	{
		AudioController.Play("Cancel");

		m_modelMazda3.SetActive(false);
		m_modelBMWx6.SetActive(false);
		m_modelTeslaRoadter.SetActive(false);
		m_modelHSV_GTS_Eseries_3MY11.SetActive(false);
		m_modelAudiR8.SetActive(false);
		m_modelFerrari458.SetActive(false);
		m_modelLambo_Reventon.SetActive(false);

		_textureSpriteCenterRight.Hide();
		_buttonFreeCameraIn.Hide();
		
		_panelMainGarageCarUpgrade.Hide();
		_textureSpriteCenterLeft.Hide();
		_panelCarUpgrade.Hide();
		
		_panelMainGarageCarStore.Hide();
		_panelMainGarageCarStore.Hide();
		_panelMainGarage.Show();

		_buttonColor_1.Hide();
		_buttonColor_2.Hide();
		_buttonColor_3.Hide();
		_buttonColor_4.Hide();
		_buttonColor_5.Hide();

		m_ButtonBuy_UpgradeCarState = EButtonBuy_UpgradeCarState.Disable;
		if (GameManager.Instance.M_IDPlayerCar >= 0)
		{
			_ShowRoomCarSelected = (Common.ECarList)GameManager.Instance.M_IDPlayerCar;
			LoadSRPrefabModel((Common.ECarList)GameManager.instance.M_IDPlayerCar);
			FillDetailInfoOfCar(GameManager.Instance.M_IDPlayerCar);
			_buttonLeft.Show();
			_buttonRight.Show();
		}
		else
		{
			_buttonLeft.Hide();
			_buttonRight.Hide();
		}
	}
	
	/// <summary>
	/// The refill button only opens the not-enough-fuel popup. That popup's fill button is handled
	/// by OnclickButtonPopupFillNow.
	/// </summary>
	public void OnClickButtonRefill()
	{
		AudioController.Play("Click");
		ShowNotEnoughFuelMessage();
	}
	
	/// <summary>
	/// Starts a race in the current mode when a car is set and fuel covers the cost. Endless mode
	/// costs the fuel of its first config entry. Boss mode costs the M_Cost_Fuel entry for the
	/// selected boss.
	/// </summary>
	public void OnClickButtonLetsRace()
	{
		
		AudioController.Play("ChoiceCar");
		if (GameManager.Instance.M_IDPlayerCar == -1)
		{
			ShowNoCarMessage();
			return;
		}
		switch (GameManager.Instance.M_nCurrentMode)
		{
		case Common.ERaceMode.EndlessMode:
			if (GameManager.Instance.M_RaceModeConfig.m_liEndlessMode[0].M_CostFuel <= GameManager.Instance.M_nFuel)
			{
				// The endless branch checks the saved car from GetCurrentCar, while the boss
				// branch checks M_IDPlayerCar. Both show the no-car popup when their check fails.
				if (GameManager.Instance.M_DataManager.GetCurrentCar() != -1)
				{
						// Fuel is deducted and the bar redrawn before loading starts, so the spent
						// units are already gone while the scene loads.
						GameManager.Instance.M_nFuel -= GameManager.Instance.M_RaceModeConfig.m_liEndlessMode[0].M_CostFuel;
						UpdateFuelBar();
						OnClickHideAll();
						GameManager.Instance.M_RoadLaneType = Common.ELanes.ThreeLane;
						_textureSpriteLoading.Show();
						AudioController.StopMusic();
						// Random.Range(0, 6) with ints returns 0 to 5, so any of the six tips can
						// be shown.
						string[] tip = new string[6];
						tip[0] = "EVADING A VEHICLE SUCCESSFULLY WILL GIVE YOU BONUS SPEED.";
						tip[1] = "GOING OVER A SPEED UP LINES WILL GIVE YOU HIGH BONUS SPEED.";
						tip[2] = "HITTING A VEHICLE WILL HARM YOUR CAR.";
						tip[3] = "INVISIBLE ITEM HELP YOUR CAR GO THROUGH ALL VEHICLES BUT A BOSS.";
						tip[4] = "SHIELD ITEM PROTECTS YOUR CAR FROM LOSING ARMOR IF GET HIT.";
						tip[5] = "MAGNET ITEM WILL ABSORT COINS ON THE ROAD FOR YOU.";
						int i = UnityEngine.Random.Range(0, 6);
						_labelTip.Text = tip[i];
						// The load runs as a coroutine, so the loading overlay and tip stay on
						// screen while the race scene loads.
						StartCoroutine(StartLoading());
				}
				else
				{
					ShowNoCarMessage();
				}
			}
			else
			{
				ShowNotEnoughFuelMessage();
			}
			break;
		case Common.ERaceMode.BossMode:
			// The boss cost is indexed by the int value of M_BossModeChildren, 0 to 6, which the
			// OnClickBoss handlers set.
			if (GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[(int)GameManager.Instance.M_BossModeChildren] <= GameManager.Instance.M_nFuel)
			{
				if (GameManager.Instance.M_IDPlayerCar != -1)
				{
					GameManager.Instance.M_nFuel -= GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[(int)GameManager.Instance.M_BossModeChildren];
					UpdateFuelBar();
					OnClickHideAll();
					GameManager.Instance.M_RoadLaneType = Common.ELanes.ThreeLane;
					_textureSpriteLoading.Show();
					AudioController.StopMusic();
					
					string[] tip = new string[6];
					tip[0] = "EVADING A VEHICLE SUCCESSFULLY WILL GIVE YOU BONUS SPEED.";
					tip[1] = "GOING OVER A SPEED UP LINES WILL GIVE YOU HIGH BONUS SPEED.";
					tip[2] = "HITTING A VEHICLE WILL HARM YOUR CAR.";
					tip[3] = "INVISIBLE ITEM HELP YOUR CAR GO THROUGH ALL VEHICLES BUT A BOSS.";
					tip[4] = "SHIELD ITEM PROTECTS YOUR CAR FROM LOSING ARMOR IF GET HIT.";
					tip[5] = "MAGNET ITEM WILL ABSORT COINS ON THE ROAD FOR YOU.";
					int i = UnityEngine.Random.Range(0, 6);
					_labelTip.Text = tip[i];
					StartCoroutine(StartLoading());
				}
				else
				{
					ShowNoCarMessage();
				}
			}
			else
			{
				ShowNotEnoughFuelMessage();
			}
			break;
		}
	}
	
	/// <summary>
	/// Toggles the free camera view. The in and out camera buttons swap visibility, the colour
	/// buttons move to the _Out set while the free camera is on, and _panelMain is flipped. Update
	/// treats a hidden _panelMain as this mode, so Escape calls this method again to leave it.
	/// </summary>
	public void OnClickButtonFreeCamera()
	{
		AudioController.Play("Click");
		_buttonFreeCameraIn.IsVisible = !_buttonFreeCameraIn.IsVisible;
		_buttonFreeCameraOut.IsVisible = !_buttonFreeCameraOut.IsVisible;
		if (_buttonFreeCameraOut.IsVisible)
		{
			_buttonColor_1.Hide();
			_buttonColor_2.Hide();
			_buttonColor_3.Hide();
			_buttonColor_4.Hide();
			_buttonColor_5.Hide();

			_buttonColor_1_Out.Show();
			_buttonColor_2_Out.Show();
			_buttonColor_3_Out.Show();
			_buttonColor_4_Out.Show();
			_buttonColor_5_Out.Show();
		}
		else
		{
			_buttonColor_1.Show();
			_buttonColor_2.Show();
			_buttonColor_3.Show();
			_buttonColor_4.Show();
			_buttonColor_5.Show();

			_buttonColor_1_Out.Hide();
			_buttonColor_2_Out.Hide();
			_buttonColor_3_Out.Hide();
			_buttonColor_4_Out.Hide();
			_buttonColor_5_Out.Hide();
		}
		_panelMain.IsVisible = !_panelMain.IsVisible;
		_objectShowRoomCamera.GetComponent<CustomCamera>().SwicthButton();
	}

	/// <summary>
	/// Opens or closes the boss panel. Opening it makes boss mode current and reselects the boss
	/// saved in M_BossModeChildren through its OnClickBoss handler, which fills the fuel and reward
	/// labels and focuses its button.
	/// </summary>
	public void OnClickButtonBossBattle()
	{
		AudioController.Play("Click");
		_spriteMapEndless.Hide();
		_spriteMapBoss.Show();
		if (_panelBossBattleMode.IsVisible)
		{
			OnClickHideAll();
		}
		else
		{
			OnClickHideAll();
			_textureSpriteCenterLeft.Show();
			_panelBossBattleMode.Show();
			_labelRaceModeName.Text = "BOSS BATTLE";
			_labelMapDesc.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Description;
			_labelReward.Text = "REWARD:";
			_spriteCoinGoldValue.SpriteName = "Gold";
			// OnClickButtonLetsRace and OnEnable both read M_nCurrentMode, so setting it here is
			// what makes the next race a boss race.
			GameManager.Instance.M_nCurrentMode = Common.ERaceMode.BossMode;
			switch (GameManager.Instance.M_BossModeChildren)
			{
			case Common.EBossModeChildren.Boss0:
				OnClickBoss0();
				_buttonBoss[(int)GameManager.Instance.M_BossModeChildren].Focus();
				break;
			case Common.EBossModeChildren.Boss1:
				OnClickBoss1();
				_buttonBoss[(int)GameManager.Instance.M_BossModeChildren].Focus();
				break;
			case Common.EBossModeChildren.Boss2:
				OnClickBoss2();
				_buttonBoss[(int)GameManager.Instance.M_BossModeChildren].Focus();
				break;
			case Common.EBossModeChildren.Boss3:
				OnClickBoss3();
				_buttonBoss[(int)GameManager.Instance.M_BossModeChildren].Focus();
				break;
			case Common.EBossModeChildren.Boss4:
				OnClickBoss4();
				_buttonBoss[(int)GameManager.Instance.M_BossModeChildren].Focus();
				break;
			case Common.EBossModeChildren.Boss5:
				OnClickBoss5();
				_buttonBoss[(int)GameManager.Instance.M_BossModeChildren].Focus();
				break;
			case Common.EBossModeChildren.Boss6:
				OnClickBoss6();
				_buttonBoss[(int)GameManager.Instance.M_BossModeChildren].Focus();
				break;
			}
			// Stops at the first focused button and gives it its focus sprite, so at most one
			// button changes.
			for (int i = 0; i < 7; i++)
			{
				if (_buttonBoss[i].State == dfButton.ButtonState.Focus)
				{
					_buttonBoss[i].BackgroundSprite = _buttonBoss[i].FocusSprite;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Makes endless mode current and shows its map, fuel cost and coin reward per km from the
	/// first endless config entry. Unlike the boss tab, it does not open or close a side panel.
	/// </summary>
	public void OnClickButtonEndless()
	{
		AudioController.Play("Click");
		_spriteMapBoss.Hide();
		_spriteMapEndless.Show();
		_labelRaceModeName.Text = "ENDLESS MODE";
		_labelMapDesc.Text = GameManager.Instance.M_RaceModeConfig.m_liEndlessMode[0].M_Description;
		_labelReward.Text = "REWARD 1 KM:";
		_spriteCoinGoldValue.SpriteName = "Coin";
		_labelFuleValue.Text = GameManager.Instance.M_RaceModeConfig.m_liEndlessMode[0].M_CostFuel.ToString();
		_labelRewardValue.Text = GameManager.Instance.M_RaceModeConfig.m_liEndlessMode[0].M_CoinPerKM.ToString();
		GameManager.Instance.M_nCurrentMode = Common.ERaceMode.EndlessMode;
	}
	
	public void OnClickButtonCarSelected(Common.ECarList _car)
	{
		AudioController.Play("ChoiceCar");
		// A store click always makes the car the showroom car, but only makes it the active car
		// M_IDPlayerCar if it is owned.
		if (GameManager.Instance.M_DataManager.IsItemBuying(GameManager.Instance.M_CarInfo.m_pListCar[(int)_car].id.ToString()))
		{
			GameManager.Instance.M_IDPlayerCar = (int)_car;
		}
		_ShowRoomCarSelected = _car;
		LoadSRPrefabModel(_ShowRoomCarSelected);
		FillDetailInfoOfCar((int)_ShowRoomCarSelected);
		OnClickHideAll();
		// The buy button is greyed for any car index above M_nBossLevel. For example, with boss
		// level 2, cars 3 to 6 are grey, matching the check in OnClickButtonGarageBuyByCoin.
		if ((int)_car > GameManager.Instance.M_nBossLevel)
		{
			_buttonGrageBuy.BackgroundSprite = "ThemeGray";
		}
		else
		{
			_buttonGrageBuy.BackgroundSprite = "LetsRace";
		}
		for (int i = 0; i < 7; i++)
		{
			if (_buttonCarStore[i].State == dfButton.ButtonState.Default)
			{
				_buttonCarStore[i].BackgroundSprite = _buttonCarStore[i].HoverSprite;
			}
		}
		_buttonCarStore[(int)_ShowRoomCarSelected].BackgroundSprite = _buttonCarStore[(int)_ShowRoomCarSelected].FocusSprite;
	}
	
	/// <summary>
	/// Main-menu pick from the owned cars. It sets the active car without an ownership check,
	/// disables that car's button and enables the rest, then repaints the focused boss button.
	/// </summary>
	public void OnClickButtonCarSelectedMainMenu(Common.ECarList _car)
	{
		AudioController.Play("Click");
		GameManager.Instance.M_IDPlayerCar = (int)_car;
		_ShowRoomCarSelected = _car;
		for (int i = 0; i < _panelMyCar.Count; i++)
		{
			if (GameManager.Instance.M_IDPlayerCar == i)
			{
				_panelMyCar[i].GetComponentInChildren<dfButton>().Disable();
			}
			else
			{
				_panelMyCar[i].GetComponentInChildren<dfButton>().Enable();
			}
		}
		for (int i = 0; i < 7; i++)
		{
			if (_buttonBoss[i].State == dfButton.ButtonState.Focus)
			{
				_buttonBoss[i].BackgroundSprite = _buttonBoss[i].FocusSprite;
				break;
			}
		}
	}
	
	/// <summary>
	/// Shows the upgrade panel with the chosen path's title and icon. The placeholder description
	/// set in each case is replaced at the end, because FillUpgradePathDetailInfo writes
	/// _labelDescCarUpgrade in every case it handles.
	/// </summary>
	public void OnClickUpgradePathSelected(Common.EUpgradePathList _upgradePath)
	{
		AudioController.Play("ChoiceCar");
		OnClickHideAll();
		_panelMainGarageCarUpgrade.Show();
		_textureSpriteCenterLeft.Show();
		_panelCarUpgrade.Show();
		switch (_upgradePath)
		{
		case Common.EUpgradePathList.Body:
			_labelTitleCarUpgrade.Text = "BODY";
			_labelDescCarUpgrade.Text = "THIS PART WILL INCREASE YOUR [POINT NAME], BUT DECREASE SLIGHTLY YOUR [POINT NAME].";
			_spriteCarUpgrade.SpriteName = "icon_body";
			break;
		case Common.EUpgradePathList.Brakes:
			_labelTitleCarUpgrade.Text = "BRAKES";
			_labelDescCarUpgrade.Text = "THIS PART WILL INCREASE YOUR [POINT NAME], BUT DECREASE SLIGHTLY YOUR [POINT NAME].";
			_spriteCarUpgrade.SpriteName = "icon_brakes";
			break;
		case Common.EUpgradePathList.Drivetrain:
			_labelTitleCarUpgrade.Text = "DRIVE TRAIN";
			_labelDescCarUpgrade.Text = "THIS PART WILL INCREASE YOUR [POINT NAME], BUT DECREASE SLIGHTLY YOUR [POINT NAME].";
			_spriteCarUpgrade.SpriteName = "icon_drive train";
			break;
		case Common.EUpgradePathList.Engine:
			_labelTitleCarUpgrade.Text = "ENGINE";
			_labelDescCarUpgrade.Text = "THIS PART WILL INCREASE YOUR [POINT NAME], BUT DECREASE SLIGHTLY YOUR [POINT NAME].";
			_spriteCarUpgrade.SpriteName = "icon_engine";
			break;
		case Common.EUpgradePathList.GearBox:
			_labelTitleCarUpgrade.Text = "GEAR BOX";
			_labelDescCarUpgrade.Text = "THIS PART WILL INCREASE YOUR [POINT NAME], BUT DECREASE SLIGHTLY YOUR [POINT NAME].";
			_spriteCarUpgrade.SpriteName = "icon_gearbox";
			break;
		case Common.EUpgradePathList.Handling:
			_labelTitleCarUpgrade.Text = "HANDLING";
			_labelDescCarUpgrade.Text = "THIS PART WILL INCREASE YOUR [POINT NAME], BUT DECREASE SLIGHTLY YOUR [POINT NAME].";
			_spriteCarUpgrade.SpriteName = "icon_handling";
			break;
		case Common.EUpgradePathList.Intake:
			_labelTitleCarUpgrade.Text = "INTAKES";
			_labelDescCarUpgrade.Text = "THIS PART WILL INCREASE YOUR [POINT NAME], BUT DECREASE SLIGHTLY YOUR [POINT NAME].";
			_spriteCarUpgrade.SpriteName = "icon_intakes";
			break;
		case Common.EUpgradePathList.Nitrous:
			_labelTitleCarUpgrade.Text = "NITROUS";
			_labelDescCarUpgrade.Text = "THIS PART WILL INCREASE YOUR [POINT NAME], BUT DECREASE SLIGHTLY YOUR [POINT NAME].";
			_spriteCarUpgrade.SpriteName = "icon_nitrous";
			break;
		case Common.EUpgradePathList.Tires:
			_labelTitleCarUpgrade.Text = "TIRES";
			_labelDescCarUpgrade.Text = "THIS PART WILL INCREASE YOUR [POINT NAME], BUT DECREASE SLIGHTLY YOUR [POINT NAME].";
			_spriteCarUpgrade.SpriteName = "icon_tire";
			break;
		case Common.EUpgradePathList.Turbo:
			_labelTitleCarUpgrade.Text = "TURBO";
			_labelDescCarUpgrade.Text = "THIS PART WILL INCREASE YOUR [POINT NAME], BUT DECREASE SLIGHTLY YOUR [POINT NAME].";
			_spriteCarUpgrade.SpriteName = "icon_turbo";
			break;
		}
		_GaraUpgradePathSelected = _upgradePath;
		FillUpgradePathDetailInfo(_GaraUpgradePathSelected);
	}
	
	public void OnClickButtonGarageUpgrade()
	{
		// MAX UPGRADE text means the path is capped, so only the refusal sound plays. When no car
		// is active while the main garage is visible, nothing happens. Otherwise the path is
		// bought, and both the stat panel and the preview are refreshed to show the new level.
		if(_buttonGrageUpgrade.Text != "MAX UPGRADE")
		{
			int lTempPriceCoin = GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected].pricecoin;
			int lTempPriceGold = GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected].pricegold;
			if (GameManager.Instance.M_IDPlayerCar < 0 && _panelMainGarage.IsVisible)
			{
			}
			else
			{
				GotUpgradePath(_GaraUpgradePathSelected);
				FillDetailInfoOfCar((int)_ShowRoomCarSelected);
				FillUpgradePathDetailInfo(_GaraUpgradePathSelected);
			}
		}
		else
		{
			AudioController.Play("CantBuy");
		}
	}
	
	/// <summary>
	/// Coin purchase of the showroom car. It is allowed only when M_nBossLevel is at least the car
	/// index; for example, car 3 needs boss level 3. Otherwise a popup names the boss to beat.
	/// </summary>
	public void OnClickButtonGarageBuyByCoin()
	{
		if (GameManager.Instance.M_nBossLevel >= (int)_ShowRoomCarSelected)
		{
			int lTempPriceCoin = GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected].pricecoin;
			if (GameManager.Instance.M_IDPlayerCar < 0 && _panelMainGarage.IsVisible)
			{
			}
			else if (lTempPriceCoin <= GameManager.Instance.M_nCoin)
			{
				// The car is recorded as bought before FillDetailInfoOfCar runs, so that call sees
				// it as owned and saves it as current. M_IDPlayerCar is set before ShowOkMessage,
				// which reads the car name from it.
				GameManager.Instance.M_nCoin -= lTempPriceCoin;
				GameManager.Instance.M_DataManager.AddItemBuying(GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected].id.ToString());
				// M_IDPlayerCar still holds the previously active car at this point, so this call
				// saves that id. The FillDetailInfoOfCar call below then saves the newly bought
				// car.
				GameManager.Instance.M_DataManager.SetCurrentCar(GameManager.Instance.M_IDPlayerCar);
				m_events.Add(Common.EAchievementEvent.BuyCar);
				FillDetailInfoOfCar((int)_ShowRoomCarSelected);
				GameManager.Instance.M_IDPlayerCar = (int)_ShowRoomCarSelected;
				ShowOkMessage();
				AudioController.Play("BuyCar");
				_labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
			}
			else
			{
				ShowNotEnough_Gold_Coin_Messsage();
			}
		}
		else
		{
			ShowBuyCarBoss();
			AudioController.Play("CantBuy");
		}
		
	}
	
	/// <summary>
	/// Gold purchase of the showroom car, following the same steps and ordering as the coin
	/// purchase. This path checks only the gold balance, not the boss level.
	/// </summary>
	public void OnClickButtonGarageBuyByGold()
	{
		int lTempPriceGold = GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected].pricegold;
		if (GameManager.Instance.M_IDPlayerCar < 0 && _panelMainGarage.IsVisible)
		{
		}
		else if (GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected].pricegold <= GameManager.Instance.M_nGold)
		{
			GameManager.Instance.M_nGold -= lTempPriceGold;
			GameManager.Instance.M_DataManager.AddItemBuying(GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected].id.ToString());
			GameManager.Instance.M_DataManager.SetCurrentCar(GameManager.Instance.M_IDPlayerCar);
			m_events.Add(Common.EAchievementEvent.BuyCar);
			FillDetailInfoOfCar((int)_ShowRoomCarSelected);
			GameManager.Instance.M_IDPlayerCar = (int)_ShowRoomCarSelected;
			ShowOkMessage();
			AudioController.Play("BuyCar");
			_labelGold.Text = GameManager.Instance.M_nGold.ToString();
		}
		else
		{
			ShowNotEnough_Gold_Coin_Messsage();
		}
	}
	
	/// <summary>
	/// The yes button of the quit popup, which Escape opens from the main menu; it exits the
	/// application.
	/// </summary>
	public void OnClickButtonQuitYes()
	{
		AudioController.Play("Cancel");
		Application.Quit();
	}
	
	/// <summary>
	/// Each OnClickBoss handler selects boss N (0 to 6) and shows its fuel cost and gold reward
	/// from the first boss config entry. It then highlights that boss's button with the same hover
	/// and focus sprite pattern used in the car store.
	/// </summary>
	public void OnClickBoss0()
	{
		AudioController.Play("Click");
		GameManager.Instance.M_BossModeChildren = Common.EBossModeChildren.Boss0;
		
		_labelFuleValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[0].ToString();
		_labelRewardValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_WinGold[0].ToString();
		
		for (int i = 0; i < 7; i++)
		{
			if (_buttonBoss[i].State == dfButton.ButtonState.Default)
			{
				_buttonBoss[i].BackgroundSprite = _buttonBoss[i].HoverSprite;
			}
		}
		_buttonBoss[0].BackgroundSprite = _buttonBoss[0].FocusSprite;
	}
	/// <summary>
	/// Same steps as OnClickBoss0, using index 1 for the config lookups and the highlighted button.
	/// </summary>
	public void OnClickBoss1()
	{
		AudioController.Play("Click");
		GameManager.Instance.M_BossModeChildren = Common.EBossModeChildren.Boss1;
		
		_labelFuleValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[1].ToString();
		_labelRewardValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_WinGold[1].ToString();
		
		for (int i = 0; i < 7; i++)
		{
			if (_buttonBoss[i].State == dfButton.ButtonState.Default)
			{
				_buttonBoss[i].BackgroundSprite = _buttonBoss[i].HoverSprite;
			}
		}
		_buttonBoss[1].BackgroundSprite = _buttonBoss[1].FocusSprite;
	}
	public void OnClickBoss2()
	{
		AudioController.Play("Click");
		GameManager.Instance.M_BossModeChildren = Common.EBossModeChildren.Boss2;
		
		_labelFuleValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[2].ToString();
		_labelRewardValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_WinGold[2].ToString();
		
		for (int i = 0; i < 7; i++)
		{
			if (_buttonBoss[i].State == dfButton.ButtonState.Default)
			{
				_buttonBoss[i].BackgroundSprite = _buttonBoss[i].HoverSprite;
			}
		}
		_buttonBoss[2].BackgroundSprite = _buttonBoss[2].FocusSprite;
	}
	public void OnClickBoss3()
	{
		AudioController.Play("Click");
		GameManager.Instance.M_BossModeChildren = Common.EBossModeChildren.Boss3;
		
		_labelFuleValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[3].ToString();
		_labelRewardValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_WinGold[3].ToString();
		
		for (int i = 0; i < 7; i++)
		{
			if (_buttonBoss[i].State == dfButton.ButtonState.Default)
			{
				_buttonBoss[i].BackgroundSprite = _buttonBoss[i].HoverSprite;
			}
		}
		_buttonBoss[3].BackgroundSprite = _buttonBoss[3].FocusSprite;
	}
	public void OnClickBoss4()
	{
		AudioController.Play("Click");
		GameManager.Instance.M_BossModeChildren = Common.EBossModeChildren.Boss4;
		
		_labelFuleValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[4].ToString();
		_labelRewardValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_WinGold[4].ToString();
		
		for (int i = 0; i < 7; i++)
		{
			if (_buttonBoss[i].State == dfButton.ButtonState.Default)
			{
				_buttonBoss[i].BackgroundSprite = _buttonBoss[i].HoverSprite;
			}
		}
		_buttonBoss[4].BackgroundSprite = _buttonBoss[4].FocusSprite;
	}
	public void OnClickBoss5()
	{
		AudioController.Play("Click");
		GameManager.Instance.M_BossModeChildren = Common.EBossModeChildren.Boss5;
		
		_labelFuleValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[5].ToString();
		_labelRewardValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_WinGold[5].ToString();
		
		for (int i = 0; i < 7; i++)
		{
			if (_buttonBoss[i].State == dfButton.ButtonState.Default)
			{
				_buttonBoss[i].BackgroundSprite = _buttonBoss[i].HoverSprite;
			}
		}
		_buttonBoss[5].BackgroundSprite = _buttonBoss[5].FocusSprite;
	}
	/// <summary>
	/// Same steps as OnClickBoss0, using index 6, which is the last entry of M_Cost_Fuel, M_WinGold
	/// and _buttonBoss.
	/// </summary>
	public void OnClickBoss6()
	{
		AudioController.Play("Click");
		GameManager.Instance.M_BossModeChildren = Common.EBossModeChildren.Boss6;
		
		_labelFuleValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[6].ToString();
		_labelRewardValue.Text = GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_WinGold[6].ToString();
		
		for (int i = 0; i < 7; i++)
		{
			if (_buttonBoss[i].State == dfButton.ButtonState.Default)
			{
				_buttonBoss[i].BackgroundSprite = _buttonBoss[i].HoverSprite;
			}
		}
		_buttonBoss[6].BackgroundSprite = _buttonBoss[6].FocusSprite;
	}
	
	//Pop up
	public void OnClickButtonPopupCarStore()
	{
		// Shortcut from a popup to the store. OnClickButtonGarage runs first to set up the
		// showroom, and OnClickButtonCarStore then opens the store on top of it.
		AudioController.Play("Click");
		OnClickHideAllPopup();
		OnClickButtonGarage();
		OnClickButtonCarStore();
	}
	
	public void OnclickButtonPopupFillNow()
	{
		AudioController.Play("Click");
		// Refills fuel for 2 gold by setting it straight to the full 10 rather than adding. The
		// cost is therefore the same however much fuel was left.
		if (GameManager.Instance.M_nGold >= 2)
		{
			OnClickHideAllPopup();
			GameManager.Instance.M_nFuel = 10;
			GameManager.Instance.M_nGold -= 2;
			_labelGold.Text = GameManager.Instance.M_nGold.ToString();
			UpdateFuelBar();
		}
		else
		{
			ShowNotEnough_Gold_Coin_Messsage();
		}
	}
	
	/// <summary>
	/// Closes the popup and opens the cash shop on its category list.
	/// </summary>
	public void OnClickButtonPopupGoToBank()
	{
		AudioController.Play("Click");
		OnClickHideAllPopup();
		OnClickButtonCashShop();
	}
	
	//Color
	public void PaintCar(byte[] _Color)
	{
		// Sets the _CarPaint colour on the Body child of the shown model. One car case uses
		// material 0, while every other car uses the last material of the Body renderer.
		// _ShowRoomCarSelected must already name the shown car, which LoadSRPrefabModel ensures by
		// setting it before painting.
		if (_ShowRoomCarSelected == Common.ECarList.LamborReventon)
		{
			_viewCar.transform.FindChild("Body").renderer.materials[0].SetColor("_CarPaint", new Color32(_Color[0], _Color[1], _Color[2], 255));
		}
		else
		{
			_viewCar.transform.FindChild("Body").renderer.materials[_viewCar.transform.FindChild("Body").renderer.materials.Length - 1].SetColor("_CarPaint", new Color32(_Color[0], _Color[1], _Color[2], 255));
		}
	}
	
	public void SaveCarColor(Common.ECarPaint _ColorID)
	{
		// Saves the colour choice through a separate setter for each car, chosen by the showroom
		// car. LoadSRPrefabModel reads these values back to repaint the model and mark the chosen
		// button.
		switch (_ShowRoomCarSelected)
		{
		case Common.ECarList.Madza3:
			GameManager.Instance.M_DataManager.SetMazdaColor(_ColorID);
			break;
		case Common.ECarList.BMW_X6:
			GameManager.Instance.M_DataManager.SetBMWColor(_ColorID);
			break;
		case Common.ECarList.Tesla_Roadter:
			GameManager.Instance.M_DataManager.SetTeslaColor(_ColorID);
			break;
		case Common.ECarList.HSV_GTS_E_Series_3_MY11:
			GameManager.Instance.M_DataManager.SetHSVColor(_ColorID);
			break;
		case Common.ECarList.AudiR8:
			GameManager.Instance.M_DataManager.SetAudiColor(_ColorID);
			break;
		case Common.ECarList.Ferrari458:
			GameManager.Instance.M_DataManager.SetFerrariColor(_ColorID);
			break;
		case Common.ECarList.LamborReventon:
			GameManager.Instance.M_DataManager.SetLamborColor(_ColorID);
			break;
		}
	}
	
	/// <summary>
	/// Paints and saves colour 1, then resets all ten colour tweens and plays only colour 1's
	/// tweens in both sets, marking it as chosen. The other four colour handlers differ only in the
	/// colour index.
	/// </summary>
	public void OnClickButtonColor_1()
	{
		AudioController.Play("Click");
		PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected].color1);
		SaveCarColor(Common.ECarPaint.color1);
		_buttonColor_1_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_1_Out.GetComponent<dfTweenVector2>().Play();
		_buttonColor_1.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_1.GetComponent<dfTweenVector2>().Play();
	}
	public void OnClickButtonColor_2()
	{
		AudioController.Play("Click");
		PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected].color2);
		SaveCarColor(Common.ECarPaint.color2);
		_buttonColor_1_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2_Out.GetComponent<dfTweenVector2>().Play();
		_buttonColor_1.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2.GetComponent<dfTweenVector2>().Play();
	}
	public void OnClickButtonColor_3()
	{
		AudioController.Play("Click");
		PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected].color3);
		SaveCarColor(Common.ECarPaint.color3);
		_buttonColor_1_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3_Out.GetComponent<dfTweenVector2>().Play();
		_buttonColor_1.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3.GetComponent<dfTweenVector2>().Play();
	}
	public void OnClickButtonColor_4()
	{
		AudioController.Play("Click");
		PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected].color4);
		SaveCarColor(Common.ECarPaint.color4);
		_buttonColor_1_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4_Out.GetComponent<dfTweenVector2>().Play();
		_buttonColor_1.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4.GetComponent<dfTweenVector2>().Play();
	}
	public void OnClickButtonColor_5()
	{
		AudioController.Play("Click");
		PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected].color5);
		SaveCarColor(Common.ECarPaint.color5);
		_buttonColor_1_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5_Out.GetComponent<dfTweenVector2>().Play();
		_buttonColor_1.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5.GetComponent<dfTweenVector2>().Play();
	}
	
	//Cash Shop
	public void OnClickButtonCashShopCoin()
	{
		// Each category page sets the close button to the Back sprite.
		// OnClickButtonCloseTextureCenterLeft reads that sprite to return to the category list
		// instead of closing the shop.
		AudioController.Play("Click");
		_panelCashShopCategory.Hide();
		_panelCashShopCoin.Show();
		_panelCashShopGold.Hide();
		_panelCashShopPack.Hide();
		_labelTitleCashShop.Text = "GET MORE COIN";
		_buttonCloseCashShop.BackgroundSprite = "Back";
	}
	
	public void OnClickButtonCashShopGold()
	{
		AudioController.Play("Click");
		_panelCashShopCategory.Hide();
		_panelCashShopCoin.Hide();
		_panelCashShopGold.Show();
		_panelCashShopPack.Hide();
		_labelTitleCashShop.Text = "GET MORE GOLD";
		_buttonCloseCashShop.BackgroundSprite = "Back";
	}
	
	public void OnClickButtonCashShopPack()
	{
		AudioController.Play("Click");
		_panelCashShopCategory.Hide();
		_panelCashShopCoin.Hide();
		_panelCashShopGold.Hide();
		_panelCashShopPack.Show();
		_labelTitleCashShop.Text = "GET MORE PACK";
		_buttonCloseCashShop.BackgroundSprite = "Back";
	}


	/// <summary>
	/// OnClickButtonCoin, OnClickButtonGold and OnClickButtonPack only play the click sound.
	/// </summary>
	public void OnClickButtonCoin()
	{
		AudioController.Play("Click");
	}
	/// <summary>
	/// Each purchase button first passes two amount strings to setStatusPayment, then asks
	/// OpenIABManager to buy its product. Coin buttons pass "0" as the second amount, gold buttons
	/// as the first, and pack buttons pass two non-zero amounts. Nothing in these handlers changes
	/// M_nCoin or M_nGold.
	/// </summary>
	public void OnClickButtonCoin6()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "1000000", "0");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.COIN6, string.Empty);
	}
	public void OnClickButtonCoin5()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "400000", "0");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.COIN5, string.Empty);
	}
	public void OnClickButtonCoin4()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "200000", "0");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.COIN4, string.Empty);
	}
	public void OnClickButtonCoin3()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "100000", "0");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.COIN3, string.Empty);
	}
	public void OnClickButtonCoin2()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "50000", "0");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.COIN2, string.Empty);
	}
	public void OnClickButtonCoin1()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "30000", "0");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.COIN1, string.Empty);
	}

	public void OnClickButtonGold()
	{
		AudioController.Play("Click");
	}
	public void OnClickButtonGold6()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "0", "1000");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD6, string.Empty);
	}
	public void OnClickButtonGold5()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "0", "400");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD5, string.Empty);
	}
	public void OnClickButtonGold4()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "0", "200");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD4, string.Empty);
	}
	public void OnClickButtonGold3()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "0", "100");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD3, string.Empty);
	}
	public void OnClickButtonGold2()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "0", "50");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD2, string.Empty);
	}
	public void OnClickButtonGold1()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "0", "30");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD1, string.Empty);
	}

	public void OnClickButtonPack()
	{
		AudioController.Play("Click");
	}
	public void OnClickButtonPack6()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "1000000", "1000");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.PACK6, string.Empty);
	}
	public void OnClickButtonPack5()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "400000", "400");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.PACK5, string.Empty);
	}
	public void OnClickButtonPack4()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "200000", "200");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.PACK4, string.Empty);
	}
	public void OnClickButtonPack3()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "100000", "100");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.PACK3, string.Empty);
	}
	public void OnClickButtonPack2()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "50000", "50");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.PACK2, string.Empty);
	}
	public void OnClickButtonPack1()
	{
		AudioController.Play("Click");
		OpenIABManager.Instance().setStatusPayment(true, false, false, "10000", "10");
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.PACK1, string.Empty);
	}
	
	/// <summary>
	/// Steps the showroom to the previous owned car, wrapping from 0 to 6. For example, from car 0
	/// with cars 0 and 4 owned, it tries 6, then 5, then stops at 4. The car found also becomes the
	/// active car.
	/// </summary>
	public void OnClickChoiceCarLeft()
	{
		AudioController.Play("Click");
		int lNuIDCar = (int)_ShowRoomCarSelected;
		lNuIDCar--;
		if (lNuIDCar == -1)
		{
			lNuIDCar = 6;
		}
		// The loop ends only on an owned car, so at least one must be owned. The arrow buttons are
		// shown only when M_IDPlayerCar is 0 or more.
		while (!GameManager.Instance.M_DataManager.IsItemBuying(GameManager.Instance.M_CarInfo.m_pListCar[lNuIDCar].id.ToString()))
		{
			lNuIDCar--;
			if (lNuIDCar == -1)
			{
				lNuIDCar = 6;
			}
		}
		GameManager.Instance.M_IDPlayerCar = lNuIDCar;
		_ShowRoomCarSelected = (Common.ECarList)lNuIDCar;
		LoadSRPrefabModel(_ShowRoomCarSelected);
		FillDetailInfoOfCar((int)_ShowRoomCarSelected);
		OnClickHideAll();
	}
	/// <summary>
	/// Mirror of the left step, wrapping from 6 to 0. For example, from car 4 with cars 0 and 4
	/// owned, it tries 5, then 6, then stops at 0.
	/// </summary>
	public void OnClickChoiceCarRight()
	{
		AudioController.Play("Click");
		int lNuIDCar = (int)_ShowRoomCarSelected;
		lNuIDCar++;
		if (lNuIDCar == 7)
		{
			lNuIDCar = 0;
		}
		while (!GameManager.Instance.M_DataManager.IsItemBuying(GameManager.Instance.M_CarInfo.m_pListCar[lNuIDCar].id.ToString()))
		{
			lNuIDCar++;
			if (lNuIDCar == 7)
			{
				lNuIDCar = 0;
			}	
		}
		GameManager.Instance.M_IDPlayerCar = lNuIDCar;
		_ShowRoomCarSelected = (Common.ECarList)lNuIDCar;
		
		LoadSRPrefabModel(_ShowRoomCarSelected);
		FillDetailInfoOfCar((int)_ShowRoomCarSelected);
		OnClickHideAll();
	}
	

	/// <summary>
	/// Logs in with the email and publish_actions permissions when the button reads LOGIN;
	/// otherwise it logs out and resets the text. When offline it shows an info popup instead. The
	/// LOGOUT text is set by OnClickButtonProfile, not here.
	/// </summary>
	public void OnClickButtonLoginFacebook()
	{
		AudioController.Play("Click");
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			if(_buttonLoginFacebook.Text == "LOGIN")
			{
				FacebookManager.Instance().callLogin("email,publish_actions");
			}
			else
			{
				FacebookManager.Instance().callLogout();
				_buttonLoginFacebook.Text = "LOGIN";
			}
		}
		else
		{
			OnClickHideAllPopup();
			_labelPopupInfo.Text = "INTERNET NOT FOUND";
			_panelPopup.Show();
			_panelPopupInfo.Show();
		}
	}
	
	/// <summary>
	/// Sends an invite only when online and logged in. Each failed check writes its own message to
	/// the info popup.
	/// </summary>
	public void OnClickButtonInviteFacebook()
	{
		AudioController.Play("Click");
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			if(FB.IsLoggedIn)
			{
				FacebookManager.Instance().callInviteFriend("Auto Racing", "Come to play with me!");
			}
			else
			{
				OnClickHideAllPopup();
				_labelPopupInfo.Text = "LOGIN NOT COMPLETED";
				_panelPopup.Show();
				_panelPopupInfo.Show();
			}
		}
		else
		{
			OnClickHideAllPopup();
			_labelPopupInfo.Text = "INTERNET NOT FOUND OR LOGIN NOT COMPLETED";
			_panelPopup.Show();
			_panelPopupInfo.Show();
		}
	}
	
	/// <summary>
	/// Each Show helper first calls OnClickHideAllPopup, which also plays the Cancel sound, so only
	/// one popup is open at a time.
	/// </summary>
	private void ShowNoCarMessage()
	{
		OnClickHideAllPopup();
		_panelPopup.Show();
		_panelPopupNoCar.Show();
	}
	
	private void ShowBuyCarBoss()
	{
		// Names the car one index below the showroom car as the boss to beat; for car 3 it names
		// car 2. It is reached only when the car index exceeds M_nBossLevel.
		string lCarName = GameManager.Instance.M_CarInfo.m_pListCar[(int)_ShowRoomCarSelected - 1].title;
		OnClickHideAllPopup();
		_labelPopupInfo.Text = "YOU NEED TO WIN BOSS " + lCarName + " TO UNLOCK";
		_panelPopup.Show();
		_panelPopupInfo.Show();
	}
	
	private void ShowQuitMessage()
	{
		OnClickHideAllPopup();
		_panelPopup.Show();
		_panelPopupQuit.Show();
	}
	
	private void ShowOkMessage()
	{
		// The car name comes from M_IDPlayerCar, so callers set it to the bought car before
		// calling.
		string lCarName = GameManager.Instance.M_CarInfo.m_pListCar[GameManager.Instance.M_IDPlayerCar].title;
		OnClickHideAllPopup();
		_labelPopupInfo.Text = "CONGRATULATION ! " + lCarName + " IS YOURS NOW !";
		_panelPopup.Show();
		_panelPopupInfo.Show();
	}
	
	
	private void ShowNotEnoughFuelMessage()
	{
		OnClickHideAllPopup();
		_panelPopup.Show();
		_panelPopupNotEnoughFuel.Show();
	}

	private void ShowNotEnough_Gold_Coin_Messsage()
	{
		AudioController.Play("CantBuy");
		OnClickHideAllPopup();
		_panelPopup.Show();
		_panelPopupNotEnough_Gold_Cash.Show();
	}
	
	/// <summary>
	/// Hides every side panel and the left backdrop, but leaves the garage, store and upgrade
	/// frames as they are. The toggle handlers call it first and then show their own panel.
	/// </summary>
	public void OnClickHideAll()
	{
		_panelAchievement.Hide();
		_panelBossBattleMode.Hide();
		_panelCarUpgrade.Hide();
		_panelCashShop.Hide();
		_panelLeaderboard.Hide();
		_panelOption.Hide();
		_panelProfile.Hide();
		_textureSpriteCenterLeft.Hide();
	}

	public void OnClickHideAllPopup()
	{
		// Hides each popup and the popup root, playing the Cancel sound whether the call comes
		// from a close button or from inside a Show helper.
		AudioController.Play("Cancel");
		_panelPopupNotEnough_Gold_Cash.Hide();
		_panelPopupNotEnoughFuel.Hide();
		_panelPopupQuit.Hide();
		_panelPopupInfo.Hide();
		_panelPopupNoCar.Hide();
		_panelPopup.Hide();
	}
	
	/// <summary>
	/// Buys the next level of one path for the showroom car, _ShowRoomCarSelected, reading prices
	/// from that path's own field, such as m_Handling. At level 5 nothing happens. The currency is
	/// whichever price is larger, with ties paid in gold. Lack of funds shows a popup and leaves
	/// the level unchanged.
	/// </summary>
	public void GotUpgradePath(Common.EUpgradePathList _UpgradePath)
	{
		JCarWithUpgradePath lTempCar = GameManager.Instance.M_CarUpgrade._liCarWithUpgradePath[(int)_ShowRoomCarSelected];
		switch (_UpgradePath)
		{
		case Common.EUpgradePathList.Handling:
			if (lTempCar.M_HandlingLevel < 5)
			{
				if (lTempCar.m_Handling.m_liPrice_Coin[lTempCar.M_HandlingLevel] > lTempCar.m_Handling.m_liPrice_Gold[lTempCar.M_HandlingLevel])
				{
					if (GameManager.Instance.M_nCoin >= lTempCar.m_Handling.m_liPrice_Coin[lTempCar.M_HandlingLevel])
					{
						AudioController.Play("Upgrade");
						// The post-increment charges the price at the current level and then
						// raises the level. For example, at level 2 with a coin price of 300 at
						// index 2, 300 coins are taken and the level becomes 3. Only the label of
						// the currency spent is refreshed.
						GameManager.Instance.M_nCoin -= lTempCar.m_Handling.m_liPrice_Coin[lTempCar.M_HandlingLevel++];
						_labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
				else
				{
					if (GameManager.Instance.M_nGold >= lTempCar.m_Handling.m_liPrice_Gold[lTempCar.M_HandlingLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nGold -= lTempCar.m_Handling.m_liPrice_Gold[lTempCar.M_HandlingLevel++];
						_labelGold.Text = GameManager.Instance.M_nGold.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
			}
			break;
		// The remaining paths repeat the same steps, each with its own level property and price
		// field.
		case Common.EUpgradePathList.Brakes:
			if (lTempCar.M_BrakesLevel < 5)
			{
				if (lTempCar.m_Brakes.m_liPrice_Coin[lTempCar.M_BrakesLevel] > lTempCar.m_Brakes.m_liPrice_Gold[lTempCar.M_BrakesLevel])
				{
					if (GameManager.Instance.M_nCoin >= lTempCar.m_Brakes.m_liPrice_Coin[lTempCar.M_BrakesLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nCoin -= lTempCar.m_Brakes.m_liPrice_Coin[lTempCar.M_BrakesLevel++];
						_labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
				else
				{
					if (GameManager.Instance.M_nGold >= lTempCar.m_Brakes.m_liPrice_Gold[lTempCar.M_BrakesLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nGold -= lTempCar.m_Brakes.m_liPrice_Gold[lTempCar.M_BrakesLevel++];
						_labelGold.Text = GameManager.Instance.M_nGold.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
			}
			break;
		case Common.EUpgradePathList.Engine:
			if (lTempCar.M_EngineLevel < 5)
			{
				if (lTempCar.m_Engine.m_liPrice_Coin[lTempCar.M_EngineLevel] > lTempCar.m_Engine.m_liPrice_Gold[lTempCar.M_EngineLevel])
				{
					if (GameManager.Instance.M_nCoin >= lTempCar.m_Engine.m_liPrice_Coin[lTempCar.M_EngineLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nCoin -= lTempCar.m_Engine.m_liPrice_Coin[lTempCar.M_EngineLevel++];
						_labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
				else
				{
					if (GameManager.Instance.M_nGold >= lTempCar.m_Engine.m_liPrice_Gold[lTempCar.M_EngineLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nGold -= lTempCar.m_Engine.m_liPrice_Gold[lTempCar.M_EngineLevel++];
						_labelGold.Text = GameManager.Instance.M_nGold.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
			}
			break;
		case Common.EUpgradePathList.Tires:
			if (lTempCar.M_TiresLevel < 5)
			{
				if (lTempCar.m_Tires.m_liPrice_Coin[lTempCar.M_TiresLevel] > lTempCar.m_Tires.m_liPrice_Gold[lTempCar.M_TiresLevel])
				{
					if (GameManager.Instance.M_nCoin >= lTempCar.m_Tires.m_liPrice_Coin[lTempCar.M_TiresLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nCoin -= lTempCar.m_Tires.m_liPrice_Coin[lTempCar.M_TiresLevel++];
						_labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
				else
				{
					if (GameManager.Instance.M_nGold >= lTempCar.m_Tires.m_liPrice_Gold[lTempCar.M_TiresLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nGold -= lTempCar.m_Tires.m_liPrice_Gold[lTempCar.M_TiresLevel++];
						_labelGold.Text = GameManager.Instance.M_nGold.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
			}
			break;
		case Common.EUpgradePathList.Turbo:
			if (lTempCar.M_TurboLevel < 5)
			{
				if (lTempCar.m_Turbo.m_liPrice_Coin[lTempCar.M_TurboLevel] > lTempCar.m_Turbo.m_liPrice_Gold[lTempCar.M_TurboLevel])
				{
					if (GameManager.Instance.M_nCoin >= lTempCar.m_Turbo.m_liPrice_Coin[lTempCar.M_TurboLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nCoin -= lTempCar.m_Turbo.m_liPrice_Coin[lTempCar.M_TurboLevel++];
						_labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
				else
				{
					if (GameManager.Instance.M_nGold >= lTempCar.m_Turbo.m_liPrice_Gold[lTempCar.M_TurboLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nGold -= lTempCar.m_Turbo.m_liPrice_Gold[lTempCar.M_TurboLevel++];
						_labelGold.Text = GameManager.Instance.M_nGold.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
			}
			break;
		case Common.EUpgradePathList.Intake:
			if (lTempCar.M_IntakeLevel < 5)
			{
				if (lTempCar.m_Intake.m_liPrice_Coin[lTempCar.M_IntakeLevel] > lTempCar.m_Intake.m_liPrice_Gold[lTempCar.M_IntakeLevel])
				{
					if (GameManager.Instance.M_nCoin >= lTempCar.m_Intake.m_liPrice_Coin[lTempCar.M_IntakeLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nCoin -= lTempCar.m_Intake.m_liPrice_Coin[lTempCar.M_IntakeLevel++];
						_labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
				else
				{
					if (GameManager.Instance.M_nGold >= lTempCar.m_Intake.m_liPrice_Gold[lTempCar.M_IntakeLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nGold -= lTempCar.m_Intake.m_liPrice_Gold[lTempCar.M_IntakeLevel++];
						_labelGold.Text = GameManager.Instance.M_nGold.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
			}
			break;
		case Common.EUpgradePathList.Nitrous:
			if (lTempCar.M_NitrousLevel < 5)
			{
				if (lTempCar.m_Nitrous.m_liPrice_Coin[lTempCar.M_NitrousLevel] > lTempCar.m_Nitrous.m_liPrice_Gold[lTempCar.M_NitrousLevel])
				{
					if (GameManager.Instance.M_nCoin >= lTempCar.m_Nitrous.m_liPrice_Coin[lTempCar.M_NitrousLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nCoin -= lTempCar.m_Nitrous.m_liPrice_Coin[lTempCar.M_NitrousLevel++];
						_labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
				else
				{
					if (GameManager.Instance.M_nGold >= lTempCar.m_Nitrous.m_liPrice_Gold[lTempCar.M_NitrousLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nGold -= lTempCar.m_Nitrous.m_liPrice_Gold[lTempCar.M_NitrousLevel++];
						_labelGold.Text = GameManager.Instance.M_nGold.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
			}
			break;

		case Common.EUpgradePathList.Body:
			if (lTempCar.M_BodyLevel < 5)
			{
				if (lTempCar.m_Body.m_liPrice_Coin[lTempCar.M_BodyLevel] > lTempCar.m_Body.m_liPrice_Gold[lTempCar.M_BodyLevel])
				{
					if (GameManager.Instance.M_nCoin >= lTempCar.m_Body.m_liPrice_Coin[lTempCar.M_BodyLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nCoin -= lTempCar.m_Body.m_liPrice_Coin[lTempCar.M_BodyLevel++];
						_labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
				else
				{
					if (GameManager.Instance.M_nGold >= lTempCar.m_Body.m_liPrice_Gold[lTempCar.M_BodyLevel])
					{
						AudioController.Play("Upgrade");
						
						GameManager.Instance.M_nGold -= lTempCar.m_Body.m_liPrice_Gold[lTempCar.M_BodyLevel++];
						_labelGold.Text = GameManager.Instance.M_nGold.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
			}
			break;
		case Common.EUpgradePathList.GearBox:
			if (lTempCar.M_GearBoxLevel < 5)
			{
				if (lTempCar.m_GearBox.m_liPrice_Coin[lTempCar.M_GearBoxLevel] > lTempCar.m_GearBox.m_liPrice_Gold[lTempCar.M_GearBoxLevel])
				{
					if (GameManager.Instance.M_nCoin >= lTempCar.m_GearBox.m_liPrice_Coin[lTempCar.M_GearBoxLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nCoin -= lTempCar.m_GearBox.m_liPrice_Coin[lTempCar.M_GearBoxLevel++];
						_labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
				else
				{
					if (GameManager.Instance.M_nGold >= lTempCar.m_GearBox.m_liPrice_Gold[lTempCar.M_GearBoxLevel])
					{
						AudioController.Play("Upgrade");
						
						GameManager.Instance.M_nGold -= lTempCar.m_GearBox.m_liPrice_Gold[lTempCar.M_GearBoxLevel++];
						_labelGold.Text = GameManager.Instance.M_nGold.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
			}
			break;
		case Common.EUpgradePathList.Drivetrain:
			if (lTempCar.M_DrivetrainLevel < 5)
			{
				if (lTempCar.m_Drivetrain.m_liPrice_Coin[lTempCar.M_DrivetrainLevel] > lTempCar.m_Drivetrain.m_liPrice_Gold[lTempCar.M_DrivetrainLevel])
				{
					if (GameManager.Instance.M_nCoin >= lTempCar.m_Drivetrain.m_liPrice_Coin[lTempCar.M_DrivetrainLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nCoin -= lTempCar.m_Drivetrain.m_liPrice_Coin[lTempCar.M_DrivetrainLevel++];
						_labelCoin.Text = GameManager.Instance.M_nCoin.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
				else
				{
					if (GameManager.Instance.M_nGold >= lTempCar.m_Drivetrain.m_liPrice_Gold[lTempCar.M_DrivetrainLevel])
					{
						AudioController.Play("Upgrade");
						GameManager.Instance.M_nGold -= lTempCar.m_Drivetrain.m_liPrice_Gold[lTempCar.M_DrivetrainLevel++];
						_labelGold.Text = GameManager.Instance.M_nGold.ToString();
					}
					else
					{
						ShowNotEnough_Gold_Coin_Messsage();
					}
				}
			}
			break;
		}
	}
	/// <summary>
	/// Called every frame from Update. At exactly 10 fuel the label shows 0:00 and the timer is
	/// left alone; above 10 nothing changes. Below 10 the timer drops by the frame time.
	/// </summary>
	private void CountFuelTime()
	{
		if (GameManager.Instance.M_nFuel == 10)
		{
			_labelCountdown.Text = "0:00";
		}
		else if (GameManager.Instance.M_nFuel < 10)
		{
			m_FuelCountTime -= Time.deltaTime;
			// When the timer passes zero, one unit is added and the timer restarts at the full
			// interval. The negative overshoot is discarded rather than carried into the next
			// count.
			if (m_FuelCountTime < 0.0f)
			{
				GameManager.Instance.M_nFuel ++;
				UpdateFuelBar();
				m_FuelCountTime = GameManager.Instance.M_DataManager.GetTimerefillingfuel();
			}
			// Minutes and seconds come from the rounded timer; for example, 125.2 s gives 2:05.
			// Just after a reset with a 300 s interval, 300 gives minute 5, which equals 300/60,
			// so it is forced to 0. Since 300 % 60 is 0, the label shows 0:00 instead of 5:00.
			m_minute = Mathf.RoundToInt(m_FuelCountTime) / 60;
			if (m_minute == GameManager.Instance.M_DataManager.GetTimerefillingfuel()/60)
			{
				m_minute = 0;
			}
			m_second = Mathf.RoundToInt(m_FuelCountTime) % 60;
			
			// Seconds below 10 get a leading zero; minutes are never padded.
			if (Mathf.RoundToInt(m_second) < 10)
			{
				_labelCountdown.Text = m_minute + ":0" + m_second;
			}
			else
			{
				_labelCountdown.Text = m_minute + ":" + m_second;
			}
		}
	}
	
	public void UpdateFuelBar()
	{
		// Slot i shows GasFull when i is below M_nFuel. With 3 fuel, slots 0 to 2 are full and 3
		// to 9 are empty. Fuel of 10 or more fills every slot, and 0 or less empties them all.
		for (int i = 0; i < _spriteFuel.Length; i++)
		{
			if (i < GameManager.Instance.M_nFuel)
			{
				_spriteFuel[i].SpriteName = "GasFull";
			}
			else
			{
				_spriteFuel[i].SpriteName = "GasEmpty";
			}
		}
	}
	
	/// <summary>
	/// Swaps the showroom model to the given car and paints it with that car's saved colour. All
	/// ten colour tweens are reset first, then the saved colour's tweens are played so its button
	/// appears chosen. Each case sets _ShowRoomCarSelected before PaintCar, which reads it.
	/// </summary>
	public void LoadSRPrefabModel(Common.ECarList _car)
	{
		_buttonColor_1_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5_Out.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_1.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_2.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_3.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_4.GetComponent<dfTweenVector2>().Reset();
		_buttonColor_5.GetComponent<dfTweenVector2>().Reset();
		
		switch (_car)
		{
		case Common.ECarList.Madza3:
			_ShowRoomCarSelected = Common.ECarList.Madza3;
			// The previous model is hidden before _viewCar is replaced, and the new model is
			// activated once after the switch.
			_viewCar.SetActive(false);
			_viewCar = m_modelMazda3;
			switch (GameManager.Instance.M_DataManager.GetMazdaColor())
			{
			case Common.ECarPaint.color1:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[0].color1);
				_buttonColor_1_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_1.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color2:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[0].color2);
				_buttonColor_2_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_2.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color3:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[0].color3);
				_buttonColor_3_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_3.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color4:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[0].color4);
				_buttonColor_4_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_4.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color5:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[0].color5);
				_buttonColor_5_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_5.GetComponent<dfTweenVector2>().Play();
				break;
			}
			break;
		case Common.ECarList.BMW_X6:
			_ShowRoomCarSelected = Common.ECarList.BMW_X6;
			_viewCar.SetActive(false);
			_viewCar = m_modelBMWx6;
			switch (GameManager.Instance.M_DataManager.GetBMWColor())
			{
			case Common.ECarPaint.color1:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[1].color1);
				_buttonColor_1_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_1.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color2:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[1].color2);
				_buttonColor_2_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_2.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color3:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[1].color3);
				_buttonColor_3_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_3.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color4:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[1].color4);
				_buttonColor_4_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_4.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color5:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[1].color5);
				_buttonColor_5_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_5.GetComponent<dfTweenVector2>().Play();
				break;
			}
			break;
		case Common.ECarList.Tesla_Roadter:
			_ShowRoomCarSelected = Common.ECarList.Tesla_Roadter;
			_viewCar.SetActive(false);
			_viewCar = m_modelTeslaRoadter;
			switch (GameManager.Instance.M_DataManager.GetTeslaColor())
			{
			case Common.ECarPaint.color1:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[2].color1);
				_buttonColor_1_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_1.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color2:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[2].color2);
				_buttonColor_2_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_2.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color3:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[2].color3);
				_buttonColor_3_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_3.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color4:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[2].color4);
				_buttonColor_4_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_4.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color5:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[2].color5);
				_buttonColor_5_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_5.GetComponent<dfTweenVector2>().Play();
				break;
			}
			break;
		case Common.ECarList.HSV_GTS_E_Series_3_MY11:
			_ShowRoomCarSelected = Common.ECarList.HSV_GTS_E_Series_3_MY11;
			_viewCar.SetActive(false);
			_viewCar = m_modelHSV_GTS_Eseries_3MY11;
			switch (GameManager.Instance.M_DataManager.GetHSVColor())
			{
			case Common.ECarPaint.color1:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[3].color1);
				_buttonColor_1_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_1.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color2:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[3].color2);
				_buttonColor_2_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_2.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color3:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[3].color3);
				_buttonColor_3_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_3.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color4:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[3].color4);
				_buttonColor_4_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_4.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color5:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[3].color5);
				_buttonColor_5_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_5.GetComponent<dfTweenVector2>().Play();
				break;
			}
			break;
		case Common.ECarList.AudiR8:
			_ShowRoomCarSelected = Common.ECarList.AudiR8;
			_viewCar.SetActive(false);
			_viewCar = m_modelAudiR8;
			switch (GameManager.Instance.M_DataManager.GetAudiColor())
			{
			case Common.ECarPaint.color1:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[4].color1);
				_buttonColor_1_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_1.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color2:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[4].color2);
				_buttonColor_2_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_2.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color3:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[4].color3);
				_buttonColor_3_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_3.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color4:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[4].color4);
				_buttonColor_4_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_4.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color5:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[4].color5);
				_buttonColor_5_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_5.GetComponent<dfTweenVector2>().Play();
				break;
			}
			break;
		case Common.ECarList.Ferrari458:
			_ShowRoomCarSelected = Common.ECarList.Ferrari458;
			_viewCar.SetActive(false);
			_viewCar = m_modelFerrari458;
			switch (GameManager.Instance.M_DataManager.GetFerrariColor())
			{
			case Common.ECarPaint.color1:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[5].color1);
				_buttonColor_1_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_1.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color2:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[5].color2);
				_buttonColor_2_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_2.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color3:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[5].color3);
				_buttonColor_3_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_3.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color4:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[5].color4);
				_buttonColor_4_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_4.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color5:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[5].color5);
				_buttonColor_5_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_5.GetComponent<dfTweenVector2>().Play();
				break;
			}
			break;
		case Common.ECarList.LamborReventon:
			_ShowRoomCarSelected = Common.ECarList.LamborReventon;
			_viewCar.SetActive(false);
			_viewCar = m_modelLambo_Reventon;
			switch (GameManager.Instance.M_DataManager.GetLamborColor())
			{
			case Common.ECarPaint.color1:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[6].color1);
				_buttonColor_1_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_1.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color2:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[6].color2);
				_buttonColor_2_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_2.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color3:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[6].color3);
				_buttonColor_3_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_3.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color4:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[6].color4);
				_buttonColor_4_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_4.GetComponent<dfTweenVector2>().Play();
				break;
			case Common.ECarPaint.color5:
				PaintCar(GameManager.Instance.M_CarInfo.m_pListCar[6].color5);
				_buttonColor_5_Out.GetComponent<dfTweenVector2>().Play();
				_buttonColor_5.GetComponent<dfTweenVector2>().Play();
				break;
			}
			break;
		}
		// If _car matches no case, _viewCar is unchanged and is simply activated again.
		_viewCar.SetActive(true);
	}	
	/// <summary>
	/// Formats a time given in hundredths of a second as MM:SS:HH. For example, 7543 gives 43
	/// hundredths and 75 seconds, which is 1 minute 15 seconds, so the result is 01:15:43. Minutes
	/// of 100 or more print with all their digits.
	/// </summary>
	public string SecondToTime(int milisecond)
	{
		string _result = string.Empty;
		int _hundredth = milisecond % 100;
		milisecond /= 100;
		int _minute = milisecond/60;
		int _second = milisecond % 60;
		
		if (_minute < 10)
		{
			_result += "0" + _minute;
		}
		else
		{
			_result += _minute;
		}
		if (_second < 10)
		{
			_result += ":0" + _second;
		}
		else
		{
			_result += ":" + _second;
		}
		if (_hundredth < 10)
		{
			_result += ":0" + _hundredth;
		}
		else
		{
			_result += ":" + _hundredth;
		}
		return _result;
	}
}
