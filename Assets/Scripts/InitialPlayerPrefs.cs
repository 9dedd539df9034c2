/*
 * Writes default steering, throttle and sound options only when those keys are absent. On every
 * start it resets both ad-visibility flags to 0.
 */
using UnityEngine;

public class InitialPlayerPrefs : MonoBehaviour {
	
	private bool _isFullVersion;
	
	void Start () {
		
		if(!PlayerPrefs.HasKey("_kSteerOption")){
			PlayerPrefs.SetInt("_kSteerOption",13);
			}
		
		if(!PlayerPrefs.HasKey("_kThrottleOption")){
			PlayerPrefs.SetInt("_kThrottleOption",23);
			}
		
		if(!PlayerPrefs.HasKey("_kAllSoundsOption")){
			PlayerPrefs.SetInt("_kAllSoundsOption",1);
			}
		
		PlayerPrefs.SetInt("_kiAdIsVisible",0);
		PlayerPrefs.SetInt("_kAdmobIphoneIsVisible",0);
	}
}
