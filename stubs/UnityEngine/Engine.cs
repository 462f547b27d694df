// Stand-in for the Unity engine's player loop: scenes, prefabs, frames, lifecycle and input delivery (not the real engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static List<GameObject> s_Objects = new List<GameObject>();
		static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static List<MonoBehaviour> s_Pending = new List<MonoBehaviour>();
		static HashSet<object> s_PendingSet = new HashSet<object>(ReferenceEqualityComparer.Instance);
		static int s_Defer, s_PrefabBuild;
		static List<Object> s_DestroyQueue = new List<Object>();
		static Dictionary<string, KeyValuePair<int, Action>> s_Scenes = new Dictionary<string, KeyValuePair<int, Action>>();
		static Dictionary<string, Func<GameObject>> s_PrefabBuilders = new Dictionary<string, Func<GameObject>>();
		static Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
		static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static List<Invocation> s_Invokes = new List<Invocation>();
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> s_Methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		static string s_PendingLoad;
		static List<AsyncOperation> s_PendingOps = new List<AsyncOperation>();
		static int s_PendingWait;
		static double s_FixedAcc;
		internal static int s_Frame;
		static readonly object s_Skip = new object();

		class Invocation { public MonoBehaviour owner; public string method; public double at; }

		public static Collider PointerTarget;
		public static bool QuitRequested { get; internal set; }

		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray()) if (!go.m_Destroyed && go.transform.m_Parent == null) DestroyNow(go);
			s_Objects.Clear(); s_Behaviours.Clear(); s_Pending.Clear(); s_PendingSet.Clear();
			s_Defer = s_PrefabBuild = 0;
			s_DestroyQueue.Clear(); s_Scenes.Clear(); s_PrefabBuilders.Clear(); s_Prefabs.Clear();
			s_Coroutines.Clear(); s_Invokes.Clear(); s_PendingLoad = null; s_PendingOps.Clear();
			s_FixedAcc = 0; s_Frame = 0;
			PointerTarget = null; QuitRequested = false;
			Input.Reset(); Time.Reset(); Physics.Reset();
			Application.Reset();
			// Random is reseeded with 0 on each Reset, so ranges repeat from run to run, unlike
			// Unity, whose generator starts from a varying seed.
			Random.s_Rand = new System.Random(0);
		}

		public static void RegisterScene(string name, int buildIndex, Action build) { s_Scenes[name] = new KeyValuePair<int, Action>(buildIndex, build); }
		public static void RegisterPrefab(string path, Func<GameObject> build) { s_PrefabBuilders[path] = build; s_Prefabs.Remove(path); }

		public static void LoadScene(int buildIndex)
		{
			foreach (KeyValuePair<string, KeyValuePair<int, Action>> s in s_Scenes)
				if (s.Value.Key == buildIndex) { LoadScene(s.Key); return; }
			Debug.LogError("Level " + buildIndex + " not found");
		}
		public static void LoadScene(string name)
		{
			KeyValuePair<int, Action> scene;
			if (!s_Scenes.TryGetValue(name, out scene)) { Debug.LogError("Level '" + name + "' not found"); return; }
			foreach (GameObject go in s_Objects.ToArray())
				if (go.transform.m_Parent == null && !go.m_Keep) DestroyNow(go);
			Application.s_LoadedLevelName = name;
			s_Defer++;
			try { scene.Value(); }
			catch (Exception e) { Debug.LogException(e); }
			finally { EndDefer(); }
		}

		/// <summary>
		/// Every frame advances time by exactly fixedDeltaTime, times timeScale for Time.time, not
		/// by measured wall-clock time as in Unity. With the default 0.02 and timeScale 1, each
		/// Frame runs exactly one FixedUpdate. At timeScale 0.5 the accumulator first holds 0.01,
		/// below the 0.01998 threshold, and reaches 0.02 only on the second frame, so FixedUpdate
		/// runs on alternate frames.
		/// </summary>
		public static void Frame()
		{
			s_Frame++;
			Time.s_Unscaled += Time.fixedDeltaTime;
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.s_Time += Time.deltaTime;
			Input.BeginFrame();
			RunStarts();
			float dt = Time.deltaTime;
			s_FixedAcc += dt;
			while (s_FixedAcc >= Time.fixedDeltaTime * 0.999f)
			{
				s_FixedAcc -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Running()) if (Runs(b)) Call(b, "FixedUpdate", null, true);
				Physics.Step();
			}
			Time.deltaTime = dt;
			RunStarts();
			foreach (MonoBehaviour b in Running()) if (Runs(b)) Call(b, "Update", null, true);
			foreach (Coroutine c in s_Coroutines.ToArray()) if (!c.m_Done && Ready(c)) Step(c);
			s_Coroutines.RemoveAll(c => c.m_Done);
			foreach (Invocation inv in s_Invokes.ToArray())
				if (inv.at <= Time.s_Time + 1e-6 && s_Invokes.Remove(inv) && inv.owner != null) Call(inv.owner, inv.method, null, false);
			foreach (MonoBehaviour b in Running()) if (Runs(b)) Call(b, "LateUpdate", null, true);
			while (s_DestroyQueue.Count > 0)
			{
				Object o = s_DestroyQueue[0];
				s_DestroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			Input.EndFrame();
			if (s_PendingLoad != null && s_PendingWait-- <= 0)
			{
				string name = s_PendingLoad;
				List<AsyncOperation> ops = new List<AsyncOperation>(s_PendingOps);
				s_PendingLoad = null; s_PendingOps.Clear();
				LoadScene(name);
				foreach (AsyncOperation op in ops) op.isDone = true;
			}
		}
		public static void Frames(int n) { for (int i = 0; i < n && !QuitRequested; i++) Frame(); }

		public static void KeyDown(KeyCode k) { Input.Press(k, true); }
		public static void KeyUp(KeyCode k) { Input.Press(k, false); }
		public static void Touch(Vector2 position, TouchPhase phase) { Input.AddTouch(position, phase); }
		public static void MouseUp(Vector2 position) { Input.AddMouseUp(position); }
		// the app sent to the background (true) or back (false): OnApplicationPause on every active script
		public static void ApplicationPause(bool pause) { foreach (GameObject go in s_Objects.ToArray()) SendMessage(go, "OnApplicationPause", pause, SendMessageOptions.DontRequireReceiver); }

		internal static void RequestLoad(string name, AsyncOperation op)
		{
			if (!s_Scenes.ContainsKey(name)) { Debug.LogError("Level '" + name + "' not found"); return; }
			s_PendingLoad = name;
			s_PendingWait = op != null ? 1 : 0; // an async load finishes a frame later, as in Unity
			if (op != null) s_PendingOps.Add(op);
		}
		internal static string SceneName(int index)
		{
			foreach (KeyValuePair<string, KeyValuePair<int, Action>> s in s_Scenes) if (s.Value.Key == index) return s.Key;
			return null;
		}

		internal static GameObject Prefab(string path)
		{
			GameObject go;
			if (s_Prefabs.TryGetValue(path, out go)) return go;
			Func<GameObject> build;
			if (!s_PrefabBuilders.TryGetValue(path, out build)) return null;
			s_PrefabBuild++;
			try { go = build(); }
			finally { s_PrefabBuild--; }
			s_Prefabs[path] = go;
			return go;
		}

		internal static void Register(GameObject go)
		{
			if (s_PrefabBuild > 0) go.m_Template = true;
			else s_Objects.Add(go);
		}
		internal static List<GameObject> SceneObjects() { return s_Objects; }

		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !go.m_Template) { s_Behaviours.Add(b); Refresh(b); }
			return c;
		}

		internal static void Refresh(GameObject go)
		{
			if (go == null) return;
			foreach (Component c in go.m_Components.ToArray()) if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
			foreach (Transform t in go.transform.m_Children.ToArray()) Refresh(t.gameObject);
		}

		internal static void Refresh(MonoBehaviour b)
		{
			GameObject go = b.m_GameObject;
			if (b.m_Destroyed || go == null || go.m_Template) return;
			if (s_Defer > 0) { if (s_PendingSet.Add(b)) s_Pending.Add(b); return; }
			bool active = go.activeInHierarchy;
			if (active && !b.m_Awoken) { b.m_Awoken = true; Call(b, "Awake", null, true); }
			if (active && b.enabled && !b.m_OnEnabled && !b.m_Destroyed) { b.m_OnEnabled = true; Call(b, "OnEnable", null, true); }
			else if ((!active || !b.enabled) && b.m_OnEnabled) { b.m_OnEnabled = false; Call(b, "OnDisable", null, true); }
			if (!active) StopCoroutines(b);
		}

		static void EndDefer()
		{
			if (--s_Defer > 0) return;
			while (s_Pending.Count > 0)
			{
				List<MonoBehaviour> list = s_Pending;
				s_Pending = new List<MonoBehaviour>();
				s_PendingSet.Clear();
				foreach (MonoBehaviour b in list) Refresh(b);
			}
		}

		static List<MonoBehaviour> Running() { return new List<MonoBehaviour>(s_Behaviours); }
		static bool Runs(MonoBehaviour b) { return b.m_Started && !b.m_Destroyed && b.enabled && b.gameObject.activeInHierarchy; }
		static void RunStarts()
		{
			foreach (MonoBehaviour b in Running())
				if (!b.m_Started && b.m_Awoken && !b.m_Destroyed && b.enabled && b.gameObject.activeInHierarchy)
				{ b.m_Started = true; Call(b, "Start", null, true); }
		}

		static MethodInfo Method(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo m;
			if (s_Methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition) { m = mi; if (mi.GetParameters().Length == 0) break; }
			s_Methods[key] = m;
			return m;
		}

		internal static object Call(MonoBehaviour b, string name, object arg, bool lifecycle)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			if (lifecycle && ps.Length > 0) return null;
			object[] args = ps.Length == 0 ? null : new object[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				object r = m.Invoke(b, args);
				// Any lifecycle method here that returns an IEnumerator, Update and Awake
				// included, is started as a coroutine. Among these calls Unity accepts that only
				// for Start and reports an error for methods such as Update or Awake.
				if (lifecycle && r is IEnumerator) StartCoroutine(b, (IEnumerator)r);
				return r;
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (Exception e) { Debug.LogException(e); }
			return null;
		}

		internal static bool SendMessage(GameObject go, string name, object arg, SendMessageOptions options)
		{
			bool found = false;
			if (go == null || !go.activeInHierarchy) return false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.m_Destroyed || Method(b.GetType(), name) == null) continue;
				found = true;
				object r = Call(b, name, arg, false);
				if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r);
			}
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_Stack.Push(routine);
			s_Coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in s_Coroutines) if (c.m_Owner == (object)owner) c.m_Done = true;
		}

		static bool Ready(Coroutine c)
		{
			if (c.m_Owner != null && (c.m_Owner.m_Destroyed || (c.m_Owner.gameObject != null && !c.m_Owner.gameObject.activeInHierarchy))) { c.m_Done = true; return false; }
			if (c.m_StepFrame >= s_Frame || c.m_WaitUntil > Time.s_Time + 1e-6) return false;
			Coroutine w = c.m_WaitFor as Coroutine;
			AsyncOperation op = c.m_WaitFor as AsyncOperation;
			return (w == null || w.m_Done) && (op == null || op.isDone);
		}

		static void Step(Coroutine c)
		{
			c.m_StepFrame = s_Frame;
			c.m_WaitFor = null;
			c.m_WaitUntil = 0;
			while (!c.m_Done)
			{
				IEnumerator top = c.m_Stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.m_Done = true; return; }
				if (!moved)
				{
					c.m_Stack.Pop();
					if (c.m_Stack.Count == 0) c.m_Done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { c.m_Stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) c.m_WaitUntil = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
				else if (y is Coroutine || y is AsyncOperation) c.m_WaitFor = y;
				return;
			}
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time)
		{
			Invocation inv = new Invocation();
			inv.owner = owner; inv.method = method; inv.at = Time.s_Time + time;
			s_Invokes.Add(inv);
		}
		internal static void CancelInvoke(MonoBehaviour owner) { s_Invokes.RemoveAll(i => i.owner == (object)owner); }

		internal static void Destroy(Object o)
		{
			if (o != null) s_DestroyQueue.Add(o);
		}

		static void DestroyNow(Object o)
		{
			if (o == null) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				Transform p = go.transform.m_Parent;
				if (p != null) p.m_Children.Remove(go.transform);
				DestroyTree(go);
			}
			else if (o is Transform) return;
			else if (o is Component)
			{
				Component c = (Component)o;
				DestroyComponent(c);
				if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
			}
			else o.m_Destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
			foreach (Transform t in go.transform.m_Children.ToArray()) DestroyTree(t.gameObject);
			s_Objects.Remove(go);
			go.m_Destroyed = true;
			if (PointerTarget != null && PointerTarget.m_GameObject == go) PointerTarget = null;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !b.m_Destroyed)
			{
				if (b.m_OnEnabled) { b.m_OnEnabled = false; Call(b, "OnDisable", null, true); }
				if (b.m_Awoken) Call(b, "OnDestroy", null, true);
				s_Behaviours.Remove(b);
				StopCoroutines(b);
				CancelInvoke(b);
			}
			c.m_Destroyed = true;
		}

		internal static Object Clone(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			Component comp = original as Component;
			GameObject src = original as GameObject ?? (comp != null ? comp.gameObject : null);
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			if (src == null) return (Object)Copy(original, map, true);
			s_Defer++;
			try
			{
				List<Component> comps = new List<Component>();
				GameObject copy = CopyTree(src, null, map, comps);
				copy.name = src.name + "(Clone)";
				copy.transform.localPosition = src.transform.position;
				copy.transform.localRotation = src.transform.rotation;
				foreach (Component c in comps) CopyFields(c, (Component)map[c], map, typeof(Component));
				return comp != null ? (Object)map[comp] : copy;
			}
			finally { EndDefer(); }
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<Component> comps)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag; go.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = go; map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			if (parent != null) { go.transform.m_Parent = parent; parent.m_Children.Add(go.transform); }
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = go;
				go.m_Components.Add(n);
				map[c] = n;
				comps.Add(c);
				if (n is MonoBehaviour && !go.m_Template) { s_Behaviours.Add((MonoBehaviour)n); Refresh((MonoBehaviour)n); }
			}
			foreach (Transform t in src.transform.m_Children) CopyTree(t.gameObject, go.transform, map, comps);
			return go;
		}

		/// <summary>
		/// Every instance field of a cloned component is copied, including private ones without
		/// SerializeField. Unity's Instantiate copies only serialized fields and leaves the others
		/// as the new instance's constructor and initializers set them.
		/// </summary>
		static void CopyFields(object src, object dst, Dictionary<object, object> map, Type stop)
		{
			for (Type t = src.GetType(); t != null && t != stop && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = Remap(f.GetValue(src), map);
					if (v != s_Skip) f.SetValue(dst, v);
				}
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Delegate) return s_Skip;
			object r;
			if (map.TryGetValue(v, out r)) return r;
			if (v is Object) return v;
			return Copy(v, map, false);
		}

		static object Elem(object v, Dictionary<object, object> map)
		{
			object r = Remap(v, map);
			return r == s_Skip ? v : r;
		}

		static object Copy(object v, Dictionary<object, object> map, bool any)
		{
			Type type = v.GetType();
			if (v is Array)
			{
				Array a = (Array)v;
				// A multidimensional array is shallow-cloned here. Unity does not serialize such
				// arrays, so its Instantiate does not carry them over.
				if (a.Rank != 1) return a.Clone();
				Array n = Array.CreateInstance(type.GetElementType(), a.Length);
				map[v] = n;
				for (int i = 0; i < a.Length; i++) n.SetValue(Elem(a.GetValue(i), map), i);
				return n;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)v, n = (IList)Activator.CreateInstance(type);
				map[v] = n;
				foreach (object o in l) n.Add(Elem(o, map));
				return n;
			}
			if (!any && (!type.IsDefined(typeof(SerializableAttribute), false) || type.Assembly == typeof(object).Assembly)) return s_Skip;
			object c = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			map[v] = c;
			CopyFields(v, c, map, typeof(Object));
			if (c is Object) ((Object)c).m_Name = ((Object)v).m_Name;
			return c;
		}
	}
}
