/*
 * Checks how the menu level "2" sets up ads: an AdMob banner on Android phones with its refresh
 * timing and its pause and resume handling, removal of the plugin manager off mobile, the
 * interstitials started at menu load, and a RevMob manager that preloads and shows fullscreens.
 * Play's constructor clears the AdMob banner list and the refresh and interstitial counters, so
 * each test counts from zero.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AdTests : Play
{
	[Fact]
	public void AndroidPhoneGetsAnAdMobBannerRefreshedAndRemadeOnResume()
	{
		PlayerPrefs.SetInt("_kUseMobileControls", 1);
		PlayerPrefs.SetInt("_kIsPlayerAndroid", 1);
		Set_Ad_Identifiers_v2._Admob_android_id = "id-from-the-scene";
		Load("2");
		// Load has already run one 0.02 s frame, so the manager is still absent at 0.08 s and
		// present by 0.16 s.
		Run(0.06f);
		Assert.Null(Find("AdMob_Android(Clone)"));
		Run(0.08f);
		Assert.Equal("id-from-the-scene", AdMobAndroid.publisherId);
		Assert.Equal(new[] { "smartBanner BottomCenter" }, AdMobAndroid.banners);
		// Measured from load, there is no refresh at 5.06 s, one by 5.26 s, still one at 25.06 s
		// and two by 25.26 s, so refreshes come about 20 s apart.
		Run(4.9f);
		Assert.Equal(0, AdMobAndroid.refreshes);
		Run(0.2f);
		Assert.Equal(1, AdMobAndroid.refreshes);
		Run(19.8f);
		Assert.Equal(1, AdMobAndroid.refreshes);
		Run(0.2f);
		Assert.Equal(2, AdMobAndroid.refreshes);
		GameObject manager = Find("AdMob_Android(Clone)");
		// Pausing leaves the one recorded banner in place, and resuming records a second banner
		// creation.
		manager.SendMessage("OnApplicationPause", true);
		Assert.Single(AdMobAndroid.banners);
		manager.SendMessage("OnApplicationPause", false);
		Assert.Equal(2, AdMobAndroid.banners.Count);
	}

	[Fact]
	public void OffMobileThePluginsManagerRemovesItself()
	{
		Load("2");
		Run(0.2f);
		Assert.Null(Find("AdPlugins"));
		Assert.Empty(AdMobAndroid.banners);
	}

	[Fact]
	public void MenuStartsAppLovinShowsItsInterstitialAndLoadsAnAdMobOne()
	{
		Load("2");
		Assert.True(AppLovin.initialized);
		Assert.Equal(1, AppLovin.interstitialsShown);
		Assert.Equal(1, AdmobAd.interstitialsLoaded);
	}

	[Fact]
	public void RevMobFullscreenIsPreloadedOnEachLevelAndShownOnLevel2()
	{
		Load("0");
		Frame();
		Assert.Null(Find("__MyRevMobManager"));
		MyRevMobManager manager = new GameObject("__MyRevMobManager").AddComponent<MyRevMobManager>();
		manager.useRevMob = true;
		manager.RevMobAndroidId = "android-app";
		manager.RevMobIosId = "ios-app";
		Frame();
		Assert.Equal("__MyRevMobManager", RevMob.started.listenerName);
		Assert.Equal(new Dictionary<string, string> { { "Android", "android-app" }, { "IOS", "ios-app" } }, RevMob.started.appIds);
		Load("2");
		Assert.Equal(0, RevMob.started.fullscreensShown);
		Run(0.1f);
		Assert.Equal(1, RevMob.started.fullscreensShown);
		Load("1");
		Run(0.1f);
		Assert.Equal(1, RevMob.started.fullscreensShown);
		// This second visit to level 2 shows the fullscreen within Load's single frame, while the
		// first visit needed 0.1 s more.
		Load("2");
		Assert.Equal(2, RevMob.started.fullscreensShown);
		Assert.Same(manager, Find("__MyRevMobManager").GetComponent<MyRevMobManager>());
		manager.gameObject.SendMessage("AdDisplayed", "Banner");
		Assert.Equal(1, PlayerPrefs.GetInt("_kRevMobBannerAdIsVisible"));
		manager.gameObject.SendMessage("AdDidFail", "Banner");
		Assert.Equal(0, PlayerPrefs.GetInt("_kRevMobBannerAdIsVisible"));
	}
}
