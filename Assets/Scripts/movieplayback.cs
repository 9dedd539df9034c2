/*
 * On Awake, turns off keyboard autorotation and stores the platform flags in PlayerPrefs. On
 * Start, after a short delay, it plays a full-screen movie, then loads level 1 and destroys this
 * object.
 */
using System;
using UnityEngine;

    [Serializable]
    public class movieplayback : MonoBehaviour
    {
        public movieplayback()
        {
        }

        public void Awake()
        {
            iPhoneKeyboard.autorotateToPortrait = false;
            iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
            iPhoneKeyboard.autorotateToLandscapeRight = false;
            iPhoneKeyboard.autorotateToLandscapeLeft = false;
            // Both flags are written on every run, as 1 for true and 0 for false, so values from
            // an earlier session never remain.
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                PlayerPrefs.SetInt("_kUseMobileControls", 1);
                if (Application.platform == RuntimePlatform.Android)
                    PlayerPrefs.SetInt("_kIsPlayerAndroid", 1);
                else
                    PlayerPrefs.SetInt("_kIsPlayerAndroid", 0);
            }
            else
            {
                PlayerPrefs.SetInt("_kUseMobileControls", 0);
                PlayerPrefs.SetInt("_kIsPlayerAndroid", 0);
            }
        }

        public System.Collections.IEnumerator Start()
        {
            yield return new WaitForSeconds(0.8f);
            // On mobile, this call pauses the game until the movie ends or a touch cancels it, so
            // level 1 loads only afterwards.
            Handheld.PlayFullScreenMovie("dormetor_advert1.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFit);
            yield return new WaitForSeconds(0.05f);
            Application.LoadLevel(1);
            UnityEngine.Object.Destroy(gameObject);
        }
    }
