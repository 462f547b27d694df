/*
 * Loads upgrade data for seven cars from Resources text assets holding JSON. The constructor
 * creates one JCarWithUpgradePath per car and also collects them in _liCarWithUpgradePath in a
 * fixed order. For each car, a Load method takes only the first line of its asset and hands it to
 * the matching Parse method. That method decodes the line with Prime31's Json and writes into the
 * car's existing m_liUpgradePath entries, looking each one up by the name at the same index in
 * m_liNameUpgradePath. The two Convert helpers turn brace-wrapped number strings into int or float
 * lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Globalization;
using Prime31;

public class JUpgradePathConfig
{
    /// <summary>
    /// One object per car is created in the constructor, and the Load and Parse pair for that car
    /// fills it. The names here are what the code uses, even where the JSON root key spells the car
    /// differently.
    /// </summary>
    public JCarWithUpgradePath m_Madza = null;
    public JCarWithUpgradePath m_BMW = null;
    public JCarWithUpgradePath m_Tesla = null;
    public JCarWithUpgradePath m_HSV = null;
    public JCarWithUpgradePath m_Audi = null;
    public JCarWithUpgradePath m_Ferrari = null;
    public JCarWithUpgradePath m_Lamborghini = null;

    /// <summary>
    /// Holds the seven cars in the order they are added below (Madza at 0 through Lamborghini at
    /// 6), so any code that reads this list by position depends on that order.
    /// </summary>
    public  List<JCarWithUpgradePath> _liCarWithUpgradePath = new List<JCarWithUpgradePath>();

    public JUpgradePathConfig()
    {
        m_Madza = new JCarWithUpgradePath();
        m_BMW = new JCarWithUpgradePath();
        m_Tesla = new JCarWithUpgradePath();
        m_HSV = new JCarWithUpgradePath();
        m_Audi = new JCarWithUpgradePath();
        m_Ferrari = new JCarWithUpgradePath();
        m_Lamborghini = new JCarWithUpgradePath();


        // The order of these Add calls fixes each car's index in _liCarWithUpgradePath. Reordering
        // them moves the cars to new indices.
        _liCarWithUpgradePath.Add(m_Madza);
        _liCarWithUpgradePath.Add(m_BMW);
        _liCarWithUpgradePath.Add(m_Tesla);
        _liCarWithUpgradePath.Add(m_HSV);
        _liCarWithUpgradePath.Add(m_Audi);
        _liCarWithUpgradePath.Add(m_Ferrari);
        _liCarWithUpgradePath.Add(m_Lamborghini);
    }

	/// <summary>
	/// If no asset exists at path, or it is not a TextAsset, t is null and t.text throws here,
	/// outside any try, so the caller gets the exception instead of a log entry. Only the first
	/// line is read, so the whole JSON document must sit on one line and any later lines are
	/// ignored. For empty text, ReadLine returns null and that null is what reaches the parser.
	/// </summary>
	public void LoadMadzaUpgradePathConfig(string path)
	{
		TextAsset t = Resources.Load(path) as TextAsset;
		StringReader reader = new StringReader(t.text);
		string content = reader.ReadLine();
		ParseMadzaUpgradePathConfig(content);
	}

    /// <summary>
    /// Same steps as the Madza loader, ending in the BMW parser, which expects a different root
    /// key.
    /// </summary>
    public void LoadBMWUpgradePathConfig(string path)
    {
        TextAsset t = Resources.Load(path) as TextAsset;
        StringReader reader = new StringReader(t.text);
        string content = reader.ReadLine();
        ParseBMWUpgradePathConfig(content);
    }

    /// <summary>
    /// Same steps as the Madza loader, feeding the Tesla parser.
    /// </summary>
    public void LoadTeslaUpgradePathConfig(string path)
    {

        TextAsset t = Resources.Load(path) as TextAsset;
        StringReader reader = new StringReader(t.text);
        string content = reader.ReadLine();
        ParseTeslaUpgradePathConfig(content);
    }

    /// <summary>
    /// Same steps as the Madza loader, feeding the HSV parser and its own root key.
    /// </summary>
    public void LoadHSVUpgradePathConfig(string path)
    {
        TextAsset t = Resources.Load(path) as TextAsset;
        StringReader reader = new StringReader(t.text);
        string content = reader.ReadLine();
        ParseHSVUpgradePathConfig(content);
    }

    /// <summary>
    /// Same steps as the Madza loader, feeding the Audi parser.
    /// </summary>
    public void LoadAudiUpgradePathConfig(string path)
    {
        TextAsset t = Resources.Load(path) as TextAsset;
        StringReader reader = new StringReader(t.text);
        string content = reader.ReadLine();
        ParseAudiUpgradePathConfig(content);
    }

    /// <summary>
    /// Same steps as the Madza loader, feeding the Ferrari parser.
    /// </summary>
    public void LoadFerrariUpgradePathConfig(string path)
    {
        TextAsset t = Resources.Load(path) as TextAsset;
        StringReader reader = new StringReader(t.text);
        string content = reader.ReadLine();
        ParseFerrariUpgradePathConfig(content);
    }

    /// <summary>
    /// Same steps as the Madza loader, feeding the Lamborghini parser.
    /// </summary>
    public void LoadLamborghiniUpgradePathConfig(string path)
    {
        TextAsset t = Resources.Load(path) as TextAsset;
        StringReader reader = new StringReader(t.text);
        string content = reader.ReadLine();
        ParseLamborghiniUpgradePathConfig(content);
    }


    /// <summary>
    /// Expects a root object whose key holds an array of objects. Each object maps every
    /// upgrade-path name to an array, and the first element of that array is an object with the
    /// keys ID, Sell, Turn Speed, Normal Speed, Max Speed, Acceleration, Price($), Price(G) and
    /// Wait time. Every object in the root array is written onto the same m_liUpgradePath entries,
    /// so when the array has several objects, the last one's values win.
    /// </summary>
    public void ParseMadzaUpgradePathConfig(string content)
    {
        try
        {
            Dictionary<string, object> _dictConfigDecode = Json.jsonDecode(content) as Dictionary<string, object>;
            // A wrong JSON type turns an as-cast into null, which then throws a
            // NullReferenceException. A missing key throws a KeyNotFoundException. Both are caught
            // and logged below.
            List<object> _lstRoot = _dictConfigDecode["UpgradeConfig_Madza"] as List<object>;

            foreach (object _Object in _lstRoot)
            {
                Dictionary<string, object> _dictUpgradePathDecode = _Object as Dictionary<string, object>;

                // The loop runs over m_liUpgradePath.Count but reads names from
                // m_liNameUpgradePath, so the name list must be at least as long and aligned by
                // index. Otherwise the lookup throws, or fills an entry from the wrong JSON key.
                for (int i = 0; i < m_Madza.m_liUpgradePath.Count; i++)
                {
                    List<object> _liupgradepath = _dictUpgradePathDecode[m_Madza.m_liNameUpgradePath[i]] as List<object>;

                    // Only element 0 of each path's array is read. Any further elements are
                    // ignored.
                    Dictionary<string, object> _dictupgradepath = _liupgradepath[0] as Dictionary<string, object>;

                    m_Madza.m_liUpgradePath[i].m_strID = _dictupgradepath["ID"].ToString();
                    // bool.Parse accepts only true or false in any letter case, with surrounding
                    // whitespace allowed. Any other text throws a FormatException and ends this
                    // car's parse.
                    m_Madza.m_liUpgradePath[i].m_isSell = bool.Parse(_dictupgradepath["Sell"].ToString());
                    // These level values must be stored as JSON strings such as "{1, 2, 3}",
                    // because the decoded value's ToString is what gets tokenised. A decoded array
                    // would not print as numbers.
                    m_Madza.m_liUpgradePath[i].m_liTurnSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Turn Speed"].ToString());
                    m_Madza.m_liUpgradePath[i].m_liNormalSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Normal Speed"].ToString());
                    m_Madza.m_liUpgradePath[i].m_liMaxSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Max Speed"].ToString());
                    // Acceleration is the one level field parsed as floats, using invariant
                    // culture, so "1.5" reads the same whatever the device locale.
                    m_Madza.m_liUpgradePath[i].m_liAcceleration = ConvertStringtoFloatLevelUpgradePathValue(_dictupgradepath["Acceleration"].ToString());
                    m_Madza.m_liUpgradePath[i].m_liPrice_Coin = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price($)"].ToString());
                    m_Madza.m_liUpgradePath[i].m_liPrice_Gold = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price(G)"].ToString());
                    m_Madza.m_liUpgradePath[i].m_liWaitTime = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Wait time"].ToString());
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    #region - Parse -
    /// <summary>
    /// Same structure and field mapping as the Madza parser. Only the root key and the target car
    /// differ.
    /// </summary>
    public void ParseBMWUpgradePathConfig(string content)
    {
        try
        {
            Dictionary<string, object> _dictConfigDecode = Json.jsonDecode(content) as Dictionary<string, object>;
            // The root key carries a model suffix that the field name m_BMW lacks. The JSON must
            // use this exact key.
            List<object> _lstRoot = _dictConfigDecode["UpgradeConfig_BMWX6"] as List<object>;

            foreach (object _Object in _lstRoot)
            {
                Dictionary<string, object> _dictUpgradePathDecode = _Object as Dictionary<string, object>;

                for (int i = 0; i < m_BMW.m_liUpgradePath.Count; i++)
                {
                    List<object> _liupgradepath = _dictUpgradePathDecode[m_BMW.m_liNameUpgradePath[i]] as List<object>;

                    Dictionary<string, object> _dictupgradepath = _liupgradepath[0] as Dictionary<string, object>;

                    m_BMW.m_liUpgradePath[i].m_strID = _dictupgradepath["ID"].ToString();
                    m_BMW.m_liUpgradePath[i].m_isSell = bool.Parse(_dictupgradepath["Sell"].ToString());
                    m_BMW.m_liUpgradePath[i].m_liTurnSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Turn Speed"].ToString());
                    m_BMW.m_liUpgradePath[i].m_liNormalSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Normal Speed"].ToString());
                    m_BMW.m_liUpgradePath[i].m_liMaxSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Max Speed"].ToString());
                    m_BMW.m_liUpgradePath[i].m_liAcceleration = ConvertStringtoFloatLevelUpgradePathValue(_dictupgradepath["Acceleration"].ToString());
                    m_BMW.m_liUpgradePath[i].m_liPrice_Coin = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price($)"].ToString());
                    m_BMW.m_liUpgradePath[i].m_liPrice_Gold = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price(G)"].ToString());
                    m_BMW.m_liUpgradePath[i].m_liWaitTime = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Wait time"].ToString());
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Same structure as the Madza parser, writing into m_Tesla.
    /// </summary>
    public void ParseTeslaUpgradePathConfig(string content)
    {
        try
        {
            Dictionary<string, object> _dictConfigDecode = Json.jsonDecode(content) as Dictionary<string, object>;
            List<object> _lstRoot = _dictConfigDecode["UpgradeConfig_Tesla"] as List<object>;

            foreach (object _Object in _lstRoot)
            {
                Dictionary<string, object> _dictUpgradePathDecode = _Object as Dictionary<string, object>;

                for (int i = 0; i < m_Tesla.m_liUpgradePath.Count; i++)
                {
                    List<object> _liupgradepath = _dictUpgradePathDecode[m_Tesla.m_liNameUpgradePath[i]] as List<object>;

                    Dictionary<string, object> _dictupgradepath = _liupgradepath[0] as Dictionary<string, object>;

                    m_Tesla.m_liUpgradePath[i].m_strID = _dictupgradepath["ID"].ToString();
                    m_Tesla.m_liUpgradePath[i].m_isSell = bool.Parse(_dictupgradepath["Sell"].ToString());
                    m_Tesla.m_liUpgradePath[i].m_liTurnSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Turn Speed"].ToString());
                    m_Tesla.m_liUpgradePath[i].m_liNormalSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Normal Speed"].ToString());
                    m_Tesla.m_liUpgradePath[i].m_liMaxSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Max Speed"].ToString());
                    m_Tesla.m_liUpgradePath[i].m_liAcceleration = ConvertStringtoFloatLevelUpgradePathValue(_dictupgradepath["Acceleration"].ToString());
                    m_Tesla.m_liUpgradePath[i].m_liPrice_Coin = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price($)"].ToString());
                    m_Tesla.m_liUpgradePath[i].m_liPrice_Gold = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price(G)"].ToString());
                    m_Tesla.m_liUpgradePath[i].m_liWaitTime = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Wait time"].ToString());
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Same structure as the Madza parser, writing into m_HSV. The root key includes a suffix the
    /// field name lacks.
    /// </summary>
    public void ParseHSVUpgradePathConfig(string content)
    {
        try
        {
            Dictionary<string, object> _dictConfigDecode = Json.jsonDecode(content) as Dictionary<string, object>;
            List<object> _lstRoot = _dictConfigDecode["UpgradeConfig_HSVGTS"] as List<object>;

            foreach (object _Object in _lstRoot)
            {
                Dictionary<string, object> _dictUpgradePathDecode = _Object as Dictionary<string, object>;

                for (int i = 0; i < m_HSV.m_liUpgradePath.Count; i++)
                {
                    List<object> _liupgradepath = _dictUpgradePathDecode[m_HSV.m_liNameUpgradePath[i]] as List<object>;

                    Dictionary<string, object> _dictupgradepath = _liupgradepath[0] as Dictionary<string, object>;

                    m_HSV.m_liUpgradePath[i].m_strID = _dictupgradepath["ID"].ToString();
                    m_HSV.m_liUpgradePath[i].m_isSell = bool.Parse(_dictupgradepath["Sell"].ToString());
                    m_HSV.m_liUpgradePath[i].m_liTurnSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Turn Speed"].ToString());
                    m_HSV.m_liUpgradePath[i].m_liNormalSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Normal Speed"].ToString());
                    m_HSV.m_liUpgradePath[i].m_liMaxSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Max Speed"].ToString());
                    m_HSV.m_liUpgradePath[i].m_liAcceleration = ConvertStringtoFloatLevelUpgradePathValue(_dictupgradepath["Acceleration"].ToString());
                    m_HSV.m_liUpgradePath[i].m_liPrice_Coin = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price($)"].ToString());
                    m_HSV.m_liUpgradePath[i].m_liPrice_Gold = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price(G)"].ToString());
                    m_HSV.m_liUpgradePath[i].m_liWaitTime = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Wait time"].ToString());
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Same structure as the Madza parser, writing into m_Audi. The root key includes a suffix the
    /// field name lacks.
    /// </summary>
    public void ParseAudiUpgradePathConfig(string content)
    {
        try
        {
            Dictionary<string, object> _dictConfigDecode = Json.jsonDecode(content) as Dictionary<string, object>;
            List<object> _lstRoot = _dictConfigDecode["UpgradeConfig_AudiR8"] as List<object>;

            foreach (object _Object in _lstRoot)
            {
                Dictionary<string, object> _dictUpgradePathDecode = _Object as Dictionary<string, object>;

                for (int i = 0; i < m_Audi.m_liUpgradePath.Count; i++)
                {
                    List<object> _liupgradepath = _dictUpgradePathDecode[m_Audi.m_liNameUpgradePath[i]] as List<object>;

                    Dictionary<string, object> _dictupgradepath = _liupgradepath[0] as Dictionary<string, object>;

                    m_Audi.m_liUpgradePath[i].m_strID = _dictupgradepath["ID"].ToString();
                    m_Audi.m_liUpgradePath[i].m_isSell = bool.Parse(_dictupgradepath["Sell"].ToString());
                    m_Audi.m_liUpgradePath[i].m_liTurnSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Turn Speed"].ToString());
                    m_Audi.m_liUpgradePath[i].m_liNormalSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Normal Speed"].ToString());
                    m_Audi.m_liUpgradePath[i].m_liMaxSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Max Speed"].ToString());
                    m_Audi.m_liUpgradePath[i].m_liAcceleration = ConvertStringtoFloatLevelUpgradePathValue(_dictupgradepath["Acceleration"].ToString());
                    m_Audi.m_liUpgradePath[i].m_liPrice_Coin = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price($)"].ToString());
                    m_Audi.m_liUpgradePath[i].m_liPrice_Gold = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price(G)"].ToString());
                    m_Audi.m_liUpgradePath[i].m_liWaitTime = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Wait time"].ToString());
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Same structure as the Madza parser, writing into m_Ferrari.
    /// </summary>
    public void ParseFerrariUpgradePathConfig(string content)
    {
        try
        {
            Dictionary<string, object> _dictConfigDecode = Json.jsonDecode(content) as Dictionary<string, object>;
            List<object> _lstRoot = _dictConfigDecode["UpgradeConfig_Ferrari"] as List<object>;

            foreach (object _Object in _lstRoot)
            {
                Dictionary<string, object> _dictUpgradePathDecode = _Object as Dictionary<string, object>;

                for (int i = 0; i < m_Ferrari.m_liUpgradePath.Count; i++)
                {
                    List<object> _liupgradepath = _dictUpgradePathDecode[m_Ferrari.m_liNameUpgradePath[i]] as List<object>;

                    Dictionary<string, object> _dictupgradepath = _liupgradepath[0] as Dictionary<string, object>;

                    m_Ferrari.m_liUpgradePath[i].m_strID = _dictupgradepath["ID"].ToString();
                    m_Ferrari.m_liUpgradePath[i].m_isSell = bool.Parse(_dictupgradepath["Sell"].ToString());
                    m_Ferrari.m_liUpgradePath[i].m_liTurnSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Turn Speed"].ToString());
                    m_Ferrari.m_liUpgradePath[i].m_liNormalSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Normal Speed"].ToString());
                    m_Ferrari.m_liUpgradePath[i].m_liMaxSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Max Speed"].ToString());
                    m_Ferrari.m_liUpgradePath[i].m_liAcceleration = ConvertStringtoFloatLevelUpgradePathValue(_dictupgradepath["Acceleration"].ToString());
                    m_Ferrari.m_liUpgradePath[i].m_liPrice_Coin = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price($)"].ToString());
                    m_Ferrari.m_liUpgradePath[i].m_liPrice_Gold = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price(G)"].ToString());
                    m_Ferrari.m_liUpgradePath[i].m_liWaitTime = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Wait time"].ToString());
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>
    /// Same structure as the Madza parser, writing into m_Lamborghini.
    /// </summary>
    public void ParseLamborghiniUpgradePathConfig(string content)
    {
        try
        {
            Dictionary<string, object> _dictConfigDecode = Json.jsonDecode(content) as Dictionary<string, object>;
            List<object> _lstRoot = _dictConfigDecode["UpgradeConfig_Lamborghini"] as List<object>;

            foreach (object _Object in _lstRoot)
            {
                Dictionary<string, object> _dictUpgradePathDecode = _Object as Dictionary<string, object>;

                for (int i = 0; i < m_Lamborghini.m_liUpgradePath.Count; i++)
                {
                    List<object> _liupgradepath = _dictUpgradePathDecode[m_Lamborghini.m_liNameUpgradePath[i]] as List<object>;

                    Dictionary<string, object> _dictupgradepath = _liupgradepath[0] as Dictionary<string, object>;

                    m_Lamborghini.m_liUpgradePath[i].m_strID = _dictupgradepath["ID"].ToString();
                    m_Lamborghini.m_liUpgradePath[i].m_isSell = bool.Parse(_dictupgradepath["Sell"].ToString());
                    m_Lamborghini.m_liUpgradePath[i].m_liTurnSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Turn Speed"].ToString());
                    m_Lamborghini.m_liUpgradePath[i].m_liNormalSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Normal Speed"].ToString());
                    m_Lamborghini.m_liUpgradePath[i].m_liMaxSpeed = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Max Speed"].ToString());
                    m_Lamborghini.m_liUpgradePath[i].m_liAcceleration = ConvertStringtoFloatLevelUpgradePathValue(_dictupgradepath["Acceleration"].ToString());
                    m_Lamborghini.m_liUpgradePath[i].m_liPrice_Coin = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price($)"].ToString());
                    m_Lamborghini.m_liUpgradePath[i].m_liPrice_Gold = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Price(G)"].ToString());
                    m_Lamborghini.m_liUpgradePath[i].m_liWaitTime = ConvertStringtoIntLevelUpgradePathValue(_dictupgradepath["Wait time"].ToString());
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }
    #endregion

    /// <summary>
    /// Removes every brace, splits on spaces and commas, and drops empty tokens. For example,
    /// "{100, 200,300}" becomes the tokens 100, 200 and 300, which gives [100, 200, 300], while
    /// "{}" or "" gives an empty list.
    /// </summary>
    public List<int> ConvertStringtoIntLevelUpgradePathValue(string _stringFormat)
    {
        List<int> _temp = new List<int>();

        string[] _arrTemp = _stringFormat.Replace("{",string.Empty).Replace("}", string.Empty).Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < _arrTemp.Length; i++)
        {
            // int.Parse throws on a token such as "1.5" or on a value beyond int range. Inside the
            // Parse methods that exception is caught and logged.
            _temp.Add(int.Parse(_arrTemp[i]));
        }

        return _temp;
    }

    /// <summary>
    /// Tokenises exactly like the int helper. Because the comma is a separator, a decimal comma
    /// cannot be used: "1,5" becomes [1, 5], not 1.5, while "{0.5, 1.25}" becomes [0.5, 1.25].
    /// </summary>
    public List<float> ConvertStringtoFloatLevelUpgradePathValue(string _stringFormat)
    {
        List<float> _temp = new List<float>();

        string[] _arrTemp = _stringFormat.Replace("{", string.Empty).Replace("}", string.Empty).Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < _arrTemp.Length; i++)
        {
            _temp.Add(float.Parse(_arrTemp[i], CultureInfo.InvariantCulture));
        }

        return _temp;
    }
}
