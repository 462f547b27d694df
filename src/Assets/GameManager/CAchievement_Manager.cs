/*
 * Keeps the achievement list and unlocks entries as game events arrive. Init rebuilds the six
 * definitions and restores each unlocked flag from PlayerPrefs. RaiseEvent takes the events just
 * raised and compares the matching current total from GameManager with each target. It then saves
 * any new unlock.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

public class AchievementSystem
{
    public string m_title;
    public string m_description;
    public bool m_state;
    public EAchievementEvent m_event;
    public int m_target;

    public AchievementSystem(string title, string description, EAchievementEvent evt, int target)
    {
        m_title = title;
        m_description = description;
        m_event = evt;
        m_target = target;
    }
}

public class CAchievement_Manager
{
    /// <summary>
    /// Saved flags are keyed by list position ("Achievement_" + index), so reordering or inserting
    /// entries moves saved unlocks onto other achievements.
    /// </summary>
    public List<AchievementSystem> m_AchievementSystem = new List<AchievementSystem>();

    public void Init()
    {
        m_AchievementSystem.Clear();
        m_AchievementSystem.Add(new AchievementSystem("RICH DRIVER", "OWN 10000 COINS", EAchievementEvent.AddCoin, 10000));
        m_AchievementSystem.Add(new AchievementSystem("GOLD DIGGER", "OWN 100 GOLD", EAchievementEvent.AddGold, 100));
        m_AchievementSystem.Add(new AchievementSystem("FIRST WHEELS", "BUY YOUR FIRST CAR", EAchievementEvent.BuyCar, 1));
        m_AchievementSystem.Add(new AchievementSystem("COLLECTOR", "OWN 3 CARS", EAchievementEvent.BuyCar, 3));
        m_AchievementSystem.Add(new AchievementSystem("ROOKIE", "REACH LEVEL 5", EAchievementEvent.LevelUp, 5));
        m_AchievementSystem.Add(new AchievementSystem("VETERAN", "REACH LEVEL 10", EAchievementEvent.LevelUp, 10));
        for (int i = 0; i < m_AchievementSystem.Count; i++)
        {
            m_AchievementSystem[i].m_state = PlayerPrefs.GetInt("Achievement_" + i, 0) == 1;
        }
    }

    public void RaiseEvent(List<EAchievementEvent> events)
    {
        for (int i = 0; i < m_AchievementSystem.Count; i++)
        {
            AchievementSystem achievement = m_AchievementSystem[i];
            // After AddCoin with 12000 coins, RICH DRIVER (index 0) is set and Achievement_0 is
            // stored as 1. Entries already unlocked are skipped, and nothing here locks one again.
            if (!achievement.m_state && events.Contains(achievement.m_event) && GetValue(achievement.m_event) >= achievement.m_target)
            {
                achievement.m_state = true;
                PlayerPrefs.SetInt("Achievement_" + i, 1);
            }
        }
    }

    private int GetValue(EAchievementEvent evt)
    {
        switch (evt)
        {
            case EAchievementEvent.AddCoin:
                return GameManager.Instance.M_nCoin;
            case EAchievementEvent.AddGold:
                return GameManager.Instance.M_nGold;
            case EAchievementEvent.BuyCar:
                // This counts the cars whose id IsItemBuying accepts, so three owned cars unlock
                // FIRST WHEELS and COLLECTOR together when BuyCar is raised.
                return GameManager.Instance.M_CarInfo.m_pListCar.FindAll(car => GameManager.Instance.M_DataManager.IsItemBuying(car.id.ToString())).Count;
            // The default branch covers LevelUp and any other event, returning the player's level.
            default:
                return GameManager.Instance.M_nLevel;
        }
    }
}
