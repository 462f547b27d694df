// Stand-in for the Unity engine's Object, Debug and script attributes (not the real engine).
using System;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		internal readonly int m_Id = ++s_NextId;
		internal bool m_Destroyed;
		internal string m_Name = "";
		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.m_Destroyed, bn = (object)b == null || b.m_Destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return (o == null || o is Object) && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Engine.Clone(original); }
		public static void DestroyObject(Object obj) { Engine.Destroy(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (go != null) go.transform.root.gameObject.m_Keep = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			// Messages print only when the GAME_LOG environment variable is "1", unlike Unity,
			// which always logs them.
			if (Environment.GetEnvironmentVariable("GAME_LOG") == "1") Console.Error.WriteLine(message);
		}
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception e)
		{
			string at = e.StackTrace == null ? "" : " " + e.StackTrace.Split('\n')[0].Trim();
			Console.Error.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + at);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// The bounds are dropped here, unlike Unity, which keeps them as min and max fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
