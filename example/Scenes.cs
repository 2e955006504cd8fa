// The scenes the scripts load, built as the scene files would: every script in its scene, fields
// that name another script wired to the real one, and a blank object for each engine-type field
// left unset (Unity would hold the art there).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Host.AddScene("splash", Splash);
		Host.AddScene("MainMenu", MainMenu);
		Host.AddScene("shop", Shop);
		Host.AddScene("gamePlay", Race);
		Host.AddScene("gamePlay 1", Race);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		go.SetActive(active);
		return go;
	}
	static GameObject Obj(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// Wires every script's unset serialized fields: another script to the first one of its type in
	// the scene, an engine type to a blank object named after the field, array slots likewise.
	static void Wire()
	{
		foreach (MonoBehaviour s in Host.Objects.SelectMany(go => go.GetComponents<Component>()).OfType<MonoBehaviour>().ToList())
			foreach (FieldInfo f in s.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (f.IsPublic || f.IsDefined(typeof(SerializeField))) {
					if (f.FieldType.IsArray) {
						Array a = (Array)f.GetValue(s);
						if (a != null)
							for (int i = 0; i < a.Length; i++)
								if (a.GetValue(i) == null) a.SetValue(Blank(f.FieldType.GetElementType(), f.Name + i), i);
					} else if (f.GetValue(s) == null)
						f.SetValue(s, Blank(f.FieldType, f.Name));
				}
	}
	static object Blank(Type type, string name)
	{
		if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) return null;
		if (type.Assembly != typeof(GameObject).Assembly)
			return Host.Objects.SelectMany(go => go.GetComponents<Component>()).FirstOrDefault(c => type.IsInstanceOfType(c));
		if (type == typeof(GameObject)) return new GameObject(name);
		if (type == typeof(Transform)) return new GameObject(name).transform;
		if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name).GetComponent(type);
		UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
		asset.name = name;
		return asset;
	}
}
