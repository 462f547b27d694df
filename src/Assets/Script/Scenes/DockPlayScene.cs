/*
 * Runs the in-race HUD and the pop-up panels of the race scene. Each frame, Update reads the
 * player's and opponent's components through the cached GameManager and pushes distance, speed,
 * time, coins, HP and power-up timers into the widgets of m_TOP. In endless mode it also moves
 * checkpoint targets forward and runs a countdown that ends the race when it expires. Button
 * handlers drive pause, repair, restart, refill, shop and share flows by toggling m_CENTER panels
 * and Time.timeScale. LoadResultDetail works out the rewards once, credits them to GameManager,
 * and then raises achievement events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The fields are reused across one race. LoadResultDetail fills the reward fields, Update
/// refreshes the collected counts, and the flags _isRestart, _isQuit and _isResultLoaded decide
/// which panel the shop and close buttons lead back to.
/// </summary>
public class DockPlayScene : MonoBehaviour 
{	

	/// <summary>
	/// Coin earned from awesome moves in the last result calculation. It is reset to zero and
	/// recomputed in each LoadResultDetail branch.
	/// </summary>
	private int m_AwesomeCoinValue;
	
	private int m_AwesomeGoldValue;
	
	private int m_RewardCoinValue;
	
	private int m_RewardGoldValue;
	
	/// <summary>
	/// Sum of the awesome, reward and collected coin that LoadResultDetail adds to
	/// GameManager.M_nCoin and shows on the result panel.
	/// </summary>
	private int m_TotalCoin;
	
	private int m_TotalGold;
	
	/// <summary>
	/// Experience earned this race. It is accumulated with += after being zeroed, so it equals the
	/// win reward plus the awesome and distance parts.
	/// </summary>
	private int m_RewardExp;
	
	private int m_TotalExp;
	
	/// <summary>
	/// Coin picked up during the race, copied from BehaviourUpdateCoin_Gold every frame in Update
	/// so LoadResultDetail can use the latest count.
	/// </summary>
	private int m_CollectedCoin;
	
	private int m_CollectedGold;

	/// <summary>
	/// Set true by LoadResultDetail when experience reaches the level-up threshold; nothing in this
	/// class clears it.
	/// </summary>
	public  bool _LevelUp;

	/// <summary>
	/// Chooses where closing the shop or fuel panel leads. True sends the player back to the pause
	/// menu, false shows the result panel. It is set true only when restart fails for lack of fuel
	/// while the result panel is hidden.
	/// </summary>
	public	bool _isRestart;
	
	/// <summary>
	/// Rounded endless distance as text, written by LoadResultDetail and read by the share post.
	/// </summary>
	public string finalDistance;
	
	public dfPanel _panelCenter;
	
	public uiTOP m_TOP;
	
	public uiCENTER m_CENTER;
	
	public AchievementSystem achieSys;
	
	/// <summary>
	/// Real-time timestamp taken when a repair is bought. UnPausing compares it with
	/// Time.realtimeSinceStartup to wait three seconds before unfreezing.
	/// </summary>
	private float _countTime;
	
	/// <summary>
	/// While true, Update calls UnPausing each frame until three real seconds have passed since
	/// _countTime. The pause and revenge panels set it false to cancel a pending resume.
	/// </summary>
	private bool  _unPausing;
	
	private float _voluum;
	
	/// <summary>
	/// Seconds left in endless mode. It starts at 60 and gains 60 at each checkpoint, so the second
	/// checkpoint must be reached within 120 seconds of the start in total.
	/// </summary>
	private float timeCountdown = 60f;
	
	/// <summary>
	/// Next endless checkpoint distance. The first is 8000, and Update advances it through a fixed
	/// table.
	/// </summary>
	private float targetDistance = 8000;
	
	/// <summary>
	/// Gold cost of a repair in boss mode. It doubles after each paid repair: 2, 4, 8 and so on.
	/// ShowMiniShop also reads it to hide the cheaper gold packs.
	/// </summary>
	public int _GoldRevenge_Boss = 2;
	
	public int _GoldRevenge_Endless = 1;
	
	/// <summary>
	/// Achievement events collected by LoadResultDetail. The list is cleared at the start of each
	/// call so events from an earlier result are not sent twice.
	/// </summary>
	List<Common.EAchievementEvent> m_events = new List<Common.EAchievementEvent> ();	
	
	#region Achivement
	
	#endregion
	
	/// <summary>
	/// Music clip chosen at random in FillData. It is kept so OnClickButtonResume can start the
	/// same track again if nothing is playing.
	/// </summary>
	string _nameMusic = string.Empty;
	
	/// <summary>
	/// Shortcut to the player object held by GameManager.
	/// </summary>
	public GameObject M_Player
	{
		get
		{
			return M_GameManager.M_Player;
		}
	}
	
	/// <summary>
	/// Lazily caches GameManager.Instance. Because it uses ReferenceEquals instead of Unity's
	/// overloaded ==, the cache is refilled only when the field was never set, not when the cached
	/// object has been destroyed.
	/// </summary>
	public GameManager M_GameManager
	{
		get
		{
			if(object.ReferenceEquals(m_GameManager, null))
			{
				m_GameManager = GameManager.Instance;
			}
			
			return m_GameManager;
		}
	}
	
	#region Use For CountDown
	
	/// <summary>
	/// Set only in endless mode by FillData and cleared by EndOfTime. The countdown ticks in Update
	/// only while it is true.
	/// </summary>
	bool startCountdown = false;
	
	#endregion
	
	#region UI Elements
	
	public dfLabel _labelDistance;
	
	/// <summary>
	/// Distance of the last checkpoint passed. Update subtracts it so the player's slider shows
	/// progress within the current leg rather than total distance.
	/// </summary>
	public float tempDistance = 0;
	
	//Time out variable	
	public float _gameTime;
	
	/// <summary>
	/// Result of the last boss race as decided in LoadResultDetail. The share button reads it to
	/// choose between the win and loss text.
	/// </summary>
	public bool _isWin;
	
	/// <summary>
	/// Set when the player declines a repair. LoadResultDetail then counts the boss race as a loss
	/// even if the player's car is ahead.
	/// </summary>
	public bool _isQuit;
	
	/// <summary>
	/// Guards against running LoadResultDetail twice. Each run adds coin, gold and experience to
	/// GameManager, so closing the shop after a result would otherwise credit the rewards again.
	/// </summary>
	private bool _isResultLoaded;
	
	/// <summary>
	/// Label colours captured from the time label in FillData, so Update can restore them after the
	/// last ten seconds of the countdown turn the label red.
	/// </summary>
	public Color _color;
	
	public Color _bottomColor;
	
	
	#endregion
	
	/// <summary>
	/// Backing field for M_GameManager; filled on first access.
	/// </summary>
	private GameManager m_GameManager;
	
	#region Enable Update
	/// <summary>
	/// Called when [enable].
	/// </summary>
	void OnEnable()
	{
		FillData();
		HideAllTop();
	}
	
	/// <summary>
	/// Runs every frame, including while Time.timeScale is 0, which is how UnPausing can resume the
	/// game after a freeze.
	/// </summary>
	void Update()
	{
		// The collected counts are refreshed every frame so that whichever path calls
		// LoadResultDetail sees the final numbers.
		m_CollectedCoin = M_GameManager.M_Player.GetComponent<BehaviourUpdateCoin_Gold>().s_nCoinCollectedinRace;
		m_CollectedGold = M_GameManager.M_Player.GetComponent<BehaviourUpdateCoin_Gold>().s_nGoldCollectedinRace;
		
		#region Handling GUI
		
		//Handling Distance Position
		if(M_GameManager.M_nCurrentMode == Common.ERaceMode.EndlessMode)
		{
			// The slider shows distance within the current leg. For example, at 12000 m with
			// tempDistance 8000 the value is 4000 of a 10000 maximum.
			this.m_TOP._sliderPositionMyCar.Value = this.M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance - tempDistance;
			
			// A checkpoint is reached. Each branch sets the next target, records the passed one as
			// the slider offset and resets the slider. The legs are 8000, 18000, 35000, 55000,
			// 76000 and 100000, and after that each leg adds 24000.
			if(targetDistance <= this.M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance)
			{
				// The exact float comparisons work because targetDistance only ever holds the
				// whole-number values assigned in this chain.
				if(targetDistance == 8000f)
				{
					targetDistance = 18000f;
					tempDistance = 8000;
					this.m_TOP._sliderPositionMyCar.MaxValue = targetDistance - tempDistance;
					this.m_TOP._sliderPositionMyCar.Value = 0;
				}
				else if(targetDistance == 18000f)
				{
					targetDistance = 35000f;
					tempDistance = 18000;
					this.m_TOP._sliderPositionMyCar.MaxValue = targetDistance - tempDistance;
					this.m_TOP._sliderPositionMyCar.Value = 0;
				}
				else if(targetDistance == 35000f)
				{
					targetDistance = 55000f;
					tempDistance = 35000;
					this.m_TOP._sliderPositionMyCar.MaxValue = targetDistance - tempDistance;
					this.m_TOP._sliderPositionMyCar.Value = 0;
				}
				else if(targetDistance == 55000)
				{
					targetDistance = 76000f;
					tempDistance = 55000;
					this.m_TOP._sliderPositionMyCar.MaxValue = targetDistance - tempDistance;
					this.m_TOP._sliderPositionMyCar.Value = 0;
				}
				else if(targetDistance == 76000)
				{
					targetDistance = 100000f;
					tempDistance = 76000;
					this.m_TOP._sliderPositionMyCar.MaxValue = targetDistance - tempDistance;
					this.m_TOP._sliderPositionMyCar.Value = 0;
				}
				else
				{
					// Beyond 100000 the legs are a fixed 24000. For example, a target of 100000
					// becomes 124000 with tempDistance 100000, giving a slider maximum of 24000.
					targetDistance = targetDistance + 24000;
					tempDistance = targetDistance - 24000;
					this.m_TOP._sliderPositionMyCar.MaxValue = targetDistance - tempDistance;
					this.m_TOP._sliderPositionMyCar.Value = 0;
				}
				// Each checkpoint adds a minute to whatever time is left. 5 seconds left becomes
				// 65.
				timeCountdown +=  60f;
			}
			
			#region Handling CountDown
			// The countdown uses scaled deltaTime, so it stops while the game is frozen at
			// timeScale 0.
			if(this.M_GameManager.M_nCurrentMode == Common.ERaceMode.EndlessMode && startCountdown)
			{
				timeCountdown -= Time.deltaTime; 
				// Time ran out before the current target. Reaching the target in the same frame
				// would already have added 60 seconds above.
				if(timeCountdown < 0 && Mathf.RoundToInt(M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance) < targetDistance)
				{
					// The block at 212 disables this component in the same frame, so Update stops
					// and the coroutine is started once. Disabling a MonoBehaviour does not stop
					// its running coroutines.
					this.StartCoroutine(this.EndOfTime());		
				}				
			}
			#endregion
		}
		else
		{
			// Outside endless mode the slider maximum is the race length set in FillData, so raw
			// distance is used.
			this.m_TOP._sliderPositionMyCar.Value = this.M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance;	
		}
		
		
		// The opponent thumb is hidden in endless mode by FillData, but its value is still
		// updated.
		this.m_TOP._sliderPositionOpponent.Value = this.M_GameManager.M_Opponent.GetComponent<SpeedInfo>().m_fDistance;
		
		
		//Handling Speedometter
		this.m_TOP._sliderSpeed.Value = this.M_GameManager.M_Player.GetComponent<SpeedInfo>().FSpeedCurrent + Random.Range(-1,1) * Time.timeScale;	
		
		//Handling GUI for time
		this.m_TOP._labelSpeed.Text = Mathf.RoundToInt(this.M_GameManager.M_Player.GetComponent<SpeedInfo>().FSpeedCurrent) + " KM/H";
		// Only endless mode shows a countdown; the other modes show elapsed time from
		// ShowGameTime.
		if(this.M_GameManager.M_nCurrentMode == Common.ERaceMode.EndlessMode)
		{
			// End of an endless run: input is taken from the player, the car is made visible again
			// with the high wheel model, the camera switches to its finish animation, and this
			// component disables itself.
			if(timeCountdown < 0)
			{
				AudioController.Stop("TimeCountdown");
				GameManager.Instance.M_Player.GetComponent<PlayerTurn>().m_bGetInput = false;
				
				GameManager.Instance.M_Player.GetComponent<BehaviourInvisible>().Visible();
				GameManager.Instance.M_Player.GetComponent<BehaviourInvisible>().m_playerWheels.SetActive(false);
				GameManager.Instance.M_Player.GetComponent<BehaviourInvisible>().m_playerWheelsHigh.SetActive(true);
				
				GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>().SetBool("finish", true);
				// Random.Range(0, 9) % 3 picks one of three camera views, 0 to 2.
				GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>().SetInteger("view", Random.Range(0, 9) % 3);
				GameObject.Find("MainCameraManager").GetComponent<BehaviourCameraMovement>().m_ViewStyle = BehaviourCameraMovement.EViewStyle.View_04;
				
				GameObject.Find("SituationManager").SetActive(false);
				
				this.enabled =false;
			}
			else if(timeCountdown < 10)
			{
				// In the last ten seconds the tick sound plays each frame unless a centre panel
				// such as pause is open, in which case it is stopped.
				if(_panelCenter.IsVisible)
				{
					AudioController.Stop("TimeCountdown");	
				}
				else
				{
					this.PlayTimeCountdown();
				}
				// The time label turns red below ten seconds. The else branch restores the colours
				// saved in FillData.
				this.m_TOP._labelTime.BottomColor = Color.red;
				this.m_TOP._labelTime.Color = Color.red;
			}
			else
			{
				
				this.m_TOP._labelTime.BottomColor = this._bottomColor;
				this.m_TOP._labelTime.Color = this._color;
			}
			
			// For example, 75.5 seconds left is shown as "01:15:50".
			this.m_TOP._labelTime.Text = ShowGameTimeCountdown(timeCountdown);		
			// Shows total distance against the next target, for example "12000M/18000M".
			this._labelDistance.Text = Mathf.RoundToInt(M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance).ToString() + "M/" + targetDistance + "M";	
		}
		else
		{	
			
			// ShowGameTime also advances _gameTime, so in non-endless modes this call is the race
			// clock as well as its display.
			this.m_TOP._labelTime.Text = ShowGameTime();
			
			
		}
		
		//Handling GUI for COIN
		this.m_TOP._labelCoin.Text = m_CollectedCoin.ToString();
		
		//Handling GUI for GOLD
		this.m_TOP._labelGold.Text = m_CollectedGold.ToString();

		// The first two bars show time remaining. The magnet bar shows elapsed time instead,
		// effect time minus remaining time.
		this.m_TOP._progressBar_1.Value = this.M_GameManager.M_Player.GetComponent<BehaviourInvisible>().m_fRemainTime;
		this.m_TOP._progressBar_2.Value = this.M_GameManager.M_Player.GetComponent<BehaviourSafe>().m_fRemainTime;
		// Magnet bar: its value rises as the effect runs, because remaining time is subtracted
		// from the full effect time.
		this.m_TOP._progressBar_3.Value = this.M_GameManager.M_Player.GetComponent<BehaviourMagnet>().m_fEffectTime - this.M_GameManager.M_Player.GetComponent<BehaviourMagnet>().m_fRemainTime;


		#region Show remainingHP
		// Negative HP is shown as "0".
		if(this.M_GameManager.M_Player.GetComponent<SpeedInfo>().m_PlayerHP > 0)
		{
			this.m_TOP._labelHP.Text = this.M_GameManager.M_Player.GetComponent<SpeedInfo>().m_PlayerHP.ToString();
		}
		else
		{
			this.m_TOP._labelHP.Text = "0";
			// At zero HP the crash overlay's tween is switched to ping-pong, and this is done only
			// when it is not already ping-pong.
			if(GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().GetComponent<dfTweenFloat>().LoopType != dfTweenLoopType.PingPong)
			{
				GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().GetComponent<dfTweenFloat>().LoopType = dfTweenLoopType.PingPong;
			}
		}
		#endregion
		
		// Checks every frame whether a pending repair resume can take place.
		UnPausing(_unPausing);
		
		
		#endregion
		
		// The SFX volume is synced with the sound setting every frame, so a toggle made anywhere
		// takes effect on the next frame.
		if(GameManager.Instance.M_soundIsON)
		{
			AudioController.GetCategory("SFX").Volume = 100;
		}
		else
		{
			AudioController.GetCategory("SFX").Volume = 0;
			
		}
		
		
	}
	#endregion
	
	bool isAppPaused = false;
	
	/// <summary>
	/// Unity calls this with true when the app is suspended and false when it comes back. On
	/// return, the pause menu opens unless a centre panel is already showing.
	/// </summary>
	void OnApplicationPause(bool state)
	{
		if(state)
		{
			isAppPaused = true;
		}
		else
		{
			// If a centre panel is visible on return, the flag stays true, so a later return opens
			// the pause menu then.
			if(isAppPaused)
			{
				if(!_panelCenter.IsVisible)
				{
					this.OnClickButtonPauseGame();
					isAppPaused = false;
				}	
			}
		}
	}
	/// <summary>
	/// Fills the data.
	/// </summary>
	public void FillData()
	{
		
		// Progress bar maximums are taken from each power-up's full effect time, matching the
		// values Update writes.
		m_TOP._progressBar_1.MaxValue = M_GameManager.M_Player.GetComponent<BehaviourInvisible>().m_fEffectTime;
		m_TOP._progressBar_2.MaxValue = M_GameManager.M_Player.GetComponent<BehaviourSafe>().m_fEffectTime;
		m_TOP._progressBar_3.MaxValue = M_GameManager.M_Player.GetComponent<BehaviourMagnet>().m_fEffectTime;
		
		// Both position sliders span the race length. Endless mode overrides the player's slider
		// below.
		m_TOP._sliderPositionOpponent.MaxValue = M_GameManager.M_Environment.GetComponent<RoadController>().M_RaceLenght;		
		m_TOP._sliderPositionMyCar.MaxValue = M_GameManager.M_Environment.GetComponent<RoadController>().M_RaceLenght;
		// Only the upgrade part is scaled: for example, a base of 200 plus an upgrade maximum of
		// 50 gives 200 + 50 × 1.2 = 260.
		m_TOP._sliderSpeed.MaxValue = M_GameManager.M_CarInfo.m_pListCar[M_GameManager.M_IDPlayerCar].maxspeed + M_GameManager.M_CarUpgrade._liCarWithUpgradePath[M_GameManager.M_IDPlayerCar].M_MaxUpgradeMaxSpeed * 1.2f;

		// Restarts the elapsed-time clock read by ShowGameTime and by the boss high score.
		_gameTime = 0;
		// Endless mode uses the first checkpoint as the slider range, hides the opponent thumb,
		// shows the distance label and arms the countdown.
		if(M_GameManager.M_nCurrentMode == Common.ERaceMode.EndlessMode)
		{
			// Relies on targetDistance still holding its starting 8000 when the component is first
			// enabled.
			m_TOP._sliderPositionMyCar.MaxValue = targetDistance;
			tempDistance = 0;
			this.m_TOP._sliderPositionOpponent.Thumb.Hide();
			_labelDistance.Show();
			startCountdown = true;
		}
		else
		{
			this.m_TOP._sliderPositionOpponent.Thumb.Show();
			_labelDistance.Hide();
		}		
		// The label colours are captured before Update can turn them red.
		_bottomColor = m_TOP._labelTime.BottomColor;
		_color = m_TOP._labelTime.Color;
		
		#region Random Background Music
		/// <summary>
		/// Randoms the background music.
		/// </summary>
		switch(Random.Range(0,10) % 2)
		{
		// Random.Range(0, 10) % 2 gives 0 or 1 with equal weight, choosing one of two music
		// tracks.
		case 0:
			_nameMusic = "BackGroundMusic";
			break;
		case 1:
			_nameMusic = "BackGroundMusic_01";
			break;	
		}
		
		
		#endregion
		
				
		// Music and engine sounds start only if their settings are on. The opponent engine sound
		// plays only in boss mode, keyed by the boss index.
		if(M_GameManager.M_musicIsON)
		{
			AudioController.PlayMusic(_nameMusic,GameManager.Instance.M_Player.transform, 1, 0f, 0);			
		}
		// Sound names are built by appending the car ID or boss index, for example "Running"
		// followed by the player car ID.
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Running" + GameManager.Instance.M_IDPlayerCar, GameManager.Instance.M_Player.transform);	
			if( M_GameManager.M_nCurrentMode == Common.ERaceMode.BossMode )
				AudioController.Play("OpponentRun" + (int)M_GameManager.M_BossModeChildren, M_GameManager.M_Opponent.transform);			
		}
	}
	
	#region GUI
	
	/// <summary>
	/// Resumes play and shows the HUD unless the pause panel is open, in which case time is kept
	/// frozen.
	/// </summary>
	public void GoRace()
	{
		if(m_CENTER._panelPauseGame.IsVisible)
		{
			Time.timeScale = 0f;
		}
		else
		{
			Time.timeScale = 1f;
			ShowAllTop();
		}
	}
	
	/// <summary>
	/// Stops engine sounds, pauses the music, hides the HUD and opens the pause panel with the
	/// other centre panels hidden, then freezes time.
	/// </summary>
	public void OnClickButtonPauseGame()
	{
		
		// The engine loop is stopped by name, so the name must match the one used when it was
		// started in FillData or UnPausing.
		AudioController.Stop("Running" + GameManager.Instance.M_IDPlayerCar);
		if( M_GameManager.M_nCurrentMode == Common.ERaceMode.BossMode )
			AudioController.Stop("OpponentRun" + (int)M_GameManager.M_BossModeChildren);
		
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		AudioController.PauseMusic();
		HideAllTop();

		_panelCenter.Show();
		m_CENTER._panelPauseGame.Show();
		m_CENTER._labelOutOfFuel.Hide();
		m_CENTER._panelOutOfFuel.Hide();
		m_CENTER._panelMiniShop.Hide();
		
		if(M_GameManager.M_musicIsON)
		{
			m_CENTER._buttonMusic.Text = "ON";	
		}
		else
		{
			m_CENTER._buttonMusic.Text = "OFF";
		}
		if(GameManager.Instance.M_soundIsON)
		{
			m_CENTER._buttonSound.Text = "ON";	
		}
		else
		{
			m_CENTER._buttonSound.Text = "OFF";
		}
		// Cancels any pending repair resume so UnPausing cannot unfreeze the game behind the pause
		// menu.
		_unPausing = false;
		Time.timeScale = 0f;
		
		// The restart button shows the fuel cost from the first config entry: a single value for
		// endless, or the entry indexed by boss for boss mode.
		if(M_GameManager.M_nCurrentMode == Common.ERaceMode.EndlessMode)
		{
			m_CENTER._buttonRestart.Text = "RESTART: " + M_GameManager.M_RaceModeConfig.m_liEndlessMode[0].M_CostFuel + " FUEL";	
		}
		else
		{
			
			m_CENTER._buttonRestart.Text = "RESTART: " + M_GameManager.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[(int)M_GameManager.M_BossModeChildren] + " FUEL";
		}
		
	}
	
	/// <summary>
	/// Toggles music by saving the opposite of the current setting through the data manager; the
	/// label shows the new state.
	/// </summary>
	public void OnClickButtonMusicToggle()
	{
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		
		// This method does not itself pause or resume the playing music.
		if(M_GameManager.M_musicIsON)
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
	/// Toggles sound effects. The SFX category volume is set straight away, and Update keeps it in
	/// sync afterwards.
	/// </summary>
	public void OnClickButtonSoundToggle()
	{
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		
		
		
		// The click sound above plays only if sound was on before the toggle.
		if(M_GameManager.M_soundIsON)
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
	/// Called every frame by Update. After a repair, it restarts the engine sounds and sets
	/// timeScale back to 1 once three real seconds have passed.
	/// </summary>
	private void UnPausing(bool _isUnPause)
	{
		if(_isUnPause)
		{
			// Real time is used because scaled time does not advance while timeScale is 0.
			if(Time.realtimeSinceStartup - _countTime > 3.0f )
			{	
				if(M_GameManager.M_soundIsON)
				{
					AudioController.Play("Running" + GameManager.Instance.M_IDPlayerCar, GameManager.Instance.M_Player.transform);
					if( M_GameManager.M_nCurrentMode == Common.ERaceMode.BossMode )
						AudioController.Play("OpponentRun" + (int)M_GameManager.M_BossModeChildren, M_GameManager.M_Opponent.transform);	
				}
				
				// Clearing the flag ensures the engine sounds are started only once.
				Time.timeScale = 1.0f;
				_unPausing = false;
			}
		}
		
	}
	
	/// <summary>
	/// Closes the pause menu and restarts or unpauses the music, then shows _label3 and plays its
	/// tween.
	/// </summary>
	public void OnClickButtonResume()
	{
		
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		
		// Time.timeScale is not changed here. Among the methods in this class, only GoRace and
		// UnPausing set it back to 1.
		m_CENTER._panelPauseGame.Hide();
		_panelCenter.Hide();
		
		if(M_GameManager.M_musicIsON)
		{
			// If no music is current, the track chosen in FillData starts again rather than being
			// unpaused.
			if(AudioController.GetCurrentMusic() == null)
			{
				AudioController.PlayMusic(_nameMusic,GameManager.Instance.M_Player.transform, 1, 0f, 0);
			}
			else
			{
				AudioController.UnpauseMusic();	
			}
			
			
		}
		
		m_CENTER._label3.Show();
		m_CENTER._label3.GetComponent<dfTweenVector2>().Play();
	}
	
	/// <summary>
	/// Pays the restart fuel cost and reloads the race scene. If fuel is short, it opens the
	/// out-of-fuel panel instead.
	/// </summary>
	public void OnClickButtonRestart()
	{
		
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		
		// The endless cost is a single value; boss mode indexes the cost by boss.
		if( M_GameManager.M_nCurrentMode == Common.ERaceMode.EndlessMode )
		{
			// The cost is compared and subtracted with the same config value, so fuel never drops
			// below zero on this path.
			if(GameManager.Instance.M_RaceModeConfig.m_liEndlessMode[0].M_CostFuel <= M_GameManager.M_nFuel)
			{
				M_GameManager.M_nFuel -= GameManager.Instance.M_RaceModeConfig.m_liEndlessMode[0].M_CostFuel;
				// timeScale is global and carries across scene loads, so it is reset to 1 here in
				// case the game was frozen by the pause menu.
				Application.LoadLevel("Stage_001");
				Time.timeScale = 1.0f;
			}
			else
			{
				// If the result panel is not showing, the restart came from the pause menu, so
				// closing the fuel panel should return there.
				if(!m_CENTER._panelResultEndless.IsVisible) { _isRestart = true; }
				m_CENTER._panelPauseGame.Hide();
				m_CENTER._panelResultEndless.Hide();
				ShowOutOfFuel();
			}
		}
		else
		{
			if(GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[(int)GameManager.Instance.M_BossModeChildren] <= M_GameManager.M_nFuel)
			{
				M_GameManager.M_nFuel -= GameManager.Instance.M_RaceModeConfig.m_liBossMode[0].M_Cost_Fuel[(int)GameManager.Instance.M_BossModeChildren];
				Application.LoadLevel("Stage_001");
				Time.timeScale = 1.0f;
			}
			else
			{
				// Same rule as in the endless branch: when the restart came from the pause menu,
				// closing the fuel panel returns there.
				if(!m_CENTER._panelResultBoss.IsVisible ) { _isRestart = true; }
				m_CENTER._panelPauseGame.Hide();
				m_CENTER._panelResultBoss.Hide();
				ShowOutOfFuel();
			}
		}
		
		
	}
	
	
	/// <summary>
	/// Leaves the race for the main menu. If logged in, it first asks for the leaderboard data,
	/// then resets timeScale because it survives the scene load.
	/// </summary>
	public void OnClickButtonQuit()
	{
		
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Cancel",GameManager.Instance.M_Player.transform);	
		}
		
		if(FB.IsLoggedIn)
		{
			//Request the firend list and score list
			// need for leader board
			FacebookManager.Instance().callGetLeaderboard();
		}
		
		Application.LoadLevel("MainUI");
		Time.timeScale = 1.0f;
	}
	
	/// <summary>
	/// Buys a repair. If enough gold is held, the HUD is restored, HP is refilled, a short
	/// invisibility is granted, and the game resumes after three real seconds. Otherwise the mini
	/// shop opens.
	/// </summary>
	public void OnClickButtonRevenge()
	{
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		
		// Modes other than endless and boss are not handled, so the button does nothing in them.
		switch(M_GameManager.M_nCurrentMode)
		{
		case Common.ERaceMode.EndlessMode:
			// The current repair cost doubles after each purchase. In endless it goes 1, 2, 4, 8.
			if(M_GameManager.M_nGold >= _GoldRevenge_Endless )
			{
				ShowAllTop();
				m_CENTER._panelRevenge.Hide();
				
				_panelCenter.Hide();
				m_TOP._buttonPauseGame.Show();
				// The game stays frozen here. UnPausing sets timeScale to 1 after three real
				// seconds, timed from _countTime.
				_unPausing = true;
				_countTime = Time.realtimeSinceStartup;
				
				M_GameManager.M_nGold -= _GoldRevenge_Endless;
				_GoldRevenge_Endless = _GoldRevenge_Endless * 2;
				
				// Restores HP to full, which also stops the zero-HP branch in Update from showing
				// "0".
				M_Player.GetComponent<SpeedInfo>().HP = M_Player.GetComponent<SpeedInfo>().m_PlayerFullHP;
				// m_fEffectTime is 3 during the Invisible() call and is set back to 10 right after
				// it.
				M_GameManager.M_Player.GetComponent<BehaviourInvisible>().m_fEffectTime = 3f;
				M_GameManager.M_Player.GetComponent<BehaviourInvisible>().Invisible();
				M_GameManager.M_Player.GetComponent<BehaviourInvisible>().m_fEffectTime = 10f;
				
				GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().Hide();
			}
			else
			{
				// Not enough gold: repair is impossible, so _isRestart false makes closing the
				// shop lead to the result panel.
				m_CENTER._labelOutOfMoney.Show();
				_isRestart = false;
				ShowMiniShop();
				// The boolean arguments differ from the refill path's (false, false, true), so the
				// payment manager can tell a repair purchase from a fuel purchase.
				OpenIABManager.Instance().setStatusPayment(false,true,false,"0","0");
			}
			break;
			
		case Common.ERaceMode.BossMode:
			if(M_GameManager.M_nGold >= _GoldRevenge_Boss)
			{
				ShowAllTop();
				m_CENTER._panelRevenge.Hide();
				
				_panelCenter.Hide();
				m_TOP._buttonPauseGame.Show();
				_unPausing = true;
				_countTime = Time.realtimeSinceStartup;
				
				M_GameManager.M_nGold -= _GoldRevenge_Boss;
				_GoldRevenge_Boss = _GoldRevenge_Boss * 2;
				
				M_Player.GetComponent<SpeedInfo>().HP = M_Player.GetComponent<SpeedInfo>().m_PlayerFullHP;
				M_GameManager.M_Player.GetComponent<BehaviourInvisible>().m_fEffectTime = 3f;
				M_GameManager.M_Player.GetComponent<BehaviourInvisible>().Invisible();
				M_GameManager.M_Player.GetComponent<BehaviourInvisible>().m_fEffectTime = 10f;
				
				GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().Hide();
			}
			else
			{
				m_CENTER._labelOutOfMoney.Show();
				_isRestart = false;
				ShowMiniShop();
				OpenIABManager.Instance().setStatusPayment(false,true,false,"0","0");	
			}
			break;
		}
	}
	
	/// <summary>
	/// Declining a repair ends the race. _isQuit makes a boss race count as a loss, and the result
	/// is computed and shown.
	/// </summary>
	public void OnClickButtonNoRevenge()
	{
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Cancel",GameManager.Instance.M_Player.transform);	
		}
		GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().Hide();
		// Ensures closing the shop later leads to the result and not to the pause menu.
		_isRestart = false;
		_isQuit = true;
		// Marks the result as loaded so rewards are not credited again.
		LoadResultDetail();
		ShowResult();
	}
	
	/// <summary>
	/// Same exit path as quit, but it plays the click sound rather than the cancel sound.
	/// </summary>
	public void OnClickButtonContinue()
	{
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		
		
		if(FB.IsLoggedIn)
		{
			//Request the firend list and score list
			// need for leader board
			FacebookManager.Instance().callGetLeaderboard();
		}
		
		
		Application.LoadLevel("MainUI");
		Time.timeScale = 1.0f;
	}
	
	/// <summary>
	/// Closes the shop and fuel panels. It goes back to the result panel or to the pause menu,
	/// depending on _isRestart.
	/// </summary>
	public void OnClickButtonCloseShop()
	{
		GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().Hide();
		m_CENTER._panelMiniShop.Hide();
		m_CENTER._panelOutOfFuel.Hide();
		
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Cancel",GameManager.Instance.M_Player.transform);	
		}
		
		// The rewards are computed only if no result was loaded yet, because LoadResultDetail adds
		// currency each time it runs.
		if(!_isRestart)
		{
			if(!_isResultLoaded) LoadResultDetail();
			ShowResult();
		}
		else
		{
			// Reopening the pause menu freezes time again and restores its labels.
			OnClickButtonPauseGame();	
		}
		
	}
	
	/// <summary>
	/// Each Gold button starts an in-app purchase of one pack; the six handlers differ only in
	/// product type.
	/// </summary>
	public void OnClickButtonGold1()
	{
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD1);
	}
	
	public void OnClickButtonGold2()
	{
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD2);
	}
	
	public void OnClickButtonGold3()
	{
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD3);
	}
	
	public void OnClickButtonGold4()
	{
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD4);
	}
	
	public void OnClickButtonGold5()
	{
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD5);
	}
	
	public void OnClickButtonGold6()
	{
		if(M_GameManager.M_soundIsON)
		{
			AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
		}
		OpenIABManager.Instance().purchaseProduct(OpenIABManager.ProductType.GOLD6);
	}
	
	/// <summary>
	/// Spends 2 gold to set fuel to 10, then retries the restart, which takes the restart cost from
	/// that 10.
	/// </summary>
	public void OnClickButtonReFill()
	{
		// With too little gold, the fuel panel is replaced by the mini shop, set up for a fuel
		// purchase.
		if(M_GameManager.M_nGold >= 2)
		{
			// Fuel is set, not added: for example, 3 fuel becomes 10, and after a restart costing
			// 2 it becomes 8.
			M_GameManager.M_nFuel = 10;
			M_GameManager.M_nGold -= 2;
			OnClickButtonRestart();
		}
		else
		{
			m_CENTER._panelOutOfFuel.Hide();
			OpenIABManager.Instance().setStatusPayment(false,false,true,"0","0");	
			ShowMiniShop();
		}
	}
	
	/// <summary>
	/// With a connection, this posts a share when logged in and asks for a login otherwise. Without
	/// one, both info labels show the "INTERNET NOT FOUND" text.
	/// </summary>
	public void OnClickButtonLoginFacebook()
	{
		AudioController.Play("Click",GameManager.Instance.M_Player.transform);	
				
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{			
			if(FB.IsLoggedIn)
			{
				if(M_GameManager.M_nCurrentMode == Common.ERaceMode.EndlessMode)
				{
					// Only the pronoun in the message depends on the reported gender. Any value
					// other than "male" uses "her".
					if(FacebookManager.Instance().Gender == "male")
					{
						FacebookManager.Instance().callGraphAPIFeed(FacebookManager.Instance().FullName + " has reached " + finalDistance + "m. Who dares to beat him?",
						                                            "https://play.google.com/store/apps/details?id=com.example.autoracing",
						                                            "Auto Racing",
						                                            "by Example Studio",
						                                            "Auto Racing - race your car to the next breath-taking level!",
						                                            "https://cdn.example/autoracing/share.jpg");
					}
					else
					{
						FacebookManager.Instance().callGraphAPIFeed(FacebookManager.Instance().FullName + " has reached " + finalDistance + "m. Who dares to beat her?",
						                                            "https://play.google.com/store/apps/details?id=com.example.autoracing",
						                                            "Auto Racing",
						                                            "by Example Studio",
						                                            "Auto Racing - race your car to the next breath-taking level!",
						                                            "https://cdn.example/autoracing/share.jpg");
						
					}
				}
				else
				{
					// The boss text uses the player's car title and the time label's current text,
					// which holds the final elapsed time once Update has stopped changing it.
					if(_isWin)
					{						
						FacebookManager.Instance().callGraphAPIFeed(FacebookManager.Instance().FullName + " has defeated " + M_GameManager.M_CarInfo.m_pListCar[M_GameManager.M_IDPlayerCar].title + " boss in " + m_TOP._labelTime.Text + ". Who can do it faster?",
						                                            "https://play.google.com/store/apps/details?id=com.example.autoracing",
						                                            "Auto Racing",
						                                            "by Example Studio",
						                                            "Auto Racing - race your car to the next breath-taking level!",
						                                            "https://cdn.example/autoracing/share.jpg");
					}
					else
					{
						FacebookManager.Instance().callGraphAPIFeed(FacebookManager.Instance().FullName + " has been defeated by " + M_GameManager.M_CarInfo.m_pListCar[M_GameManager.M_IDPlayerCar].title + " boss in " + m_TOP._labelTime.Text + ". Who can defeat this boss?",
						                                            "https://play.google.com/store/apps/details?id=com.example.autoracing",
						                                            "Auto Racing",
						                                            "by Example Studio",
						                                            "Auto Racing - race your car to the next breath-taking level!",
						                                            "https://cdn.example/autoracing/share.jpg");	
					}
				}
				
			}
			else
			{
				// Requests email and publish permissions; this button does not post anything after
				// the login.
				FacebookManager.Instance().callLogin("email,publish_actions");
			}	
		}
		else
		{
			// Both mode labels are set, since only the current mode's result panel is visible.
			m_CENTER._labelInfoBoss.Text = "INTERNET NOT FOUND";
			m_CENTER._labelInfoEndless.Text = "INTERNET NOT FOUND";
			m_CENTER._labelInfoBoss.Show();
			m_CENTER._labelInfoEndless.Show();
		}
	}
	
	
	#endregion
	
	#region Show Panel
	/// <summary>
	/// Shown when the player can still pay to repair. It stops the engine sounds, freezes time,
	/// cancels any pending resume, and shows the cost for the current mode.
	/// </summary>
	public void ShowRevengePanel()
	{
		AudioController.Stop("Running"+GameManager.Instance.M_IDPlayerCar);
		if( M_GameManager.M_nCurrentMode == Common.ERaceMode.BossMode )
			AudioController.Stop("OpponentRun" + (int)M_GameManager.M_BossModeChildren);
		
		_panelCenter.Show();
		m_CENTER._panelRevenge.Show();
		m_CENTER._labelOutOfMoney.Hide();
		HideAllTop();
		// Stops UnPausing from unfreezing the game while this panel is open.
		_unPausing = false;
		Time.timeScale = 0f;
		
		if(M_GameManager.M_nCurrentMode == Common.ERaceMode.EndlessMode)
		{
			// Shows the current doubled cost, which OnClickButtonRevenge will charge.
			m_CENTER._buttonRevenge.Text = "REPAIR: " + _GoldRevenge_Endless .ToString();
		}
		else
		{
			m_CENTER._buttonRevenge.Text = "REPAIR: " + _GoldRevenge_Boss.ToString();
		}
		
		// The crash overlay's tween is set to ping-pong before it is shown and played, so it
		// pulses while the panel is open.
		GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().GetComponent<dfTweenFloat>().LoopType = dfTweenLoopType.PingPong;
		GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().Show();
		GameObject.Find("AutoRacing_Game/UI Root/TextureSpriteCrash").GetComponent<dfTextureSprite>().GetComponent<dfTweenFloat>().Play();
	}
	
	/// <summary>
	/// Shows the lose panel over the frozen-state HUD; time scale is not changed here.
	/// </summary>
	public void ShowLosePanel()
	{
		AudioController.Stop("Running" + GameManager.Instance.M_IDPlayerCar);
		if( M_GameManager.M_nCurrentMode == Common.ERaceMode.BossMode )
			AudioController.Stop("OpponentRun" + (int)M_GameManager.M_BossModeChildren);
		
		_panelCenter.Show();
		m_CENTER._panelWin.Hide();
		m_CENTER._panelLose.Show();
		HideAllTop();
	}
	
	/// <summary>
	/// Shows the win panel and hides the lose panel, which may still be visible from before.
	/// </summary>
	public void ShowWinPanel()
	{
		AudioController.Stop("Running"+GameManager.Instance.M_IDPlayerCar);
		if( M_GameManager.M_nCurrentMode == Common.ERaceMode.BossMode )
			AudioController.Stop("OpponentRun" + (int)M_GameManager.M_BossModeChildren);
		
		_panelCenter.Show();
		m_CENTER._panelLose.Hide();
		m_CENTER._panelWin.Show();
		HideAllTop();
	}
	
	/// <summary>
	/// Hides both win and lose panels, because level-up replaces them.
	/// </summary>
	public void ShowLevelUpPanel()
	{
		AudioController.Stop("Running"+GameManager.Instance.M_IDPlayerCar);
		if( M_GameManager.M_nCurrentMode == Common.ERaceMode.BossMode )
			AudioController.Stop("OpponentRun" + (int)M_GameManager.M_BossModeChildren);
		
		_panelCenter.Show();
		m_CENTER._panelWin.Hide();
		m_CENTER._panelLose.Hide();
		m_CENTER._panelLevelUp.Show();
		HideAllTop();
	}
	
	/// <summary>
	/// Opens the gold shop with the user's balance. Cheaper packs are hidden once the repair cost
	/// exceeds set thresholds; pack 6 always stays.
	/// </summary>
	public void ShowMiniShop()
	{
		m_CENTER._panelRevenge.Hide();
		m_CENTER._panelMiniShop.Show();
		m_CENTER._labelUserGold.Text = M_GameManager.M_nGold.ToString();
		// All packs are shown first so packs hidden on an earlier call can reappear when the cost
		// is lower.
		m_CENTER._panelGold1.Show();
		m_CENTER._panelGold2.Show();
		m_CENTER._panelGold3.Show();
		m_CENTER._panelGold4.Show();
		m_CENTER._panelGold5.Show();
		m_CENTER._panelGold6.Show();
		switch(M_GameManager.M_nCurrentMode)
		{
		case Common.ERaceMode.EndlessMode:
			// Thresholds of 10, 50, 100, 200 and 400 each hide one more pack. For example, a cost
			// of 64 hides packs 1 and 2.
			if(_GoldRevenge_Endless > 10)
			{
				m_CENTER._panelGold1.Hide();
			}
			if(_GoldRevenge_Endless > 50)
			{
				m_CENTER._panelGold2.Hide();
			}
			if(_GoldRevenge_Endless > 100)
			{
				m_CENTER._panelGold3.Hide();
			}
			if(_GoldRevenge_Endless > 200)
			{
				m_CENTER._panelGold4.Hide();
			}
			if(_GoldRevenge_Endless > 400)
			{
				m_CENTER._panelGold5.Hide();
			}
			break;
			
		case Common.ERaceMode.BossMode:
			if(_GoldRevenge_Boss > 10)
			{
				m_CENTER._panelGold1.Hide();
			}
			if(_GoldRevenge_Boss > 50)
			{
				m_CENTER._panelGold2.Hide();
			}
			if(_GoldRevenge_Boss > 100)
			{
				m_CENTER._panelGold3.Hide();
			}
			if(_GoldRevenge_Boss > 200)
			{
				m_CENTER._panelGold4.Hide();
			}
			if(_GoldRevenge_Boss > 400)
			{
				m_CENTER._panelGold5.Hide();
			}
			break;
			
		}
	}
	
	/// <summary>
	/// Opens the out-of-fuel panel without hiding the others; callers hide the panel they came
	/// from.
	/// </summary>
	public void ShowOutOfFuel()
	{
		_panelCenter.Show();
		m_CENTER._panelOutOfFuel.Show();
	}
	
	/// <summary>
	/// Hides the HUD and shows the time-out panel; EndOfTime calls it when the endless countdown
	/// expires.
	/// </summary>
	public void ShowTimeOut()
	{
		HideAllTop();
		_panelCenter.Show();
		m_CENTER._panelTimeOut.Show();
	}
	
	/// <summary>
	/// Ends the of time.
	/// </summary>
	/// <returns>The of time.</returns>
	private  IEnumerator EndOfTime()
	{
		
		// This sound plays whatever the sound setting is.
		AudioController.Play("PopupLose",GameManager.Instance.M_Player.transform);
		
		// The order matters. The time-out panel appears first, the countdown is disarmed, and the
		// rewards are computed before the three-second wait.
		this.ShowTimeOut();
		this.startCountdown = false;
		this._isRestart = false;
		// Setting _isRestart false earlier ensures a later shop close returns to this result.
		this.LoadResultDetail();
		// The wait uses real time, so it lasts three seconds whatever Time.timeScale is.
		float start = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < start + 3f)
		{
			yield return null;
		}
		// Replaces the time-out panel with the result panel.
		this.ShowResult();
	}
	
	/// <summary>
	/// Shows the result.
	/// </summary>
	public void ShowResult()
	{
		// All other outcome panels are cleared before the result for the current mode is shown.
		m_CENTER._panelRevenge.Hide();
		m_CENTER._panelWin.Hide();
		m_CENTER._panelLose.Hide();
		m_CENTER._panelLevelUp.Hide();
		m_CENTER._panelTimeOut.Hide();
		HideAllTop();
		_panelCenter.Show();
		m_CENTER._labelInfoBoss.Hide();
		m_CENTER._labelInfoEndless.Hide();
		
		
		if(M_GameManager.M_nCurrentMode == Common.ERaceMode.EndlessMode)
		{
			// Retry cost and share label depend on mode and login state. The share button reads
			// "SHARE" if logged in and "LOGIN" otherwise.
			m_CENTER._buttonRetryEndless.Text = "RETRY: " + M_GameManager.M_RaceModeConfig.m_liEndlessMode[0].M_CostFuel + " FUEL";
			
			m_CENTER._panelResultEndless.Show();
			if(FB.IsLoggedIn)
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
			if(FB.IsLoggedIn)
			{
				m_CENTER._buttonLoginFacebookBoss.Text = "SHARE";
			}
			else
			{
				m_CENTER._buttonLoginFacebookBoss.Text = "LOGIN";
			}
		}
	}
	
	/// <summary>
	/// Loads the result detail.
	/// </summary>
	public void LoadResultDetail()
	{
		
		// Set first, so the shop-close path will not call this again.
		_isResultLoaded = true;
		// The list is cleared so each result raises only its own events.
		if(m_events != null) m_events.Clear();
		
		switch(M_GameManager.M_nCurrentMode)
		{
		case Common.ERaceMode.EndlessMode:			
			
			//Reset Values
			m_AwesomeCoinValue = 0;
			m_AwesomeGoldValue = 0;
			m_RewardCoinValue = 0;
			m_RewardGoldValue = 0;
			m_TotalCoin = 0;
			m_TotalGold = 0;
			m_RewardExp = 0;
			m_TotalExp = 0;
			
			//Calculation
			m_AwesomeCoinValue = M_GameManager.M_Player.GetComponent<BehaviourSpeedUp>().m_AwesomeCount * M_GameManager.M_RaceModeConfig.m_liEndlessMode[0].M_CoinPerAwesome;
			m_AwesomeGoldValue = 0;
			// The cast to int applies to the distance before the integer division, so only whole
			// kilometres count. For example, 8750.4 m gives 8750 / 1000 = 8, times M_CoinPerKM.
			m_RewardCoinValue =  (int) (M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance) / 1000 * M_GameManager.M_RaceModeConfig.m_liEndlessMode[0].M_CoinPerKM;
			m_RewardGoldValue =  0;
			
			// Endless gives no gold for awesome moves or distance, so total gold equals the
			// collected gold.
			m_TotalCoin =  m_AwesomeCoinValue + m_RewardCoinValue + m_CollectedCoin;
			m_TotalGold =  m_AwesomeGoldValue + m_RewardGoldValue + m_CollectedGold;
			
			m_RewardExp += M_GameManager.M_Player.GetComponent<BehaviourSpeedUp>().m_AwesomeCount * M_GameManager.M_RaceModeConfig.m_liEndlessMode[0].M_ExpPerAwesome;
			// Distance experience uses the same whole-kilometre truncation as the coin reward
			// above.
			m_RewardExp += (int)(M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance) / 1000 * M_GameManager.M_RaceModeConfig.m_liEndlessMode[0].M_ExpPerKM;
			m_TotalExp  =  m_RewardExp;
			
			
			// Rewards go straight onto the GameManager totals, which is why a second call would
			// credit them twice.
			M_GameManager.M_nCoin += m_TotalCoin;
			M_GameManager.M_nGold += m_TotalGold;
			M_GameManager.M_nExp  += m_TotalExp;
			
			// At most one level is gained per call. Experience over a single threshold stays in
			// M_nExp; for example, 130 against a threshold of 100 leaves 30.
			if(M_GameManager.M_nExp >= M_GameManager.M_nLevelUpExp)
			{
				M_GameManager.M_nExp -= M_GameManager.M_nLevelUpExp;
				// The reward text reads the config at the current level index before the level is
				// incremented.
				m_CENTER._labelLevelUpReward.Text = "REWARD: " + M_GameManager.m_jLevelUpconfig.m_pLevelConfigList[M_GameManager.M_nLevel].rewardgold.ToString();
				m_CENTER._labelLevelUpValue.Text = (M_GameManager.M_nLevel + 1) .ToString();
				M_GameManager.M_nLevel += 1;
				this._LevelUp = true;
				m_events.Add(Common.EAchievementEvent.LevelUp);
			}
			// AddCoin and AddGold are raised on every result, even when the amounts are zero.
			m_events.Add(Common.EAchievementEvent.AddCoin);
			m_events.Add(Common.EAchievementEvent.AddGold);
			
			m_CENTER._labelAwesomeCoinValueEndless.Text = m_AwesomeCoinValue.ToString();
			m_CENTER._labelAwesomeGoldValueEndless.Text = m_AwesomeGoldValue.ToString();
			m_CENTER._labelRewardCoinValueEndless.Text = m_RewardCoinValue.ToString();
			m_CENTER._labelRewardGoldValueEndless.Text = m_RewardGoldValue.ToString();
			m_CENTER._labelCollectCoinValueEndless.Text =  m_CollectedCoin.ToString();
			m_CENTER._labelCollectGoldValueEndless.Text =  m_CollectedGold.ToString();
			m_CENTER._labelTotalCoinValueEndless.Text = m_TotalCoin.ToString();
			m_CENTER._labelTotalGoldValueEndless.Text = m_TotalGold.ToString();
			
			// Stored as rounded text for the share message; the high score uses the truncated int.
			finalDistance = Mathf.RoundToInt(M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance).ToString();
			
			m_CENTER._labelDistance.Text = "YOUR DISTANCE" + "\n" + Mathf.RoundToInt(M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance).ToString() + "M";
			//Save High Score Endless
			if(M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance > GameManager.Instance.M_DataManager.GetEndless_HighScore())
			{
				
				//Save 
				GameManager.Instance.M_DataManager.SetEndless_HighScore((int)M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance);
				
				// The distance is posted online only when a new local record is set and the user
				// is logged in.
				if(FB.IsLoggedIn)
				{
					FacebookManager.Instance().callPostScore((int)M_GameManager.M_Player.GetComponent<SpeedInfo>().m_fDistance);
				}

			}
			
		
			
			break;
			
		case Common.ERaceMode.BossMode:
			
			//Reset Values
			m_AwesomeCoinValue = 0;
			m_AwesomeGoldValue = 0;
			m_RewardCoinValue = 0;
			m_RewardGoldValue = 0;
			m_TotalCoin = 0;
			m_TotalGold = 0;
			m_RewardExp = 0;
			m_TotalExp = 0;
			// A boss race is won when the opponent's z position is behind the player's and the
			// player did not decline a repair. Equal positions count as a loss.
			if(M_GameManager.M_Opponent.transform.position.z < M_GameManager.M_Player.transform.position.z && !_isQuit ) //Win
			{
				_isWin = true;
				// Win rewards come from arrays in the first boss config entry, indexed by which
				// boss was raced.
				m_RewardCoinValue =  M_GameManager.M_RaceModeConfig.m_liBossMode[0].M_WinCoin[(int)M_GameManager.M_BossModeChildren];
				m_RewardGoldValue =  M_GameManager.M_RaceModeConfig.m_liBossMode[0].M_WinGold[(int)M_GameManager.M_BossModeChildren];
				m_RewardExp =  M_GameManager.M_RaceModeConfig.m_liBossMode[0].M_WinExp[(int)M_GameManager.M_BossModeChildren];
				
				//Save High Score For Boss Mode
				float bufferTime = _gameTime * 100;
				// The time is stored in hundredths of a second. For example, 83.257 s becomes
				// 8325.7, which rounds to 8326.
				bufferTime = Mathf.RoundToInt(bufferTime);
				
				// Each boss has its own stored best time. A stored 0 means no record yet;
				// otherwise only a lower time replaces it.
				if(GameManager.Instance.M_BossModeChildren == Common.EBossModeChildren.Boss0)
				{
					// Pattern repeated for each boss: save when empty, or when the new time is
					// faster.
					if(GameManager.Instance.M_DataManager.GetBoss_Mazda_HighScore() == 0)
					{
						GameManager.Instance.M_DataManager.SetBoss_Mazda_HighScore((int)bufferTime); 
					}
					else
					{
						if(bufferTime < GameManager.Instance.M_DataManager.GetBoss_Mazda_HighScore())
						{
							GameManager.Instance.M_DataManager.SetBoss_Mazda_HighScore((int)bufferTime);
						}
					}			
				}
				else if(GameManager.Instance.M_BossModeChildren == Common.EBossModeChildren.Boss1)
				{
					if(GameManager.Instance.M_DataManager.GetBoss_BMW_HighScore() == 0)
					{
						GameManager.Instance.M_DataManager.SetBoss_BMW_HighScore((int)bufferTime); 
					}
					else
					{
						if(bufferTime < GameManager.Instance.M_DataManager.GetBoss_BMW_HighScore())
						{
							GameManager.Instance.M_DataManager.SetBoss_BMW_HighScore((int)bufferTime);
						}
					}	
				}
				else if(GameManager.Instance.M_BossModeChildren == Common.EBossModeChildren.Boss2)
				{
					if(GameManager.Instance.M_DataManager.GetBoss_Tesla_HighScore() == 0)
					{
						GameManager.Instance.M_DataManager.SetBoss_Tesla_HighScore((int)bufferTime); 
					}
					else
					{
						if(bufferTime < GameManager.Instance.M_DataManager.GetBoss_Tesla_HighScore())
						{
							GameManager.Instance.M_DataManager.SetBoss_Tesla_HighScore((int)bufferTime);
						}
					}	
				}
				else if(GameManager.Instance.M_BossModeChildren == Common.EBossModeChildren.Boss3)
				{
					if(GameManager.Instance.M_DataManager.GetBoss_GTS_HighScore() == 0)
					{
						GameManager.Instance.M_DataManager.SetBoss_GTS_HighScore((int)bufferTime); 
					}
					else
					{
						if(bufferTime < GameManager.Instance.M_DataManager.GetBoss_GTS_HighScore())
						{
							GameManager.Instance.M_DataManager.SetBoss_GTS_HighScore((int)bufferTime);
						}
					}	
				}
				else if(GameManager.Instance.M_BossModeChildren == Common.EBossModeChildren.Boss4)
				{
					if(GameManager.Instance.M_DataManager.GetBoss_Audi_HighScore() == 0)
					{
						GameManager.Instance.M_DataManager.SetBoss_Audi_HighScore((int)bufferTime); 
					}
					else
					{
						if(bufferTime < GameManager.Instance.M_DataManager.GetBoss_Audi_HighScore())
						{
							GameManager.Instance.M_DataManager.SetBoss_Audi_HighScore((int)bufferTime);
						}
					}	
				}
				else if(GameManager.Instance.M_BossModeChildren == Common.EBossModeChildren.Boss5)
				{
					if(GameManager.Instance.M_DataManager.GetBoss_Ferrari_HighScore() == 0)
					{
						GameManager.Instance.M_DataManager.SetBoss_Ferrari_HighScore((int)bufferTime); 
					}
					else
					{
						if(bufferTime < GameManager.Instance.M_DataManager.GetBoss_Ferrari_HighScore())
						{
							GameManager.Instance.M_DataManager.SetBoss_Ferrari_HighScore((int)bufferTime);
						}
					}	
				}
				else if(GameManager.Instance.M_BossModeChildren == Common.EBossModeChildren.Boss6)
				{
					if(GameManager.Instance.M_DataManager.GetBoss_Lambo_HighScore() == 0)
					{
						GameManager.Instance.M_DataManager.SetBoss_Lambo_HighScore((int)bufferTime); 
					}
					else
					{
						if(bufferTime < GameManager.Instance.M_DataManager.GetBoss_Lambo_HighScore())
						{
							GameManager.Instance.M_DataManager.SetBoss_Lambo_HighScore((int)bufferTime);
						}
					}	
				}
				
				
				
			}
			else																						//Lose
			{
				// A loss keeps the reward fields at zero, so only the awesome and collected
				// amounts are paid.
				_isWin = false;
			}
			
			//Calculation
			m_AwesomeCoinValue = M_GameManager.M_Player.GetComponent<BehaviourSpeedUp>().m_AwesomeCount * M_GameManager.M_RaceModeConfig.m_liBossMode[0].M_CoinPerAwesome;
			
			// Boss mode pays awesome coin in both outcomes. Awesome gold stays at 0 from the reset
			// above.
			m_TotalCoin =  m_AwesomeCoinValue + m_RewardCoinValue + m_CollectedCoin;
			
			m_TotalGold =  m_AwesomeGoldValue + m_RewardGoldValue + m_CollectedGold;
			
			m_RewardExp += M_GameManager.M_Player.GetComponent<BehaviourSpeedUp>().m_AwesomeCount * M_GameManager.M_RaceModeConfig.m_liBossMode[0].M_ExpPerAwesome;
			m_TotalExp  = m_RewardExp;
			
			M_GameManager.M_nCoin += m_TotalCoin;
			M_GameManager.M_nGold += m_TotalGold;
			M_GameManager.M_nExp += m_TotalExp;
			
			// Same single-step level-up as in endless mode.
			if(M_GameManager.M_nExp >= M_GameManager.M_nLevelUpExp)
			{
				M_GameManager.M_nExp -= M_GameManager.M_nLevelUpExp;
				m_CENTER._labelLevelUpReward.Text = "REWARD: " + M_GameManager.m_jLevelUpconfig.m_pLevelConfigList[M_GameManager.M_nLevel].rewardgold.ToString();
				m_CENTER._labelLevelUpValue.Text =  (M_GameManager.M_nLevel + 1) .ToString();
				M_GameManager.M_nLevel += 1;
				this._LevelUp = true;
				m_events.Add(Common.EAchievementEvent.LevelUp);
			}
			
			m_events.Add(Common.EAchievementEvent.AddCoin);
			m_events.Add(Common.EAchievementEvent.AddGold);
			
			m_CENTER._labelAwesomeCoinValueBoss.Text = m_AwesomeCoinValue.ToString();
			m_CENTER._labelAwesomeGoldValueBoss.Text = m_AwesomeGoldValue.ToString();
			m_CENTER._labelRewardCoinValueBoss.Text = m_RewardCoinValue.ToString();
			m_CENTER._labelRewardGoldValueBoss.Text = m_RewardGoldValue.ToString();
			m_CENTER._labelCollectCoinValueBoss.Text = m_CollectedCoin.ToString();
			m_CENTER._labelCollectGoldValueBoss.Text = m_CollectedGold.ToString();
			m_CENTER._labelTotalCoinValueBoss.Text = m_TotalCoin.ToString();
			m_CENTER._labelTotalGoldValueBoss.Text = m_TotalGold.ToString();
			// After the switch, the collected events go to the achievement manager in one call.
			// Other modes raise just an empty list.
			break;
		}
		
		//Submit Achie
		M_GameManager.M_AchievementManager.RaiseEvent(m_events);
		
	}
	#endregion
	
	#region Show Game Time
	/// <summary>
	/// Advances _gameTime by this frame's deltaTime and formats it as minutes, seconds and
	/// hundredths. Calling it more than once per frame would make the clock run fast.
	/// </summary>
	public string ShowGameTime()
	{
		_gameTime += Time.deltaTime;
		// For example, 75.456 s gives minutes 75 / 60 = 1, seconds 75 % 60 = 15, and hundredths
		// RoundToInt(7545.6) % 100 = 46, so "01:15:46".
		string gameTime = string.Empty;
		
		//Extract minute
		int minutetemp = Mathf.FloorToInt(_gameTime) / 60;		
		//Extract second
		int secondtemp = Mathf.FloorToInt(_gameTime) % 60;		
		
		//Extract milisecond
		int millisecondtemp = Mathf.RoundToInt(_gameTime * 100) % 100;

		//Add Minute
		if(minutetemp < 10)
		{
			gameTime = gameTime + "0" + minutetemp;
		}
		else
		{
			gameTime += minutetemp;	
		}
		
		//Add Second
		if(secondtemp < 10)
		{
			gameTime = gameTime + ":0" + secondtemp;
		}
		else
		{
			gameTime = gameTime + ":" + secondtemp;	
		}
		
		//Add Milisecond
		if(millisecondtemp < 10)
		{
			gameTime = gameTime + ":0" + millisecondtemp ;
		}
		else
		{
			gameTime = gameTime + ":" + millisecondtemp;
		}
		
		// Each field is padded to two digits. Minutes of 100 or more take three digits.
		return gameTime;
	}
	
	/// <summary>
	/// Same format as ShowGameTime, but it only formats the given value and does not advance any
	/// clock.
	/// </summary>
	public string ShowGameTimeCountdown(float time)
	{
		// For example, 9.25 s gives "00:09:25".
		string gameTime = string.Empty;
		
		//Extract minute
		int minutetemp = Mathf.FloorToInt(time) / 60;		
		//Extract second
		int secondtemp = Mathf.FloorToInt(time) % 60;		
		
		//Extract milisecond
		int millisecondtemp = Mathf.RoundToInt(time * 100) % 100;

		//Add Minute
		if(minutetemp < 10)
		{
			gameTime = gameTime + "0" + minutetemp;
		}
		else
		{
			gameTime += minutetemp;	
		}
		
		//Add Second
		if(secondtemp < 10)
		{
			gameTime = gameTime + ":0" + secondtemp;
		}
		else
		{
			gameTime = gameTime + ":" + secondtemp;	
		}
		
		//Add Milisecond
		if(millisecondtemp < 10)
		{
			gameTime = gameTime + ":0" + millisecondtemp ;
		}
		else
		{
			gameTime = gameTime + ":" + millisecondtemp;
		}
		
		// The result is written each frame to the time label by Update.
		return gameTime;
	}
	
	#endregion
	
	#region Visibilities For GUI
	
	/// <summary>
	/// Restores the HUD. Power-up icons appear only when their progress bar is non-zero, so
	/// inactive items stay hidden.
	/// </summary>
	public void ShowAllTop()
	{
		// The bars' values are refreshed every frame by Update, so this reflects the most recent
		// power-up state.
		if(m_TOP._progressBar_1.Value != 0)
		{
			this.m_TOP._spriteItem_1.Show();
		}
		if(m_TOP._progressBar_2.Value != 0)
		{
			this.m_TOP._spriteItem_2.Show();
		}
		if(m_TOP._progressBar_3.Value != 0)
		{
			this.m_TOP._spriteItem_3.Show();
		}	
		// The pause button and other widgets are shown in every case; HideAllTop hides this same
		// set.
		this.m_TOP._buttonPauseGame.Show();
		this.m_TOP._spriteShield.Show();
		this.m_TOP._sliderPositionMyCar.Show();
		this.m_TOP._sliderPositionOpponent.Show();
		this.m_TOP._sliderSpeed.Show();
		this.m_TOP._labelCoin.Show();
		this.m_TOP._labelGold.Show();
		this.m_TOP._labelTime.Show();
		this.m_TOP._labelSpeed.Show();
		this.m_TOP._labelHP.Show();
		this.m_TOP._spriteCoin.Show();
		this.m_TOP._spriteGold.Show();
		
		
	}
	
	/// <summary>
	/// Plays the start countdown sound; the race start sequence is driven outside this class.
	/// </summary>
	public void PlayRaceCountdown()
	{
		AudioController.Play("RaceCountdown",GameManager.Instance.M_Player.transform);
	}
	
	/// <summary>
	/// Update calls this every frame in the final ten seconds while no centre panel is visible.
	/// </summary>
	public void PlayTimeCountdown()
	{
		AudioController.Play("TimeCountdown",GameManager.Instance.M_Player.transform);

	}
	
	/// <summary>
	/// Plays the go sound at the end of the start countdown.
	/// </summary>
	public void PlayGoCountdown()
	{
		AudioController.Play("GoCountdown",GameManager.Instance.M_Player.transform);	
	}
	
	/// <summary>
	/// Hides every HUD widget, including the item icons, whatever their timers show.
	/// </summary>
	public void HideAllTop()
	{
		this.m_TOP._spriteItem_1.Hide();
		this.m_TOP._spriteItem_2.Hide();
		this.m_TOP._spriteItem_3.Hide();
		this.m_TOP._buttonPauseGame.Hide();
		this.m_TOP._spriteShield.Hide();
		this.m_TOP._sliderPositionMyCar.Hide();
		this.m_TOP._sliderPositionOpponent.Hide();
		this.m_TOP._sliderSpeed.Hide();
		this.m_TOP._labelCoin.Hide();
		this.m_TOP._labelGold.Hide();
		this.m_TOP._labelTime.Hide();
		this.m_TOP._labelSpeed.Hide();
		this.m_TOP._labelHP.Hide();
		this.m_TOP._spriteCoin.Hide();
		this.m_TOP._spriteGold.Hide();
	}
	#endregion
	
	#region UI Class
	
	/// <summary>
	/// Serializable, so Unity shows these widget references in the inspector for assignment on the
	/// scene object.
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
	
	/// <summary>
	/// Holds the pop-up panels, buttons and labels that the handlers toggle. They are assigned in
	/// the inspector like uiTOP.
	/// </summary>
	[System.Serializable]
	public class uiCENTER
	{
		/// <summary>
		/// No method in this class reads this field; audio goes through the static AudioController
		/// calls.
		/// </summary>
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
		
		public dfLabel _labelDistance;
		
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
		
		public dfLabel _label3;
	}
	#endregion
}
