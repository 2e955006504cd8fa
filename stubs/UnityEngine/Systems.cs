// Stand-in for the Unity engine's services: Time (the host's, never the wall clock), PlayerPrefs
// (the file PlayerPrefs.txt in the working directory), Application, Input, Debug, Screen and
// AudioListener.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1, fixedDeltaTime = Host.FrameTime;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class PlayerPrefs
	{
		// One key a line: key, type (int, float or string) and value.
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File)) {
						string[] p = line.Split(new[] { ' ' }, 3);
						if (p.Length < 3) continue;
						if (p[1] == "int") prefs[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
						else if (p[1] == "float") prefs[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
						else prefs[p[0]] = p[2];
					}
				return prefs;
			}
		}
		static T Get<T>(string key, T defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void SetFloat(string key, float value) { Prefs[key] = value; }
		public static void SetString(string key, string value) { Prefs[key] = value; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteAll() { Prefs.Clear(); }
		public static void Save()
		{
			System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + " " + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + " " + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
		/// <summary>
		/// Unity's PlayerPrefs has no way to list its keys; this sorted listing exists only in the
		/// stub.
		/// </summary>
		public static IEnumerable<KeyValuePair<string, object>> All() { return Prefs.OrderBy(p => p.Key, StringComparer.Ordinal); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Host.pendingLoad = name; }
		// Progress rises over a few frames, then the scene loads.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Host.pendingAsync = new AsyncOperation { scene = name };
			return Host.pendingAsync;
		}
		/// <summary>
		/// Prints the address to the console instead of opening it, as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("url: " + url); }
		/// <summary>
		/// Prints quit and sets Host.quit, where Unity closes the application.
		/// </summary>
		public static void Quit() { Console.WriteLine("quit"); Host.quit = true; }
	}

	/// <summary>
	/// Only four of Unity's many key codes.
	/// </summary>
	public enum KeyCode { None, Escape, W, X }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Screen { public static int sleepTimeout; }
	public static class AudioListener { public static float volume = 1; }
}
