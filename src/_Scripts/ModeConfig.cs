/*
 * Loads JSON game configuration from Unity text resources into in-memory lists: race mode settings
 * for boss and endless runs, coin shapes, and situation layouts for three difficulty tiers. Each
 * Load method reads only the first line of a TextAsset and hands it to the matching Parse method.
 * That method decodes the line with Json.jsonDecode and walks the resulting dictionaries and lists
 * by fixed key names. Parsing is all-or-nothing per set of lists: they are cleared first, and any
 * exception (missing key, failed cast, non-integer text) clears them again, so callers see either
 * a full set or nothing. Brace-wrapped number strings become int arrays or five-column int grids
 * through small split-and-parse helpers.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using Prime31;
using Common;

/// <summary>
/// Holds parsed race mode settings: one JBossMode per element of the "ModeBoss" JSON array and one
/// JEndlessMode per element of "ModeEndless". Each list has its own Load/Parse pair, so loading one
/// never touches the other.
/// </summary>
public class JRaceModeConfig
{

    /// <summary>
    /// Filled in JSON order by ParseBossModeConfig, and left empty if any part of the boss data
    /// fails to parse.
    /// </summary>
    public List<JBossMode> m_liBossMode = new List<JBossMode>();
    /// <summary>
    /// Filled in JSON order by ParseEndlessModeConfig, and left empty if any part of the endless
    /// data fails to parse.
    /// </summary>
    public List<JEndlessMode> m_liEndlessMode = new List<JEndlessMode>();
    public JRaceModeConfig()
    {
        m_liBossMode.Clear();
        m_liEndlessMode.Clear();
    }

    /// <summary>
    /// Reads only the first line of the TextAsset, so the whole boss JSON must sit on one line;
    /// anything after the first line break is ignored. Resources.Load returns null for a missing
    /// asset, and this method sits outside the parser's try block, so the text.text access then
    /// throws to the caller.
    /// </summary>
    public void LoadBossModeConfig(string path)
    {
        TextAsset text = UnityEngine.Resources.Load(path) as TextAsset;
        StringReader stringReader = new StringReader(text.text);
        string line = stringReader.ReadLine();
        ParseBossModeConfig(line);
    }

    /// <summary>
    /// Same one-line read as LoadBossModeConfig, feeding ParseEndlessModeConfig instead.
    /// </summary>
    public void LoadEndlessModeConfig(string path)
    {
        TextAsset text = UnityEngine.Resources.Load(path) as TextAsset;
        StringReader stringReader = new StringReader(text.text);
        string line = stringReader.ReadLine();
        ParseEndlessModeConfig(line);
    }

    /// <summary>
    /// For each element of "ModeBoss", reads a description and the first "ConfigData" object. It
    /// then reads seven pairs of BossNNConfig and BossNNCoinConfig arrays, 01 through 07, appending
    /// to the matching lists of a new JBossMode. Every key is required: a missing key, a failed
    /// cast or a value whose text isn't an integer throws, and the catch empties the whole list,
    /// including modes that had already parsed.
    /// </summary>
    public void ParseBossModeConfig(string content)
    {
        try
        {
            // Cleared up front so a second call replaces earlier results rather than appending to
            // them.
            m_liBossMode.Clear();
            // If the decoded result isn't a Dictionary<string, object> the cast throws, and a null
            // result fails at the key lookup on the next line; both end in the catch.
            Dictionary<string, object> moInfoDic = (Dictionary<string, object>)Json.jsonDecode(content);
            List<object> listBossConfigData = (List<object>)moInfoDic["ModeBoss"];
            foreach (object modeBoss in listBossConfigData)
            {
                Dictionary<string, object> modeBossInfoDic = (Dictionary<string, object>)modeBoss;

                JBossMode _newEntry = new JBossMode();
                _newEntry.M_Description = modeBossInfoDic["Description"].ToString();

                List<object> configData = (List<object>)modeBossInfoDic["ConfigData"];
                // Only the first object in "ConfigData" is read and further elements are ignored;
                // an empty array throws ArgumentOutOfRangeException, which empties the boss list.
                Dictionary<string, object> configDataDic = (Dictionary<string, object>)configData[0];
                // Distance, fuel cost and win rewards are brace-wrapped number lists parsed by
                // ConvertStringtoIntArray; for example "{500,800,1200}" becomes [500, 800, 1200].
                _newEntry.M_RoadLenght = ConvertStringtoIntArray(configDataDic["Distance(meter)"].ToString());
                _newEntry.M_Cost_Fuel = ConvertStringtoIntArray(configDataDic["Cost(Fuel)"].ToString());
                _newEntry.M_WinCoin = ConvertStringtoIntArray(configDataDic["Win(Coin)"].ToString());
                _newEntry.M_WinGold = ConvertStringtoIntArray(configDataDic["Win(Gold)"].ToString());
                _newEntry.M_WinExp = ConvertStringtoIntArray(configDataDic["Win(Exp)"].ToString());
                // The per-awesome values are single integers rather than lists, so they go
                // straight through int.Parse. The ToString-then-Parse pattern means the value's
                // text form must be a plain integer, and a fractional value throws.
                _newEntry.M_CoinPerAwesome = int.Parse(configDataDic["Coin/Awesome"].ToString());
                _newEntry.M_ExpPerAwesome = int.Parse(configDataDic["Exp/Awesome"].ToString());
                // These Clear calls empty the decoded JSON collections that were just read, not
                // the JBossMode fields. The values have already been copied out, and both
                // variables are reassigned before the next read.
                configData.Clear();
                configDataDic.Clear();

                // Each BossNNConfig array may hold any number of entries, including none; each
                // entry becomes one BossConfig appended to the matching BossNN list in array
                // order.
                configData = (List<object>)modeBossInfoDic["Boss01Config"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
	                JBossMode.BossConfig _boss = new JBossMode.BossConfig();
	                _boss.M_DistanceA = int.Parse(configDataDic["DistanceA"].ToString());
	                _boss.M_DistanceB = int.Parse(configDataDic["DistanceB"].ToString());
	                // The integer is cast to ESituationMode with no range check, so any integer in
	                // the file becomes an enum value even when no named member matches it.
	                _boss.M_SiMode = (ESituationMode)(int.Parse(configDataDic["SituationType"].ToString()));
	                _boss.M_BetweenDistance = int.Parse(configDataDic["BetweenDistance"].ToString());
	                _boss.M_SpeedBlueMin = int.Parse(configDataDic["SpeedBlueMin"].ToString());
	                _boss.M_SpeedBlueMax = int.Parse(configDataDic["SpeedBlueMax"].ToString());
	                _boss.M_SpeedGreenMin = int.Parse(configDataDic["SpeedGreenMin"].ToString());
	                _boss.M_SpeedGreenMax = int.Parse(configDataDic["SpeedGreenMax"].ToString());
	                _boss.M_SpeedRedMin = int.Parse(configDataDic["SpeedRedMin"].ToString());
	                _boss.M_SpeedRedMax = int.Parse(configDataDic["SpeedRedMax"].ToString());
                    _boss.M_SpeedRed1Min = int.Parse(configDataDic["SpeedRedMin"].ToString());
                    _boss.M_SpeedRed1Max = int.Parse(configDataDic["SpeedRedMax"].ToString());
	                _newEntry.Boss01.Add(_boss);
                }
                configData.Clear();
                // After the loop, configDataDic refers to the last array element, or still to the
                // ConfigData object when the array was empty, so only that one dictionary is
                // cleared here.
                configDataDic.Clear();

                // Each coin entry carries a distance, a shape ID and a between-distance. ShapeID
                // is stored as read, with no lookup against the coin shape tables in this method.
                configData = (List<object>)modeBossInfoDic["Boss01CoinConfig"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
                    JBossMode.BossCoinConfig _bossCoin = new JBossMode.BossCoinConfig();
                    _bossCoin.M_Distance = int.Parse(configDataDic["Distance"].ToString());
                    _bossCoin.M_ShapeID = int.Parse(configDataDic["ShapeID"].ToString());
                    _bossCoin.M_DisBetween = int.Parse(configDataDic["BetweenDistance"].ToString());
                    _newEntry.BossCoin01.Add(_bossCoin);
                }
                configData.Clear();
                configDataDic.Clear();

                // Boss02 through Boss07 repeat the Boss01 pattern with the same per-entry keys,
                // differing only in which JSON array is read and which JBossMode list receives the
                // result.
                configData = (List<object>)modeBossInfoDic["Boss02Config"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
		            JBossMode.BossConfig _boss = new JBossMode.BossConfig();
		            _boss.M_DistanceA = int.Parse(configDataDic["DistanceA"].ToString());
		            _boss.M_DistanceB = int.Parse(configDataDic["DistanceB"].ToString());
		            _boss.M_SiMode = (ESituationMode)(int.Parse(configDataDic["SituationType"].ToString()));
		            _boss.M_BetweenDistance = int.Parse(configDataDic["BetweenDistance"].ToString());
		            _boss.M_SpeedBlueMin = int.Parse(configDataDic["SpeedBlueMin"].ToString());
		            _boss.M_SpeedBlueMax = int.Parse(configDataDic["SpeedBlueMax"].ToString());
		            _boss.M_SpeedGreenMin = int.Parse(configDataDic["SpeedGreenMin"].ToString());
		            _boss.M_SpeedGreenMax = int.Parse(configDataDic["SpeedGreenMax"].ToString());
		            _boss.M_SpeedRedMin = int.Parse(configDataDic["SpeedRedMin"].ToString());
		            _boss.M_SpeedRedMax = int.Parse(configDataDic["SpeedRedMax"].ToString());
                    _boss.M_SpeedRed1Min = int.Parse(configDataDic["SpeedRedMin"].ToString());
                    _boss.M_SpeedRed1Max = int.Parse(configDataDic["SpeedRedMax"].ToString());
		            _newEntry.Boss02.Add(_boss);
                }
                configData.Clear();
                configDataDic.Clear();

                configData = (List<object>)modeBossInfoDic["Boss02CoinConfig"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
                    JBossMode.BossCoinConfig _bossCoin = new JBossMode.BossCoinConfig();
                    _bossCoin.M_Distance = int.Parse(configDataDic["Distance"].ToString());
                    _bossCoin.M_ShapeID = int.Parse(configDataDic["ShapeID"].ToString());
                    _bossCoin.M_DisBetween = int.Parse(configDataDic["BetweenDistance"].ToString());
                    _newEntry.BossCoin02.Add(_bossCoin);
                }
                configData.Clear();
                configDataDic.Clear();

                configData = (List<object>)modeBossInfoDic["Boss03Config"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
		            JBossMode.BossConfig _boss = new JBossMode.BossConfig();
		            _boss.M_DistanceA = int.Parse(configDataDic["DistanceA"].ToString());
		            _boss.M_DistanceB = int.Parse(configDataDic["DistanceB"].ToString());
		            _boss.M_SiMode = (ESituationMode)(int.Parse(configDataDic["SituationType"].ToString()));
		            _boss.M_BetweenDistance = int.Parse(configDataDic["BetweenDistance"].ToString());
		            _boss.M_SpeedBlueMin = int.Parse(configDataDic["SpeedBlueMin"].ToString());
		            _boss.M_SpeedBlueMax = int.Parse(configDataDic["SpeedBlueMax"].ToString());
		            _boss.M_SpeedGreenMin = int.Parse(configDataDic["SpeedGreenMin"].ToString());
		            _boss.M_SpeedGreenMax = int.Parse(configDataDic["SpeedGreenMax"].ToString());
		            _boss.M_SpeedRedMin = int.Parse(configDataDic["SpeedRedMin"].ToString());
		            _boss.M_SpeedRedMax = int.Parse(configDataDic["SpeedRedMax"].ToString());
                    _boss.M_SpeedRed1Min = int.Parse(configDataDic["SpeedRedMin"].ToString());
                    _boss.M_SpeedRed1Max = int.Parse(configDataDic["SpeedRedMax"].ToString());
		            _newEntry.Boss03.Add(_boss);
                }
                configData.Clear();
                configDataDic.Clear();

                configData = (List<object>)modeBossInfoDic["Boss03CoinConfig"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
                    JBossMode.BossCoinConfig _bossCoin = new JBossMode.BossCoinConfig();
                    _bossCoin.M_Distance = int.Parse(configDataDic["Distance"].ToString());
                    _bossCoin.M_ShapeID = int.Parse(configDataDic["ShapeID"].ToString());
                    _bossCoin.M_DisBetween = int.Parse(configDataDic["BetweenDistance"].ToString());
                    _newEntry.BossCoin03.Add(_bossCoin);
                }
                configData.Clear();
                configDataDic.Clear();

                configData = (List<object>)modeBossInfoDic["Boss04Config"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
		            JBossMode.BossConfig _boss = new JBossMode.BossConfig();
		            _boss.M_DistanceA = int.Parse(configDataDic["DistanceA"].ToString());
		            _boss.M_DistanceB = int.Parse(configDataDic["DistanceB"].ToString());
		            _boss.M_SiMode = (ESituationMode)(int.Parse(configDataDic["SituationType"].ToString()));
		            _boss.M_BetweenDistance = int.Parse(configDataDic["BetweenDistance"].ToString());
		            _boss.M_SpeedBlueMin = int.Parse(configDataDic["SpeedBlueMin"].ToString());
		            _boss.M_SpeedBlueMax = int.Parse(configDataDic["SpeedBlueMax"].ToString());
		            _boss.M_SpeedGreenMin = int.Parse(configDataDic["SpeedGreenMin"].ToString());
		            _boss.M_SpeedGreenMax = int.Parse(configDataDic["SpeedGreenMax"].ToString());
		            _boss.M_SpeedRedMin = int.Parse(configDataDic["SpeedRedMin"].ToString());
		            _boss.M_SpeedRedMax = int.Parse(configDataDic["SpeedRedMax"].ToString());
                    _boss.M_SpeedRed1Min = int.Parse(configDataDic["SpeedRedMin"].ToString());
                    _boss.M_SpeedRed1Max = int.Parse(configDataDic["SpeedRedMax"].ToString());
		            _newEntry.Boss04.Add(_boss);
                }
                configData.Clear();
                configDataDic.Clear();

                configData = (List<object>)modeBossInfoDic["Boss04CoinConfig"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
                    JBossMode.BossCoinConfig _bossCoin = new JBossMode.BossCoinConfig();
                    _bossCoin.M_Distance = int.Parse(configDataDic["Distance"].ToString());
                    _bossCoin.M_ShapeID = int.Parse(configDataDic["ShapeID"].ToString());
                    _bossCoin.M_DisBetween = int.Parse(configDataDic["BetweenDistance"].ToString());
                    _newEntry.BossCoin04.Add(_bossCoin);
                }
                configData.Clear();
                configDataDic.Clear();

                configData = (List<object>)modeBossInfoDic["Boss05Config"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
		            JBossMode.BossConfig _boss = new JBossMode.BossConfig();
		            _boss.M_DistanceA = int.Parse(configDataDic["DistanceA"].ToString());
		            _boss.M_DistanceB = int.Parse(configDataDic["DistanceB"].ToString());
		            _boss.M_SiMode = (ESituationMode)(int.Parse(configDataDic["SituationType"].ToString()));
		            _boss.M_BetweenDistance = int.Parse(configDataDic["BetweenDistance"].ToString());
		            _boss.M_SpeedBlueMin = int.Parse(configDataDic["SpeedBlueMin"].ToString());
		            _boss.M_SpeedBlueMax = int.Parse(configDataDic["SpeedBlueMax"].ToString());
		            _boss.M_SpeedGreenMin = int.Parse(configDataDic["SpeedGreenMin"].ToString());
		            _boss.M_SpeedGreenMax = int.Parse(configDataDic["SpeedGreenMax"].ToString());
		            _boss.M_SpeedRedMin = int.Parse(configDataDic["SpeedRedMin"].ToString());
		            _boss.M_SpeedRedMax = int.Parse(configDataDic["SpeedRedMax"].ToString());
                    _boss.M_SpeedRed1Min = int.Parse(configDataDic["SpeedRedMin"].ToString());
                    _boss.M_SpeedRed1Max = int.Parse(configDataDic["SpeedRedMax"].ToString());
		            _newEntry.Boss05.Add(_boss);
                }
                configData.Clear();
                configDataDic.Clear();

                configData = (List<object>)modeBossInfoDic["Boss05CoinConfig"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
                    JBossMode.BossCoinConfig _bossCoin = new JBossMode.BossCoinConfig();
                    _bossCoin.M_Distance = int.Parse(configDataDic["Distance"].ToString());
                    _bossCoin.M_ShapeID = int.Parse(configDataDic["ShapeID"].ToString());
                    _bossCoin.M_DisBetween = int.Parse(configDataDic["BetweenDistance"].ToString());
                    _newEntry.BossCoin05.Add(_bossCoin);
                }
                configData.Clear();
                configDataDic.Clear();

                configData = (List<object>)modeBossInfoDic["Boss06Config"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
		            JBossMode.BossConfig _boss = new JBossMode.BossConfig();
		            _boss.M_DistanceA = int.Parse(configDataDic["DistanceA"].ToString());
		            _boss.M_DistanceB = int.Parse(configDataDic["DistanceB"].ToString());
		            _boss.M_SiMode = (ESituationMode)(int.Parse(configDataDic["SituationType"].ToString()));
		            _boss.M_BetweenDistance = int.Parse(configDataDic["BetweenDistance"].ToString());
		            _boss.M_SpeedBlueMin = int.Parse(configDataDic["SpeedBlueMin"].ToString());
		            _boss.M_SpeedBlueMax = int.Parse(configDataDic["SpeedBlueMax"].ToString());
		            _boss.M_SpeedGreenMin = int.Parse(configDataDic["SpeedGreenMin"].ToString());
		            _boss.M_SpeedGreenMax = int.Parse(configDataDic["SpeedGreenMax"].ToString());
		            _boss.M_SpeedRedMin = int.Parse(configDataDic["SpeedRedMin"].ToString());
		            _boss.M_SpeedRedMax = int.Parse(configDataDic["SpeedRedMax"].ToString());
                    _boss.M_SpeedRed1Min = int.Parse(configDataDic["SpeedRedMin"].ToString());
                    _boss.M_SpeedRed1Max = int.Parse(configDataDic["SpeedRedMax"].ToString());
		            _newEntry.Boss06.Add(_boss);
                }
                configData.Clear();
                configDataDic.Clear();

                configData = (List<object>)modeBossInfoDic["Boss06CoinConfig"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
                    JBossMode.BossCoinConfig _bossCoin = new JBossMode.BossCoinConfig();
                    _bossCoin.M_Distance = int.Parse(configDataDic["Distance"].ToString());
                    _bossCoin.M_ShapeID = int.Parse(configDataDic["ShapeID"].ToString());
                    _bossCoin.M_DisBetween = int.Parse(configDataDic["BetweenDistance"].ToString());
                    _newEntry.BossCoin06.Add(_bossCoin);
                }
                configData.Clear();
                configDataDic.Clear();

                // Boss07 is the last pair read; keys for any higher boss number in the JSON are
                // never looked up.
                configData = (List<object>)modeBossInfoDic["Boss07Config"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
		            JBossMode.BossConfig _boss = new JBossMode.BossConfig();
		            _boss.M_DistanceA = int.Parse(configDataDic["DistanceA"].ToString());
		            _boss.M_DistanceB = int.Parse(configDataDic["DistanceB"].ToString());
		            _boss.M_SiMode = (ESituationMode)(int.Parse(configDataDic["SituationType"].ToString()));
		            _boss.M_BetweenDistance = int.Parse(configDataDic["BetweenDistance"].ToString());
		            _boss.M_SpeedBlueMin = int.Parse(configDataDic["SpeedBlueMin"].ToString());
		            _boss.M_SpeedBlueMax = int.Parse(configDataDic["SpeedBlueMax"].ToString());
		            _boss.M_SpeedGreenMin = int.Parse(configDataDic["SpeedGreenMin"].ToString());
		            _boss.M_SpeedGreenMax = int.Parse(configDataDic["SpeedGreenMax"].ToString());
		            _boss.M_SpeedRedMin = int.Parse(configDataDic["SpeedRedMin"].ToString());
		            _boss.M_SpeedRedMax = int.Parse(configDataDic["SpeedRedMax"].ToString());
                    _boss.M_SpeedRed1Min = int.Parse(configDataDic["SpeedRedMin"].ToString());
                    _boss.M_SpeedRed1Max = int.Parse(configDataDic["SpeedRedMax"].ToString());
		            _newEntry.Boss07.Add(_boss);
                }
                configData.Clear();
                configDataDic.Clear();

                configData = (List<object>)modeBossInfoDic["Boss07CoinConfig"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
                    JBossMode.BossCoinConfig _bossCoin = new JBossMode.BossCoinConfig();
                    _bossCoin.M_Distance = int.Parse(configDataDic["Distance"].ToString());
                    _bossCoin.M_ShapeID = int.Parse(configDataDic["ShapeID"].ToString());
                    _bossCoin.M_DisBetween = int.Parse(configDataDic["BetweenDistance"].ToString());
                    _newEntry.BossCoin07.Add(_bossCoin);
                }

                // The entry is added only after all seven boss pairs have parsed, so a half-filled
                // JBossMode never reaches the list.
                m_liBossMode.Add(_newEntry);
            }
        }
        catch (System.Exception)
        {
            // Any failure leaves m_liBossMode empty rather than holding the modes parsed before
            // the error. The exception is swallowed, so callers can detect failure only by the
            // empty list.
            m_liBossMode.Clear();
        }
    }

    /// <summary>
    /// Rebuilds m_liEndlessMode from the "ModeEndless" array: it reads the cost and per-km and
    /// per-awesome rewards from the first "ConfigData" object, then the "SituationConfig" and
    /// "SituationCoinConfig" arrays. Unlike boss mode, the cost is a single integer rather than a
    /// list, and situation entries also read "SituationRank".
    /// </summary>
    public void ParseEndlessModeConfig(string content)
    {
        try
        {
            // Cleared first so a reload replaces the previous contents instead of appending.
            m_liEndlessMode.Clear();
            Dictionary<string, object> moInfoDic = (Dictionary<string, object>)Json.jsonDecode(content);
            List<object> listEndlessConfigData = (List<object>)moInfoDic["ModeEndless"];
            foreach (object modeEndless in listEndlessConfigData)
            {
                Dictionary<string, object> modeEndlessInfoDic = (Dictionary<string, object>)modeEndless;

                JEndlessMode _newEntry = new JEndlessMode();
                _newEntry.M_Description = modeEndlessInfoDic["Description"].ToString();

                List<object> configData = (List<object>)modeEndlessInfoDic["ConfigData"];
                // As in boss mode, only element 0 of ConfigData is used, and an empty array
                // throws, which empties the endless list.
                Dictionary<string, object> configDataDic = (Dictionary<string, object>)configData[0];
                _newEntry.M_CostFuel = int.Parse(configDataDic["Cost(Fuel)"].ToString());
                _newEntry.M_CoinPerKM = int.Parse(configDataDic["Coin/km"].ToString());
                _newEntry.M_CoinPerAwesome = int.Parse(configDataDic["Coin/Awesome"].ToString());
                _newEntry.M_ExpPerKM = int.Parse(configDataDic["Exp/km"].ToString());
                _newEntry.M_ExpPerAwesome = int.Parse(configDataDic["Exp/Awesome"].ToString());
                configData.Clear();
                configDataDic.Clear();

                // Situation entries are kept in file order in EndLessSituationConfig; an empty
                // array simply leaves that list empty.
                configData = (List<object>)modeEndlessInfoDic["SituationConfig"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
	                JEndlessMode.EndlessConfig _Endless = new JEndlessMode.EndlessConfig();
	                _Endless.M_DistanceA = int.Parse(configDataDic["DistanceA"].ToString());
	                _Endless.M_DistanceB = int.Parse(configDataDic["DistanceB"].ToString());
	                _Endless.M_SiMode = (ESituationMode)(int.Parse(configDataDic["SituationType"].ToString()));
	                // SituationRank is stored as a plain integer; nothing here limits its range.
	                _Endless.M_SiRank = int.Parse(configDataDic["SituationRank"].ToString());
	                _Endless.M_BetweenDistance = int.Parse(configDataDic["BetweenDistance"].ToString());
	                _Endless.M_SpeedBlueMin = int.Parse(configDataDic["SpeedBlueMin"].ToString());
	                _Endless.M_SpeedBlueMax = int.Parse(configDataDic["SpeedBlueMax"].ToString());
	                _Endless.M_SpeedGreenMin = int.Parse(configDataDic["SpeedGreenMin"].ToString());
	                _Endless.M_SpeedGreenMax = int.Parse(configDataDic["SpeedGreenMax"].ToString());
	                _Endless.M_SpeedRedMin = int.Parse(configDataDic["SpeedRedMin"].ToString());
	                _Endless.M_SpeedRedMax = int.Parse(configDataDic["SpeedRedMax"].ToString());
                    _Endless.M_SpeedRed1Min = int.Parse(configDataDic["SpeedRedMin"].ToString());
                    _Endless.M_SpeedRed1Max = int.Parse(configDataDic["SpeedRedMax"].ToString());
	                _newEntry.EndLessSituationConfig.Add(_Endless);
                }
                configData.Clear();
                configDataDic.Clear();

                // Coin entries use the same three keys as the boss coin arrays and are appended in
                // file order.
                configData = (List<object>)modeEndlessInfoDic["SituationCoinConfig"];
                foreach (object item in configData)
                {
                    configDataDic = (Dictionary<string, object>)item;
                    JEndlessMode.EndlessCoinConfig _EndlessCoinConfig = new JEndlessMode.EndlessCoinConfig();
                    _EndlessCoinConfig.M_Distance = int.Parse(configDataDic["Distance"].ToString());
                    _EndlessCoinConfig.M_ShapeID = int.Parse(configDataDic["ShapeID"].ToString());
                    _EndlessCoinConfig.M_DisBetween = int.Parse(configDataDic["BetweenDistance"].ToString());
                    _newEntry.EndLessSituationCoinConfig.Add(_EndlessCoinConfig);
                }
                // Added only once both situation arrays have parsed for this element.
                m_liEndlessMode.Add(_newEntry);
            }
        }
        catch (System.Exception)
        {
            // Same all-or-nothing rule as the boss parser: any exception leaves the endless list
            // empty and is not rethrown.
            m_liEndlessMode.Clear();
        }
    }

    /// <summary>
    /// Strips every brace, splits on spaces and commas, and parses each piece as an int. Adjacent
    /// separators produce empty pieces that int.Parse rejects. "{1,2,3}" gives [1, 2, 3], but "{1,
    /// 2}" splits into "1", "" and "2" and throws FormatException, which the calling parser turns
    /// into an empty mode list. A single comma or a single space is accepted between numbers.
    /// </summary>
    public int[] ConvertStringtoIntArray(string _stringFormat)
    {
        string[] _stringArray = _stringFormat.Replace("{", string.Empty).Replace("}", string.Empty).Split(new char[] { ' ', ',' });  //去掉{}，以空格和逗号为分割
        int[] int_Array = new int[_stringArray.Length];
        for (int i = 0; i < int_Array.Length; i++)
        {
            int_Array[i] = int.Parse(_stringArray[i]);
        }
        return int_Array;
    }
}
/// <summary>
/// One coin shape record as read from the JSON: its numeric ID, the raw brace-wrapped grid text and
/// its name. The parsed grid lives separately in JSituationCoinsShape.m_lSiCoinShape at the same
/// index.
/// </summary>
public class JCoinShape
{
    public int situationID { get; set; }
    public string situationFormat { get; set; }
    public string situationName { get; set; }
}

/// <summary>
/// Loads the "SituationCoinsConfig" array into two parallel lists, one of raw JCoinShape records
/// and one of their parsed five-column grids, kept index-aligned by the parser.
/// </summary>
public class JSituationCoinsShape
{
    /// <summary>
    /// Index i here matches index i in m_lSiCoinShape. Nothing maps situationID to a position, so a
    /// lookup by ID has to search this list.
    /// </summary>
    public List<JCoinShape> m_lCoinShape = new List<JCoinShape>();
    /// <summary>
    /// Each grid has five columns and one row for every whole group of five numbers in the format
    /// string.
    /// </summary>
    public List<int[,]> m_lSiCoinShape = new List<int[,]>();
    /// <summary>
    /// Reads only the first line of the resource, like the race mode loaders, and sits outside
    /// Parse's try block.
    /// </summary>
    public void Load(string path)
    {
        TextAsset text = UnityEngine.Resources.Load(path) as TextAsset;
        StringReader stringReader = new StringReader(text.text);
        string line = stringReader.ReadLine();
        Parse(line);
    }
    /// <summary>
    /// Both lists are cleared before parsing and again on any exception, so they are either both
    /// complete or both empty.
    /// </summary>
    public void Parse(string content)
    {
        try
        {
		    m_lCoinShape.Clear();
		    m_lSiCoinShape.Clear();
            Dictionary<string, object> moInfoDic = (Dictionary<string, object>)Json.jsonDecode(content);
            List<object> listSituationCoinsConfig = (List<object>)moInfoDic["SituationCoinsConfig"];
            foreach (object situationCoinsConfig in listSituationCoinsConfig)
            {
                Dictionary<string, object> ItemInfoDic = (Dictionary<string, object>)situationCoinsConfig;
                JCoinShape _newEntry = new JCoinShape();
                _newEntry.situationID = int.Parse(ItemInfoDic["situationID"].ToString());
                _newEntry.situationFormat = ItemInfoDic["situationFormat"].ToString();
                // The JSON key is lowercase "situationname", unlike "situationID" and
                // "situationFormat"; dictionary lookups are case-sensitive, so the file must match
                // exactly.
                _newEntry.situationName = ItemInfoDic["situationname"].ToString();
                m_lCoinShape.Add(_newEntry);
                // The record is added before its grid is converted. If the conversion throws, the
                // catch clears both lists, which keeps them aligned.
                m_lSiCoinShape.Add(ConvertStringtoShapeFormat(_newEntry.situationFormat));
            }
        }
        catch (System.Exception)
        {
            m_lCoinShape.Clear();
            m_lSiCoinShape.Clear();
        }
    }

    /// <summary>
    /// Splits the format string the same way as ConvertStringtoIntArray and fills a row-major grid
    /// of width 5, where cell [i, j] comes from token j + i * 5. The row count is the token count
    /// divided by 5 with integer division, so leftover tokens are dropped without being parsed. For
    /// example, 12 tokens give 2 rows and the last 2 are ignored, and fewer than 5 tokens give a
    /// grid with 0 rows.
    /// </summary>
    public int[,] ConvertStringtoShapeFormat(string _stringFormat)
    {
        string[] _stringArray = _stringFormat.Replace("{", string.Empty).Replace("}", string.Empty).Split(new char[] { ' ', ',' });  //去掉{}，以空格和逗号为分割

        int _kongNum = _stringArray.Length / 5;

        int[,] shapeArray = new int[_kongNum, 5];
        int i = 0;
        int j = 0;
        for (i = 0; i < shapeArray.GetLength(0); i++)
        {
            for (j = 0; j < shapeArray.GetLength(1); j++)
            {
                // Example: for "{1,0,0,0,1,0,1,1,1,0}" there are 10 tokens and 2 rows, and cell
                // [1, 2] reads token 2 + 1 * 5 = 7, which is 1.
                shapeArray[i, j] = int.Parse(_stringArray[j + i * 5]);
            }
        }
        return shapeArray;
    }
}
/// <summary>
/// Raw situation layout record for one difficulty tier: ID, brace-wrapped grid text and name, the
/// same fields as JCoinShape.
/// </summary>
public class JSituationCustomConfigEntry
{
    public int situationID { get; set; }
    public string situationFormat { get; set; }
    public string situationName { get; set; }
}

/// <summary>
/// Holds situation layouts for three difficulty tiers, each loaded from its own resource into three
/// parallel lists: raw entries, parsed five-column grids and names. The two root arrays give index
/// access to the tiers, with 0 for easy, 1 for medium and 2 for hard.
/// </summary>
public class JSituationCustomConfig
{
    public List<JSituationCustomConfigEntry> m_pSituationEasyCustomConfigList = new List<JSituationCustomConfigEntry>();
    public List<JSituationCustomConfigEntry> m_pSituationMediumCustomConfigList = new List<JSituationCustomConfigEntry>();
    public List<JSituationCustomConfigEntry> m_pSituationHardCustomConfigList = new List<JSituationCustomConfigEntry>();

    public List<int[,]> m_lSituationEasyFormats = new List<int[,]>();
    public List<int[,]> m_lSituationMediumFormats = new List<int[,]>();
    public List<int[,]> m_lSituationHardFormats = new List<int[,]>();

    public List<string> m_lSituationEasyNames = new List<string>();
    public List<string> m_lSituationMediumNames = new List<string>();
    public List<string> m_lSituationHardNames = new List<string>();

    /// <summary>
    /// These arrays hold references to the per-tier format and name lists, not copies, so they see
    /// every later Clear and Add. Replacing a tier list with a new List instance would leave the
    /// root array pointing at the old one.
    /// </summary>
    public List<int[,]>[] m_lSituationRootFormat = new List<int[,]>[3];
    public List<string>[] m_lSituationRootName = new List<string>[3];

    /// <summary>
    /// Wires slots 0, 1 and 2 of both root arrays to the easy, medium and hard lists; without this
    /// the slots would stay null.
    /// </summary>
    public JSituationCustomConfig()
    {
        m_pSituationEasyCustomConfigList.Clear();
        m_pSituationMediumCustomConfigList.Clear();
        m_pSituationHardCustomConfigList.Clear();

        m_lSituationRootFormat[0] = m_lSituationEasyFormats;
        m_lSituationRootFormat[1] = m_lSituationMediumFormats;
        m_lSituationRootFormat[2] = m_lSituationHardFormats;

        m_lSituationRootName[0] = m_lSituationEasyNames;
        m_lSituationRootName[1] = m_lSituationMediumNames;
        m_lSituationRootName[2] = m_lSituationHardNames;
    }

    /// <summary>
    /// Each tier loader reads only the first line of its resource and fills only that tier's lists,
    /// so the tiers can load in any order or be reloaded one at a time.
    /// </summary>
    public void LoadEasyConfig(string path)
    {
        TextAsset text = UnityEngine.Resources.Load(path) as TextAsset;
        StringReader stringReader = new StringReader(text.text);
        string line = stringReader.ReadLine();
        ParseEasyConfig(line);
    }

    public void LoadMedimuConfig(string path)
    {
        TextAsset text = UnityEngine.Resources.Load(path) as TextAsset;
        StringReader stringReader = new StringReader(text.text);
        string line = stringReader.ReadLine();
        ParseMediumConfig(line);
    }

    public void LoadHardConfig(string path)
    {
        TextAsset text = UnityEngine.Resources.Load(path) as TextAsset;
        StringReader stringReader = new StringReader(text.text);
        string line = stringReader.ReadLine();
        ParseHardConfig(line);
    }

    /// <summary>
    /// All three tier parsers expect a root object with a "situationcustomConfig" array. For each
    /// element they read situationID, situationFormat and the lowercase situationname. The three
    /// easy lists grow together by one item per element, and any exception clears all three so
    /// their indexes stay aligned.
    /// </summary>
    public void ParseEasyConfig(string content)
    {
        try
        {
            m_pSituationEasyCustomConfigList.Clear();
            m_lSituationEasyFormats.Clear();
            m_lSituationEasyNames.Clear();
            Dictionary<string, object> moInfoDic = (Dictionary<string, object>)Json.jsonDecode(content);
            List<object> listSituationCustomConfig = (List<object>)moInfoDic["situationcustomConfig"];
            foreach (object situationCustomConfig in listSituationCustomConfig)
            {
                Dictionary<string, object> ItemInfoDic = (Dictionary<string, object>)situationCustomConfig;
		        JSituationCustomConfigEntry _newEntry = new JSituationCustomConfigEntry();
		        _newEntry.situationID = int.Parse(ItemInfoDic["situationID"].ToString());
		        _newEntry.situationFormat = ItemInfoDic["situationFormat"].ToString();
		        _newEntry.situationName = ItemInfoDic["situationname"].ToString();
		        m_pSituationEasyCustomConfigList.Add(_newEntry);
		        // The grid is converted after the raw entry has been added. A conversion failure
		        // briefly leaves the entry list one longer than the formats list, until the catch
		        // clears all three.
		        m_lSituationEasyFormats.Add(ConvertStringtoSituationFormat(_newEntry.situationFormat));
		        m_lSituationEasyNames.Add(_newEntry.situationName);
            }
        }
        catch (System.Exception)
        {
            m_pSituationEasyCustomConfigList.Clear();
            m_lSituationEasyFormats.Clear();
            m_lSituationEasyNames.Clear();
        }
    }

    /// <summary>
    /// Same as ParseEasyConfig, but writes only the medium lists, which root index 1 also exposes.
    /// </summary>
    public void ParseMediumConfig(string content)
    {
        try
        {
            m_pSituationMediumCustomConfigList.Clear();
            m_lSituationMediumFormats.Clear();
            m_lSituationMediumNames.Clear();
            Dictionary<string, object> moInfoDic = (Dictionary<string, object>)Json.jsonDecode(content);
            List<object> listSituationCustomConfig = (List<object>)moInfoDic["situationcustomConfig"];
            foreach (object situationCustomConfig in listSituationCustomConfig)
            {
                Dictionary<string, object> ItemInfoDic = (Dictionary<string, object>)situationCustomConfig;
                JSituationCustomConfigEntry _newEntry = new JSituationCustomConfigEntry();
                _newEntry.situationID = int.Parse(ItemInfoDic["situationID"].ToString());
                _newEntry.situationFormat = ItemInfoDic["situationFormat"].ToString();
                _newEntry.situationName = ItemInfoDic["situationname"].ToString();
                m_pSituationMediumCustomConfigList.Add(_newEntry);
                m_lSituationMediumFormats.Add(ConvertStringtoSituationFormat(_newEntry.situationFormat));
                m_lSituationMediumNames.Add(_newEntry.situationName);
            }
        }
        catch (System.Exception)
        {
            m_pSituationMediumCustomConfigList.Clear();
            m_lSituationMediumFormats.Clear();
            m_lSituationMediumNames.Clear();
        }
    }

    /// <summary>
    /// Same as ParseEasyConfig for the hard lists, which root index 2 also exposes.
    /// </summary>
    public void ParseHardConfig(string content)
    {
        try
        {
            m_pSituationHardCustomConfigList.Clear();
            m_lSituationHardFormats.Clear();
            m_lSituationHardNames.Clear();
            Dictionary<string, object> moInfoDic = (Dictionary<string, object>)Json.jsonDecode(content);
            List<object> listSituationCustomConfig = (List<object>)moInfoDic["situationcustomConfig"];
            foreach (object situationCustomConfig in listSituationCustomConfig)
            {
                Dictionary<string, object> ItemInfoDic = (Dictionary<string, object>)situationCustomConfig;
                JSituationCustomConfigEntry _newEntry = new JSituationCustomConfigEntry();
                _newEntry.situationID = int.Parse(ItemInfoDic["situationID"].ToString());
                _newEntry.situationFormat = ItemInfoDic["situationFormat"].ToString();
                _newEntry.situationName = ItemInfoDic["situationname"].ToString();
                m_pSituationHardCustomConfigList.Add(_newEntry);
                m_lSituationHardFormats.Add(ConvertStringtoSituationFormat(_newEntry.situationFormat));
                m_lSituationHardNames.Add(_newEntry.situationName);
            }
        }
        catch (System.Exception)
        {
            m_pSituationHardCustomConfigList.Clear();
            m_lSituationHardFormats.Clear();
            m_lSituationHardNames.Clear();
        }
    }

    /// <summary>
    /// Same five-column, row-major conversion as JSituationCoinsShape.ConvertStringtoShapeFormat.
    /// Tokens beyond the last full row are ignored, and any token in a kept row that isn't an
    /// integer throws to the calling parser.
    /// </summary>
    public int[,] ConvertStringtoSituationFormat(string _stringFormat)
    {
        string[] _stringArray = _stringFormat.Replace("{", string.Empty).Replace("}", string.Empty).Split(new char[] { ' ', ',' });  //去掉{}，以空格和逗号为分割

        // With 15 tokens this is 3, giving a 3 by 5 grid; with 14 tokens it is 2, and the last 4
        // tokens are never read.
        int _kongNum = _stringArray.Length / 5;

        int[,] shapeArray = new int[_kongNum, 5];
        int i = 0;
        int j = 0;
        for (i = 0; i < shapeArray.GetLength(0); i++)
        {
            for (j = 0; j < shapeArray.GetLength(1); j++)
            {
                shapeArray[i, j] = int.Parse(_stringArray[j + i * 5]);
            }
        }
        return shapeArray;
    }
}

/// <summary>
/// Plain holder for a level number and blue, green and red integers; no parser in this file fills
/// it.
/// </summary>
public class JSituationRandomConfigEntry
{
    public int level { get; set; }
    public int blue { get; set; }
    public int green { get; set; }
    public int red { get; set; }
}
