/*
 * Loads level-up entries (level, score needed, gold reward) from JSON in a Resources text asset
 * and finds them by level. Load parses only the asset's first line, so the JSON must sit on one
 * line.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Prime31;

public class JLevelUpConfigEntry
{
	public int level { get; set; }
	public int scoreneeded { get; set; }
	public int rewardgold { get; set; }
}

public class JLevelUpConfig
{
	public List<JLevelUpConfigEntry> m_pLevelConfigList = new List<JLevelUpConfigEntry>();

	public void Load(string path)
	{
		TextAsset txtFile = Resources.Load(path) as TextAsset;
		StringReader reader = new StringReader(txtFile.text);
		string content = reader.ReadLine();
		Parse(content);
	}

	public void Parse(string content)
	{
		try
		{
			m_pLevelConfigList.Clear();
			var _dic = Json.jsonDecode(content) as Dictionary<string,object>;
			foreach (var _objConfigEntry in _dic["levelupconfig"] as List<object>)
			{
				var _dicConfigEntry = _objConfigEntry as Dictionary<string,object>;
				JLevelUpConfigEntry _entry = new JLevelUpConfigEntry();
				_entry.level = int.Parse(_dicConfigEntry["level"].ToString());
				_entry.scoreneeded = int.Parse(_dicConfigEntry["scoreneeded"].ToString());
				_entry.rewardgold = int.Parse(_dicConfigEntry["rewardgold"].ToString());
				m_pLevelConfigList.Add(_entry);
			}
		}
		catch (System.Exception e)
		{
			// A missing key, a non-number or a wrong shape lands here, and the list is emptied so
			// it is never left half filled.
			Debug.Log(e);
			m_pLevelConfigList.Clear();
		}
	}

	public JLevelUpConfigEntry GetConfigByLevel(int level)
	{
		// Returns the first entry with that level, or null if none matches.
		return m_pLevelConfigList.Find(e => e.level == level);
	}
}
