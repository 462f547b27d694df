/*
 * Checks core game classes against a fresh GameManager: fuel capping and saving, car stats from
 * the car table, road movement, level-up needs, achievements, and a revival bought in the race
 * mini shop. Several tests assign a new GameManager to GameManager.instance to show that a value
 * was saved and reads back.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using Xunit;

public class ClassesTests
{
	[Fact]
	public void FuelIsClampedSavedAndReadBack()
	{
		TestGame.Fresh();
		Assert.Equal(10, GameManager.Instance.M_nFuel);
		Assert.Equal(1, GameManager.Instance.M_nLevel);
		GameManager.Instance.M_nFuel = 3;
		// Dropping below the full ten is expected to stamp the fuel time with the present moment.
		Assert.True((DateTime.Now - Convert.ToDateTime(GameManager.Instance.M_DataManager.GetFuelTime())).TotalMinutes < 1);
		GameManager.instance = new GameManager();
		Assert.Equal(3, GameManager.Instance.M_nFuel);
		// 25 reads back as 10, the same full tank a fresh game starts with.
		GameManager.Instance.M_nFuel = 25;
		GameManager.instance = new GameManager();
		Assert.Equal(10, GameManager.Instance.M_nFuel);
	}

	[Fact]
	public void CarInfoFeedsThePlayersSpeeds()
	{
		TestGame.Fresh();
		GameManager.Instance.M_IDPlayerCar = (int)ECarList.BMW_X6;
		GameObject car = new GameObject("Car");
		car.tag = "Player";
		SpeedInfo speed = car.AddComponent<SpeedInfo>();
		Assert.Equal(140f, speed.m_fSpeedNormal);
		Assert.Equal(205f, speed.m_fSpeedMax);
		Assert.Equal(33f, speed.m_fAcceleration);
		// Index 1 of the car list is the BMW X6, whose first paint is 30, 60, 200.
		Assert.Equal(new byte[] { 30, 60, 200 }, GameManager.Instance.M_CarInfo.m_pListCar[1].color1);
	}

	// a car drifts along the road by its speed over the normal one, keeping its lane and height
	[Fact]
	public void MovementMovesTheCarOnlyAlongTheRoad()
	{
		TestGame.Fresh();
		GameObject car = new GameObject("Car");
		SpeedInfo speed = car.AddComponent<SpeedInfo>();
		car.AddComponent<BehaviourMovement>();
		car.transform.localPosition = new Vector3(8, 1, 0);
		speed.m_fSpeedNormal = 50;
		// Current speed 60 against normal 50 leaves a surplus of 10. One frame must therefore push
		// z forward while x 8 and y 1 stay put.
		speed.m_fSpeedCurrent = 60;
		Engine.Frame();
		Vector3 at = car.transform.localPosition;
		Assert.True(at.x == 8 && at.y == 1 && at.z > 0, at.ToString());
	}

	[Fact]
	public void LevelUpConfigGivesExpNeededAndReward()
	{
		TestGame.Fresh();
		Assert.Equal(100, GameManager.Instance.M_nLevelUpExp);
		Assert.Equal(5, GameManager.Instance.M_nRewardGoldUpLevel);
		GameManager.Instance.M_nLevel = 2;
		// The exp needed grows with level: 100 at level 1, 200 at level 2.
		Assert.Equal(200, GameManager.Instance.M_nLevelUpExp);
	}

	[Fact]
	public void AchievementIsDoneOnItsEventAndKept()
	{
		TestGame.Fresh();
		GameManager.Instance.M_nCoin = 20000;
		GameManager.Instance.M_AchievementManager.RaiseEvent(new List<EAchievementEvent> { EAchievementEvent.LevelUp });
		// LevelUp alone completes nothing despite the 20000 coins. AddCoin then completes exactly
		// one achievement, which is still done after a reload.
		Assert.DoesNotContain(GameManager.Instance.M_AchievementManager.m_AchievementSystem, a => a.m_state);
		GameManager.Instance.M_AchievementManager.RaiseEvent(new List<EAchievementEvent> { EAchievementEvent.AddCoin });
		GameManager.instance = new GameManager();
		Assert.Single(GameManager.Instance.M_AchievementManager.m_AchievementSystem, a => a.m_state);
	}

	/// <summary>
	/// Registers the scenes, loads Stage_001 with the Mazda 3, runs 50 frames and returns the
	/// player's SpeedInfo.
	/// </summary>
	static SpeedInfo Race()
	{
		TestGame.Fresh();
		Program.Register();
		GameManager.Instance.M_IDPlayerCar = (int)ECarList.Madza3;
		Engine.LoadScene("Stage_001");
		Engine.Frames(50);
		return GameManager.Instance.M_Player.GetComponent<SpeedInfo>();
	}

	[Fact]
	public void RevengeBoughtInTheMiniShopRepairsTheCar()
	{
		SpeedInfo car = Race();
		car.HP = 0;
		Engine.Frames(200);
		DockPlayScene dock = GameManager.Instance.M_MainGameUICamera.GetComponent<DockPlayScene>();
		dock.OnClickButtonRevenge();
		dock.OnClickButtonGold1();
		// Without a successful payment, the first gold purchase changes nothing.
		Assert.Equal(0, car.HP);
		OnePF.OpenIAB.Pays = true;
		try { dock.OnClickButtonGold1(); }
		finally { OnePF.OpenIAB.Pays = false; }
		Assert.Equal(car.m_PlayerFullHP, car.HP);
		Assert.Equal(29, GameManager.Instance.M_nGold);
		Assert.False(dock._panelCenter.IsVisible);
	}
}
