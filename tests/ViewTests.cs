/*
 * Checks the race camera and in-race controls: the chase camera's numbered views and their
 * positions, label hiding in some views, keyboard and tap changes of view, the day/night switch,
 * the pause menu, sparks from wall contact and the guide arrow's glow cycle. The view number is
 * the private CamMode field, read by reflection through Play.Field.
 */
using UnityEngine;
using Xunit;

public class ViewTests : Play
{
	static CarCamera Chase() { return Find("Main_Camera").GetComponent<CarCamera>(); }
	/// <summary>
	/// Reflection finds CamMode by name, so renaming the field makes every View() call fail at run
	/// time.
	/// </summary>
	static int View() { return Field<int>(Chase(), "CamMode"); }
	static bool PlayerLabel() { return Find("Car_nameLabel").GetComponent<ShowPositionLabel>().enabled && Find("name_Car").renderer.enabled; }

	[Fact]
	public void ChaseCameraCyclesViewsAtTheirPlacesAndStopsAtTheFinish()
	{
		// A SceneAudio object kept across loads is gone once the race level has loaded.
		Object.DontDestroyOnLoad(new GameObject("SceneAudio"));
		Load("4_Track1_C1");
		Assert.Null(Find("SceneAudio"));
		Assert.Equal(3, View());
		Transform cam = Find("Main_Camera").transform;
		// Each "c" press moves to the next view, and 3 s later the camera sits at that view's
		// place; positions are compared as formatted strings, so tiny float differences don't
		// matter.
		Vector3[] places = { new Vector3(0, 20, -25), new Vector3(40, 12, 40), new Vector3(-30, 25, 60), new Vector3(0, 2, -6), new Vector3(0, 3, -10), new Vector3(0, 8, -15) };
		foreach (Vector3 place in places)
		{
			Key("c");
			Run(3);
			Assert.Equal(place.ToString(), cam.position.ToString());
		}
		// After the finish line and two frames, the chase camera, rear background and wrong-way
		// text are off and the mirror camera is no longer found.
		Pass(1, 281);
		Levels.Pass("FinishLine");
		Frame();
		Frame();
		Assert.False(Chase().enabled || Find("RearCameraBG").guiTexture.enabled || Find("WrongWayText").GetComponent<GUIText>().enabled);
		Assert.Null(Find("Camera_Rear_Mirror"));
	}

	[Fact]
	public void AiOpeningViewTurnsTo3After4SecondsUnlessThePlayerChangedIt()
	{
		Load("8_Track1_AI_C1");
		// The AI race opens in view 6 and turns to 3 after 4 s; a "c" press first moves it to 1,
		// which then holds.
		Assert.Equal(6, View());
		Run(4.1f);
		Assert.Equal(3, View());
		Load("8_Track1_AI_C1");
		Key("c");
		Run(4.1f);
		Assert.Equal(1, View());
	}

	[Fact]
	public void AiViewsOneAndSixHideThePlayersLabelAndTapsOnFlickAreaCycle()
	{
		Load("8_Track1_AI_C1");
		// With phone controls, a tap at (100, 100) steps the view; views 1 and 6 hide the player's
		// label and view 2 shows it again.
		Chase().useIphoneControls = true;
		Tap(100, 100);
		Assert.Equal(1, View());
		Assert.False(PlayerLabel());
		Tap(100, 100);
		Assert.True(PlayerLabel());
		// The temporary view is 6, and restoring returns to the view held before it, 2.
		Chase().ChangeToTemporaryCamMode();
		Assert.Equal(6, View());
		Assert.False(PlayerLabel());
		Chase().RestoreCamMode();
		Assert.Equal(2, View());
		Assert.True(PlayerLabel());
	}

	[Fact]
	public void ShiftMAndTheModeTextureToggleDayAndNight()
	{
		Load("4_Track1_C1");
		Material city = ModeChange._obj_ModeChange.CityMaterials[0];
		// "m" alone changes nothing; each Shift+M flips between day, with the Sun flare, and
		// night, with no flare.
		Key("m");
		Assert.Null(city.mainTexture);
		Key("leftshift", "m");
		Assert.Equal("BuildingsDay Skybox1 Sun", city.mainTexture.name + " " + RenderSettings.skybox.name + " " + Find("Directional light - 1").light.flare.name);
		Key("leftshift", "m");
		Assert.Equal("BuildingsNight Skybox3", city.mainTexture.name + " " + RenderSettings.skybox.name);
		Assert.Null(Find("Directional light - 1").light.flare);
		Chase().useIphoneControls = true;
		// With phone controls, a tap at (460, 250) also flips to day.
		Tap(460, 250);
		Assert.Equal("BuildingsDay", city.mainTexture.name);
		// After the menu loads, the city material shows night again.
		Load("2");
		Assert.Equal("BuildingsNight", ModeChange._obj_ModeChange.CityMaterials[0].mainTexture.name);
	}

	[Fact]
	public void PauseTextureFreezesTheRaceAndStartShowsAnInterstitial()
	{
		PlayerPrefs.SetInt("_kShutDownIpodOnGameState", 1);
		Load("4_Track1_C1");
		Frame();
		Assert.Equal(1, AppLovin.interstitialsShown);
		// The race start resets this pref to 0 and shows one AppLovin interstitial.
		Assert.Equal(0, PlayerPrefs.GetInt("_kShutDownIpodOnGameState"));
		GameObject scripts = Find("_ScriptsObject");
		Run(3.5f);
		// A tap at (460, 300) pauses: the time scale is 0, the sleep timeout is 1, and NewGame and
		// Car are off.
		Tap(460, 300);
		Assert.True(scripts.GetComponent<PauseMenuScript>().enabled);
		Assert.False(scripts.GetComponent<NewGame>().enabled || Find("Car").GetComponent<Car>().enabled);
		Assert.Equal(1, Screen.sleepTimeout);
		Assert.Equal(0, Time.timeScale);
		Run(5);
		string shown = Text("_TrackTimer");
		// Touch is used, not Tap, so the timer is read in the frame the resume lands; it stayed
		// still through the 5 s pause and moves within 1 s after.
		Touch(240, 190);
		Assert.False(scripts.GetComponent<PauseMenuScript>().enabled);
		Assert.True(scripts.GetComponent<NewGame>().enabled && Find("Car").GetComponent<Car>().enabled);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(shown, Text("_TrackTimer"));
		Run(1);
		Assert.NotEqual(shown, Text("_TrackTimer"));
	}

	[Fact]
	public void PauseMenuGoesBackToLevel3WithTimeRunningAndARaceStartsFromThere()
	{
		Load("8_Track1_AI_C1");
		Frame();
		Tap(460, 300);
		// (240, 130) in the pause menu goes to level "3" with the time scale back at 1; the four
		// taps then walk race setup to the track.
		Tap(240, 130);
		Assert.Equal("3", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		foreach (float[] p in new[] { new float[] { 100, 200 }, new float[] { 200, 120 }, new float[] { 200, 120 }, new float[] { 450, 280 } }) Tap(p[0], p[1]);
		Assert.Equal("4_Track1_C1", Application.loadedLevelName);
		Run(4);
		Assert.NotEqual("00:00:00", Text("_TrackTimer"));
	}

	[Fact]
	public void PhoneTapsKeepTheirViewPast4SecondsAndTwoFingerTapsAreRestored()
	{
		PlayerPrefs.SetInt("_kUseMobileControls", 1);
		Load("4_Track1_C1");
		Run(1);
		// On mobile controls a tap steps view 3 to 4, and the view holds past 4 s.
		Tap(100, 100);
		Run(3.5f);
		Assert.Equal(4, View());
		// A stationary second finger beside an ending touch at (100, 100) steps to view 5, and a
		// temporary view followed by restore leaves it there.
		Input.AddTouch(300, 200, TouchPhase.Stationary);
		Input.AddTouch(100, 100);
		Frame();
		Assert.Equal(5, View());
		Chase().ChangeToTemporaryCamMode();
		Chase().RestoreCamMode();
		Assert.Equal(5, View());
	}

	class Spawned : MonoBehaviour
	{
		/// <summary>
		/// Counts Awake calls, so each clone of the prefab this is added to adds one.
		/// </summary>
		public static int count;
		void Awake() { count++; }
	}

	static Collision Hit(int layer)
	{
		// A collision against a wall on the given layer, with two contact points.
		GameObject wall = new GameObject("Wall") { layer = layer };
		return new Collision { collider = wall.AddComponent<Collider>(), contacts = new[] { new ContactPoint { point = new Vector3(1, 0, 0) }, new ContactPoint { point = new Vector3(2, 0, 0) } } };
	}

	[Fact]
	public void SparksFollowTheLayerAndSpeedRulesAndGoAway()
	{
		Load("4_Track1_C1");
		GameObject car = Find("Car");
		Transform prefab = car.GetComponent<spark>().Spark_;
		prefab.gameObject.AddComponent<Spawned>();
		Spawned.count = 0;
		// The count starts at 1 from this clone, which is gone between 0.4 s and 0.6 s.
		Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		Run(0.4f);
		Assert.Equal(1, Clones("mySpark(Clone)"));
		Run(0.2f);
		Assert.Equal(0, Clones("mySpark(Clone)"));

		// Five stay frames on layer 22 add one spark, and another comes between 0.3 s and 0.5 s
		// later; leaving the collision removes all clones.
		for (int i = 0; i < 5; i++) { car.SendMessage("OnCollisionStay", Hit(22)); Frame(); }
		Assert.Equal(2, Spawned.count);
		Run(0.3f);
		Assert.Equal(2, Spawned.count);
		Run(0.2f);
		Assert.Equal(3, Spawned.count);
		car.SendMessage("OnCollisionExit");
		Assert.Equal(0, Clones("mySpark(Clone)"));

		// On layer 23 a speed of 15 makes no sparks and a speed of 16 makes two.
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 15);
		Frame();
		car.SendMessage("OnCollisionStay", Hit(23));
		Frame();
		Assert.Equal(3, Spawned.count);
		car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 16);
		Frame();
		car.SendMessage("OnCollisionStay", Hit(23));
		Frame();
		Assert.Equal(5, Spawned.count);
	}

	[Fact]
	public void GuideArrowGlowsForTheFirst03SecondsOfEach065()
	{
		Load("4_Track1_C1");
		Material arrow = Find("GuiderArrow").GetComponent<AnimateGuiderArrow>().ArrowGuiderMaterial;
		// Counting Load's frame, the arrow glows at 0.2 s, is plain at 0.5 s and glows again at
		// 0.7 s, 0.05 s into the next 0.65 s cycle.
		Run(0.18f);
		Assert.Equal("ArrowGlowTex", arrow.mainTexture.name);
		Run(0.3f);
		Assert.Equal("ArrowTex", arrow.mainTexture.name);
		Run(0.2f);
		Assert.Equal("ArrowGlowTex", arrow.mainTexture.name);
	}
}
