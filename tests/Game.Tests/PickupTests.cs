/*
 * Checks what pickups and crashes do to the player's car in Stage_001. Traffic and coin spawning
 * are switched off, so the car only meets objects a test places itself. Put and Car place an item
 * or a car at an offset from the player's position, which they read fresh on each call, and Car
 * returns the car the factory made last. Each test then steps frames and reads the player's
 * components, the HUD through the screen command, sounds and particles. The player starts these
 * races with 7 HP, and the HP checks count down from that.
 */
using System;
using Common;
using UnityEngine;
using Xunit;

public class PickupTests
{
	/// <summary>
	/// Each property looks its object up again on every read, so it follows the player and HUD of
	/// whichever race the test started last.
	/// </summary>
	static GameObject Player { get { return GameManager.Instance.M_Player; } }
	static SpeedInfo Info { get { return Player.GetComponent<SpeedInfo>(); } }
	static DockPlayScene Hud { get { return GameManager.Instance.M_MainGameUICamera.GetComponent<DockPlayScene>(); } }

	// the race with no more traffic or coins coming: only the test's own contacts happen
	static void Race()
	{
		TestGame.Start("Stage_001");
		GameObject.Find("EnemyController").SetActive(false);
		GameObject.Find("ItemController").SetActive(false);
	}

	/// <summary>
	/// Places an item at road height at the player's position plus dx sideways and dz ahead; lanes
	/// lie at x -8, 0 and 8.
	/// </summary>
	static void Put(EItem type, float dx = 0, float dz = 0)
	{
		Vector3 p = Player.transform.position;
		// CreateItem reports success as a bool, so asserting on it stops the test here when
		// nothing could be placed, rather than at a later and less clear check.
		Assert.True(CItemFactory.CreateItem(type, new Vector3(p.x + dx, 0, p.z + dz)));
	}

	/// <summary>
	/// Spawns a traffic car the same way and returns CEnemyFactory.m_lastEnemy, the car that this
	/// call made, so a test can watch its collider or speed.
	/// </summary>
	static GameObject Car(EEnemy type, float dx, float dz)
	{
		Vector3 p = Player.transform.position;
		Assert.True(CEnemyFactory.CreateEnemy(type, new Vector3(p.x + dx, 0, p.z + dz), 50, 50, 50, 50, 50, 50, 50, 50));
		return CEnemyFactory.m_lastEnemy;
	}

	[Fact]
	public void CoinAndGoldAreCountedShownAndPutAway()
	{
		Race();
		Engine.Frames(150);
		// The test takes the first inactive pooled coin to be the one Put will use, and later
		// checks that it went back to the pool once picked up.
		GameObject coin = Array.Find(CItemFactory.Instance().m_pCoinPool, c => !c.activeSelf);
		// The sound is stopped first, so a playing CoinPickUp later can only come from this
		// pickup.
		AudioController.Stop("CoinPickUp");
		Put(EItem.Coin);
		Put(EItem.ItemDiamond);
		// Both items sit on the player, so one frame is enough for both pickups, and each counter
		// goes from 0 to 1.
		Engine.Frame();
		string screen = Program.Command("screen");
		Assert.Contains("_labelCoin: 1", screen);
		Assert.Contains("_labelGold: 1", screen);
		Assert.False(coin.activeSelf);
		Assert.True(Info.m_PlayerPartical.GetComponent<CoinController>().m_MoneyUpParticle[0].particleSystem.isPlaying);
		Assert.NotEmpty(AudioController.GetPlayingAudioObjects("CoinPickUp", false));
		// The gold effect object exists right after the pickup and is expected to be gone 20
		// frames later.
		Assert.NotNull(GameObject.Find("Gold(Clone)"));
		Engine.Frames(20);
		Assert.Null(GameObject.Find("Gold(Clone)"));
	}

	[Fact]
	public void MagnetPullsCoinsAheadWhileItsBarRunsDown()
	{
		Race();
		Put(EItem.ItemMagnet);
		// The coin is 8 to the side and 20 ahead, outside the car's path, so a collected count of
		// 1 after 50 frames shows that the magnet pulled it in.
		Put(EItem.Coin, 8, 20);
		Engine.Frames(50);
		Assert.Equal(1, Player.GetComponent<BehaviourUpdateCoin_Gold>().s_nCoinCollectedinRace);
		Assert.Contains("_spriteItem_3", Program.Command("screen"));
		// After 50 frames the bar reads about 9 of 10; 450 more frames, 500 in all, are expected
		// to run it out and remove the item icon.
		Assert.InRange(Hud.m_TOP._progressBar_3.Value, 8.9f, 9.1f);
		Engine.Frames(450);
		Assert.DoesNotContain("_spriteItem_3", Program.Command("screen"));
	}

	[Fact]
	public void ShieldTakesNoHpForItsTime()
	{
		Race();
		Put(EItem.ItemSeal);
		Engine.Frame();
		Assert.Contains("_spriteItem_2", Program.Command("screen"));
		// 6.5 ahead puts the car's back right in front of the player; without the shield, the same
		// Blue crash later takes HP from 7 to 6.
		GameObject car = Car(EEnemy.Blue, 0, 6.5f);
		GameObject coin = Array.Find(CItemFactory.Instance().m_pCoinPool, c => !c.activeSelf);
		coin.GetComponent<aBehaviourUpdateCoin>().m_pnAmount = -1;
		Put(EItem.Coin);
		Engine.Frame();
		Assert.Equal(7, Info.HP);
		Assert.Equal(0, Player.GetComponent<BehaviourUpdateCoin_Gold>().s_nCoinCollectedinRace);
		// The shielded crash still knocks the hit car out, which switches off its main collider.
		Assert.False(car.GetComponent<CEnemy>().m_MainCollider.activeSelf);
		// After 500 frames the shield has ended, so the second Blue car at the same spot costs 1
		// HP.
		Engine.Frames(500);
		Assert.False(Info.m_isShield);
		Car(EEnemy.Blue, 0, 6.5f);
		Engine.Frame();
		Assert.Equal(6, Info.HP);
	}

	[Fact]
	public void InvisibleCarPassesThroughTrafficThenIsRepainted()
	{
		Race();
		BehaviourInvisible ghost = Player.GetComponent<BehaviourInvisible>();
		Put(EItem.ItemInvisible);
		Engine.Frame();
		// Assert.Same checks that the renderer holds the invisible material object itself, not a
		// copy.
		Assert.Same(ghost.m_materialInvisible, ghost.m_playerBody.renderer.material);
		// A Red car placed right on the invisible player passes through without any HP loss.
		Car(EEnemy.Red, 0, 0);
		Engine.Frames(2);
		Assert.Equal(7, Info.HP);
		Engine.Frames(500);
		// When the effect ends, the visible body material is back, painted with the first car's
		// color1 bytes as RGB at full alpha, and the child collider is still a trigger.
		byte[] paint = GameManager.Instance.M_CarInfo.m_pListCar[0].color1;
		Assert.Same(ghost.m_materialVisibleBody, ghost.m_playerBody.renderer.material);
		Assert.Equal((Color)new Color32(paint[0], paint[1], paint[2], 255), ghost.m_materialVisibleBody.GetColor("_CarPaint"));
		Assert.True(ghost.m_Childs[0].collider.isTrigger);
	}

	[Fact]
	public void SpeedUpLaneBoostsTheCarForItsTime()
	{
		Race();
		BehaviourSpeedUp speedUp = Player.GetComponent<BehaviourSpeedUp>();
		Put(EItem.SpeedUpLane);
		Engine.Frame();
		// c_base is above 0 while the nitro particle is on, and both are back off within 50
		// frames, which bounds the boost's length.
		Assert.True(Player.GetComponent<SpeedController>().c_base > 0);
		Assert.True(speedUp.m_NitroParticle.activeSelf);
		Engine.Frames(50);
		Assert.False(speedUp.m_NitroParticle.activeSelf);
		Assert.Equal(0, Player.GetComponent<SpeedController>().c_base);
	}

	[Fact]
	public void RandomBoxArmsOneItemThatThenWorks()
	{
		Race();
		Put(EItem.ItemRandom);
		// The chosen index is read right after the box is placed and before the frame that applies
		// it; 0, 1 and 2 are expected to arm invisibility, the magnet and the shield, and only the
		// flag for the chosen one is on.
		int armed = ItemRandom.ItemIndex;
		Engine.Frame();
		bool[] on = { Player.GetComponent<BehaviourInvisible>().m_isInvisible, Player.GetComponent<BehaviourMagnet>().enabled, Info.m_isShield };
		Assert.Equal(new[] { armed == 0, armed == 1, armed == 2 }, on);
	}

	[Fact]
	public void StunTakesTheSteeringForAMoment()
	{
		Race();
		// A bare trigger object carrying aBehaviourStun is put on the player, so the car meets it
		// in the next frames while D is held.
		GameObject stun = new GameObject("Stun");
		stun.AddComponent<Collider>().isTrigger = true;
		stun.AddComponent<aBehaviourStun>();
		stun.transform.position = Player.transform.position;
		Engine.KeyDown(KeyCode.D);
		Engine.Frames(10);
		// For the first 10 frames the car stays in the middle lane despite D; by frame 20 it has
		// started moving right.
		Assert.Equal(0f, Player.transform.position.x);
		Engine.Frames(10);
		Assert.True(Player.transform.position.x > 0);
	}

	/// <summary>
	/// Cases, from 7 HP: a Blue car ahead costs 1 (6 left), a Green car ahead costs 2 (5), a Green
	/// car at the side costs 0 (7) and a Red car at the side costs 2 (5); only side hits switch on
	/// the knock-aside behaviour, and every crash lowers the speed.
	/// </summary>
	[Theory]
	[InlineData(EEnemy.Blue, 0, 6.5f, 6, false)]
	[InlineData(EEnemy.Green, 0, 6.5f, 5, false)]
	[InlineData(EEnemy.Green, 3.2f, 0, 7, true)]
	[InlineData(EEnemy.Red, 3.2f, 0, 5, true)]
	public void CrashTakesHpByColourAndSideAndSlowsTheCar(EEnemy type, float dx, float dz, int hp, bool knockedAside)
	{
		Race();
		float speed = Info.FSpeedCurrent;
		Car(type, dx, dz);
		Engine.Frame();
		Assert.Equal(hp, Info.HP);
		Assert.True(Info.FSpeedCurrent < speed);
		Assert.Equal(knockedAside, Player.GetComponent<BehaviourKnockBackLand>().enabled);
	}

	[Fact]
	public void BlueCarIsKnockedOutAndNoHpLeftShowsTheRepairPanel()
	{
		Race();
		// A Blue car right on the player is knocked out on contact; the Red crash that follows is
		// expected to end with the repair panel showing.
		GameObject blue = Car(EEnemy.Blue, 0, 0);
		Engine.Frame();
		Assert.False(blue.GetComponent<CEnemy>().m_MainCollider.activeSelf);
		Car(EEnemy.Red, 0, 6.5f);
		Engine.Frame();
		Assert.Contains("_panelRevenge", Program.Command("screen"));
	}

	[Fact]
	public void NearMissCountsAnAwesomeWithItsBonus()
	{
		Race();
		Car(EEnemy.Green, 8, 0);
		// Steps up to 100 frames, stopping at the first counted awesome, while a Green car passes
		// in the lane 8 to the side; the bonus raises c_base and no HP is lost.
		for (int i = 0; i < 100 && Player.GetComponent<BehaviourSpeedUp>().m_AwesomeCount == 0; i++) Engine.Frame();
		Assert.Contains("LabelAwesome: AWESOME X1", Program.Command("screen"));
		Assert.True(Player.GetComponent<SpeedController>().c_base > 0);
		Assert.Equal(7, Info.HP);
	}

	[Fact]
	public void TrafficBehindASlowerCarSlowsAndOvertakes()
	{
		Race();
		// Both Blue cars share lane 8, the second 7 behind the first; the one behind must drop
		// below 50 and leave the lane within 60 frames, while the one ahead stays in Normal state
		// under 55.
		GameObject ahead = Car(EEnemy.Blue, 8, 100);
		GameObject behind = Car(EEnemy.Blue, 8, 93);
		Engine.Frame();
		Assert.True(behind.GetComponent<SpeedInfo>().FSpeedCurrent < 50);
		Engine.Frames(60);
		Assert.NotEqual(8f, behind.transform.position.x);
		Assert.Equal(EStateSpeed.Normal, ahead.GetComponent<SpeedController>().M_eState);
		Assert.True(ahead.GetComponent<SpeedInfo>().FSpeedCurrent < 55);
	}
}
