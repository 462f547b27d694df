/*
 * Runs the game from a line-based console. Main registers every scene and prefab, loads scene 0,
 * and passes each input line to Command. Command turns a line into a click, key press, touch,
 * frame step or scene load and prints any result text. Click finds a handler either on the current
 * dock script by method name or on a named object, and refuses controls that are hidden or
 * disabled. Touch points the engine at an object's collider.
 */
using System;
using System.Reflection;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: click NAME [METHOD] | background | key NAME | touch PATH | frames N | screen | load SCENE | quit";
	const int Hold = 10; // frames a key or touch is held, as a player's tap lasts

	public static void Main(string[] args)
	{
		Register();
		Engine.LoadScene(0);
		Engine.Frame();
		string line;
		// The loop ends when the engine asks to quit, input ends (ReadLine returns null) or the
		// line is "quit".
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string r = Command(line);
			if (r.Length > 0) Console.WriteLine(r.TrimEnd('\n'));
		}
	}

	public static void Register()
	{
		MenuScene.Register();
		RaceScenes.Register();
	}

	public static string Command(string line)
	{
		// The split keeps at most three parts, so a[2] holds the method for click. rest is
		// everything after the command word, so "touch UI Root/Button" gives arg "UI" but rest "UI
		// Root/Button".
		string[] a = line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		string arg = a.Length > 1 ? a[1] : null, rest = arg == null ? null : line.Trim().Substring(a[0].Length).Trim();
		int n;
		KeyCode k;
		switch (a.Length == 0 ? "" : a[0])
		{
			case "": case "quit": return "";
			case "click": if (arg == null) break; return Click(arg, a.Length > 2 ? a[2] : null);
			// Pausing and resuming, then running one frame, acts out leaving the app and coming
			// back.
			case "background": Engine.ApplicationPause(true); Engine.ApplicationPause(false); Engine.Frame(); return "";
			case "key":
				if (arg == null || !Enum.TryParse(arg, true, out k)) break;
				// The key is held for Hold frames, and one more frame runs after release.
				Engine.KeyDown(k); Engine.Frames(Hold); Engine.KeyUp(k); Engine.Frame();
				return "";
			case "touch": if (arg == null) break; return Touch(rest);
			case "frames": if (!int.TryParse(arg, out n)) break; Engine.Frames(n); return "";
			case "screen": return dfGUIManager.Screen();
			case "load":
				if (arg == null) break;
				if (int.TryParse(arg, out n)) Engine.LoadScene(n); else Engine.LoadScene(rest);
				return "";
		}
		// An unknown command, or a missing or unparsable argument, falls through to the usage
		// text.
		return Usage;
	}

	static string Click(string name, string method)
	{
		GameObject cam = GameObject.Find("UI Root/UI Camera");
		// The dock is sought on the camera in order: the menu, then the race, then the tutorial.
		MonoBehaviour ui = cam == null ? null : (MonoBehaviour)cam.GetComponent<DockMenu>() ?? (MonoBehaviour)cam.GetComponent<DockPlayScene>() ?? cam.GetComponent<DockPlaySceneTutorial>();
		object target = ui;
		dfControl c = null;
		// A dock method is looked up only when no METHOD argument is given: "click OnClickBoss3"
		// calls DockMenu.OnClickBoss3 and checks _buttonBoss[3] from MenuScene.Clicks.
		MethodInfo m = ui == null || method != null ? null : ui.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
		if (m != null) MenuScene.Clicks.TryGetValue(name, out c);
		else
		{
			GameObject go = GameObject.Find(name);
			if (go == null) return "no " + name;
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
			{
				// UnityEngine's own behaviours are skipped. The first game behaviour with a
				// public, declared, parameterless method that is not a property accessor wins.
				if (b.GetType().Assembly == typeof(MonoBehaviour).Assembly) continue;
				foreach (MethodInfo mi in b.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if ((method == null || mi.Name == method) && mi.GetParameters().Length == 0 && !mi.IsSpecialName) { m = mi; break; }
				if (m != null) { target = b; break; }
			}
			if (m == null) return "no " + (method ?? "handler") + " on " + name;
			c = go.GetComponent<dfControl>();
			// Every dfControl from the object up to the root must be visible for the click to go
			// through.
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				dfControl shown = t.GetComponent<dfControl>();
				if (shown != null && !shown.IsVisible) return name + " is not on the screen";
			}
		}
		if (c != null && !c.IsEnabled) return name + " is disabled";
		try { m.Invoke(target, null); }
		catch (TargetInvocationException e) { Engine.Frame(); return (e.InnerException ?? e).ToString(); }
		Engine.Frame();
		return "";
	}

	static string Touch(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null) return "no " + path;
		GUITexture gt = go.GetComponent<GUITexture>();
		// The touch lands at the centre of the pixel inset: x 10, width 100, y 20 and height 50
		// give (60,45). Without a GUITexture it lands at (0,0).
		Vector2 pos = gt == null ? Vector2.zero : new Vector2(gt.pixelInset.x + gt.pixelInset.width / 2, gt.pixelInset.y + gt.pixelInset.height / 2);
		Engine.PointerTarget = go.GetComponent<Collider>();
		Engine.Touch(pos, TouchPhase.Began); Engine.Frames(Hold);
		Engine.Touch(pos, TouchPhase.Ended); Engine.Frame();
		// The target is cleared so later frames do not keep hitting this collider.
		Engine.PointerTarget = null;
		return "";
	}
}
