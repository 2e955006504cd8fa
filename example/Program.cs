// The start: loads the first scene, splash, then reads a player's actions from standard input, one
// a line, running one frame after each; it ends at the input's end or when the game quits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.LoadScene("splash");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			try { Actions.Do(line); }
			catch (Exception e) { Console.WriteLine("error: " + line + ": " + e.Message); }
		}
		// As Unity does when the game closes, what was set is saved.
		PlayerPrefs.Save();
	}
}
