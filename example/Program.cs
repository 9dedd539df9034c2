// The example: plays the host's part as the Unity player would, on a desktop or on the platform
// given as its argument (Android, IPhonePlayer). It loads level 0, runs the player loop in frames
// of 0.02 s, and reads the player's moves from standard input, one a line:
//   tap X Y        a touch at a screen point (pixels from the bottom left of 480x320), beginning
//                  in one frame and ending in the next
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
	static int urls, movies, banners;
	static int[] asked = new int[4];
	static bool quit;

	static void Main(string[] args)
	{
		if (args.Length > 0) Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
		PlayerLoop.LevelBuilder = (level, name) => { Console.WriteLine("  level loaded: " + name); Levels.Build(level, name); };
		Application.LoadLevel(0);
		PlayerLoop.Frame(Dt);
		Show("start");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (w[0] == "tap")
			{
				Input.AddTouch(float.Parse(w[1]), float.Parse(w[2]), TouchPhase.Began);
				PlayerLoop.Frame(Dt);
				Input.AddTouch(float.Parse(w[1]), float.Parse(w[2]));
			}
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
		CarCamera chase = UnityEngine.Object.FindObjectsOfType<CarCamera>().FirstOrDefault();
		if (chase) Console.WriteLine("  camera at " + chase.transform.position + (RenderSettings.skybox ? ", sky " + RenderSettings.skybox.name : ""));
		if (GUI.drawn.Count > 0) Console.WriteLine("  gui: " + string.Join(", ", GUI.drawn));
		foreach (string url in Application.openedURLs.Skip(urls)) Console.WriteLine("  url opened: " + url);
		foreach (string movie in Handheld.moviesPlayed.Skip(movies)) Console.WriteLine("  movie played: " + movie);
		foreach (string banner in AdMobAndroid.banners.Skip(banners)) Console.WriteLine("  ad: AdMob banner made: " + banner);
		urls = Application.openedURLs.Count;
		movies = Handheld.moviesPlayed.Count;
		banners = AdMobAndroid.banners.Count;
		int[] now = { AdMobAndroid.refreshes, AppLovin.interstitialsShown, AdmobAd.interstitialsLoaded, RevMob.started == null ? 0 : RevMob.started.fullscreensShown };
		string[] what = { "AdMob banner refreshed", "AppLovin interstitial shown", "AdMob interstitial loaded", "RevMob fullscreen shown" };
		for (int i = 0; i < now.Length; i++)
			if (now[i] > asked[i]) Console.WriteLine("  ad: " + what[i] + " x" + (now[i] - asked[i]));
		asked = now;
		if (Application.quitRequested && !quit) Console.WriteLine("  quit");
		quit = Application.quitRequested;
	}
}
