// Stand-in for the Daikon Forge GUI manager and language manager; Screen() lists the visible controls and their text.
using System.Text;
using UnityEngine;

public enum dfLanguageCode { EN, VI }

public class dfLanguageManager : MonoBehaviour
{
	public dfLanguageCode CurrentLanguage = dfLanguageCode.EN;

	public void LoadLanguage(dfLanguageCode language) { CurrentLanguage = language; }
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
	}
}
