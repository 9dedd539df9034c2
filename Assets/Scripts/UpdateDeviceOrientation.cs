/*
 * Sets the frame-rate cap and the screen-sleep policy when a scene starts. Each frame it then
 * either quits on the Android Home or Escape key, or, on other platforms, turns the screen to
 * follow the device's landscape side. Start frees unused assets, caps the rate at 40 frames per
 * second, waits a frame and reads the platform flag before choosing the sleep policy. LateUpdate
 * raises the main camera's viewport when either banner-ad flag is 1.
 */
using System;
using UnityEngine;
[Serializable]
public class UpdateDeviceOrientation : MonoBehaviour
{

    private bool isAndroid;
    public UpdateDeviceOrientation()
    {
    }

    public virtual System.Collections.IEnumerator Start()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
        Application.targetFrameRate = 40;
        isAndroid = false;
        yield return null;
        checkPlatform();
        if (Application.loadedLevel > 3)
        {
            // Only a scene above index 3 with throttle option 23 and steer option 13 keeps the
            // screen awake (-1 is SleepTimeout.NeverSleep). For example, scene 4 with 23 and 12
            // gets 1, the same as scene 3 gets.
            if (PlayerPrefs.GetInt("_kThrottleOption") == 23 && PlayerPrefs.GetInt("_kSteerOption") == 13)
            {
                Screen.sleepTimeout = -1;
            }

            else
            {
                Screen.sleepTimeout = 1;
            }

        }

        else
        {
            Screen.sleepTimeout = 1;
        }

    }

    public virtual void checkPlatform()
    {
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
        if (isAndroid)
        {
            if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape))
            {
                Application.Quit();
            }
        }

        else
        {
            // Portrait, face-up and face-down readings change nothing, so the screen keeps the
            // last landscape side it was given.
            if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
            {
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }

            else
            {
                if (Input.deviceOrientation == DeviceOrientation.LandscapeRight)
                {
                    Screen.orientation = ScreenOrientation.LandscapeRight;
                }
            }
        }
    }

    public virtual void LateUpdate()
    {
        // Both keys must exist before anything changes, and if either is missing the camera rect
        // is left as it was.
        if (PlayerPrefs.HasKey("_kiAdIsVisible") && PlayerPrefs.HasKey("_kAdmobIphoneIsVisible"))
        {
            if (PlayerPrefs.GetInt("_kiAdIsVisible") == 1 || PlayerPrefs.GetInt("_kAdmobIphoneIsVisible") == 1)
            {
                // A y of 0.08 moves the bottom edge of the view up by 8% of the screen height,
                // leaving a strip below it.
                Camera.main.rect = new Rect(0, 0.08f, 1, 1);
            }

            else
            {
                Camera.main.rect = new Rect(0, 0, 1, 1);
            }

        }
    }

    public virtual void Main()
    {
    }
}
