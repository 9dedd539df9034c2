/*
 * Runs a four-step pre-race menu drawn with immediate-mode GUI: a mode window, a lap window, a car
 * model window and a color window. Four flags choose which window OnGUI draws. DoMyWindow draws
 * each window's picture and arrows, and writes the current choice to PlayerPrefs on every frame
 * that window is shown. Start resets the choices and their stored keys before the first frame. The
 * done button on the color window calls loadingAnimation, which shows a loading texture, destroys
 * menu scene objects and runs gotoLevel to load a scene picked from the mode and car model.
 */
using System;
using UnityEngine;

[Serializable]
public class TrackSelectionScript : MonoBehaviour
{
	/// <summary>
	/// Textures for the "Body" object, used when carModelsControl_int is 0. Colors 1 to 6 map to
	/// blue, black, yellow, silver, cryan and pink.
	/// </summary>
	public Texture2D blue_Texture = default(Texture2D);
	public Texture2D yellow_Texture         = default(Texture2D);
	public Texture2D cryan_Texture          = default(Texture2D);
	public Texture2D pink_Texture           = default(Texture2D);
	public Texture2D silver_Texture         = default(Texture2D);
	public Texture2D black_Texture          = default(Texture2D);
	/// <summary>
	/// Textures for the "elise body ref" object, used when carModelsControl_int is 1. Colors 1 to 6
	/// map to these six in numbered order.
	/// </summary>
	public Texture2D elise_1_orange         = default(Texture2D);
	public Texture2D elise_2_black          = default(Texture2D);
	public Texture2D elise_3_green          = default(Texture2D);
	public Texture2D elise_4_grey           = default(Texture2D);
	public Texture2D elise_5_yellow         = default(Texture2D);
	public Texture2D elise_6_white          = default(Texture2D);
	public GUIStyle customGuiStyleWindow_mode;
	public GUIStyle customGuiStyleWindow_lap;
	public GUIStyle customGuiStyleWindow_carModel;
	public GUIStyle customGuiStyleWindow_color;
	public GUIStyle customGuiStyleBackButton;
	public GUIStyle customGuiStyleForwardButton;
	public GUIStyle rightBtnStyle;
	public GUIStyle leftBtnStyle;
	public GUIStyle customGuiStyleDoneButton;
	public Texture2D timer1                 = default(Texture2D);
	public Texture2D timer2                 = default(Texture2D);
	public Texture2D raceMode_tex2D         = default(Texture2D);
	public Texture2D lockedAlert_tex2D;
	/// <summary>
	/// Set to true on any frame where the mode window draws with timerControl_int at 2, and never
	/// cleared here. While true, Next on the mode window and Back on the car window bypass the lap
	/// window.
	/// </summary>
	private bool skipLapSelection;
	public Texture2D lap1_Tex2D             = default(Texture2D);
	public Texture2D lap2_Tex2D             = default(Texture2D);
	public Texture2D lap3_Tex2D             = default(Texture2D);
	public Transform carModel_1 = default(Transform);
	public Transform carModel_2 = default(Transform);
	/// <summary>
	/// Car model index, 0 or 1. Only 0 gets the forward button and a working Next; 1 shows the
	/// locked alert.
	/// </summary>
	private int carModelsControl_int        = default(int);
	/// <summary>
	/// Mode index, 0 to 2, changed by the arrows. Only 2 advances; 0 also picks the AI scenes in
	/// gotoLevel.
	/// </summary>
	private int timerControl_int            = default(int);
	/// <summary>
	/// Lap count, 1 to 3. The constructor sets it to 1 as well as Start, so it is valid even before
	/// Start runs.
	/// </summary>
	private int lapControl_int;
	/// <summary>
	/// Color index, 1 to 6. Only 1 enables the done button; the others show the locked alert.
	/// </summary>
	private int carColor_int                = default(int);
	/// <summary>
	/// Window flags. Every transition in OnGUI and DoMyWindow assigns all four so that exactly one
	/// is true.
	/// </summary>
	private bool win_1_Mode                 = default(bool);
	private bool win_2_Lap                  = default(bool);
	private bool win_3_CarSelection         = default(bool);
	private bool win_4_Color                = default(bool);
	private bool isAndroid                  = default(bool);
	/// <summary>
	/// Arrow button opacity. An arrow is dimmed to 0.4 when its index is already at that end of the
	/// range.
	/// </summary>
	private float tutorialRightButtonAlpha  = default(float);
	private float tutorialLeftButtonAlpha   = default(float);

	public TrackSelectionScript()
	{
		lapControl_int = 1;
	}

	public virtual void Start()
	{
		win_1_Mode = true;
		win_2_Lap = false;
		win_3_CarSelection = false;
		win_4_Color = false;
		isAndroid = false;
		checkPlatform();
		carColor_int = 1;
		// Stores the default choices so that later scenes find valid keys even if a window never
		// writes them.
		PlayerPrefs.SetInt("_kCarColor", carColor_int);
		timerControl_int = 2;
		PlayerPrefs.SetInt("_kTimerOption", 2);
		lapControl_int = 1;
		PlayerPrefs.SetInt("_kNumberOfLaps", 1);
	}

	public virtual void checkPlatform()
	{
// With the key missing, isAndroid keeps its current value, which Start has just set to false.
if (PlayerPrefs.HasKey("_kIsPlayerAndroid"))
if (PlayerPrefs.GetInt("_kIsPlayerAndroid") == 1)
isAndroid = true; else 
isAndroid = false;
	}

	public virtual void OnGUI()
	{
		// The layout is authored for 480x320 and scaled to the screen. On 960x640 both ratios are
		// 2, so the window rect (67,20,350,230) covers (134,40,700,460) in pixels.
		float widthRatio = Screen.width / 480f;
		float heightRatio = Screen.height / 320f;
		GUI.matrix = Matrix4x4.TRS(new Vector3((float) 0, (float) 0, (float) 0), Quaternion.identity, new Vector3(widthRatio, heightRatio, (float) 1));
if (win_1_Mode)
GUI.Window(1, new Rect((float) 67, (float) 20, (float) 350, (float) 230), new GUI.WindowFunction(DoMyWindow), string.Empty, customGuiStyleWindow_mode);
if (win_2_Lap)
GUI.Window(2, new Rect((float) 67, (float) 20, (float) 350, (float) 230), new GUI.WindowFunction(DoMyWindow), string.Empty, customGuiStyleWindow_lap);
if (win_3_CarSelection)
{
	GUI.Window(3, new Rect((float) 67, (float) 20, (float) 350, (float) 230), new GUI.WindowFunction(DoMyWindow), string.Empty, customGuiStyleWindow_carModel);
	// The && short-circuits, so the forward button is neither drawn nor clickable unless model 0
	// is selected.
	if (carModelsControl_int == 0 && GUI.Button(new Rect((float) 425, (float) 16, (float) 52, (float) 52), string.Empty, customGuiStyleForwardButton))
	{
		win_1_Mode = false;
		win_2_Lap = false;
		win_3_CarSelection = false;
		win_4_Color = true;
	}
}
if (win_4_Color)
{
	GUI.Window(4, new Rect((float) 67, (float) 20, (float) 350, (float) 230), new GUI.WindowFunction(DoMyWindow), string.Empty, customGuiStyleWindow_color);
	// Same pattern: the done button exists only while the first color is selected.
	if (carColor_int == 1 && GUI.Button(new Rect((float) 425, (float) 16, (float) 52, (float) 52), string.Empty, customGuiStyleDoneButton))
	loadingAnimation();
}
// The back button is drawn on every window. The else-if chain acts on the single window that is
// active.
if (GUI.Button(new Rect((float) 6, (float) 16, (float) 52, (float) 52), string.Empty, customGuiStyleBackButton))
if (win_1_Mode)
{
	// From the mode window, control returns to the main menu. Its images are re-enabled, MainMenu
	// is turned on and this component turns itself off, which stops its OnGUI.
	MainMenu.isAnimate = false;
	GameObject.Find("NewGameImage").GetComponent<GUITexture>().enabled = true;
	GameObject.Find("AboutImage").GetComponent<GUITexture>().enabled = true;
	GameObject.Find("OptionsImage").GetComponent<GUITexture>().enabled = true;
	GameObject.Find("Advert_GUITexture").GetComponent<GUITexture>().enabled = true;
	timerControl_int = 2;
	PlayerPrefs.SetInt("_kTimerOption", 2);
	gameObject.GetComponent<MainMenu>().enabled = true;
	gameObject.GetComponent<TrackSelectionScript>().enabled = false;
} else if (win_2_Lap)
{
	win_1_Mode = true;
	win_2_Lap = false;
	win_3_CarSelection = false;
	win_4_Color = false;
} else if (win_3_CarSelection)
{
	win_1_Mode = false;
	win_2_Lap = false;
	win_3_CarSelection = false;
	win_4_Color = false;
	// Back from car selection mirrors the way it was reached: straight to mode when the lap window
	// was bypassed.
	if (skipLapSelection)
	win_1_Mode = true; else 
	win_2_Lap = true;
} else if (win_4_Color)
{
	win_1_Mode = false;
	win_2_Lap = false;
	win_3_CarSelection = true;
	win_4_Color = false;
}
	}

	public virtual void DoMyWindow(int windowID)
	{
	Color guiColor;
if (windowID == 1)
{
	// Each window starts at full opacity, because the previous window's arrow alpha is still left
	// in GUI.color.
	guiColor = GUI.color;
	guiColor.a = 1f;
	GUI.color = guiColor;
if (timerControl_int == 1)
{
	GUI.DrawTexture(new Rect((float) 48, (float) 70, (float) 270, (float) 175), timer1);
} else if (timerControl_int == 2)
{
	GUI.DrawTexture(new Rect((float) 55, (float) 20, (float) 230, (float) 230), timer2);
	// Set while this picture is shown, so pressing the large area with mode 2 always goes to car
	// selection.
	skipLapSelection = true;
	PlayerPrefs.SetInt("_kTimerOption", 2);
} else if (timerControl_int == 0)
{
	GUI.DrawTexture(new Rect((float) 48, (float) 70, (float) 270, (float) 175), raceMode_tex2D);
}
	PlayerPrefs.SetInt("_kTimerOption", 2);
	if (timerControl_int == 0)
	{
		tutorialLeftButtonAlpha = 0.4f;
		tutorialRightButtonAlpha = 1f;
	} else if (timerControl_int == 2)
	{
		tutorialLeftButtonAlpha = 1f;
		tutorialRightButtonAlpha = 0.4f;
	} else 
	{
		tutorialLeftButtonAlpha = 1f;
		tutorialRightButtonAlpha = 1f;
	}
	guiColor = GUI.color;
	guiColor.a = tutorialRightButtonAlpha;
	GUI.color = guiColor;
	// The index only moves when it is inside its range. A dimmed arrow can still be clicked, but
	// it does nothing.
	if (GUI.Button(new Rect((float) 265, (float) 16, (float) 50, (float) 64), string.Empty, rightBtnStyle) && timerControl_int < 2)
	timerControl_int++;
	guiColor = GUI.color;
	guiColor.a = tutorialLeftButtonAlpha;
	GUI.color = guiColor;
	if (GUI.Button(new Rect((float) 30, (float) 15, (float) 50, (float) 64), string.Empty, leftBtnStyle) && timerControl_int > 0)
	timerControl_int--;
	// An invisible button over the picture acts as Next. Modes other than 2 open an external web
	// page instead of advancing.
	if (GUI.Button(new Rect((float) 15, (float) 85, (float) 290, (float) 160), string.Empty, GUIStyle.none))
	if (timerControl_int != 2)
	Application.OpenURL("https://play.google.com/store/apps/details?id=com.dormetor.streetcircuitracing"); else 
	{
		win_1_Mode = false;
		win_2_Lap = false;
		win_3_CarSelection = false;
		win_4_Color = false;
		if (!(skipLapSelection))
		win_2_Lap = true; else 
		win_3_CarSelection = true;
	}
} else if (windowID == 2)
{
	guiColor = GUI.color;
	guiColor.a = 1f;
	GUI.color = guiColor;
if (lapControl_int == 1)
{
	GUI.DrawTexture(new Rect((float) 120, (float) 80, (float) 110, (float) 110), lap1_Tex2D);
	// The stored lap count follows the shown picture. A value outside 1 to 3 would draw nothing
	// and store nothing.
	PlayerPrefs.SetInt("_kNumberOfLaps", 1);
} else if (lapControl_int == 2)
{
	GUI.DrawTexture(new Rect((float) 120, (float) 80, (float) 110, (float) 110), lap2_Tex2D);
	PlayerPrefs.SetInt("_kNumberOfLaps", 2);
} else if (lapControl_int == 3)
{
	GUI.DrawTexture(new Rect((float) 120, (float) 80, (float) 110, (float) 110), lap3_Tex2D);
	PlayerPrefs.SetInt("_kNumberOfLaps", 3);
}
	if (lapControl_int == 1)
	{
		tutorialLeftButtonAlpha = 0.4f;
		tutorialRightButtonAlpha = 1f;
	} else if (lapControl_int == 3)
	{
		tutorialLeftButtonAlpha = 1f;
		tutorialRightButtonAlpha = 0.4f;
	} else 
	{
		tutorialLeftButtonAlpha = 1f;
		tutorialRightButtonAlpha = 1f;
	}
	guiColor = GUI.color;
	guiColor.a = tutorialRightButtonAlpha;
	GUI.color = guiColor;
	if (GUI.Button(new Rect((float) 265, (float) 16, (float) 50, (float) 64), string.Empty, rightBtnStyle) && lapControl_int < 3)
	lapControl_int++;
	guiColor = GUI.color;
	guiColor.a = tutorialLeftButtonAlpha;
	GUI.color = guiColor;
	if (GUI.Button(new Rect((float) 30, (float) 15, (float) 50, (float) 64), string.Empty, leftBtnStyle) && lapControl_int > 1)
	lapControl_int--;
	// Next on the lap window always leads to car selection.
	if (GUI.Button(new Rect((float) 15, (float) 85, (float) 290, (float) 160), string.Empty, GUIStyle.none))
	{
		win_1_Mode = false;
		win_2_Lap = false;
		win_3_CarSelection = true;
		win_4_Color = false;
	}
} else if (windowID == 3)
{
	guiColor = GUI.color;
	guiColor.a = 0.88f;
	GUI.color = guiColor;
	// Every frame this window shows, the color resets to 1 and both bodies get their first
	// texture, so the color window always opens on the first color.
	carColor_int = 1;
	GameObject.Find("Body").renderer.materials[0].mainTexture = blue_Texture;
	GameObject.Find("elise body ref").renderer.materials[0].mainTexture = elise_1_orange;
if (carModelsControl_int == 0)
{
	// The hidden model is moved far up rather than disabled, and the chosen one is placed at its
	// display position.
	carModel_2.localPosition = new Vector3((float) 0, (float) 1000, (float) 0);
	carModel_1.localPosition = new Vector3((float) 0, 0.3146f, (float) 0);
	PlayerPrefs.SetInt("_kCarModel", 1);
} else if (carModelsControl_int == 1)
{
	GUI.DrawTexture(new Rect((float) 40, (float) 70, (float) 270, (float) 175), lockedAlert_tex2D);
	carModel_1.localPosition = new Vector3((float) 0, (float) 1000, (float) 0);
	carModel_2.localPosition = new Vector3(0.0841f, -0.118518f, -0.47704f);
}
	// The stored model is 1 for either index. The chosen index reaches gotoLevel only through
	// carModelsControl_int.
	PlayerPrefs.SetInt("_kCarModel", 1);
	guiColor = GUI.color;
	guiColor.a = 1f;
	GUI.color = guiColor;
	// There are only two models, so one arrow is always dimmed; no all-bright case is needed.
	if (carModelsControl_int == 0)
	{
		tutorialLeftButtonAlpha = 0.4f;
		tutorialRightButtonAlpha = 1f;
	} else if (carModelsControl_int == 1)
	{
		tutorialLeftButtonAlpha = 1f;
		tutorialRightButtonAlpha = 0.4f;
	}
	guiColor = GUI.color;
	guiColor.a = tutorialRightButtonAlpha;
	GUI.color = guiColor;
	if (GUI.Button(new Rect((float) 265, (float) 16, (float) 50, (float) 64), string.Empty, rightBtnStyle) && carModelsControl_int == 0)
	carModelsControl_int = 1;
	guiColor = GUI.color;
	guiColor.a = tutorialLeftButtonAlpha;
	GUI.color = guiColor;
	if (GUI.Button(new Rect((float) 30, (float) 15, (float) 50, (float) 64), string.Empty, leftBtnStyle) && carModelsControl_int == 1)
	carModelsControl_int = 0;
	if (GUI.Button(new Rect((float) 15, (float) 85, (float) 290, (float) 160), string.Empty, GUIStyle.none))
	if (carModelsControl_int != 0)
	Application.OpenURL("https://play.google.com/store/apps/details?id=com.dormetor.streetcircuitracing"); else 
	{
		win_1_Mode = false;
		win_2_Lap = false;
		win_3_CarSelection = false;
		win_4_Color = true;
	}
} else if (windowID == 4)
{
	guiColor = GUI.color;
	guiColor.a = 0.88f;
	GUI.color = guiColor;
// Only the body of the current model is retextured. Colors 2 to 6 preview the texture under the
// locked alert.
if (carColor_int == 1)
{
	if (carModelsControl_int == 0)
	GameObject.Find("Body").renderer.materials[0].mainTexture = blue_Texture; else if (carModelsControl_int == 1)
	GameObject.Find("elise body ref").renderer.materials[0].mainTexture = elise_1_orange;
	PlayerPrefs.SetInt("_kCarColor", 1);
} else if (carColor_int == 2)
{
	GUI.DrawTexture(new Rect((float) 40, (float) 70, (float) 270, (float) 175), lockedAlert_tex2D);
	if (carModelsControl_int == 0)
	GameObject.Find("Body").renderer.materials[0].mainTexture = black_Texture; else if (carModelsControl_int == 1)
	GameObject.Find("elise body ref").renderer.materials[0].mainTexture = elise_2_black;
	PlayerPrefs.SetInt("_kCarColor", 2);
} else if (carColor_int == 3)
{
	GUI.DrawTexture(new Rect((float) 40, (float) 70, (float) 270, (float) 175), lockedAlert_tex2D);
	if (carModelsControl_int == 0)
	GameObject.Find("Body").renderer.materials[0].mainTexture = yellow_Texture; else if (carModelsControl_int == 1)
	GameObject.Find("elise body ref").renderer.materials[0].mainTexture = elise_3_green;
	PlayerPrefs.SetInt("_kCarColor", 3);
} else if (carColor_int == 4)
{
	GUI.DrawTexture(new Rect((float) 40, (float) 70, (float) 270, (float) 175), lockedAlert_tex2D);
	if (carModelsControl_int == 0)
	GameObject.Find("Body").renderer.materials[0].mainTexture = silver_Texture; else if (carModelsControl_int == 1)
	GameObject.Find("elise body ref").renderer.materials[0].mainTexture = elise_4_grey;
	PlayerPrefs.SetInt("_kCarColor", 4);
} else if (carColor_int == 5)
{
	GUI.DrawTexture(new Rect((float) 40, (float) 70, (float) 270, (float) 175), lockedAlert_tex2D);
	if (carModelsControl_int == 0)
	GameObject.Find("Body").renderer.materials[0].mainTexture = cryan_Texture; else if (carModelsControl_int == 1)
	GameObject.Find("elise body ref").renderer.materials[0].mainTexture = elise_5_yellow;
	PlayerPrefs.SetInt("_kCarColor", 5);
} else if (carColor_int == 6)
{
	GUI.DrawTexture(new Rect((float) 40, (float) 70, (float) 270, (float) 175), lockedAlert_tex2D);
	if (carModelsControl_int == 0)
	GameObject.Find("Body").renderer.materials[0].mainTexture = pink_Texture; else if (carModelsControl_int == 1)
	GameObject.Find("elise body ref").renderer.materials[0].mainTexture = elise_6_white;
	PlayerPrefs.SetInt("_kCarColor", 6);
}
	if (carColor_int == 1)
	{
		tutorialLeftButtonAlpha = 0.4f;
		tutorialRightButtonAlpha = 1f;
	} else if (carColor_int == 6)
	{
		tutorialLeftButtonAlpha = 1f;
		tutorialRightButtonAlpha = 0.4f;
	} else 
	{
		tutorialLeftButtonAlpha = 1f;
		tutorialRightButtonAlpha = 1f;
	}
	guiColor = GUI.color;
	guiColor.a = tutorialRightButtonAlpha;
	GUI.color = guiColor;
	if (GUI.Button(new Rect((float) 265, (float) 16, (float) 50, (float) 64), string.Empty, rightBtnStyle) && carColor_int < 6)
	carColor_int++;
	guiColor = GUI.color;
	guiColor.a = tutorialLeftButtonAlpha;
	GUI.color = guiColor;
	if (GUI.Button(new Rect((float) 30, (float) 15, (float) 50, (float) 64), string.Empty, leftBtnStyle) && carColor_int > 1)
	carColor_int--;
	// Clicking the picture opens the external page only for locked colors; color 1 proceeds
	// through the done button in OnGUI.
	if (GUI.Button(new Rect((float) 15, (float) 85, (float) 290, (float) 160), string.Empty, GUIStyle.none) && carColor_int != 1)
	Application.OpenURL("https://play.google.com/store/apps/details?id=com.dormetor.streetcircuitracing");
}
	}

	public virtual void loadingAnimation()
	{
		GameObject loadingscreen = GameObject.Find("LoadingScreen");
		// GameObject.Find throws if no "LoadingScreen" object is present, because GetComponent is
		// then called on null.
		loadingscreen.GetComponent<GUITexture>().enabled = true;
		// Runs before the coroutine starts, so the menu objects are gone before the next scene
		// loads.
		destroyObjects();
		StartCoroutine_Auto(gotoLevel());
	}

	public virtual System.Collections.IEnumerator gotoLevel()
	{
		// Disabling this component stops OnGUI, so the menu is not drawn over the loading screen.
		// The running coroutine keeps going.
		gameObject.GetComponent<TrackSelectionScript>().enabled = false;
		System.GC.Collect();
		// Waiting one frame lets the loading texture render before the load begins.
		yield return null;
if (timerControl_int == 0)
{
	// The two ifs pick the scene variant for the chosen car model. Mode 0 loads the AI track
	// scenes; any other mode loads the plain track scenes.
	if (carModelsControl_int == 0)
	Application.LoadLevelAsync("8_Track1_AI_C1");
	if (carModelsControl_int == 1)
	Application.LoadLevelAsync("10_Track1_AI_C2");
	System.GC.Collect();
	yield return new WaitForSeconds((float) 4.5f);
} else 
{
	if (carModelsControl_int == 0)
	Application.LoadLevelAsync("4_Track1_C1");
	if (carModelsControl_int == 1)
	Application.LoadLevelAsync("6_Track1_C2");
	// The waits keep the coroutine alive while the async load finishes, with a collection run in
	// between.
	yield return new WaitForSeconds((float) 2);
	System.GC.Collect();
	yield return new WaitForSeconds((float) 3.2f);
}
	}

	public virtual void destroyObjects()
	{
		UnityEngine.Object.Destroy(GameObject.Find("catamount"));
		UnityEngine.Object.Destroy(GameObject.Find("Point light"));
		UnityEngine.Object.Destroy(GameObject.Find("Directional light"));
		UnityEngine.Object.Destroy(GameObject.Find("Spotlight"));
		UnityEngine.Object.Destroy(GameObject.Find("Plane"));
		// The audio object is kept through the scene load while the other menu objects are
		// destroyed.
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("SceneAudio"));
	}

	public virtual void Main()
	{
	}
}
