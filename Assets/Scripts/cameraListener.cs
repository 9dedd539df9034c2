/*
 * Applies the stored all-sounds setting when the scene starts, setting the global listener volume
 * to 0 when the setting is 0 and to 1 otherwise. A missing setting is saved as 1, so sound starts
 * out on.
 */
using System;
using UnityEngine;
[Serializable]
public class cameraListener : MonoBehaviour
{

    private int allSoundsControl_int;
    public cameraListener()
    {
    }

    public virtual void Start()
    {
        checkSounds();
    }

    public virtual void checkSounds()
    {
        if (PlayerPrefs.HasKey("_kAllSoundsOption"))
        {
            allSoundsControl_int = PlayerPrefs.GetInt("_kAllSoundsOption");
        }

        else
        {
            allSoundsControl_int = 1;
            PlayerPrefs.SetInt("_kAllSoundsOption", 1);
        }

        AudioListener cameraAudioListenerComponent = GameObject.Find("Main_Camera").GetComponent<AudioListener>();
        if ((allSoundsControl_int == 0))
        {
            // AudioListener.volume is static, so this affects all audio, not just the component
            // fetched above.
            AudioListener.volume = 0;
        }

        else
        {
            AudioListener.volume = 1;
        }

    }

    public virtual void Main()
    {
    }
}
