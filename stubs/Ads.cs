// Stand-ins for the ad SDKs the scripts call (AdMob's Android plugin, AppLovin, the AdMob
// interstitial plugin, RevMob). No ads are served: each remembers what the scripts asked of it,
// for the host or a test to read. RevMob answers later through messages, as on a phone.
using System.Collections.Generic;
using UnityEngine;

public enum AdMobAndroidAd { phone, tablet, smartBanner }
public enum AdMobAdPlacement { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }

public static class AdMobAndroid
{
	public static string publisherId;
	public static List<string> banners = new List<string>();
	public static int refreshes;
	public static void init(string id) { publisherId = id; }
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) { banners.Add(type + " " + placement); }
	public static void refreshAd() { refreshes++; }
}

public static class AppLovin
{
	public static bool initialized;
	public static int interstitialsShown;
	public static void InitializeSdk() { initialized = true; }
	public static void ShowInterstitial() { interstitialsShown++; }
}

public class AdmobAd
{
	static AdmobAd instance = new AdmobAd();
	public static int interstitialsLoaded;
	public static AdmobAd Instance() { return instance; }
	public void LoadInterstitialAd() { interstitialsLoaded++; }
}

public interface IRevMobListener
{
	void AdDidReceive(string revMobAdType);
	void AdDidFail(string revMobAdType);
	void AdDisplayed(string revMobAdType);
	void UserClickedInTheAd(string revMobAdType);
	void UserClosedTheAd(string revMobAdType);
	void InstallDidReceive(string message);
	void InstallDidFail(string message);
}

public class RevMob
{
	public static RevMob started;
	public Dictionary<string, string> appIds;
	public string listenerName;
	public int fullscreensShown;

	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
	{
		return started = new RevMob { appIds = appIds, listenerName = gameObjectName };
	}

	/// <summary>The ad arrives a few frames later, told to the listener object by AdDidReceive.</summary>
	public RevMobFullscreen CreateFullscreen()
	{
		PlayerLoop.Later(3, () => Tell("AdDidReceive", "Fullscreen"));
		return new RevMobFullscreen { revmob = this };
	}

	internal void Tell(string message, string adType)
	{
		GameObject listener = GameObject.Find(listenerName);
		if (listener) listener.SendMessage(message, adType);
	}
}

public class RevMobFullscreen
{
	internal RevMob revmob;
	public void Show()
	{
		revmob.fullscreensShown++;
		PlayerLoop.Later(1, () => revmob.Tell("AdDisplayed", "Fullscreen"));
	}
}
