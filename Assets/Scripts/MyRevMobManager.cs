/*
 * Keeps one ad manager alive across scene loads. It starts the RevMob SDK with per-platform ids
 * and receives ad callbacks through IRevMobListener. On each later level load it preloads a
 * fullscreen ad and shows it in level 2 once the ad has arrived; if the ad arrives after level 2
 * has loaded, AdDidReceive shows it instead. Banner display and failure are recorded in the
 * _kRevMobBannerAdIsVisible PlayerPrefs key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

	public class MyRevMobManager : MonoBehaviour, IRevMobListener {
	
	public bool useRevMob=false;
	public string RevMobIosId ;
	public string RevMobAndroidId ;
	
	private RevMob revmob;
	private RevMobFullscreen fullScreen;
	
	/// <summary>
	/// Set when a fullscreen ad is received, and cleared when it fails or has been displayed.
	/// </summary>
	private bool DoneReceivedFullScreen=false;
	private bool useRevMob_ios_banner_Ads;
	
	
	public void AdDidReceive (string revMobAdType){
		if(revMobAdType == "Fullscreen") {
			Debug.Log("Done received fullscreen");
			DoneReceivedFullScreen = true;
			
			if(Application.loadedLevel == 2){
				Debug.Log("AdDidReceive >>>  DoneReceivedFullScreen >>> So, showing full screen");
				fullScreen.Show();
				fullScreen=null;
			}
		}
	}
	
	public void AdDidFail(string revMobAdType) {
		if ( revMobAdType == "Banner" ){
			PlayerPrefs.SetInt("_kRevMobBannerAdIsVisible",0);
		}else if ( revMobAdType == "Fullscreen" ){
			Debug.Log("Failed received fullscreen");
			DoneReceivedFullScreen = false;
		}
	}
		
	public void AdDisplayed (string revMobAdType) {
		Debug.Log ( ">>> AdDisplayed: " + revMobAdType );
		
		if ( revMobAdType == "Banner" ){
			PlayerPrefs.SetInt("_kRevMobBannerAdIsVisible",1);
		} else if ( revMobAdType == "Fullscreen" ){
			Debug.Log("Done Displaying fullscreen");
			DoneReceivedFullScreen = false;
		}
	}

	public void UserClickedInTheAd (string revMobAdType) {
		Debug.Log ( ">>> AdClicked: " + revMobAdType );
	}
	
	public void UserClosedTheAd (string revMobAdType) {
		Debug.Log ( ">>> AdClosed: " + revMobAdType );
	}
	
	public void InstallDidReceive (string message) {
	}
	
	public void InstallDidFail (string message) {
	}
	
	void Awake(){
		DontDestroyOnLoad(this.gameObject);
	}
	
	IEnumerator Start(){
		
		// With useRevMob off the object removes itself and makes no SDK call.
		if(!useRevMob){
			Destroy(this.gameObject);
			yield break;
		}
		
		if(revmob == null) {
			Dictionary<string, string> appIds = new Dictionary<string, string>();
			appIds.Add("Android", RevMobAndroidId);
			appIds.Add("IOS",     RevMobIosId);
			
			// revmob stays null until this point, and OnLevelWasLoaded does nothing without it.
			if(useRevMob){ revmob = RevMob.Start(appIds, "__MyRevMobManager"); }
		}
		
		yield return new WaitForSeconds(1.0f);
		
		Debug.Log("RevMob ===>  Setting Testing Mode to Dissable");
	}
	
	void OnLevelWasLoaded(int currentLevel){
		
		if(revmob != null){

			Debug.Log("My Revmob manager -> Start() -> RevMob-OKAY --Scene:  "+currentLevel.ToString());

			//Preloading full screen
			if(fullScreen == null){
				Debug.Log("LevelLoad: Creating Full Screen ------ <");
				fullScreen = revmob.CreateFullscreen ();
			}

			if(currentLevel == 2 && DoneReceivedFullScreen){
				Debug.Log("LevelLoad: Level-2: DoneReceivedFullScreen So, showing full screen");
				fullScreen.Show();
				// Clearing fullScreen makes the next level load create a new fullscreen ad.
				fullScreen=null;

			}
			
		} else {
			Debug.Log("My Revmob manager -> Start() -> RevMob-NULL  --Scene:  "+currentLevel.ToString());
		}
	}
	
	void OnApplicationPause( bool isPaused ){
		if( isPaused == false ){
			if(revmob != null){
			}
		}
	}
}
