// Stand-in for the Unity engine's camera, rendering, animation, particle and GUI element types: records only (not the real engine).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Cubemap : Texture { }

	public class Material : Object
	{
		readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
		public void SetColor(string name, Color value) { m_Values[name] = value; }
		public Color GetColor(string name) { object v; return m_Values.TryGetValue(name, out v) && v is Color ? (Color)v : Color.white; }
		public void SetTexture(string name, Texture value) { m_Values[name] = value; }
		public Texture GetTexture(string name) { object v; return m_Values.TryGetValue(name, out v) ? v as Texture : null; }
		public void SetFloat(string name, float value) { m_Values[name] = value; }
	}

	public class Renderer : Component
	{
		public bool castShadows = true;
		public Material[] materials = new Material[0];
		public Material material
		{
			get { if (materials.Length == 0) materials = new Material[] { new Material() }; return materials[0]; }
			set { if (materials.Length == 0) materials = new Material[1]; materials[0] = value; }
		}
	}

	public class MeshFilter : Component { }

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;
		Matrix4x4? m_Projection;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		public Matrix4x4 projectionMatrix
		{
			get { return m_Projection ?? Matrix4x4.Perspective(fieldOfView, (float)Screen.width / Screen.height); }
			set { m_Projection = value; }
		}
		public void ResetProjectionMatrix() { m_Projection = null; }
		/// <summary>
		/// Always gives a default Ray whatever the position, unlike Unity, which projects the
		/// screen point through the camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Parameters set here are discarded, unlike Unity, which stores them for the animator
		/// controller.
		/// </summary>
		public void SetBool(string name, bool value) { }
		public void SetInteger(string name, int value) { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public struct Particle { }

	public class GUIText : Behaviour { public string text = ""; }

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition)
		{
			return pixelInset.Contains(screenPosition) || Engine.PointerTarget != null && Engine.PointerTarget.gameObject == gameObject;
		}
	}
}
