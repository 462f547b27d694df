/*
 * Builds the race scenes in code and registers them with the engine. Both races share one builder
 * that differs in the tutorial script, the dock type and the LoadInfo object, while "Loading" is
 * just a LoadingGame. Race builds the UI camera with its dock script and fills the dock's nested
 * uiTOP and uiCENTER holders by reflection with controls named after their fields. It then wires
 * the start countdown and adds the camera rig, the traffic and item factories, and the two
 * steering buttons. Register also registers Prefabs, since the race loads those paths.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// The race scenes: "Stage_002" (the first-play tutorial race), "Stage_001" (the race) and "Loading".
public static class RaceScenes
{
	public static void Register()
	{
		// The tutorial race gets index 0, the one Program.Main passes to Engine.LoadScene at
		// start.
		Engine.RegisterScene("Stage_002", 0, () => Race(true));
		Engine.RegisterScene("Stage_001", 2, () => Race(false));
		Engine.RegisterScene("Loading", 3, () => Build.Add<LoadingGame>(Build.Obj("LoadingGame")));
		Prefabs.Register();
	}

	static void Race(bool tutorial)
	{
		GameObject game = Build.Obj("AutoRacing_Game");
		GameObject ui = Build.Obj("UI Root", game);
		Build.Add<dfGUIManager>(ui);
		GameObject cam = Build.Obj("UI Camera", ui, "MainGameUICamera");
		Build.Add<Camera>(cam);
		if (tutorial) Build.Add<TuTorial>(cam);
		Type dock = tutorial ? typeof(DockPlaySceneTutorial) : typeof(DockPlayScene);
		// The dock type is chosen at run time, so it is added by Type and its fields are set
		// through dock.GetField.
		Component script = cam.AddComponent(dock);

		Build.Add<dfTweenFloat>(Ctl<dfTextureSprite>("TextureSpriteCrash", ui, false).gameObject);
		GameObject main = Ctl<dfPanel>("PanelMain", ui, true).gameObject;
		Ctl<dfSprite>("SpriteLeft", main, true);
		Ctl<dfSprite>("SpriteRight", main, true);
		dfSprite shield = Ctl<dfSprite>("SpriteShield", main, true);
		Build.Add<dfTweenColor32>(shield.gameObject);
		Build.Add<dfTweenVector2>(shield.gameObject);
		GameObject awesome = Ctl<dfLabel>("LabelAwesome", main, false).gameObject;
		Build.Add<dfTweenGroup>(awesome);
		Build.Add<dfTweenVector2>(awesome);
		dfPanel center = Ctl<dfPanel>("PanelCenter", ui, false);

		// Each public field of uiTOP gets a shown control of its declared type, named after the
		// field, under PanelMain. _spriteShield instead reuses the sprite built above, so it keeps
		// its two tweens.
		object top = Activator.CreateInstance(dock.GetNestedType("uiTOP"));
		foreach (FieldInfo f in top.GetType().GetFields())
			f.SetValue(top, f.Name == "_spriteShield" ? shield : Ctl(f.FieldType, f.Name, main, true));
		dock.GetField("m_TOP").SetValue(script, top);
		// Center must run before the _label3 lookup below, because Center is what places _label3
		// directly under the UI Root.
		dock.GetField("m_CENTER").SetValue(script, Center(dock.GetNestedType("uiCENTER"), center.gameObject, ui));
		// the countdowns' tween events, bound as the scene binds them: the start one runs at once; _label3's after a resume
		dfTweenVector2 countdown = Build.Add<dfTweenVector2>(Build.Obj("Countdown", ui));
		countdown.AutoRun = true;
		countdown.Length = 3f;
		// SendMessage calls the named method on the dock's object by name; no reference to the
		// dock's type is needed.
		countdown.TweenStarted += t => script.SendMessage("PlayRaceCountdown");
		countdown.TweenCompleted += t => { script.SendMessage("PlayGoCountdown"); script.SendMessage("GoRace"); };
		Transform label3 = ui.transform.Find("_label3");
		if (label3 != null)
		{
			label3.GetComponent<dfTweenVector2>().Length = 3f;
			label3.GetComponent<dfTweenVector2>().TweenCompleted += t => { label3.GetComponent<dfLabel>().Hide(); script.SendMessage("GoRace"); };
		}
		dock.GetField("_panelCenter").SetValue(script, center);
		dock.GetField("_labelDistance").SetValue(script, Ctl<dfLabel>("_labelDistance", main, true));

		GameObject fx = Prefabs.Coins(Build.Obj("PlayerPartical", game));
		TargetToPlayer follow = Build.Add<TargetToPlayer>(fx);
		follow.m_efAwesome = Prefabs.Off(Build.Obj("Awesome", fx));
		follow.m_efPerfect = Prefabs.Off(Build.Obj("Perfect", fx));
		follow.m_efSpeedUp = Prefabs.Off(Build.Obj("SpeedUp", fx));

		GameObject cameras = Build.Obj("MainCameraManager", game);
		Build.Add<BehaviourCameraMovement>(cameras);
		GameObject mainCamera = Build.Obj("MainCamera", cameras);
		GameObject eye = Build.Obj("GameObject", mainCamera, "MainCamera");
		mainCamera.transform.localPosition = new Vector3(0, 4, 0);
		Build.Add<Camera>(eye);
		Build.Add<Animator>(eye);

		Build.Obj("Root", game, "Root");
		GameObject situations = Build.Obj("SituationManager", game);
		Build.Add<CSituationFactory>(situations);
		Build.Add<EnemyController>(Build.Obj("EnemyController", situations));
		Build.Add<ItemController>(Build.Obj("ItemController", situations));
		Prefabs.Traffic(situations);
		Prefabs.Items(situations);

		// Each button is an object named after its type, at x -100 or 100 and y 500, with a
		// Collider that the touch command hands to the engine as its target.
		foreach (Type button in new[] { typeof(BLeft), typeof(BRight) })
		{
			GameObject go = Build.Obj(button.Name, game);
			go.transform.localPosition = new Vector3(button == typeof(BLeft) ? -100 : 100, 500, 0);
			Build.Add<Collider>(go);
			go.AddComponent(button);
		}
		if (!tutorial)
		{
			GameObject info = Build.Obj("LoadInfo", game);
			Build.Add<GUIText>(info);
			Build.Add<LoadInfo>(info);
		}
	}

	// the centre panels start hidden; each control sits in the panel listed before it (the shop's gold buttons in their panels)
	static object Center(Type type, GameObject center, GameObject ui)
	{
		object o = Activator.CreateInstance(type);
		Dictionary<string, GameObject> panels = new Dictionary<string, GameObject>();
		foreach (FieldInfo f in type.GetFields())
			if (f.FieldType == typeof(dfPanel))
			{
				// Gold panels go under _panelMiniShop, which must already be in the dictionary
				// from an earlier field, and panels ending in "Tutorial" go under the UI Root.
				// Only _panelStartTutorial starts shown.
				GameObject parent = f.Name.StartsWith("_panelGold") ? panels["_panelMiniShop"] : f.Name.EndsWith("Tutorial") ? ui : center;
				dfPanel p = Ctl<dfPanel>(f.Name, parent, f.Name == "_panelStartTutorial");
				panels[f.Name] = p.gameObject;
				f.SetValue(o, p);
			}
		GameObject owner = center;
		foreach (FieldInfo f in type.GetFields())
		{
			string n = f.Name;
			// owner follows the last non-gold panel seen, so controls listed before any panel land
			// in the centre panel.
			if (f.FieldType == typeof(dfPanel)) { if (!n.StartsWith("_panelGold")) owner = panels[n]; continue; }
			// "_buttonGold" is 11 characters long, so _buttonGold2 goes under _panelGold2.
			GameObject parent = n.StartsWith("_buttonGold") ? panels["_panelGold" + n.Substring(11)] : n == "_labelBossUnlock" ? panels["_panelWin"]
				: n == "_labelOutOfMoney" ? panels["_panelMiniShop"] : n == "_label3" ? ui : owner;
			Component c = Ctl(f.FieldType, n, parent, n != "_label3");
			if (n == "_label3") Build.Add<dfTweenVector2>(c.gameObject);
			f.SetValue(o, c);
		}
		return o;
	}

	static Component Ctl(Type type, string name, GameObject parent, bool visible)
	{
		Component c = Build.Obj(name, parent).AddComponent(type);
		if (c is dfSlider) ((dfSlider)c).Thumb = Build.Add<dfSprite>(Build.Obj("Thumb", c.gameObject));
		// Hiding casts to dfControl, so a hidden control must be a dfControl type or the cast
		// throws.
		if (!visible) ((dfControl)c).Hide();
		return c;
	}

	static T Ctl<T>(string name, GameObject parent, bool visible) where T : Component
	{
		return (T)Ctl(typeof(T), name, parent, visible);
	}
}
