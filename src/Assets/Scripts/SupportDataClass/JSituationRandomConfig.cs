using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Prime31;

public class JSituationRandomConfig 
{
	public List<JSituationRandomConfigEntry> m_pSituationRandomConfigList = new List<JSituationRandomConfigEntry>();
	
	public JSituationRandomConfig ()
	{
		m_pSituationRandomConfigList.Clear();
	}
	
	public JSituationRandomConfig (string content)
	{
		Parse(content);
	}
	
	public void Load(string path)
	{
		TextAsset txtFile = Resources.Load(path) as TextAsset;
		StringReader reader = new StringReader(txtFile.text);
		string content = reader.ReadLine();
		Parse(content);
	}
	
	public void Parse (string content)
	{	
		try 
		{
			m_pSituationRandomConfigList.Clear();
			var _dic = Json.jsonDecode(content) as Dictionary<string,object>;
			
			var _liSituationConfigList = _dic["situationconfig"] as List<object>;
			foreach (var _objConfigEntry in _liSituationConfigList)
			{
				var _dicConfigEntry = _objConfigEntry as Dictionary<string,object>;
				
				JSituationRandomConfigEntry _entry = new JSituationRandomConfigEntry();
				
				_entry.level = int.Parse(_dicConfigEntry["level"].ToString());
				_entry.blue = int.Parse(_dicConfigEntry["blue"].ToString());
				_entry.green = int.Parse(_dicConfigEntry["green"].ToString());
				_entry.red = int.Parse(_dicConfigEntry["red"].ToString());
				
				m_pSituationRandomConfigList.Add(_entry);
			}	
		}
		catch (System.Exception e)
		{
			#if UNITY_EDITOR
			Debug.Log(e);
			#endif
			m_pSituationRandomConfigList.Clear();
		}
	}
}
