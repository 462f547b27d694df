// Stand-in for the Unity engine's Time, Input, touches, key codes and Screen (not the real engine).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double s_Time, s_Unscaled;
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		/// <summary>
		/// Gives the simulated unscaled time that Engine.Frame sums, growing by fixedDeltaTime per
		/// frame, not wall-clock time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)s_Unscaled; } }
		internal static void Reset() { s_Time = s_Unscaled = 0; deltaTime = 0; fixedDeltaTime = 0.02f; timeScale = 1f; }
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		Escape = 27,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		static HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_DownNext = new HashSet<KeyCode>(), s_UpNext = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();
		static List<Touch> s_TouchNext = new List<Touch>();
		static Touch[] s_Touches = new Touch[0];
		static Dictionary<int, Vector2> s_LastTouch = new Dictionary<int, Vector2>();
		static bool s_MouseUpNext, s_MouseUp;
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;

		public static bool GetKey(KeyCode k) { return s_Held.Contains(k) || s_Up.Contains(k) && s_Down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return s_Up.Contains(k); }
		/// <summary>
		/// Only button 0 is tracked and other buttons always give false, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_MouseUp; }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }

		internal static void Press(KeyCode k, bool down)
		{
			if (down) { s_Held.Add(k); s_DownNext.Add(k); }
			else { s_Held.Remove(k); s_UpNext.Add(k); }
		}
		internal static void AddTouch(Vector2 position, TouchPhase phase)
		{
			Touch t = new Touch();
			int id = s_TouchNext.Count;
			t.position = position;
			t.phase = phase;
			Vector2 last;
			if (phase != TouchPhase.Began && s_LastTouch.TryGetValue(id, out last)) t.deltaPosition = position - last;
			s_LastTouch[id] = position;
			s_TouchNext.Add(t);
			mousePosition = position;
		}
		internal static void AddMouseUp(Vector2 position) { mousePosition = position; s_MouseUpNext = true; }
		internal static void BeginFrame()
		{
			HashSet<KeyCode> d = s_Down, u = s_Up;
			s_Down = s_DownNext; s_Up = s_UpNext; s_DownNext = d; s_UpNext = u;
			s_Touches = s_TouchNext.ToArray(); s_TouchNext.Clear();
			s_MouseUp = s_MouseUpNext; s_MouseUpNext = false;
		}
		internal static void EndFrame() { s_Down.Clear(); s_Up.Clear(); s_Touches = new Touch[0]; s_MouseUp = false; }
		internal static void Reset()
		{
			EndFrame(); s_Held.Clear(); s_DownNext.Clear(); s_UpNext.Clear(); s_TouchNext.Clear(); s_LastTouch.Clear();
			s_MouseUpNext = false; mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, writable values, not the real screen size Unity reports.
		/// </summary>
		public static int width = 1280, height = 720;
	}
}
