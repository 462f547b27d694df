/*
 * Drives the in-race HUD and the centre overlay panels of the racing scene. Each frame it fills
 * the top bar with speed, time, HP and, in endless mode, distance. It switches between the pause,
 * repair, out-of-fuel, mini-shop, time-out and result panels. Opening an overlay sets
 * Time.timeScale to 0; time is restored either at once or three real seconds after a resume or
 * repair, through the _unPausing flag that Update polls. LoadResultDetail computes the end-of-race
 * coins, gold and experience, credits them to the shared GameManager and raises achievement
 * events, and ShowResult then shows the result panel for the current mode. Repair costs double
 * after each purchase, and the current cost also decides which gold packs the mini-shop offers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common;

/// <summary>
/// Expects m_TOP, m_CENTER, _panelCenter and _labelDistance to be assigned in the inspector, and a
/// GameManager.Instance with a player object to exist; the methods use them without null checks.
/// </summary>
public class DockPlaySceneTutorial : MonoBehaviour
{
    /// <summary>
    /// Set by LoadResultDetail when the credited experience crosses the level-up threshold; no
    /// method here clears it.
    /// </summary>
    public bool _LevelUp;
    /// <summary>
    /// When true, closing the mini-shop or fuel dialog returns to the pause menu instead of the
    /// result screen. OnClickButtonRestart sets it only when the restart came from the pause menu
    /// rather than from a result panel.
    /// </summary>
    public bool _isRestart;

    /// <summary>
    /// Found in Start by its scene path; Update raises its EvadeOK counter during the last 15
    /// seconds of an endless countdown.
    /// </summary>
    public TuTorial tutorial;
    /// <summary>
    /// Root container of all centre overlays; OnApplicationPause uses its visibility to tell
    /// whether an overlay is already open.
    /// </summary>
    public dfPanel _panelCenter;

    #region variable
    /// <summary>
    /// Player object read from the GameManager on every access, not cached.
    /// </summary>
    public GameObject M_Player
    {
        get
        {
            return M_GameManager.M_Player;
        }
    }
    /// <summary>
    /// Caches GameManager.Instance on first access so later reads skip the singleton lookup; the
    /// cache is read again whenever the stored reference is null.
    /// </summary>
    public GameManager M_GameManager
        {
        get
        {
            if (m_GameManager == null)
            {
                m_GameManager = GameManager.Instance;
            }
            return m_GameManager;
        }
    }
    /// <summary>
    /// Serializable so Unity shows these top-bar widget references as one nested group in the
    /// inspector.
    /// </summary>
    [System.Serializable]
    public class uiTOP
    {
        public dfButton _buttonPauseGame;
        public dfSprite _spriteShield;
        public dfSlider _sliderPositionMyCar;
        public dfSlider _sliderPositionOpponent;
        public dfSlider _sliderSpeed;
        public dfProgressBar _progressBar_1;
        public dfProgressBar _progressBar_2;
        public dfProgressBar _progressBar_3;
        public dfSprite _spriteItem_1;
        public dfSprite _spriteItem_2;
        public dfSprite _spriteItem_3;
        public dfLabel _labelCoin;
        public dfLabel _labelGold;
        public dfLabel _labelTime;
        public dfLabel _labelSpeed;
        public dfLabel _labelHP;
        public dfSprite _spriteCoin;
        public dfSprite _spriteGold;
    }
    public uiTOP m_TOP;

    /// <summary>
    /// Serializable group of centre overlay widgets: pause, repair, result, level-up, fuel, shop,
    /// time-out and tutorial panels with their labels and buttons.
    /// </summary>
    [System.Serializable]
    public class uiCENTER
    {
        public AudioController m_AudioController;
        public dfPanel _panelPauseGame;
        public dfButton _buttonMusic;
        public dfButton _buttonSound;
        public dfButton _buttonQuitPauseGame;
        public dfButton _buttonResume;
        public dfButton _buttonRestart;
        public dfLabel _labelOutOfFuel;
        public dfPanel _panelRevenge;
        public dfButton _buttonRevenge;
        public dfButton _buttonNoRevenge;
        public dfLabel _labelOutOfMoney;
        public dfPanel _panelWin;
        public dfPanel _panelLose;
        public dfPanel _panelResultBoss;
        public dfLabel _labelAwesomeCoinValueBoss;
        public dfLabel _labelAwesomeGoldValueBoss;
        public dfLabel _labelRewardCoinValueBoss;
        public dfLabel _labelRewardGoldValueBoss;
        public dfLabel _labelCollectCoinValueBoss;
        public dfLabel _labelCollectGoldValueBoss;
        public dfLabel _labelTotalCoinValueBoss;
        public dfLabel _labelTotalGoldValueBoss;
        public dfButton _buttonRetryBoss;
        public dfButton _buttonLoginFacebookBoss;
        public dfLabel _labelInfoBoss;
        public dfPanel _panelLevelUp;
        public dfLabel _labelLevelUpReward;
        public dfLabel _labelLevelUpValue;
        public dfPanel _panelResultEndless;
        public dfLabel _labelAwesomeCoinValueEndless;
        public dfLabel _labelAwesomeGoldValueEndless;
        public dfLabel _labelRewardCoinValueEndless;
        public dfLabel _labelRewardGoldValueEndless;
        public dfLabel _labelCollectCoinValueEndless;
        public dfLabel _labelCollectGoldValueEndless;
        public dfLabel _labelTotalCoinValueEndless;
        public dfLabel _labelTotalGoldValueEndless;
        public dfButton _buttonRetryEndless;
        public dfButton _buttonLoginFacebookEndless;
        public dfLabel _labelInfoEndless;
        public dfPanel _panelOutOfFuel;
        public dfButton _buttonOutOfFuel;
        public dfButton _buttonNoReFill;
        public dfPanel _panelMiniShop;
        public dfButton _buttonGold1;
        public dfButton _buttonGold2;
        public dfButton _buttonGold3;
        public dfButton _buttonGold4;
        public dfButton _buttonGold5;
        public dfButton _buttonGold6;
        public dfPanel _panelGold1;
        public dfPanel _panelGold2;
        public dfPanel _panelGold3;
        public dfPanel _panelGold4;
        public dfPanel _panelGold5;
        public dfPanel _panelGold6;
        public dfButton _buttonCloseShop;
        public dfLabel _labelUserGold;
        public dfPanel _panelTimeOut;
        public dfLabel _labelBossUnlock;
        public dfPanel _panelStartTutorial;
        public dfPanel _panelEndTutorial;
        public dfPanel _panelTutorial;
    }

    public uiCENTER m_CENTER;
    /// <summary>
    /// Result breakdown values; LoadResultDetail resets and recomputes them on each call and copies
    /// them into the result labels.
    /// </summary>
    private int m_AwesomeCoinValue;
    private int m_AwesomeGoldValue;

    private int m_RewardCoinValue;
    private int m_RewardGoldValue;

    private int m_TotalCoin;
    private int m_TotalGold;

    /// <summary>
    /// Experience from awesome counts, plus distance in endless mode or the win reward in boss
    /// mode; LoadResultDetail copies it into m_TotalExp before crediting.
    /// </summary>
    private int m_RewardExp;
    private int m_TotalExp;

    /// <summary>
    /// Coins and gold collected during the race, added into the totals and shown on the result
    /// panels by LoadResultDetail.
    /// </summary>
    private int m_CollectedCoin;
    private int m_CollectedGold;

    /// <summary>
    /// Reused across calls to LoadResultDetail. It is cleared first, then filled with LevelUp when
    /// a level is reached, plus AddCoin and AddGold, and finally handed to the achievement manager.
    /// </summary>
    private List<EAchievementEvent> m_events = new List<EAchievementEvent>();
    public AchievementSystem achieSys;
    /// <summary>
    /// Real-time stamp of the last resume or repair. UnPausing compares it with
    /// Time.realtimeSinceStartup because scaled time does not advance while timeScale is 0.
    /// </summary>
    private float _countTime;
    /// <summary>
    /// While true, each Update call lets UnPausing check whether the 3-second delay has passed;
    /// opening the pause menu or the repair panel clears it.
    /// </summary>
    private bool _unPausing;
    private float _voluum;

    private GameManager m_GameManager;
    /// <summary>
    /// Seconds left in endless mode. Update counts it down only while startCountdown is true, and
    /// it drives the red warning below 10 seconds.
    /// </summary>
    private float timeCountdown = 60;
    private bool startCountdown;
    /// <summary>
    /// Endless goal in metres; shown in the distance label and used as the position slider's
    /// maximum in endless mode.
    /// </summary>
    private float targetDistance = 9000;
    public dfLabel _labelDistance;
    public float tempDistance;
    /// <summary>
    /// Elapsed race time in seconds. ShowGameTime advances it each frame outside endless mode, and
    /// LoadResultDetail uses it for the boss high score.
    /// </summary>
    public float _gameTime;

    /// <summary>
    /// Set by LoadResultDetail in boss mode; OnClickButtonLoginFacebook uses it to pick the won or
    /// lost share text.
    /// </summary>
    public bool _isWin;
    /// <summary>
    /// Set when the player declines repair, so that run is never counted as a boss win even if the
    /// player is ahead.
    /// </summary>
    public bool _isQuit;
    /// <summary>
    /// Marks that rewards were already credited, so closing the shop does not call LoadResultDetail
    /// a second time and pay out twice.
    /// </summary>
    private bool _isResultLoaded;

    /// <summary>
    /// Gold cost of the next boss-mode repair, doubled after each repair (2, 4, 8, ...). Being a
    /// public field, any value set in the inspector replaces this default.
    /// </summary>
    public int _GoldRevenge_Boss = 2;
    /// <summary>
    /// Original colours of the time label. FillData captures them so Update can restore them after
    /// the red low-time warning.
    /// </summary>
    public Color _color;
    public Color _bottomColor;
    /// <summary>
    /// Gold cost of the next endless-mode repair, doubled after each repair (1, 2, 4, ...);
    /// ShowMiniShop also reads it.
    /// </summary>
    public int _GoldRevenge_Endless = 1;
    /// <summary>
    /// Remembers that the app went to the background, so the pause menu can be opened when it
    /// returns.
    /// </summary>
    private bool isAppPaused = false;
    /// <summary>
    /// Track chosen in FillData; OnClickButtonResume replays it when no music is current.
    /// </summary>
    private string _nameMusic = string.Empty;
    #endregion
    /// <summary>
    /// Unity calls Start after the first OnEnable, so tutorial is still unset during that first
    /// OnEnable; only Update reads it.
    /// </summary>
    void Start()
    {
        tutorial = GameObject.Find("AutoRacing_Game/UI Root/UI Camera").GetComponent<TuTorial>();
    }
    /// <summary>
    /// Sets up the race only when the data manager reports a first play; otherwise it loads the
    /// main menu scene. The car id is set to 5, which FillData uses for the speed slider's maximum
    /// and the engine sound name. The player's speed stats come from car list entry 0 plus that
    /// entry's fully upgraded values.
    /// </summary>
    void OnEnable()
    {
        if (M_GameManager.M_DataManager.GetFirstPlay())
        {
            M_GameManager.M_IDPlayerCar = 5;
            FillData();
            HideAllTop();
            M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fSpeedNormal = M_GameManager.M_CarInfo.m_pListCar[0].normalspeed + M_GameManager.M_CarUpgrade._liCarWithUpgradePath[0].M_MaxUpgradeNormalSpeed;
            M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fSpeedMax = M_GameManager.M_CarInfo.m_pListCar[0].maxspeed + M_GameManager.M_CarUpgrade._liCarWithUpgradePath[0].M_MaxUpgradeMaxSpeed;
            M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fAcceleration = M_GameManager.M_CarInfo.m_pListCar[0].acceleration + M_GameManager.M_CarUpgrade._liCarWithUpgradePath[0].M_MaxUpgradeAcceleration;
            M_GameManager.M_Player.GetComponent<SpeedInfo>().FSpeedCurrent = M_GameManager.M_Player.GetComponent<SpeedInfo>().FSpeedCurrent;
        }
        else
        {
            Application.LoadLevel("MainUI");
        }
    }

    /// <summary>
    /// Unity keeps calling Update while timeScale is 0, so the HUD refresh and the delayed-unpause
    /// check keep running during pauses; only values based on deltaTime stop changing.
    /// </summary>
    void Update()
    {
        // Integer Random.Range(-1, 1) returns -1 or 0, so the needle shows either the exact speed
        // or one lowered by Time.timeScale; at timeScale 0 it holds still.
        m_TOP._sliderSpeed.Value = M_GameManager.M_Player.GetComponent<SpeedInfo>().FSpeedCurrent + UnityEngine.Random.Range(-1, 1) * Time.timeScale;
        m_TOP._labelSpeed.Text = Mathf.RoundToInt(M_GameManager.M_Player.GetComponent<SpeedInfo>().FSpeedCurrent) + " KM/H";
        
        if (M_GameManager.M_nCurrentMode == ERaceMode.EndlessMode)
        {
            // Below 10 seconds the time label turns red; otherwise the colours captured by
            // FillData are put back.
            if (timeCountdown < 10)
            {
                m_TOP._labelTime.BottomColor = Color.red;
                m_TOP._labelTime.Color = Color.red;
            }
            else
            {
                m_TOP._labelTime.BottomColor = _bottomColor;
                m_TOP._labelTime.Color = _color;
            }

            
            m_TOP._labelTime.Text = ShowGameTimeCountdown(timeCountdown);
            // Distance is rounded to whole metres, for example 4321.6 m shows as "4322M/9000M".
            _labelDistance.Text = Mathf.RoundToInt(M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance).ToString() + "M/" + (targetDistance) + "M";
        }
        else
        {
            // ShowGameTime also advances _gameTime, so in boss mode the race clock only runs
            // through this call.
            m_TOP._labelTime.Text = ShowGameTime();
        }

        // At zero or negative HP the label is clamped to "0", and the crash overlay's tween is
        // switched to ping-pong looping if it is not already.
        if (M_GameManager.M_Player.GetComponent<SpeedInfo>().m_PlayerHP > 0)
        {
            m_TOP._labelHP.Text = M_GameManager.M_Player.GetComponent<SpeedInfo>().m_PlayerHP.ToString();
        }
        else
        {
            m_TOP._labelHP.Text = "0";
            if (GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().GetComponent<dfTweenFloat>().LoopType != dfTweenLoopType.PingPong)
            {
                GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().GetComponent<dfTweenFloat>().LoopType = dfTweenLoopType.PingPong;
            }
        }

        // Polled every frame because the unpause delay is measured in real time, not in scaled
        // time.
        UnPausing(_unPausing);

        //Sound
        if (GameManager.Instance.M_soundIsON)
        {
            // SFX volume is reapplied every frame from the sound flag, so it follows changes made
            // anywhere.
            AudioController.GetCategory("SFX").Volume = 100;
        }
        else
        {
            AudioController.GetCategory("SFX").Volume = 0;
        }

        // The countdown subtracts scaled deltaTime, so it halts while paused. Under 15 seconds
        // EvadeOK grows by one on every frame, not just once.
        if (M_GameManager.M_nCurrentMode == ERaceMode.EndlessMode)
        {
            if (startCountdown)
            {
                timeCountdown -= Time.deltaTime;
                if (timeCountdown < 15)
                {
                    tutorial.EvadeOK = tutorial.EvadeOK +1;
                }
            }
        }
    }
    #region Behavior_Button
    /// <summary>
    /// On return from the background, opens the pause menu only if no centre overlay is showing. If
    /// one is showing, isAppPaused stays true and the check repeats on the next return.
    /// </summary>
    void OnApplicationPause(bool state)
    {
        if (state == true)
        {
            isAppPaused = true;
        }
        else
        {
            if (isAppPaused == true)
            {
                if (!_panelCenter.IsVisible)
                {

                    OnClickButtonPauseGame();
                    isAppPaused = false;
                }
            }
        }   
    }
    
    #endregion
    #region FUNCTION

    /// <summary>
    /// Prepares the HUD for a new race: slider ranges, mode-specific widgets, label colours,
    /// background music and the engine loop. OnEnable calls it before HideAllTop.
    /// </summary>
    public void FillData()
    {
            // Race length comes from the RoadController; in endless mode this value is overwritten
            // with targetDistance below.
            m_TOP._sliderPositionMyCar.MaxValue = M_GameManager.M_Environment.GetComponent<RoadController>().M_RaceLenght;
        
        
        
        // The speed slider maximum leaves headroom: the car's max speed plus 1.2 times its
        // max-speed upgrade. For example, 200 + 1.2 × 50 = 260.
        m_TOP._sliderSpeed.MaxValue = M_GameManager.M_CarInfo.m_pListCar[M_GameManager.M_IDPlayerCar].maxspeed + (M_GameManager.M_CarUpgrade._liCarWithUpgradePath[M_GameManager.M_IDPlayerCar].M_MaxUpgradeMaxSpeed*1.2f);


        _gameTime = 0;
        // Endless mode has no opponent, so its slider thumb is hidden, and the distance label and
        // countdown are used instead.
        if (M_GameManager.M_nCurrentMode == ERaceMode.EndlessMode)
        {
            m_TOP._sliderPositionMyCar.MaxValue = targetDistance;
            tempDistance = 0;


            m_TOP._sliderPositionOpponent.Thumb.Hide();
            _labelDistance.Show();
            startCountdown = true;
        }
        else
        {
            m_TOP._sliderPositionOpponent.Thumb.Show();
            _labelDistance.Hide();
        }

        // Captured before any red warning is applied, so these are the configured colours.
        _bottomColor = m_TOP._labelTime.BottomColor;
        _color = m_TOP._labelTime.Color;

        // Range(0, 10) yields 0..9, and taking it modulo 2 splits evenly between the two tracks.
        switch (UnityEngine.Random.Range(0, 10) % 2)
        {
            case 0:
                _nameMusic = "BackGroundMusic";
                break;
            case 1:
                _nameMusic = "BackGroundMusic_01";
                break;
        }
        if (M_GameManager.M_musicIsON)
        {
            AudioController.PlayMusic(_nameMusic, GameManager.Instance.M_Player.transform, 1f, 0, 0);
        }
        if (M_GameManager.M_soundIsON)
        {
            // The engine loop clip name is "Running" plus the car id, for example "Running5"; the
            // pause and end panels stop the loop by the same name.
            AudioController.Play("Running" + GameManager.Instance.M_IDPlayerCar, GameManager.Instance.M_Player.transform);
        }
    }

    /// <summary>
    /// Keeps the game frozen while the pause menu is open; otherwise runs time at normal speed and
    /// restores the top bar.
    /// </summary>
    public void GoRace()
    {
        if (m_CENTER._panelPauseGame.IsVisible)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
            ShowAllTop();
        }
    }

    /// <summary>
    /// Opens the pause menu: stops the engine loop, pauses music, hides the HUD and freezes time.
    /// Clearing _unPausing cancels a pending delayed unpause, so a resume countdown already running
    /// cannot restart the race behind the menu.
    /// </summary>
    public void OnClickButtonPauseGame()
    {
        AudioController.Stop("Running" + GameManager.Instance.M_IDPlayerCar);
        if (M_GameManager.M_soundIsON)
        {
            AudioController.Play("Click", GameManager.Instance.M_Player.transform);
        }
        
        AudioController.PauseMusic(0);

        HideAllTop();
        
        _panelCenter.Show();
        m_CENTER._panelPauseGame.Show();
        m_CENTER._labelOutOfFuel.Hide();
        m_CENTER._panelOutOfFuel.Hide();
        m_CENTER._panelMiniShop.Hide();
        // The button texts mirror the current flags, since they may have changed since the menu
        // was last open.
        if (M_GameManager.M_musicIsON)
        {
            m_CENTER._buttonMusic.Text = "ON";
        }
        else
        {
            m_CENTER._buttonMusic.Text = "OFF";
        }

        if (GameManager.Instance.M_soundIsON)
        {
            m_CENTER._buttonSound.Text = "ON";
        }
        else
        {
            m_CENTER._buttonSound.Text = "OFF";
        }
        _unPausing = false;
        Time.timeScale = 0;
        if (M_GameManager.M_nCurrentMode == ERaceMode.EndlessMode)
        {
            m_CENTER._buttonRestart.Text = "RESTART";
        }
        else
        {
            m_CENTER._buttonRestart.Text = "RESTART";
        }
        // Tutorial panels are hidden so they do not overlap the pause menu.
        m_CENTER._panelStartTutorial.Hide();
        m_CENTER._panelEndTutorial.Hide();
        m_CENTER._panelTutorial.Hide();
    }

    /// <summary>
    /// Reads the GameManager flag and writes the opposite value through the data manager; this
    /// method does not start or stop music playback itself.
    /// </summary>
    public void OnClickButtonMusicToggle()
    {

        if (M_GameManager.M_soundIsON)
        {
            AudioController.Play("Click", GameManager.Instance.M_Player.transform);
        }
        if (M_GameManager.M_musicIsON)
        {
            m_CENTER._buttonMusic.Text = "OFF";
            M_GameManager.M_DataManager.SetMusic(false);
        }
        else
        {
            m_CENTER._buttonMusic.Text = "ON";
            M_GameManager.M_DataManager.SetMusic(true);
        }
    }

    /// <summary>
    /// The click plays before the toggle, so turning sound off still clicks while turning it on is
    /// silent. Both branches apply the SFX volume at once rather than waiting for Update.
    /// </summary>
    public void OnClickButtonSoundToggle()
    {
        if (M_GameManager.M_soundIsON)
        {
            AudioController.Play("Click", GameManager.Instance.M_Player.transform);
        }
        
        if (M_GameManager.M_soundIsON)
        {
            m_CENTER._buttonSound.Text = "OFF";
            AudioController.GetCategory("SFX").Volume = 0;
            M_GameManager.M_DataManager.SetSound(false);
        }
        else
        {
            m_CENTER._buttonSound.Text = "ON";
            AudioController.GetCategory("SFX").Volume = 100;
            M_GameManager.M_DataManager.SetSound(true);
        }
    }


    /// <summary>
    /// Restores normal speed once more than 3 real seconds have passed since _countTime. For
    /// example, after a resume at 120.0 s real time, timeScale returns to 1 on the first frame
    /// after 123.0 s.
    /// </summary>
    void UnPausing(bool _isUnPause)
    {
        if (_isUnPause)
        {
            if (Time.realtimeSinceStartup - _countTime > 3f)
            {
                Time.timeScale = 1;
                _unPausing = false;
            }
        }
    }
    #region System_GameOver
    /// <summary>
    /// Closes the pause menu but leaves time frozen. Setting _unPausing and _countTime starts the
    /// 3-second real-time delay that UnPausing handles.
    /// </summary>
    public void OnClickButtonResume()
    {
        if (M_GameManager.M_soundIsON)
        {
            AudioController.Play("Click", GameManager.Instance.M_Player.transform);
            AudioController.Play("Running" + GameManager.Instance.M_IDPlayerCar, M_GameManager.M_Player.transform);
        }

        m_CENTER._panelPauseGame.Hide();
        _panelCenter.Hide();
        ShowAllTop();

        //Background music
        if (M_GameManager.M_musicIsON)
        {
            // If no track is current, for example because music was off when the race started, the
            // chosen track is started instead of unpaused.
            if (AudioController.GetCurrentMusic() == null)
            {
            AudioController.PlayMusic(_nameMusic, GameManager.Instance.M_Player.transform, 1f, 0, 0);
        }
            else
            {
                AudioController.UnpauseMusic(0);
            }
        }

        _unPausing = true;
        _countTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// A restart needs enough fuel for the mode: the first endless config's cost, or the boss cost
    /// indexed by the current boss child. Time.timeScale is global and survives scene loads, so it
    /// is reset to 1 after loading.
    /// </summary>
    public void OnClickButtonRestart()
    {
        if (M_GameManager.M_soundIsON)
        {
            AudioController.Play("Click", GameManager.Instance.M_Player.transform);
        }
        
        if (M_GameManager.M_nCurrentMode == ERaceMode.EndlessMode)
        {
            if (GameManager.Instance.M_RaceModeConfig.m_liEndlessMode[0].M_CostFuel <= M_GameManager.M_nFuel)
            {
                Application.LoadLevel("Stage_002");
                Time.timeScale = 1;
            }
            else
            {
                // If no result panel is visible, the restart came from the pause menu, so closing
                // the fuel dialogs returns to the pause menu; otherwise it returns to the result
                // screen.
                if (!m_CENTER._panelResultEndless.IsVisible)
                {
                    _isRestart = true;
                }
                m_CENTER._panelPauseGame.Hide();
                m_CENTER._panelResultEndless.Hide();
                ShowOutOfFuel();
            }
        }
        else
        {
            if (GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[(int)GameManager.Instance.M_BossModeChildren] <= M_GameManager.M_nFuel)
            {
                Application.LoadLevel("Stage_002");
                Time.timeScale = 1;
            }
            else
            {
                if (!m_CENTER._panelResultBoss.IsVisible)
                {
                    _isRestart = true;
                }
                m_CENTER._panelPauseGame.Hide();
                m_CENTER._panelResultBoss.Hide();
                ShowOutOfFuel();
            }
        }
        
    }

    /// <summary>
    /// Clears the first-play flag and sets the car id to -1 before loading the main menu. OnEnable
    /// of this component sends the player to the main menu whenever that flag is false.
    /// </summary>
    public void OnClickButtonQuit()
    {
        if (M_GameManager.M_soundIsON)
        {
            AudioController.Play("Cancel", GameManager.Instance.M_Player.transform);
        }
        GameManager.Instance.M_DataManager.SetFirstPlay(false);
        M_GameManager.M_IDPlayerCar = -1;
        Application.LoadLevel("MainUI");
        Time.timeScale = 1;
    }

    /// <summary>
    /// Repairs the car after a crash. With enough gold it pays the current cost, doubles the next
    /// cost, refills HP, grants a short invisibility and restarts the race through the 3-second
    /// delayed unpause. Without enough gold it shows the out-of-money label and the mini-shop, with
    /// _isRestart false so closing the shop leads to the results.
    /// </summary>
    public void OnClickButtonRevenge()
    {
        if (M_GameManager.M_soundIsON)
        {
            AudioController.Play("Click", GameManager.Instance.M_Player.transform);
        }
        switch (M_GameManager.M_nCurrentMode)
        {
            case ERaceMode.EndlessMode:
                if (M_GameManager.M_nGold >= _GoldRevenge_Endless)
                {


                    ShowAllTop();
                    m_CENTER._panelRevenge.Hide();
                    _panelCenter.Hide();
                    m_TOP._buttonPauseGame.Show();
                    _unPausing = true;
                    _countTime = Time.realtimeSinceStartup;



                    //Get Gold
                    M_GameManager.M_nGold -= _GoldRevenge_Endless;
                    // Within one race the endless cost runs 1, then 2, then 4 gold;
                    // ShowRevengePanel shows the new value on the next crash.
                    _GoldRevenge_Endless = _GoldRevenge_Endless * 2;

                    //Recovery HP
                    M_Player.GetComponent<SpeedInfo>().HP = M_Player.GetComponent<SpeedInfo>().m_PlayerFullHP;

                    //Invisible Player
                    M_GameManager.M_Player.GetComponent<BehaviourInvisible>().m_fEffectTime = 3;
                    M_GameManager.M_Player.GetComponent<BehaviourInvisible>().Invisible();
                    M_GameManager.M_Player.GetComponent<BehaviourInvisible>().m_fEffectTime = 10;


                    //Start Music
                    if (M_GameManager.M_soundIsON)
                    {
                        AudioController.Play("Running" + GameManager.Instance.M_IDPlayerCar, GameManager.Instance.M_Player.transform);
                    }
                    GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().Hide();
                }
                else
                {
                    m_CENTER._labelOutOfMoney.Show();
                    _isRestart = false;
                    ShowMiniShop();
                    OpenIABManager.Instance().setStatusPayment(false, true, false, "0", "0");
                }
                break;
                #region Boss
            // Same flow as the endless branch, but it uses the boss cost, which starts at 2 gold.
            case ERaceMode.BossMode:
                if (M_GameManager.M_nGold >= _GoldRevenge_Boss)
                {
                    ShowAllTop();
                    m_CENTER._panelRevenge.Hide();
                    _panelCenter.Hide();
                    m_TOP._buttonPauseGame.Show();
                    _unPausing = true;
                    _countTime = Time.realtimeSinceStartup;

                    //Get Gold
                    M_GameManager.M_nGold -= _GoldRevenge_Boss;
                    _GoldRevenge_Boss = _GoldRevenge_Boss * 2;

                    //Recovery HP
                    M_Player.GetComponent<SpeedInfo>().HP = M_Player.GetComponent<SpeedInfo>().m_PlayerFullHP;

                    //Invisible Player
                    M_GameManager.M_Player.GetComponent<BehaviourInvisible>().m_fEffectTime = 3;
                    M_GameManager.M_Player.GetComponent<BehaviourInvisible>().Invisible();
                    M_GameManager.M_Player.GetComponent<BehaviourInvisible>().m_fEffectTime = 10;

                    //Start Music
                    if (M_GameManager.M_soundIsON)
                    {
                        AudioController.Play("Running" + GameManager.Instance.M_IDPlayerCar, GameManager.Instance.M_Player.transform);
                    }
                    GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().Hide();
                }
                else
                {
                    m_CENTER._labelOutOfMoney.Show();
                    _isRestart = false;
                    ShowMiniShop();
                    OpenIABManager.Instance().setStatusPayment(false, true, false, "0", "0");
                }
                break;
                #endregion
        }
    }

    /// <summary>
    /// Declining repair ends the run: it hides the crash overlay, marks the run quit so boss mode
    /// cannot count a win, credits rewards and shows the result.
    /// </summary>
    public void OnClickButtonNoRevenge()
    {
        if (M_GameManager.M_soundIsON)
        {
            AudioController.Play("Cancel", GameManager.Instance.M_Player.transform);
        }

        GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().Hide();
        _isRestart = false;
        _isQuit = true;
        LoadResultDetail();
        ShowResult();
    }
    
    /// <summary>
    /// Returns to the main menu and resets timeScale, since it persists across scene loads.
    /// </summary>
    public void OnClickButtonContinue()
    {
        if (M_GameManager.M_soundIsON)
        {
            AudioController.Play("Click", GameManager.Instance.M_Player.transform);
        }
        Application.LoadLevel("MainUI");
        Time.timeScale = 1;
    }

    /// <summary>
    /// Closing the shop leads to the result screen, crediting rewards only if they were not already
    /// credited. When the shop was reached from the restart path, it reopens the pause menu
    /// instead.
    /// </summary>
    public void OnClickButtonCloseShop()
    {
        GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().Hide();
        m_CENTER._panelMiniShop.Hide();
        m_CENTER._panelOutOfFuel.Hide();
        if (M_GameManager.M_soundIsON)
        {
            AudioController.Play("Cancel", GameManager.Instance.M_Player.transform);
        }
        if (!_isRestart)
        {
            if (!_isResultLoaded) LoadResultDetail();
            ShowResult();
        }
        else
        {
            OnClickButtonPauseGame();
        }
    }
    #region OnClickButtonGold
        /// <summary>
        /// Each gold button plays a click when sound is on and starts the purchase of the matching
        /// OpenIABManager product with an empty payload.
        /// </summary>
        public void OnClickButtonGold1()
        {
            if (M_GameManager.M_soundIsON)
            {
                AudioController.Play("Click", GameManager.Instance.M_Player.transform);
            }
            OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD1, string.Empty);
        }
        public void OnClickButtonGold2()
        {
            if (M_GameManager.M_soundIsON)
            {
                AudioController.Play("Click", GameManager.Instance.M_Player.transform);
            }
            OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD2, string.Empty);
        }
        public void OnClickButtonGold3()
        {
            if (M_GameManager.M_soundIsON)
            {
                AudioController.Play("Click", GameManager.Instance.M_Player.transform);
            }
            OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD3, string.Empty);
        }
        public void OnClickButtonGold4()
        {
            if (M_GameManager.M_soundIsON)
            {
                AudioController.Play("Click", GameManager.Instance.M_Player.transform);
            }
            OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD4, string.Empty);
        }
        public void OnClickButtonGold5()
        {
            if (M_GameManager.M_soundIsON)
            {
                AudioController.Play("Click", GameManager.Instance.M_Player.transform);
            }
            OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD5, string.Empty);
        }
        public void OnClickButtonGold6()
        {
            if (M_GameManager.M_soundIsON)
            {
                AudioController.Play("Click", GameManager.Instance.M_Player.transform);
            }
            OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD6, string.Empty);
        }
        #endregion

        /// <summary>
        /// A refill costs 2 gold and sets fuel to 10 rather than adding to it, then retries the
        /// restart, which checks the fuel again. Without enough gold it hides the fuel dialog and
        /// opens the mini-shop.
        /// </summary>
        public void OnClickButtonReFill()
        {
            if (M_GameManager.M_nGold >= 2)
            {
                M_GameManager.M_nFuel = 10;
                M_GameManager.M_nGold -= 2;
                OnClickButtonRestart();
            }
            else
            {
                m_CENTER._panelOutOfFuel.Hide();
                OpenIABManager.Instance().setStatusPayment(false, false, true, "0", "0");
                ShowMiniShop();
            }
        }

        /// <summary>
        /// Share button for both result panels. Offline, it shows a message on both info labels;
        /// when logged in to Facebook, it posts a feed story; otherwise it requests login with the
        /// publish_actions permission. The click sound plays regardless of the sound setting.
        /// </summary>
        public void OnClickButtonLoginFacebook()
        {
            AudioController.Play("Click", GameManager.Instance.M_Player.transform);
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                if (FB.IsLoggedIn)
                {
                    {
                        // The endless story quotes the distance rounded to whole metres, and the
                        // pronoun comes from Gender: any value other than "male" gets "her".
                        if (M_GameManager.M_nCurrentMode == ERaceMode.EndlessMode)
                        {
                            if (FacebookManager.Instance().Gender == "male")
                            {
                                FacebookManager.Instance().callGraphAPIFeed(
                                    FacebookManager.Instance().FullName +
                                    " has reached " + Mathf.RoundToInt(M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance).ToString() + "m. Who dares to beat him?",
                                    "https://play.google.com/store/apps/details?id=com.examplestudio.autoracing",
                                    "Auto Racing",
                                    "by Example Studio",
                                    "Auto Racing - race your car to the next breath-taking level!",
                                    "https://images.example/autoracing/share.jpg");
                            }
                            else
                            {
                                FacebookManager.Instance().callGraphAPIFeed(
                                    FacebookManager.Instance().FullName +
                                    " has reached " + Mathf.RoundToInt(M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance).ToString() + "m. Who dares to beat her?",
                                    "https://play.google.com/store/apps/details?id=com.examplestudio.autoracing",
                                    "Auto Racing",
                                    "by Example Studio",
                                    "Auto Racing - race your car to the next breath-taking level!",
                                    "https://images.example/autoracing/share.jpg");
                            }
                        }
                        else
                        {
                            // The boss story uses the win flag from LoadResultDetail, the title of
                            // the player's car entry and the time label text as currently
                            // displayed.
                            if (_isWin)
                            {
                                FacebookManager.Instance().callGraphAPIFeed(
                                    FacebookManager.Instance().FullName
                                    + " has defeated "
                                        + M_GameManager.M_CarInfo.m_pListCar[M_GameManager.M_IDPlayerCar].title +
                                        " boss in " + m_TOP._labelTime.Text + ". Who can do it faster?",
                                    "https://play.google.com/store/apps/details?id=com.examplestudio.autoracing",
                                    "Auto Racing",
                                    "by Example Studio",
                                    "Auto Racing - race your car to the next breath-taking level!",
                                    "https://images.example/autoracing/share.jpg");
                            }
                            else
                            {
                                FacebookManager.Instance().callGraphAPIFeed(
                                    FacebookManager.Instance().FullName + " has been defeated by " 
                                        + M_GameManager.M_CarInfo.m_pListCar[M_GameManager.M_IDPlayerCar].title + " boss in " 
                                        + m_TOP._labelTime.Text + ". Who can defeat this boss?",
                                    "https://play.google.com/store/apps/details?id=com.examplestudio.autoracing",
                                    "Auto Racing",
                                    "by Example Studio",
                                    "Auto Racing - race your car to the next breath-taking level!",
                                    "https://images.example/autoracing/share.jpg");
                            }
                        }
                    }
                }
                else
                {
                    FacebookManager.Instance().callLogin("publish_actions");
                }
            }
            else
            {
                m_CENTER._labelInfoBoss.Text = "INTERNET NOT FOUND";
                m_CENTER._labelInfoEndless.Text = "INTERNET NOT FOUND";
                m_CENTER._labelInfoBoss.Show();
                m_CENTER._labelInfoEndless.Show();
            }    
        }

        #endregion

    #endregion
    /// <summary>
    /// Shown on a crash: freezes time, hides the HUD, shows the current repair cost for the mode,
    /// and starts the crash overlay tween in ping-pong mode.
    /// </summary>
    public void ShowRevengePanel()
    {
        AudioController.Stop("Running" + GameManager.Instance.M_IDPlayerCar);
        _panelCenter.Show();
        m_CENTER._panelRevenge.Show();
        m_CENTER._labelOutOfMoney.Hide();
        HideAllTop();
        _unPausing = false;
        Time.timeScale = 0;
        if (M_GameManager.M_nCurrentMode == ERaceMode.EndlessMode)
        {
            m_CENTER._buttonRevenge.Text = "REPAIR: " + _GoldRevenge_Endless.ToString();
        }
        else
        {
            m_CENTER._buttonRevenge.Text = "REPAIR: " + _GoldRevenge_Boss.ToString();
        }
        GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().GetComponent<dfTweenFloat>().LoopType = dfTweenLoopType.PingPong;
        GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().Show();
        GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().GetComponent<dfTweenFloat>().Play();
    }

    /// <summary>
    /// The win and lose panels are exclusive: each of these methods hides the other before showing
    /// its own and stops the engine loop.
    /// </summary>
    public void ShowLosePanel()
    {
        AudioController.Stop("Running" + GameManager.Instance.M_IDPlayerCar);
        _panelCenter.Show();
        m_CENTER._panelWin.Hide();
        m_CENTER._panelLose.Show();
        HideAllTop();
    }

    public void ShowWinPanel()
    {
        AudioController.Stop("Running" + GameManager.Instance.M_IDPlayerCar);
        _panelCenter.Show();
        m_CENTER._panelLose.Hide();        
        m_CENTER._panelWin.Show();
        HideAllTop();
    }

    /// <summary>
    /// Hides both the win and lose panels before showing the level-up panel, whose labels
    /// LoadResultDetail filled.
    /// </summary>
    public void ShowLevelUpPanel()
    {
        AudioController.Stop("Running" + GameManager.Instance.M_IDPlayerCar);
        _panelCenter.Show();
        m_CENTER._panelWin.Hide();
        m_CENTER._panelLose.Hide();
        m_CENTER._panelLevelUp.Show();
        HideAllTop();
    }

    /// <summary>
    /// Shows all six gold packs, then hides the smaller ones as the repair cost grows. Packs 1 to 5
    /// disappear above 10, 50, 100, 200 and 400 gold, and pack 6 always stays. For example, a cost
    /// of 64 hides packs 1 and 2.
    /// </summary>
    public void ShowMiniShop()
    {
        m_CENTER._panelRevenge.Hide();
        m_CENTER._panelMiniShop.Show();
        m_CENTER._labelUserGold.Text = M_GameManager.M_nGold.ToString();
        m_CENTER._panelGold1.Show();
        m_CENTER._panelGold2.Show();
        m_CENTER._panelGold3.Show();
        m_CENTER._panelGold4.Show();
        m_CENTER._panelGold5.Show();
        m_CENTER._panelGold6.Show();
        switch (M_GameManager.M_nCurrentMode)
        {
            case ERaceMode.EndlessMode:
                if(_GoldRevenge_Endless > 10)
                {
                    m_CENTER._panelGold1.Hide();
                }
                if (_GoldRevenge_Endless > 50)
                {
                    m_CENTER._panelGold2.Hide();
                }
                if (_GoldRevenge_Endless > 100)
                {
                    m_CENTER._panelGold3.Hide();
                }
                if (_GoldRevenge_Endless > 200)
                {
                    m_CENTER._panelGold4.Hide();
                }
                if (_GoldRevenge_Endless > 400)
                {
                    m_CENTER._panelGold5.Hide();
                }
                break;
            case ERaceMode.BossMode:
                if (_GoldRevenge_Boss > 10)
                {
                    m_CENTER._panelGold1.Hide();
                }
                if (_GoldRevenge_Boss > 50)
                {
                    m_CENTER._panelGold2.Hide();
                }
                if (_GoldRevenge_Boss > 100)
                {
                    m_CENTER._panelGold3.Hide();
                }
                if (_GoldRevenge_Boss > 200)
                {
                    m_CENTER._panelGold4.Hide();
                }
                if (_GoldRevenge_Boss > 400)
                {
                    m_CENTER._panelGold5.Hide();
                }
                break;
        }
    }

    /// <summary>
    /// Only shows the fuel dialog and its container; callers hide any other panels.
    /// </summary>
    public void ShowOutOfFuel()
    {
        _panelCenter.Show();
        m_CENTER._panelOutOfFuel.Show();
    }

    public void ShowTimeOut()
    {
        HideAllTop();
        _panelCenter.Show();
        m_CENTER._panelTimeOut.Show();
    }

    /// <summary>
    /// Time-out sequence: freezes the race, credits rewards at once, waits three real seconds, then
    /// shows the result. It polls realtimeSinceStartup because WaitForSeconds uses scaled time and
    /// would not finish at timeScale 0.
    /// </summary>
    IEnumerator EndOfTime()
    {
        AudioController.Play("PopupLose", GameManager.Instance.M_Player.transform);
        ShowTimeOut();
        startCountdown = false;
        Time.timeScale = 0;
        _isRestart = false;
        LoadResultDetail();
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + 3f)
        {
            yield return null;
        }
        
        ShowResult();
    }

    /// <summary>
    /// Clears every intermediate overlay and shows the result panel for the current mode. The info
    /// labels are hidden so an old offline message does not linger.
    /// </summary>
    public void ShowResult()
    {
        m_CENTER._panelRevenge.Hide();
        m_CENTER._panelWin.Hide();
        m_CENTER._panelLose.Hide();
        m_CENTER._panelLevelUp.Hide();
        m_CENTER._panelTimeOut.Hide();
        HideAllTop();
        _panelCenter.Show();
        m_CENTER._labelInfoBoss.Hide();
        m_CENTER._labelInfoEndless.Hide();
        if (M_GameManager.M_nCurrentMode == ERaceMode.EndlessMode)
        {
            // The retry label shows the same fuel cost that OnClickButtonRestart checks.
            m_CENTER._buttonRetryEndless.Text = "RETRY: " + M_GameManager.M_RaceModeConfig.m_liEndlessMode[0].M_CostFuel + " FUEL";
            m_CENTER._panelResultEndless.Show();
			
			if (FB.IsLoggedIn)
            {
                m_CENTER._buttonLoginFacebookEndless.Text = "SHARE";
            }
            else
            {
                m_CENTER._buttonLoginFacebookEndless.Text = "LOGIN";
            }
        }
        else
        {
            m_CENTER._buttonRetryBoss.Text = "RETRY: " + M_GameManager.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[(int)M_GameManager.M_BossModeChildren] + " FUEL";
            m_CENTER._panelResultBoss.Show();
            if (FB.IsLoggedIn)
            {
                m_CENTER._buttonLoginFacebookBoss.Text = "SHARE";
            }
            else
            {
                m_CENTER._buttonLoginFacebookBoss.Text = "LOGIN";
            }
           }
    }

    #region RESULT

    /// <summary>
    /// Credits the end-of-race rewards into the GameManager and fills the result labels. Each call
    /// adds to the player's totals again, so OnClickButtonCloseShop checks _isResultLoaded to avoid
    /// a second payout.
    /// </summary>
    public void LoadResultDetail()
    {
        _isResultLoaded = true;
        if (m_events != null)
        {
            m_events.Clear();
        }
        switch (M_GameManager.M_nCurrentMode)
        {
            case ERaceMode.EndlessMode:

                m_AwesomeCoinValue = 0;
                m_AwesomeGoldValue = 0;

                m_RewardCoinValue = 0;
                m_RewardGoldValue = 0;

                m_TotalCoin = 0;
                m_TotalGold = 0;

                m_RewardExp = 0;
                m_TotalExp = 0;

                // Awesome coins are the awesome count times the coin value per awesome; endless
                // mode pays no gold for awesomes.
                m_AwesomeCoinValue = M_GameManager.M_Player.GetComponent<BehaviourSpeedUp>().m_AwesomeCount *
                                     M_GameManager.M_RaceModeConfig.m_liEndlessMode[0].M_CoinPerAwesome;
                m_AwesomeGoldValue = 0;

                // The cast binds before the division, so distance is floored to whole kilometres:
                // 9876.5 m becomes 9876 / 1000 = 9 km, times CoinPerKM.
                m_RewardCoinValue = (int)M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance / 1000 *
                                    M_GameManager.M_RaceModeConfig.m_liEndlessMode[0].M_CoinPerKM;
                m_RewardGoldValue = 0;

                m_TotalCoin = m_AwesomeCoinValue + m_RewardCoinValue + m_CollectedCoin;
                m_TotalGold = m_AwesomeGoldValue + m_RewardGoldValue + m_CollectedGold;

                //EXP
                m_RewardExp += M_GameManager.M_Player.GetComponent<BehaviourSpeedUp>().m_AwesomeCount *
                               M_GameManager.M_RaceModeConfig.m_liEndlessMode[0].M_ExpPerAwesome;
                m_RewardExp += (int)M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance / 1000 *
                               M_GameManager.M_RaceModeConfig.m_liEndlessMode[0].M_ExpPerKM;

                m_TotalExp = m_RewardExp;

                M_GameManager.M_nCoin += m_TotalCoin;
                M_GameManager.M_nGold += m_TotalGold;
                M_GameManager.M_nExp += m_TotalExp;
                // At most one level is gained per call, because the excess experience is reduced
                // by a single threshold. The reward label reads the level list entry at the
                // current level before the increment; for example, at level 3 it reads entry 3 and
                // the value label shows "4".
                if (M_GameManager.M_nExp >= M_GameManager.M_nLevelUpExp)
                {
                    M_GameManager.M_nExp = M_GameManager.M_nExp - M_GameManager.M_nLevelUpExp;
                    m_CENTER._labelLevelUpReward.Text = "REWARD: " +
                                                        M_GameManager.m_jLevelUpconfig.m_pLevelConfigList[
                                                            M_GameManager.M_nLevel].rewardgold;
                    m_CENTER._labelLevelUpValue.Text = (M_GameManager.M_nLevel + 1).ToString();
                    M_GameManager.M_nLevel += 1;

                    _LevelUp = true;
                    m_events.Add(EAchievementEvent.LevelUp);
                }

                m_events.Add(EAchievementEvent.AddCoin);
                m_events.Add(EAchievementEvent.AddGold);

                m_CENTER._labelAwesomeCoinValueEndless.Text = m_AwesomeCoinValue.ToString();
                m_CENTER._labelAwesomeGoldValueEndless.Text = m_AwesomeGoldValue.ToString();
                m_CENTER._labelRewardCoinValueEndless.Text = m_RewardCoinValue.ToString();
                m_CENTER._labelRewardGoldValueEndless.Text = m_RewardGoldValue.ToString();
                m_CENTER._labelCollectCoinValueEndless.Text = m_CollectedCoin.ToString();
                m_CENTER._labelCollectGoldValueEndless.Text = m_CollectedGold.ToString();
                m_CENTER._labelTotalCoinValueEndless.Text = m_TotalCoin.ToString();
                m_CENTER._labelTotalGoldValueEndless.Text = m_TotalGold.ToString();

                //HighScore Endless
                if (M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance > GameManager.Instance.M_DataManager.GetEndless_HighScore())
                {
                    GameManager.Instance.M_DataManager.SetEndless_HighScore((int)M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance);
                    if (FB.IsLoggedIn)
                    {
                        FacebookManager.Instance().callPostScore((int)M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance);
                    }
                    if (FB.IsLoggedIn)
                    {
                        FacebookManager.Instance().callPostScore((int)M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance);
                    }
                }
                break;
            case ERaceMode.BossMode:

                m_AwesomeCoinValue = 0;
                m_AwesomeGoldValue = 0;

                m_RewardCoinValue = 0;
                m_RewardGoldValue = 0;

                m_TotalCoin = 0;
                m_TotalGold = 0;

                m_RewardExp = 0;
                m_TotalExp = 0;

                // A win requires the opponent's z position to be below the player's when this
                // runs, so being ahead means a larger z, and the run must not be a quit.
                if (M_GameManager.M_Opponent.transform.position.z < M_GameManager.M_Player.transform.position.z &&
                    !_isQuit)
                {
                    _isWin = true;
                    m_RewardCoinValue = M_GameManager.M_RaceModeConfig.m_liBossMode[0].M_WinCoin[
                            (int)M_GameManager.M_BossModeChildren];
                    m_RewardGoldValue = M_GameManager.M_RaceModeConfig.m_liBossMode[0].M_WinGold[
                            (int)M_GameManager.M_BossModeChildren];
                    m_RewardExp = M_GameManager.M_RaceModeConfig.m_liBossMode[0].M_WinExp[
                            (int)M_GameManager.M_BossModeChildren];
                    // Boss progression advances only when the beaten boss is the highest one
                    // unlocked; replaying an earlier boss unlocks nothing.
                    if ((int)M_GameManager.M_BossModeChildren == M_GameManager.M_nBossLevel)
                    {
                        M_GameManager.M_nBossLevel++;
                    }


                    //HighScore Boss: race time in hundredths of a second, lower is better
                    float _timeSave = _gameTime * 100;
                    // Stored in hundredths of a second: 83.456 s becomes 8345.6 and is rounded to
                    // 8346.
                    _timeSave = Mathf.RoundToInt(_timeSave);
                    // Each boss child has its own record slot, and only the matching branch can
                    // write. A stored 0 counts as no record, so the first win for a boss is always
                    // saved.
                    if (M_GameManager.M_BossModeChildren == EBossModeChildren.Boss0 && (_timeSave < GameManager.Instance.M_DataManager.GetBoss_Mazda_HighScore() || 
                        GameManager.Instance.M_DataManager.GetBoss_Mazda_HighScore() == 0))
                    {
                        GameManager.Instance.M_DataManager.SetBoss_Mazda_HighScore((int)_timeSave);
                    }
                    else if (M_GameManager.M_BossModeChildren == EBossModeChildren.Boss1 && (_timeSave < GameManager.Instance.M_DataManager.GetBoss_BMW_HighScore() || 
                        GameManager.Instance.M_DataManager.GetBoss_BMW_HighScore() == 0))
                    {
                        GameManager.Instance.M_DataManager.SetBoss_BMW_HighScore((int)_timeSave);
                    }
                    else if (M_GameManager.M_BossModeChildren == EBossModeChildren.Boss2 && (_timeSave < GameManager.Instance.M_DataManager.GetBoss_Tesla_HighScore() || 
                        GameManager.Instance.M_DataManager.GetBoss_Tesla_HighScore() == 0))
                    {
                        GameManager.Instance.M_DataManager.SetBoss_Tesla_HighScore((int)_timeSave);
                    }
                    else if (M_GameManager.M_BossModeChildren == EBossModeChildren.Boss3 && (_timeSave < GameManager.Instance.M_DataManager.GetBoss_GTS_HighScore() || 
                        GameManager.Instance.M_DataManager.GetBoss_GTS_HighScore() == 0))
                    {
                        GameManager.Instance.M_DataManager.SetBoss_GTS_HighScore((int)_timeSave);
                    }
                    else if (M_GameManager.M_BossModeChildren == EBossModeChildren.Boss4 && (_timeSave < GameManager.Instance.M_DataManager.GetBoss_Audi_HighScore() || 
                        GameManager.Instance.M_DataManager.GetBoss_Audi_HighScore() == 0))
                    {
                        GameManager.Instance.M_DataManager.SetBoss_Audi_HighScore((int)_timeSave);
                    }
                    else if (M_GameManager.M_BossModeChildren == EBossModeChildren.Boss5 && (_timeSave < GameManager.Instance.M_DataManager.GetBoss_Ferrari_HighScore() || 
                        GameManager.Instance.M_DataManager.GetBoss_Ferrari_HighScore() == 0))
                    {
                        GameManager.Instance.M_DataManager.SetBoss_Ferrari_HighScore((int)_timeSave);
                    }
                    else if (M_GameManager.M_BossModeChildren == EBossModeChildren.Boss6 && (_timeSave < GameManager.Instance.M_DataManager.GetBoss_Lambo_HighScore() || 
                        GameManager.Instance.M_DataManager.GetBoss_Lambo_HighScore() == 0))
                    {
                        GameManager.Instance.M_DataManager.SetBoss_Lambo_HighScore((int)_timeSave);
                    }
                }
                else
                {
                    _isWin = false;
                }

                // Awesome coins are paid in boss mode whether the race was won or lost; on a loss
                // the win rewards stay 0.
                m_AwesomeCoinValue = M_GameManager.M_Player.GetComponent<BehaviourSpeedUp>().m_AwesomeCount *
                                M_GameManager.M_RaceModeConfig.m_liBossMode[0].M_CoinPerAwesome;

                m_TotalCoin = m_AwesomeCoinValue + m_RewardCoinValue + m_CollectedCoin;
                m_TotalGold = m_AwesomeGoldValue + m_RewardGoldValue + m_CollectedGold;

                //EXP
                m_RewardExp += M_GameManager.M_Player.GetComponent<BehaviourSpeedUp>().m_AwesomeCount *
                               M_GameManager.M_RaceModeConfig.m_liBossMode[0].M_ExpPerAwesome;

                m_TotalExp = m_RewardExp;


                M_GameManager.M_nCoin += m_TotalCoin;
                M_GameManager.M_nGold += m_TotalGold;
                M_GameManager.M_nExp += m_TotalExp;
                if (M_GameManager.M_nExp >= M_GameManager.M_nLevelUpExp)
                {
                    M_GameManager.M_nExp = M_GameManager.M_nExp - M_GameManager.M_nLevelUpExp;
                    m_CENTER._labelLevelUpReward.Text = "REWARD: " +
                                                        M_GameManager.m_jLevelUpconfig.m_pLevelConfigList[
                                                            M_GameManager.M_nLevel]
                                                            .rewardgold;
                    m_CENTER._labelLevelUpValue.Text = (M_GameManager.M_nLevel + 1).ToString();
                    M_GameManager.M_nLevel += 1;

                    _LevelUp = true;
                    m_events.Add(EAchievementEvent.LevelUp);
                }
                m_events.Add(EAchievementEvent.AddCoin);
                m_events.Add(EAchievementEvent.AddGold);


                m_CENTER._labelAwesomeCoinValueBoss.Text = m_AwesomeCoinValue.ToString();
                m_CENTER._labelAwesomeGoldValueBoss.Text = m_AwesomeGoldValue.ToString();
                m_CENTER._labelRewardCoinValueBoss.Text = m_RewardCoinValue.ToString();
                m_CENTER._labelRewardGoldValueBoss.Text = m_RewardGoldValue.ToString();
                m_CENTER._labelCollectCoinValueBoss.Text = m_CollectedCoin.ToString();
                m_CENTER._labelCollectGoldValueBoss.Text = m_CollectedGold.ToString();
                m_CENTER._labelTotalCoinValueBoss.Text = m_TotalCoin.ToString();
                m_CENTER._labelTotalGoldValueBoss.Text = m_TotalGold.ToString();
                break;
        }
        // The collected events are raised once per call, for both modes.
        M_GameManager.M_AchievementManager.RaiseEvent(m_events);
    }
    #endregion

    /// <summary>
    /// Advances _gameTime by scaled deltaTime on every call, then formats it as mm:ss:cc. For
    /// example, 75.4 s gives min 1, sec 15 and hundredths 40, so "01:15:40".
    /// </summary>
    public string ShowGameTime()
    {
        _gameTime += Time.deltaTime;
        string result = string.Empty;

        int min = Mathf.FloorToInt(_gameTime) / 60;
        int sec = Mathf.FloorToInt(_gameTime) % 60;
        int millis = Mathf.RoundToInt(_gameTime * 100f) % 100;

        if (min < 10)
        {
            result += "0" + min;
        }
        else
        {
            result += min;
        }
        if (sec < 10)
        {
            result += ":0" + sec;
        }
        else
        {
            result += ":" + sec;
        }
        if (millis < 10)
        {
            result += ":0" + millis;
        }
        else
        {
            result += ":" + millis;
        }
        return result;
    }

    /// <summary>
    /// Formats a countdown without changing any state; minutes and seconds use rounding rather than
    /// flooring. For example, 45.25 gives 45 seconds and 4525 % 100 = 25, so "00:45:25".
    /// </summary>
    public string ShowGameTimeCountdown(float time)
    {
        var result = string.Empty;

        var min = Mathf.RoundToInt(time) / 60;
        var sec = Mathf.RoundToInt(time) % 60;
        var millis = Mathf.RoundToInt(time * 100f) % 100;

        if (min < 10)
        {
            result += "0" + min;
        }
        else
        {
            result += min;
        }
        if (sec < 10)
        {
            result += ":0" + sec;
        }
        else
        {
            result += ":" + sec;
        }
        if (millis < 10)
        {
            result += ":0" + millis;
        }
        else
        {
            result += ":" + millis;
        }
        return result;
    }

    #region Show/Hide
    /// <summary>
    /// Item sprites reappear only for slots whose progress bar is nonzero, so empty item slots stay
    /// hidden.
    /// </summary>
    public void ShowAllTop()
    {
        if (m_TOP._progressBar_1.Value != 0)
        {
            m_TOP._spriteItem_1.Show();
        }
        if (m_TOP._progressBar_2.Value != 0)
        {
            m_TOP._spriteItem_2.Show();
        }
        if (m_TOP._progressBar_3.Value != 0)
        {
            m_TOP._spriteItem_3.Show();
        }

        m_TOP._buttonPauseGame.Show();        
        m_TOP._spriteShield.Show();
        m_TOP._sliderPositionMyCar.Show();
        m_TOP._sliderPositionOpponent.Show();
        m_TOP._sliderSpeed.Show();
        m_TOP._labelCoin.Show();
        m_TOP._labelGold.Show();
        m_TOP._labelTime.Show();
        m_TOP._labelSpeed.Show();
        m_TOP._labelHP.Show();
        m_TOP._spriteCoin.Show();
        m_TOP._spriteGold.Show();
    }

    /// <summary>
    /// These countdown cues play at the player's transform regardless of M_soundIsON.
    /// </summary>
    public void PlayRaceCountdown()
    {
        AudioController.Play("RaceCountdown", GameManager.Instance.M_Player.transform);
    }

    public void PlayTimeCountdown()
    {
        AudioController.Play("TimeCountdown", GameManager.Instance.M_Player.transform);
    }

    public void PlayGoCountdown()
    {
        AudioController.Play("GoCountdown", GameManager.Instance.M_Player.transform);
    }

    /// <summary>
    /// Counterpart of ShowAllTop that hides every top-bar widget, including all three item sprites
    /// whatever their progress bars show.
    /// </summary>
    public void HideAllTop()
    {
        m_TOP._spriteItem_1.Hide();
        m_TOP._spriteItem_2.Hide();
        m_TOP._spriteItem_3.Hide();
        m_TOP._buttonPauseGame.Hide();        
        m_TOP._spriteShield.Hide();
        m_TOP._sliderPositionMyCar.Hide();
        m_TOP._sliderPositionOpponent.Hide();
        m_TOP._sliderSpeed.Hide();
        m_TOP._labelCoin.Hide();
        m_TOP._labelGold.Hide();
        m_TOP._labelTime.Hide();
        m_TOP._labelSpeed.Hide();
        m_TOP._labelHP.Hide();
        m_TOP._spriteCoin.Hide();
        m_TOP._spriteGold.Hide();
    }
    #endregion
}
