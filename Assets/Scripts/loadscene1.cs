/*
 * After a three-second delay, loads level 2, then on the next frame forces garbage collection and
 * destroys the "Main Camera" object and this object.
 */
using System;
using UnityEngine;

    [Serializable]
    public class loadscene1 : MonoBehaviour
    {
        public loadscene1()
        {
        }

        public System.Collections.IEnumerator Start()
        {
            PlayerPrefs.SetInt("_kIpodControlOption", 0);
            yield return new WaitForSeconds(3f);
            Application.LoadLevel(2);
            // LoadLevel finishes at the end of the current frame, so this wait lets the new level
            // load first.
            yield return null;
            System.GC.Collect();
            UnityEngine.Object.Destroy(GameObject.Find("Main Camera"));
            UnityEngine.Object.Destroy(gameObject);
        }
    }
