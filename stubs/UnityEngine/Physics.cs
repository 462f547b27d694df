// Stand-in for the Unity engine's colliders, Rigidbody and Physics (not the real engine).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; }
				return null;
			}
		}
	}

	/// <summary>
	/// Empty here, unlike Unity's Rigidbody with its mass, velocity and forces.
	/// </summary>
	public class Rigidbody : Component
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		static HashSet<long> s_Contacts = new HashSet<long>();
		static Dictionary<long, KeyValuePair<Collider, Collider>> s_Pairs = new Dictionary<long, KeyValuePair<Collider, Collider>>();

		/// <summary>
		/// The ray is ignored: the hit is whatever collider Engine.PointerTarget names, if live,
		/// unlike Unity, which casts the ray against scene colliders.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Collider c = Engine.PointerTarget;
			if (!Live(c)) return false;
			hitInfo.collider = c;
			return true;
		}

		internal static void Reset() { s_Contacts.Clear(); s_Pairs.Clear(); }

		static bool Live(Collider c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }

		internal static void Step()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Engine.SceneObjects())
				foreach (Component c in go.m_Components) if (c is Collider && Live((Collider)c)) all.Add((Collider)c);
			int n = all.Count;
			Vector3[] lo = new Vector3[n], hi = new Vector3[n];
			Rigidbody[] body = new Rigidbody[n];
			for (int i = 0; i < n; i++)
			{
				Collider c = all[i];
				Vector3 p = c.transform.position, h = c.size / 2;
				h = new Vector3(Mathf.Abs(h.x), Mathf.Abs(h.y), Mathf.Abs(h.z));
				lo[i] = p - h; hi[i] = p + h;
				body[i] = c.attachedRigidbody;
			}
			List<long> enters = new List<long>();
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					Collider a = all[i], b = all[j];
					// Overlapping pairs need a trigger but no Rigidbody, unlike Unity, which sends
					// trigger messages only when one of the pair has a Rigidbody.
					if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject || body[i] != null && body[i] == body[j]) continue;
					if (lo[i].x > hi[j].x || lo[j].x > hi[i].x || lo[i].y > hi[j].y || lo[j].y > hi[i].y || lo[i].z > hi[j].z || lo[j].z > hi[i].z) continue;
					long key = a.m_Id < b.m_Id ? (long)a.m_Id << 32 | (uint)b.m_Id : (long)b.m_Id << 32 | (uint)a.m_Id;
					now.Add(key);
					s_Pairs[key] = new KeyValuePair<Collider, Collider>(a, b);
					if (!s_Contacts.Contains(key)) enters.Add(key);
				}
			List<KeyValuePair<Collider, Collider>> exits = new List<KeyValuePair<Collider, Collider>>();
			foreach (long key in s_Contacts)
			{
				KeyValuePair<Collider, Collider> p = s_Pairs[key];
				if (!now.Contains(key))
				{
					s_Pairs.Remove(key);
					if (Live(p.Key) && Live(p.Value) && (p.Key.isTrigger || p.Value.isTrigger)) exits.Add(p);
				}
			}
			s_Contacts = now;
			foreach (long key in enters) Send(s_Pairs[key], "OnTriggerEnter");
			foreach (KeyValuePair<Collider, Collider> p in exits) Send(p, "OnTriggerExit");
		}

		static void Send(KeyValuePair<Collider, Collider> p, string message)
		{
			Deliver(p.Key, p.Value, message);
			Deliver(p.Value, p.Key, message);
		}

		static void Deliver(Collider self, Collider other, string message)
		{
			if (!Live(self) || !Live(other)) return;
			GameObject go = self.gameObject;
			Engine.SendMessage(go, message, other, SendMessageOptions.DontRequireReceiver);
			Rigidbody r = self.attachedRigidbody;
			if (r != null && r.gameObject != go) Engine.SendMessage(r.gameObject, message, other, SendMessageOptions.DontRequireReceiver);
		}
	}
}
