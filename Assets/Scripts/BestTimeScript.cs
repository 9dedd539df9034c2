using UnityEngine;

/// <summary>
/// Holds the best time trial in milliseconds; TriggerScript compares each finishing time with it
/// and saves a better one under "_kBestMilliSeconds".
/// </summary>
public class BestTimeScript : MonoBehaviour {

	public static int bestMilliSeconds;

	void Awake(){
		// With no best saved, any finishing time beats it.
		if(PlayerPrefs.HasKey("_kBestMilliSeconds")){
			bestMilliSeconds=PlayerPrefs.GetInt("_kBestMilliSeconds");
		} else {
			bestMilliSeconds=int.MaxValue;
		}
	}
}
