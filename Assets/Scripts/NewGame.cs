/*
 * Sets up each race scene and watches for the pause button. Awake treats scene index 8 and above
 * as AI mode. Start waits one frame, reads the stored platform flag, calls AppLovin to initialize
 * and show an interstitial, and, outside AI mode, looks up the track timer text. Each frame,
 * Update runs the non-Android housekeeping and then checkPausePressed. When the frame's last touch
 * lands on the pause texture, that method hands control to PauseMenuScript by enabling it,
 * disabling this component and the car, and setting the time scale to zero.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class NewGame : MonoBehaviour
{
    private float heightscale;
    private float damage;
    private GUIText speedText;
    private bool flag;
    [NonSerialized]
    public static int pl;
    public object count;
    private GUIText timeText;
    private bool isAndroid;
    private bool isPlayingAIMode;
    public GameObject Obj_playerCar;
    public NewGame()
    {
        heightscale = 2.5F;
    }

    static NewGame()
    {

    }

    public virtual void Awake()
    {
        GC.Collect();
        useGUILayout = false;
        // The scene index alone picks the mode: index 8 gives AI mode, and index 7 does not.
        if ((Application.loadedLevel >= 8))
        {
            isPlayingAIMode = true;
        }

        else
        {
            isPlayingAIMode = false;
        }

    }

    public virtual IEnumerator Start()
    {
        // Yielding null pushes the rest of Start one frame past Awake.
        yield return null;
        // Resetting to false first means that, when no platform key is stored, checkPlatform
        // leaves the non-Android path in place.
        isAndroid = false;
        checkPlatform();
        AppLovin.InitializeSdk();
        AppLovin.ShowInterstitial();
        if ((!(isPlayingAIMode)))
        {
            // GetComponent is called on the result of Find, so every non-AI scene needs an object
            // named "_TrackTimer".
            timeText = ((GameObject.Find("_TrackTimer").GetComponent<GUIText>()));
        }

    }

    public virtual void checkPlatform()
    {
        // With no stored key, isAndroid keeps its current value, and any stored value other than 1
        // counts as not Android.
        if (PlayerPrefs.HasKey("_kIsPlayerAndroid"))
        {
            if (PlayerPrefs.GetInt("_kIsPlayerAndroid") == 1)
            {
                isAndroid = true;
            }

            else
            {
                isAndroid = false;
            }

        }
    }

    public virtual void Update()
    {
        if ((!(isAndroid)))
        {
            updateIPod();
            PauseMediaPlayerOnGameState();
        }

        checkPausePressed();
    }

    public virtual void PauseMediaPlayerOnGameState()
    {
        // A stored 1 is reset to 0 when it is first seen, so each request is used only once.
        if ((((PlayerPrefs.HasKey("_kShutDownIpodOnGameState"))) && (PlayerPrefs.GetInt("_kShutDownIpodOnGameState") == 1)))
        {
            PlayerPrefs.SetInt("_kShutDownIpodOnGameState", 0);
        }
    }

    public virtual void updateIPod()
    {
    }

    public virtual void checkPausePressed()
    {
        int touchCount = Input.touchCount;
        int i = 0;
        Touch lastTouch = default(Touch);
        if ((0 < touchCount))
        {
            i = 0;
            // The loop keeps only the last touch, so only that one is hit-tested, in whatever
            // phase it is.
            while ((i < touchCount))
            {
                lastTouch = Input.GetTouch(i);
                i++;
            }

            if ((GameObject.Find("Pause_Texture").GetComponent<GUITexture>()).HitTest(lastTouch.position))
            {
                GameObject.Find("_ScriptsObject").GetComponent<PauseMenuScript>().enabled = true;
                // Disabling this component stops its Update, so the pause check no longer runs
                // while the menu is open.
                GameObject.Find("_ScriptsObject").GetComponent<NewGame>().enabled = false;
                Obj_playerCar.GetComponent<Car>().enabled = false;
                Screen.sleepTimeout = 1;
                // A time scale of zero halts physics and time-scaled waits until something
                // restores it.
                Time.timeScale = 0;
            }
        }
    }

    public virtual void Main()
    {
    }
}
