// Stand-in for the Daikon Forge GUI manager and language manager; Screen() lists the visible controls and their text.
using System;
using System.Text;
using UnityEngine;

public enum dfLanguageCode { EN, VI }

public class dfLanguageManager : MonoBehaviour
{
	public dfLanguageCode CurrentLanguage = dfLanguageCode.EN;
	public TextAsset DataFile; // lines "KEY,EN,VI": a key, then its text in each language

	void Start() { LoadLanguage(CurrentLanguage); }

	public void LoadLanguage(dfLanguageCode language)
	{
		CurrentLanguage = language;
		string[] lines = DataFile.text.Split('\n');
		int column = Array.IndexOf(lines[0].Trim().Split(','), language.ToString());
		dfButton[] buttons = GetComponentsInChildren<dfButton>();
		foreach (string line in lines)
		{
			string[] f = line.Trim().Split(',');
			foreach (dfButton b in buttons)
				if (b.LocalizationKey == f[0]) b.Text = f[column];
		}
	}
}

public class dfGUIManager : MonoBehaviour
{
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject go in Engine.SceneObjects())
			if (go.transform.parent == null) List(go.transform, sb);
		return sb.ToString();
	}

	static void List(Transform t, StringBuilder sb)
	{
		if (!t.gameObject.activeSelf) return;
		dfControl c = t.GetComponent<dfControl>();
		if (c != null && !c.IsVisible) return;
		if (c != null) sb.AppendLine((c.ScreenText == null ? t.name : t.name + ": " + c.ScreenText) + (c.IsEnabled ? "" : " (disabled)"));
		foreach (Transform child in t.m_Children) List(child, sb);
		GUIText g = t.GetComponent<GUIText>();
		if (g != null && g.enabled) sb.AppendLine(t.name + ": " + g.text.Replace("\n", "; "));
	}
}
