// Plays the game as a player would, through the example's scenes and actions, and captures what
// the game prints. Tests share the engine's static state, so they run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	static Play() { Scenes.Register(); }

	// A new player: no saved progress but what is given (key, value pairs), then the scene loaded.
	public static string Start(string scene, params object[] prefs)
	{
		PlayerPrefs.DeleteAll();
		for (int i = 0; i < prefs.Length; i += 2) {
			string key = (string)prefs[i];
			if (prefs[i + 1] is int) PlayerPrefs.SetInt(key, (int)prefs[i + 1]);
			else if (prefs[i + 1] is float) PlayerPrefs.SetFloat(key, (float)prefs[i + 1]);
			else PlayerPrefs.SetString(key, (string)prefs[i + 1]);
		}
		Host.quit = false;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		shopManager.screenCounter = 0;
		shopManager.backFromLevel = false;
		revivalScript.reviveCounter = 0;
		mainMenuManager.isSpinning = false;
		fetchAds.initializeOnce = true;
		return Capture(() => Host.LoadScene(scene));
	}

	public static string Do(params string[] actions)
	{
		return Capture(() => { foreach (string a in actions) Actions.Do(a); });
	}

	static string Capture(Action run)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { run(); }
		finally { Console.SetOut(old); }
		return output.ToString();
	}

	public static object Get(string path) { return Actions.Value(path); }
	public static GameObject Find(string name) { return Actions.Find(name); }
	public static T Part<T>(string name) where T : Component { return Host.Existing<T>(Find(name)); }
}
