/*
 * Drives the intro (level "0"), the loader ("1") and the main menu ("2") with screen taps, and
 * checks what each one draws, stores in PlayerPrefs or loads next. GUI checks go through
 * Play.Drawn, which looks for entries such as "window 1" or "texture imgAbout" in GUI.drawn. Each
 * Tap is a began frame, an ended frame and one more frame, so a tap's result can be asserted right
 * after it.
 */
using UnityEngine;
using Xunit;

// Screen points (pixels from the bottom left of 480x320) of the menus' images and GUI buttons.
public class MenuTests : Play
{
	/// <summary>
	/// Combined, (Back, Top) is the top-left corner, (Forward, Top) the top-right, (Left, Arrows)
	/// and (Right, Arrows) the arrow pair, and (Middle, Panel) the central panel.
	/// </summary>
	const float Back = 30, Top = 280, Forward = 450, Panel = 120, Arrows = 250, Left = 120, Right = 350, Middle = 200;

	[Theory]
	[InlineData(RuntimePlatform.Android, 1, 1)]
	[InlineData(RuntimePlatform.IPhonePlayer, 1, 0)]
	[InlineData(RuntimePlatform.LinuxPlayer, 0, 0)]
	public void IntroStoresPlatformFlagsPlaysMovieThenLoadsLevel1(RuntimePlatform platform, int mobile, int android)
	{
		// This is set before Load so the intro reads it in its first frame: Android sets both
		// flags, iPhone only the mobile one, and Linux neither.
		Application.platform = platform;
		Load("0");
		Assert.Equal(mobile, PlayerPrefs.GetInt("_kUseMobileControls"));
		Assert.Equal(android, PlayerPrefs.GetInt("_kIsPlayerAndroid"));
		Assert.False(iPhoneKeyboard.autorotateToPortrait || iPhoneKeyboard.autorotateToLandscapeLeft);
		// Counting Load's 0.02 s frame, the movie has not played at 0.72 s and has played by 0.92
		// s, with level 1 loaded in the same stretch.
		Run(0.7f);
		Assert.Empty(Handheld.moviesPlayed);
		Run(0.2f);
		Assert.Equal(new[] { "dormetor_advert1.mp4" }, Handheld.moviesPlayed);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Null(Find("Intro"));
	}

	[Fact]
	public void LoadingSetsIpodOptionAndLoadsMenuAfter3Seconds()
	{
		Load("1");
		Assert.True(PlayerPrefs.HasKey("_kIpodControlOption"));
		// Load's frame plus 2.8 s is 2.82 s and still level 1; at 3.12 s it is level 2, so the
		// switch falls near 3 s.
		Run(2.8f);
		Assert.Equal(1, Application.loadedLevel);
		Run(0.3f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Null(Find("Loader"));
		Assert.Null(Find("Main Camera"));
	}

	[Fact]
	public void FirstLaunchFillsOnlyMissingSettingsAndResetsAdFlags()
	{
		PlayerPrefs.SetInt("_kSteerOption", 11);
		PlayerPrefs.SetInt("_kiAdIsVisible", 1);
		PlayerPrefs.SetInt("_kAdmobIphoneIsVisible", 1);
		Load("1");
		Assert.Equal(11, PlayerPrefs.GetInt("_kSteerOption"));
		Assert.Equal(23, PlayerPrefs.GetInt("_kThrottleOption"));
		Assert.Equal(1, PlayerPrefs.GetInt("_kAllSoundsOption"));
		// Both ad flags were 1 before Load, so a zero sum means both were cleared, while the
		// stored steer value 11 was kept and the missing throttle and sound values were filled in.
		Assert.Equal(0, PlayerPrefs.GetInt("_kiAdIsVisible") + PlayerPrefs.GetInt("_kAdmobIphoneIsVisible"));
	}

	/// <summary>
	/// True only when all four main-menu images are enabled, the state the menu returns to after
	/// Back.
	/// </summary>
	static bool Images() { return Find("NewGameImage").guiTexture.enabled && Find("AboutImage").guiTexture.enabled && Find("OptionsImage").guiTexture.enabled && Find("Advert_GUITexture").guiTexture.enabled; }
	static MonoBehaviour Script<T>() where T : MonoBehaviour { return Find("Menu").GetComponent<T>(); }

	[Fact]
	public void MainMenuOpensRaceSetupAndTutorialAndBothHandBack()
	{
		Load("2");
		// The tap at (100, 200) opens race setup: the images hide, MainMenu turns off and "window
		// 1" is drawn.
		Tap(100, 200);
		Assert.False(Find("NewGameImage").guiTexture.enabled || Find("AboutImage").guiTexture.enabled || Find("OptionsImage").guiTexture.enabled || Find("Advert_GUITexture").guiTexture.enabled);
		Assert.True(Drawn("window 1"));
		Assert.False(Script<MainMenu>().enabled);
		Tap(Back, Top);
		Assert.True(Images() && Script<MainMenu>().enabled && !Script<TrackSelectionScript>().enabled);
		Tap(100, 200);
		Assert.True(Drawn("window 1"));
		Tap(Back, Top);
		// The tap at (100, 120) opens the tutorial on its about page; (450, 160) turns a page and
		// (230, 36) closes it back to the main menu.
		Tap(100, 120);
		Assert.True(Drawn("texture imgAbout"));
		Tap(450, 160);
		Tap(230, 36);
		Assert.True(Script<MainMenu>().enabled && !Script<TutorialScript>().enabled);
		// From the main menu, (45, 140) reaches the page drawn as imgControls1.
		Tap(45, 140);
		Assert.True(Drawn("texture imgControls1"));
		Assert.False(MainMenu.isAnimate);
	}

	[Fact]
	public void RaceSetupKeepsLocksAndLoadsTrackOnDone()
	{
		Load("2");
		Tap(100, 200);
		// In window 1 the arrows step the timer choice; the panel tap opens a URL on timer1
		// instead of advancing, but on timer2 the same tap moves on to window 3.
		Tap(Left, Arrows);
		Assert.True(Drawn("texture timer1"));
		Tap(Middle, Panel);
		Assert.Single(Application.openedURLs);
		Tap(Left, Arrows);
		Tap(Left, Arrows);
		Assert.True(Drawn("texture raceMode_tex2D"));
		Tap(Right, Arrows);
		Tap(Right, Arrows);
		Tap(Right, Arrows);
		Assert.True(Drawn("texture timer2"));
		Tap(Middle, Panel);
		Assert.True(Drawn("window 3"));
		Tap(Right, Arrows);
		// A locked choice in window 3 keeps Forward from advancing and its panel tap opens a
		// second URL; stepping Left again lets Forward reach window 4.
		Assert.True(Drawn("texture lockedAlert_tex2D"));
		Tap(Forward, Top);
		Tap(Middle, Panel);
		Assert.Equal(2, Application.openedURLs.Count);
		Tap(Left, Arrows);
		Tap(Forward, Top);
		Assert.True(Drawn("window 4"));
		Tap(Right, Arrows);
		Assert.True(Drawn("texture lockedAlert_tex2D"));
		Assert.Equal("black_Texture", Find("Body").renderer.material.mainTexture.name);
		Tap(Middle, Panel);
		Tap(Forward, Top);
		Assert.Equal(3, Application.openedURLs.Count);
		Assert.Equal(2, Application.loadedLevel);
		Tap(Left, Arrows);
		// Touch is used instead of Tap so the loading screen can be seen before the extra frame
		// that loads the track.
		Touch(Forward, Top);
		Assert.True(Find("LoadingScreen").guiTexture.enabled);
		Assert.Null(Find("catamount"));
		Frame();
		Assert.Equal("4_Track1_C1", Application.loadedLevelName);
		Assert.NotNull(Find("SceneAudio"));
		// The saved choices are timer 2 and 1 for every other key.
		foreach (string key in new[] { "_kTimerOption", "_kNumberOfLaps", "_kCarModel", "_kCarColor" })
			Assert.Equal(key == "_kTimerOption" ? 2 : 1, PlayerPrefs.GetInt(key));
	}

	[Fact]
	public void RaceSetupBackWalksOneWindowAtATime()
	{
		Load("2");
		Tap(100, 200);
		// A touch that began off the Back button doesn't press it.
		Input.AddTouch(300, 20, TouchPhase.Began);
		Frame();
		// Without a phase AddTouch gives the ending touch, as in Play.Touch, so it pairs with the
		// began touch at (300, 20).
		Input.AddTouch(Back, Top);
		Frame();
		Frame();
		Assert.True(Drawn("window 1"));
		Tap(Middle, Panel);
		Tap(Forward, Top);
		// Back from the window that Forward opened shows window 3, then window 1, then the main
		// menu with nothing drawn.
		Tap(Back, Top);
		Assert.True(Drawn("window 3"));
		Tap(Back, Top);
		Assert.True(Drawn("window 1"));
		Tap(Back, Top);
		Assert.True(Script<MainMenu>().enabled);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void TutorialPagesOneToSevenHeldAtTheEnds()
	{
		Load("2");
		Tap(100, 120);
		// Turning back on the first page keeps imgAbout; seven forward taps stop on the last page,
		// imgSoundControls, and one back tap shows imgDrift.
		Tap(30, 160);
		Assert.True(Drawn("texture imgAbout"));
		for (int i = 0; i < 7; i++) Tap(450, 160);
		Assert.True(Drawn("texture imgSoundControls"));
		Tap(30, 160);
		Assert.True(Drawn("texture imgDrift"));
	}

	[Theory]
	[InlineData(-1, 1f)]
	[InlineData(0, 0f)]
	public void SoundFollowsTheOptionAndDefaultsToOn(int stored, float volume)
	{
		// -1 leaves the option unset, which gives full volume and stores 1; a stored 0 mutes.
		if (stored >= 0) PlayerPrefs.SetInt("_kAllSoundsOption", stored);
		Load("2");
		Assert.Equal(volume, AudioListener.volume);
		Assert.Equal((int)volume, PlayerPrefs.GetInt("_kAllSoundsOption"));
	}

	[Theory]
	[InlineData("4_Track1_C1", 13, -1)]
	[InlineData("4_Track1_C1", 12, 1)]
	[InlineData("2", 13, 1)]
	public void ScreenNeverSleepsOnlyInRacesWithBothDefaultControls(string level, int steer, int sleep)
	{
		PlayerPrefs.SetInt("_kThrottleOption", 23);
		PlayerPrefs.SetInt("_kSteerOption", steer);
		Load(level);
		Frame();
		Assert.Equal(40, Application.targetFrameRate);
		// -1 (never sleep) happens only in a race with throttle 23 and steer 13; steer 12, or the
		// menu level, gives 1.
		Assert.Equal(sleep, Screen.sleepTimeout);
	}

	[Fact]
	public void ScreenTiltsQuitsOnAndroidAndMakesRoomForBanners()
	{
		PlayerPrefs.SetInt("_kiAdIsVisible", 1);
		PlayerPrefs.SetInt("_kAdmobIphoneIsVisible", 0);
		Load("2");
		Input.deviceOrientation = DeviceOrientation.LandscapeRight;
		Frame();
		Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
		// With iAd marked visible the camera viewport starts 0.08 up; with both ad flags at 0 it
		// starts at 0.
		Assert.Equal(0.08f, Camera.main.rect.y);
		// Escape quits only after the Android flag is set.
		Key("escape");
		Assert.False(Application.quitRequested);
		PlayerPrefs.SetInt("_kIsPlayerAndroid", 1);
		PlayerPrefs.SetInt("_kiAdIsVisible", 0);
		Load("2");
		Frame();
		Key("escape");
		Assert.True(Application.quitRequested);
		Assert.Equal(0f, Camera.main.rect.y);
	}
}
