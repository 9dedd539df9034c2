/*
 * On start, initialises AppLovin, shows an interstitial, then loads an AdMob interstitial.
 */
using UnityEngine;

public class MyCurAdNetworks : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		AppLovin.InitializeSdk();
		AppLovin.ShowInterstitial();
		AdmobAd.Instance().LoadInterstitialAd();
		
	}

}
