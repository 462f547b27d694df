/*
 * Keeps the player's settings and progress in PlayerPrefs behind typed getter and setter pairs,
 * most bound to one fixed key, each with a default used when its key is absent. Booleans are
 * stored as 1 or 0, paints as their ECarPaint number, per-item values under a prefix plus the
 * given id, and string lists as one newline-joined string. The class holds no state of its own, so
 * the next getter returns what a setter wrote, on any instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using Common;

public class CDataManager
{
	/// <summary>
	/// An absent key gives -1, which no ECarList value uses; the lowest, Madza3, is 0.
	/// </summary>
	public int GetCurrentCar() { return PlayerPrefs.GetInt("CurrentCar", -1); }
	public void SetCurrentCar(int value) { PlayerPrefs.SetInt("CurrentCar", value); }
	public string GetDisplayName() { return PlayerPrefs.GetString("DisplayName", "PLAYER"); }
	public void SetDisplayName(string value) { PlayerPrefs.SetString("DisplayName", value); }
	public int GetCoin() { return PlayerPrefs.GetInt("Coin", 0); }
	public void SetCoin(int value) { PlayerPrefs.SetInt("Coin", value); }
	public int GetGold() { return PlayerPrefs.GetInt("Gold", 0); }
	public void SetGold(int value) { PlayerPrefs.SetInt("Gold", value); }
	public int GetExp() { return PlayerPrefs.GetInt("Exp", 0); }
	public void SetExp(int value) { PlayerPrefs.SetInt("Exp", value); }
	/// <summary>
	/// A new player starts with 10 fuel, the same amount the refill purchase in OpenIABManager
	/// assigns.
	/// </summary>
	public int GetFuel() { return PlayerPrefs.GetInt("Fuel", 10); }
	public void SetFuel(int value) { PlayerPrefs.SetInt("Fuel", value); }
	public int GetLevel() { return PlayerPrefs.GetInt("Level", 1); }
	public void SetLevel(int value) { PlayerPrefs.SetInt("Level", value); }
	public int GetBossLevel() { return PlayerPrefs.GetInt("BossLevel", 0); }
	public void SetBossLevel(int value) { PlayerPrefs.SetInt("BossLevel", value); }
	public int GetBossLestRace() { return PlayerPrefs.GetInt("BossLestRace", 0); }
	public void SetBossLestRace(int value) { PlayerPrefs.SetInt("BossLestRace", value); }
	/// <summary>
	/// An absent key reads as true, and any stored number other than 1 reads as false. Music and
	/// FirstPlay below follow the same rule, so all three start on.
	/// </summary>
	public bool GetSound() { return PlayerPrefs.GetInt("Sound", 1) == 1; }
	public void SetSound(bool value) { PlayerPrefs.SetInt("Sound", value ? 1 : 0); }
	public bool GetMusic() { return PlayerPrefs.GetInt("Music", 1) == 1; }
	public void SetMusic(bool value) { PlayerPrefs.SetInt("Music", value ? 1 : 0); }
	public bool GetFirstPlay() { return PlayerPrefs.GetInt("FirstPlay", 1) == 1; }
	public void SetFirstPlay(bool value) { PlayerPrefs.SetInt("FirstPlay", value ? 1 : 0); }

	/// <summary>
	/// The boss scores and the paints below name the same seven cars as ECarList, in the same
	/// order.
	/// </summary>
	public int GetEndless_HighScore() { return PlayerPrefs.GetInt("Endless_HighScore", 0); }
	public void SetEndless_HighScore(int value) { PlayerPrefs.SetInt("Endless_HighScore", value); }
	public int GetBoss_Mazda_HighScore() { return PlayerPrefs.GetInt("Boss_Mazda_HighScore", 0); }
	public void SetBoss_Mazda_HighScore(int value) { PlayerPrefs.SetInt("Boss_Mazda_HighScore", value); }
	public int GetBoss_BMW_HighScore() { return PlayerPrefs.GetInt("Boss_BMW_HighScore", 0); }
	public void SetBoss_BMW_HighScore(int value) { PlayerPrefs.SetInt("Boss_BMW_HighScore", value); }
	public int GetBoss_Tesla_HighScore() { return PlayerPrefs.GetInt("Boss_Tesla_HighScore", 0); }
	public void SetBoss_Tesla_HighScore(int value) { PlayerPrefs.SetInt("Boss_Tesla_HighScore", value); }
	public int GetBoss_GTS_HighScore() { return PlayerPrefs.GetInt("Boss_GTS_HighScore", 0); }
	public void SetBoss_GTS_HighScore(int value) { PlayerPrefs.SetInt("Boss_GTS_HighScore", value); }
	public int GetBoss_Audi_HighScore() { return PlayerPrefs.GetInt("Boss_Audi_HighScore", 0); }
	public void SetBoss_Audi_HighScore(int value) { PlayerPrefs.SetInt("Boss_Audi_HighScore", value); }
	public int GetBoss_Ferrari_HighScore() { return PlayerPrefs.GetInt("Boss_Ferrari_HighScore", 0); }
	public void SetBoss_Ferrari_HighScore(int value) { PlayerPrefs.SetInt("Boss_Ferrari_HighScore", value); }
	public int GetBoss_Lambo_HighScore() { return PlayerPrefs.GetInt("Boss_Lambo_HighScore", 0); }
	public void SetBoss_Lambo_HighScore(int value) { PlayerPrefs.SetInt("Boss_Lambo_HighScore", value); }

	/// <summary>
	/// An absent key gives 0, which is ECarPaint.color1.
	/// </summary>
	public ECarPaint GetMazdaColor() { return (ECarPaint)PlayerPrefs.GetInt("MazdaColor", 0); }
	public void SetMazdaColor(ECarPaint value) { PlayerPrefs.SetInt("MazdaColor", (int)value); }
	public ECarPaint GetBMWColor() { return (ECarPaint)PlayerPrefs.GetInt("BMWColor", 0); }
	public void SetBMWColor(ECarPaint value) { PlayerPrefs.SetInt("BMWColor", (int)value); }
	public ECarPaint GetTeslaColor() { return (ECarPaint)PlayerPrefs.GetInt("TeslaColor", 0); }
	public void SetTeslaColor(ECarPaint value) { PlayerPrefs.SetInt("TeslaColor", (int)value); }
	public ECarPaint GetHSVColor() { return (ECarPaint)PlayerPrefs.GetInt("HSVColor", 0); }
	public void SetHSVColor(ECarPaint value) { PlayerPrefs.SetInt("HSVColor", (int)value); }
	public ECarPaint GetAudiColor() { return (ECarPaint)PlayerPrefs.GetInt("AudiColor", 0); }
	public void SetAudiColor(ECarPaint value) { PlayerPrefs.SetInt("AudiColor", (int)value); }
	public ECarPaint GetFerrariColor() { return (ECarPaint)PlayerPrefs.GetInt("FerrariColor", 0); }
	public void SetFerrariColor(ECarPaint value) { PlayerPrefs.SetInt("FerrariColor", (int)value); }
	public ECarPaint GetLamborColor() { return (ECarPaint)PlayerPrefs.GetInt("LamborColor", 0); }
	public void SetLamborColor(ECarPaint value) { PlayerPrefs.SetInt("LamborColor", (int)value); }

	/// <summary>
	/// The key is "UpgradePath_" plus the id, so id "abc" reads "UpgradePath_abc"; note that the
	/// setter takes the value before the id.
	/// </summary>
	public int GetLevelUpgradePath(string id) { return PlayerPrefs.GetInt("UpgradePath_" + id, 0); }
	public void SetLevelUpgradePath(int value, string id) { PlayerPrefs.SetInt("UpgradePath_" + id, value); }

	/// <summary>
	/// A purchase is stored as a 1 under "ItemBuying_" plus the id. Adding it again rewrites the
	/// same 1, and this class has no call that clears it.
	/// </summary>
	public bool IsItemBuying(string id) { return PlayerPrefs.GetInt("ItemBuying_" + id, 0) == 1; }
	public void AddItemBuying(string id) { PlayerPrefs.SetInt("ItemBuying_" + id, 1); }

	public List<string> GetUserName() { return GetList("UserName"); }
	/// <summary>
	/// Entries are joined with "\n", so an entry that itself holds a newline reads back as two
	/// entries.
	/// </summary>
	public void SetUserName(List<string> value) { PlayerPrefs.SetString("UserName", string.Join("\n", value.ToArray())); }
	public List<string> GetUserScore() { return GetList("UserScore"); }
	public void SetUserScore(List<string> value) { PlayerPrefs.SetString("UserScore", string.Join("\n", value.ToArray())); }

	/// <summary>
	/// An absent or empty string gives an empty list, not the one-item list [""] that Split would
	/// return. A saved empty list therefore reads back empty, and so does a list holding only one
	/// empty string.
	/// </summary>
	private List<string> GetList(string key)
	{
		string value = PlayerPrefs.GetString(key, string.Empty);
		return value == string.Empty ? new List<string>() : new List<string>(value.Split('\n'));
	}

	/// <summary>
	/// With no stored time, the current time is returned but not saved, so each call gives a new
	/// "now" until SetFuelTime runs. The "o" format in the invariant culture keeps the text
	/// independent of device locale.
	/// </summary>
	public string GetFuelTime() { return PlayerPrefs.GetString("FuelTime", DateTime.Now.ToString("o", CultureInfo.InvariantCulture)); }
	public void SetFuelTime() { PlayerPrefs.SetString("FuelTime", DateTime.Now.ToString("o", CultureInfo.InvariantCulture)); }
	/// <summary>
	/// Always 300 and read from no key, so PlayerPrefs cannot change it.
	/// </summary>
	public int GetTimerefillingfuel() { return 300; }
}
