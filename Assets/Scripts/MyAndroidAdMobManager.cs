/*
 * On start it initialises the Android ad plugin and shows a bottom-centre smart banner. It
 * recreates the banner whenever the app resumes and refreshes the ad every 20 seconds after a
 * 5-second delay.
 */
using UnityEngine;

public class MyAndroidAdMobManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		Android_Initiate_Admob();
		
		InvokeRepeating("Admob_refreshAd",5.0f,20.0f);
		
	}
	
	private void Android_Initiate_Admob(){
		createBanner();
	}
	
	private void createBanner(){
		AdMobAndroid.init (Set_Ad_Identifiers_v2._Admob_android_id);
		AdMobAndroid.createBanner( AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter );
	}
	
	private void OnApplicationPause( bool isPaused ){
		if( isPaused == false ){
			createBanner();
		}
	}
	
	private void Admob_refreshAd(){
		AdMobAndroid.refreshAd();
	}
}
