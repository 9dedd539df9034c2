// The example: plays the host's part as the Unity player would. It loads level 0, runs the player
// loop in frames of 0.02 s, and reads the player's moves from standard input, one a line:
//   tap X Y        a touch ending at a screen point (pixels from the bottom left of 480x320)
//   key K [K...]   keys held and pressed for one frame ("c", "leftshift m", "escape")
//   wait S         S seconds of frames
//   pass NAME      the player's car passes a trigger ("pass 1-281" passes a numbered range)
// After each move, and one more frame, it prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Program
{
	const float Dt = 0.02f;
	static int urls, movies;

	static void Main()
	{
		PlayerLoop.LevelBuilder = (level, name) => { Console.WriteLine("  level loaded: " + name); Levels.Build(level, name); };
		Application.LoadLevel(0);
		PlayerLoop.Frame(Dt);
		Show("start");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (w[0] == "tap") Input.AddTouch(float.Parse(w[1]), float.Parse(w[2]));
			else if (w[0] == "key") Input.Press(w.Skip(1).ToArray());
			else if (w[0] == "wait") { PlayerLoop.Run(float.Parse(w[1]), Dt); Show(line); continue; }
			else if (w[0] == "pass")
			{
				string[] range = w[1].Split('-');
				if (range.Length == 1) Levels.Pass(w[1]);
				else for (int i = int.Parse(range[0]); i <= int.Parse(range[1]); i++) { Levels.Pass(i.ToString()); PlayerLoop.Frame(Dt); }
			}
			else { Console.WriteLine("unknown move: " + line); continue; }
			// One frame with the move, and one more in which the scripts it enabled have started.
			PlayerLoop.Frame(Dt);
			PlayerLoop.Frame(Dt);
			Show(line);
		}
	}

	static void Show(string move)
	{
		Console.WriteLine("> " + move + "   [t=" + Time.time.ToString("F2") + "s, level " + Application.loadedLevelName + "]");
		foreach (GUIText t in UnityEngine.Object.FindObjectsOfType<GUIText>().Where(t => t.enabled && t.text != ""))
			Console.WriteLine("  text " + t.name + ": " + t.text);
		foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>().Where(t => t.text != ""))
			Console.WriteLine("  label " + t.name + ": " + t.text);
		List<string> shown = UnityEngine.Object.FindObjectsOfType<GUITexture>().Where(t => t.enabled).Select(t => t.name).ToList();
		if (shown.Count > 0) Console.WriteLine("  images: " + string.Join(", ", shown));
		if (GUI.drawn.Count > 0) Console.WriteLine("  gui: " + string.Join(", ", GUI.drawn));
		foreach (string url in Application.openedURLs.Skip(urls)) Console.WriteLine("  url opened: " + url);
		foreach (string movie in Handheld.moviesPlayed.Skip(movies)) Console.WriteLine("  movie played: " + movie);
		urls = Application.openedURLs.Count;
		movies = Handheld.moviesPlayed.Count;
	}
}
