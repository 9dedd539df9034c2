using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the player loop on the example's levels, as the Unity player would.</summary>
public abstract class Play : System.IDisposable
{
	protected Play()
	{
		PlayerLoop.Reset();
		Levels.Install();
		TriggerDirectioncheck.directionCheck = false;
		TriggerDirectioncheck.positionStatus_buggyA = TriggerDirectioncheck.positionStatus_buggyB = TriggerDirectioncheck.positionStatus_buggyC = 0;
		AdMobAndroid.banners.Clear();
		AdMobAndroid.refreshes = AppLovin.interstitialsShown = AdmobAd.interstitialsLoaded = 0;
	}

	/// <summary>A script that threw in a message fails the test, though the loop went on.</summary>
	public void Dispose() { Assert.Empty(PlayerLoop.errors); }

	protected static void Load(string level) { Application.LoadLevelAsync(level); PlayerLoop.Frame(0.02f); }
	protected static void Run(float seconds) { PlayerLoop.Run(seconds); }
	protected static void Frame() { PlayerLoop.Frame(0.02f); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<GUIText>().text; }

	/// <summary>A touch beginning at a screen point in one frame and ending there in the next.</summary>
	protected static void Touch(float x, float y) { Input.AddTouch(x, y, TouchPhase.Began); Frame(); Input.AddTouch(x, y); Frame(); }
	/// <summary>A tap, and a frame after it.</summary>
	protected static void Tap(float x, float y) { Touch(x, y); Frame(); }
	protected static void Key(params string[] keys) { Input.Press(keys); Frame(); }
	protected static void Pass(int from, int to, string car = "Car")
	{
		for (int i = from; i <= to; i++) Levels.Pass(i.ToString(), car);
	}
	protected static bool Drawn(string what) { return GUI.drawn.Contains(what); }
	protected static T Field<T>(object script, string name)
	{
		return (T)script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(script);
	}
	protected static int Clones(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }
}
