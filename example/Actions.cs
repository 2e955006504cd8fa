// A player's actions, one a line, passed on to the game as the engine would; see README.md.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Actions
{
	/// <summary>
	/// The invariant culture makes numbers parse and print with a dot, so "0.5" reads the same on
	/// any system locale.
	/// </summary>
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static void Do(string line)
	{
		line = line.Trim();
		// Blank and "#" lines return before the frame call, so they run no frame.
		if (line.Length == 0 || line.StartsWith("#")) return;
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// rest keeps inner spaces, so names with spaces arrive whole. For example, "show Main
		// Camera" gives w[0] "show" and rest "Main Camera".
		string rest = line.Substring(w[0].Length).Trim();
		switch (w[0]) {
		// wait and swipe return early and skip the frame at the end; swipe's Touch calls run one
		// frame per phase.
		case "wait": Host.Run(float.Parse(w[1], Inv)); return;
		case "swipe":
			// Anything other than "up" swipes down. Up begins at y 300, then moves and ends at
			// 400.
			float dy = w[1] == "up" ? 100 : -100;
			Touch(TouchPhase.Began, 0); Touch(TouchPhase.Moved, dy); Touch(TouchPhase.Ended, dy);
			return;
		case "select": EventSystem.current.currentSelectedGameObject = Find(rest); break;
		case "toggle": Toggle t = Host.Existing<Toggle>(Find(rest)); t.isOn = !t.isOn; break;
		case "key": Host.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
		case "enter": Contact("OnTriggerEnter", w); break;
		case "exit": Contact("OnTriggerExit", w); break;
		case "hit": Contact("OnCollisionEnter", w); break;
		// move takes its name from w[1], so it needs a name without spaces, then x, y and z.
		case "move": Find(w[1]).transform.position = new Vector3(float.Parse(w[2], Inv), float.Parse(w[3], Inv), float.Parse(w[4], Inv)); break;
		case "show": Show(Find(rest)); break;
		case "get": Get(rest); break;
		case "prefs":
			foreach (var p in PlayerPrefs.All()) Console.WriteLine(p.Key + " = " + Convert.ToString(p.Value, Inv));
			break;
		// Any other verb is read as a script type name, then a method name, then its arguments.
		default: Tap(w); break;
		}
		// One frame runs after each handled action, so the scripts react to it.
		Host.Frame();
	}

	// Found by name among the loaded objects, the active one first, or by a path parent/child.
	public static GameObject Find(string name)
	{
		string[] path = name.Split('/');
		// The last part of the path must equal the object's name, and PathFits checks the parts
		// before it. Because OrderBy is stable, active matches come first, and among equals the
		// earlier object in Host.Objects wins.
		GameObject go = Host.Objects.Where(o => o.name == path[path.Length - 1] && PathFits(o.transform, path))
			.OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
		if (go == null) throw new ArgumentException("no object " + name);
		return go;
	}
	static bool PathFits(Transform t, string[] path)
	{
		// This walks up one parent for each part, from the second-to-last part back to the first.
		// For "a/b/c", it checks for a parent "b" whose parent is "a". A single name always fits.
		for (int i = path.Length - 2; i >= 0; i--) {
			t = t.parent;
			if (t == null || t.name != path[i]) return false;
		}
		return true;
	}

	static MonoBehaviour Script(string type)
	{
		// Only enabled scripts on active objects count, and the first whose class name matches is
		// taken.
		MonoBehaviour s = Host.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
			.FirstOrDefault(m => m.GetType().Name == type && m.enabled);
		if (s == null) throw new ArgumentException("no active " + type);
		return s;
	}

	// A tap on a button: the script's public method, its argument converted to the parameter's type.
	static void Tap(string[] w)
	{
		MonoBehaviour s = Script(w[0]);
		// The first public method with that name and argument count is taken, so overloads with
		// equal counts are not told apart.
		MethodInfo m = s.GetType().GetMethods().First(x => x.Name == w[1] && x.GetParameters().Length == w.Length - 2);
		// GameObject parameters are found by name; others are converted, for example "3" to the
		// int 3.
		object[] args = m.GetParameters().Select((p, i) => p.ParameterType == typeof(GameObject) ? Find(w[2 + i])
			: Convert.ChangeType(w[2 + i], p.ParameterType, Inv)).ToArray();
		try { m.Invoke(s, args); }
		catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
	}

	static void Contact(string message, string[] w)
	{
		// Both objects are found before any message goes out, so a missing name sends nothing.
		GameObject a = Find(w[1]), b = Find(w[2]);
		Host.Contact(message, a, b);
		// The pair is passed in both orders, as both colliders in a Unity contact are told.
		Host.Contact(message, b, a);
	}

	static void Touch(TouchPhase phase, float dy)
	{
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(400, 300 + dy) } };
		Host.Frame();
	}

	static void Show(GameObject go)
	{
		string s = go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position;
		Text text = Host.Existing<Text>(go);
		Image image = Host.Existing<Image>(go);
		Toggle toggle = Host.Existing<Toggle>(go);
		AudioSource audio = Host.Existing<AudioSource>(go);
		if (text != null) s += ", text \"" + text.text + "\" " + text.color;
		if (image != null) s += ", image fill " + image.fillAmount.ToString("0.00", Inv) + " " + image.color + (image.sprite != null ? " sprite " + image.sprite.name : "");
		if (toggle != null) s += ", toggle " + (toggle.isOn ? "on" : "off");
		// "0.0#" prints one or two decimals, so 0.5 gives "0.5" and 0.75 gives "0.75".
		if (audio != null) s += ", audio volume " + audio.volume.ToString("0.0#", Inv) + (audio.isPlaying ? " playing" : "");
		Console.WriteLine(s);
	}

	// A field or property of SCRIPT (static, or of its first active script), following the dots.
	public static object Value(string path)
	{
		string[] names = path.Split('.');
		// The type is searched in the game scripts' assembly first, then the engine's.
		Type type = typeof(playerBikeControls).Assembly.GetTypes().Concat(typeof(Time).Assembly.GetTypes()).First(t => t.Name == names[0]);
		object value = null;
		for (int i = 1; i < names.Length; i++) {
			Type t = i == 1 ? type : value.GetType();
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy;
			FieldInfo f = t.GetField(names[i], all);
			PropertyInfo p = f == null ? t.GetProperty(names[i], all) : null;
			bool isStatic = f != null ? f.IsStatic : p.GetMethod.IsStatic;
			// Only the first step of an instance member needs a live object, the first active
			// script. Later steps read from the previous value.
			object target = i == 1 && !isStatic ? Script(names[0]) : value;
			value = f != null ? f.GetValue(isStatic ? null : target) : p.GetValue(isStatic ? null : target);
		}
		return value;
	}
	static void Get(string path)
	{
		object v = Value(path);
		// Formattable values print invariant, so 1.5f shows as "1.5".
		Console.WriteLine(path + " = " + (v is IFormattable ? ((IFormattable)v).ToString(null, Inv) : v));
	}
}
