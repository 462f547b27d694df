/*
 * Creates game objects and components for the host's scenes, and fills a component's unset
 * reference fields with new objects. Obj and Add make single pieces. Bind walks a component's own
 * fields by reflection and hands each null Unity reference to Make, which builds a child object
 * under the given parent.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	// fields: optional space-separated names to bind only those
	public static void Bind(Component c, GameObject under = null, string fields = null)
	{
		// With no parent given, the new objects go under the component's own object. The loop
		// climbs from the component's type through its base types and stops at the first type from
		// UnityEngine's assembly, so only fields of the game's own classes are visited.
		if (under == null) under = c.gameObject;
		string[] only = fields == null ? null : fields.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		for (Type t = c.GetType(); t != null && t.Assembly != typeof(Component).Assembly; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				// A field is skipped when it is non-public without SerializeField, or when a
				// filter is given and its name is not in it.
				if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true) || only != null && Array.IndexOf(only, f.Name) < 0) continue;
				Type ft = f.FieldType;
				if (typeof(UnityEngine.Object).IsAssignableFrom(ft))
				{
					if ((f.GetValue(c) as UnityEngine.Object) == null) f.SetValue(c, Make(ft, f.Name, under));
				}
				else if (ft.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(ft.GetElementType()) && f.GetValue(c) is Array a)
				{
					// Only the slots of an existing array are filled, each named field_index (for
					// example _buttonBoss_3); a null array stays null.
					for (int i = 0; i < a.Length; i++)
						if ((a.GetValue(i) as UnityEngine.Object) == null) a.SetValue(Make(ft.GetElementType(), f.Name + "_" + i, under), i);
				}
				else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
					f.SetValue(c, Activator.CreateInstance(ft));
			}
	}

	static object Make(Type type, string name, GameObject under)
	{
		if (type == typeof(GameObject)) return Obj(name, under);
		if (type == typeof(Transform)) return Obj(name, under).transform;
		if (typeof(Component).IsAssignableFrom(type))
			return type.IsAbstract ? null : Obj(name, under).AddComponent(type);
		if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
		UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(type);
		o.name = name;
		return o;
	}
}
