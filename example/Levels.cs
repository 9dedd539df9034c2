// The host's part: the objects of each level, as its Unity scene would hold them, with the game's
// scripts on them, and the physics engine's part of a car passing a trigger. Art is a blank
// placeholder named after the field that holds it.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each level's objects into PlayerLoop.scene under the names the game's scripts look up
/// with GameObject.Find. Pass stands in for the physics engine's trigger messages, so the host can
/// drive a race.
/// </summary>
public static class Levels
{
	/// <summary>
	/// PlayerLoop.Load calls the builder with the index and name after destroying the old level's
	/// objects, except those kept by DontDestroyOnLoad. Setting it replaces any builder already
	/// set.
	/// </summary>
	public static void Install() { PlayerLoop.LevelBuilder = Build; }

	/// <summary>
	/// Levels 2 and 3 both get the menu, and every level from 4 up gets a track, raced against
	/// computer cars from 8 on. For example, LoadLevelAsync("4_Track1_C1") loads index 4, a time
	/// trial.
	/// </summary>
	public static void Build(int level, string name)
	{
		if (level == 0) Intro();
		else if (level == 1) Loading();
		// Level 3 is the menu that a race against computer cars goes back to (its gotoMainMenu).
		else if (level <= 3) Menu();
		else Track(level >= 8);
	}

	/// <summary>The car enters and leaves the trigger; both sides get the messages, as from the physics engine.</summary>
	public static void Pass(string trigger, string carName = "Car")
	{
		// For the player's car, the collider handed over is the one on the separate object
		// Collider_Bottom; for a rival, it is the named object's own. A name not in the scene
		// makes Find return null, and the call throws.
		Collider own = GameObject.Find(carName == "Car" ? "Collider_Bottom" : carName).collider;
		GameObject car = GameObject.Find(carName), other = GameObject.Find(trigger);
		// Enter reaches both sides before exit reaches either, all within the current frame, so no
		// Update runs in between. Each side gets the other's collider, and SendMessage reaches
		// every script on the object.
		car.SendMessage("OnTriggerEnter", other.collider);
		other.SendMessage("OnTriggerEnter", own);
		car.SendMessage("OnTriggerExit", other.collider);
		other.SendMessage("OnTriggerExit", own);
	}

	/// <summary>
	/// The GameObject constructor adds the object to PlayerLoop.scene, so it can be found by name
	/// at once. Its scripts get Awake only at the loop's next Awake pass.
	/// </summary>
	static GameObject Make(string name) { return new GameObject(name); }

	static GUITexture Image(string name, float x, float y, float width, float height)
	{
		GUITexture t = Make(name).AddComponent<GUITexture>();
		// Pixels from the bottom left, the frame HitTest checks. For example, NewGameImage covers
		// x 40 to 220 and y 180 to 240, so a tap at 100 200 hits it.
		t.screenRect = new Rect(x, y, width, height);
		return t;
	}

	static GUIText Text(string name, string text)
	{
		GUIText t = Make(name).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	/// <summary>Fills every texture field with a blank one named after the field.</summary>
	static T Art<T>(T script)
	{
		// Reads the public fields of T, the type inferred from the argument, and fills only those
		// declared exactly as Texture2D. A field typed Texture stays null.
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D { name = f.Name });
		return script;
	}

	static GameObject MainCamera()
	{
		// The MainCamera tag is what Camera.main looks for.
		GameObject cam = new GameObject("Main_Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		cam.AddComponent<cameraListener>();
		cam.AddComponent<UpdateDeviceOrientation>();
		return cam;
	}

	static void Intro()
	{
		Make("Intro").AddComponent<movieplayback>();
		// useRevMob stays off: the RevMob ids are not in the files.
		Make("__MyRevMobManager").AddComponent<MyRevMobManager>();
	}

	static void Loading()
	{
		// Named with a space and left untagged, so Camera.main does not return this camera.
		Make("Main Camera").AddComponent<Camera>();
		GameObject loader = Make("Loader");
		loader.AddComponent<loadscene1>();
		loader.AddComponent<InitialPlayerPrefs>();
	}

	static void Menu()
	{
		MainCamera();
		GameObject menu = Make("Menu");
		menu.AddComponent<MainMenu>();
		TrackSelectionScript setup = Art(menu.AddComponent<TrackSelectionScript>());
		// Off until MainMenu enables it after a tap on NewGameImage; a new Behaviour starts
		// enabled.
		setup.enabled = false;
		setup.carModel_1 = Make("catamount").transform;
		setup.carModel_2 = Make("elise").transform;
		// Off until MainMenu enables it after a tap on AboutImage.
		Art(menu.AddComponent<TutorialScript>()).enabled = false;
		Image("NewGameImage", 40, 180, 180, 60);
		Image("AboutImage", 40, 100, 180, 60);
		Image("OptionsImage", 40, 20, 180, 60);
		Image("Advert_GUITexture", 260, 20, 200, 100);
		Image("LoadingScreen", 0, 0, 480, 320).enabled = false;
		foreach (string n in new[] { "Point light", "Directional light", "Spotlight", "Plane", "SceneAudio" }) Make(n);
		Make("Body").AddComponent<Renderer>();
		Make("elise body ref").AddComponent<Renderer>();
		CityModes();
		GameObject ads = Make("AdPlugins");
		MyAndroidPluginsManager plugins = ads.AddComponent<MyAndroidPluginsManager>();
		plugins.useAdmobAndroid = true;
		// The prefab stays out of the scene, so Find and the player loop pass it by. A script
		// added to it is copied with it by Instantiate.
		plugins.Admob_Android_prefab = PlayerLoop.Prefab("AdMob_Android").transform;
		plugins.Admob_Android_prefab.gameObject.AddComponent<MyAndroidAdMobManager>();
		ads.AddComponent<MyCurAdNetworks>();
	}

	static GameObject CityModes()
	{
		ModeChange modes = Make("ModeChange").AddComponent<ModeChange>();
		// The day and night texture arrays list their textures in the same order as these
		// materials.
		modes.CityMaterials = new[] { new Material { name = "Buildings" }, new Material { name = "Roads" } };
		modes.DayTextures = new[] { new Texture2D { name = "BuildingsDay" }, new Texture2D { name = "RoadsDay" } };
		modes.NightTextures = new[] { new Texture2D { name = "BuildingsNight" }, new Texture2D { name = "RoadsNight" } };
		// Returned so that the track can put its on-screen button on the same object.
		return modes.gameObject;
	}

	static void Track(bool againstComputer)
	{
		GameObject car = Make("Car");
		car.AddComponent<Car>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<TriggerDirectioncheck>();
		GameObject sparkPrefab = PlayerLoop.Prefab("mySpark");
		sparkPrefab.AddComponent<spark_selfDestroy>();
		car.AddComponent<spark>().Spark_ = sparkPrefab.transform;
		Make("Collider_Bottom").AddComponent<Collider>();

		CarCamera chase = MainCamera().AddComponent<CarCamera>();
		chase.target = car.transform;
		// A missing key reads as 0, so this stays false unless the pref holds exactly 1.
		chase.useIphoneControls = PlayerPrefs.GetInt("_kUseMobileControls") == 1;
		chase.camLoc4Transform = Make("CamLoc4").transform;
		chase.camLoc4Transform.position = new Vector3(40, 12, 40);
		chase.camLoc5Transform = Make("CamLoc5").transform;
		chase.camLoc5Transform.position = new Vector3(-30, 25, 60);
		chase.Skybox1 = new Material { name = "Skybox1" };
		chase.Skybox3 = new Material { name = "Skybox3" };
		chase.sunFlare = new Flare { name = "Sun" };
		Make("Directional light - 1").AddComponent<Light>();
		Make("Camera_Rear_Mirror").AddComponent<Camera>();
		Image("RearCameraBG", 180, 280, 120, 40);
		Image("Pause_Texture", 440, 280, 40, 40);
		Image("FlickArea", 0, 0, 240, 320);
		CityModes().AddComponent<GUITexture>().screenRect = new Rect(440, 230, 40, 40);
		Text("WrongWayText", "");
		Text("_LapText", "Lap: 1/1");

		GameObject scripts = Make("_ScriptsObject");
		// PauseMenuScript reads Obj_playerCar to enable the car's Car script again on Resume.
		scripts.AddComponent<NewGame>().Obj_playerCar = car;
		// Off until NewGame enables it when the game pauses.
		scripts.AddComponent<PauseMenuScript>().enabled = false;
		GameObject finish = Make("FinishLine");
		finish.AddComponent<Collider>();
		finish.AddComponent<TriggerScript>();
		Make("FinishedCollider").AddComponent<Collider>();
		// Checkpoints are named "1" to "281" on layer 26, so the move "pass 1-281" passes them in
		// order, one frame apart.
		for (int i = 1; i <= 281; i++)
		{
			GameObject checkpoint = Make(i.ToString());
			checkpoint.layer = 26;
			checkpoint.AddComponent<Collider>();
		}
		Art(Make("GuiderArrow").AddComponent<AnimateGuiderArrow>()).ArrowGuiderMaterial = new Material { name = "Arrow" };

		// Time trials, levels 4 to 7, get the lap timer and the best-time script and end here,
		// with no score board, rivals or map.
		if (!againstComputer)
		{
			GameObject timer = Text("_TrackTimer", "00:00:00").gameObject;
			timer.AddComponent<TimerFunction1>();
			timer.AddComponent<ReverseTimerScript1>().enabled = false;
			timer.AddComponent<BestTimeScript>();
			return;
		}
		Text("_RaceStats", "");
		// Added to _ScriptsObject; its Awake, at the next Awake pass, clears the rows left from an
		// earlier race.
		scripts.AddComponent<ScoreBoard>();
		// Rivals carry their own collider, which Pass hands over when it is given a rival's name.
		foreach (string n in new[] { "Car_AI_B", "Car_AI_C" })
		{
			GameObject rival = Make(n);
			rival.AddComponent<Collider>();
			rival.AddComponent<TriggerDirectioncheck>();
		}
		// One name label per car; Program prints a label's TextMesh text once it is not empty.
		foreach (string n in new[] { "name_Car", "name_Car_AI_B", "name_Car_AI_C" })
		{
			GameObject label = Make(n);
			label.AddComponent<TextMesh>();
			label.AddComponent<Renderer>();
		}
		Make("Car_nameLabel").AddComponent<ShowPositionLabel>();
		Make("Map_Camera").AddComponent<Camera>();
		Image("MAPOBJ_GUI_Track", 380, 100, 100, 100);
	}
}
