/*
 * After a 0.1 s wait, spawns the Android or iPhone ad prefab when mobile controls are on. The
 * _kIsPlayerAndroid key picks which one, and each prefab also needs its own flag set. With mobile
 * controls off, it destroys its own object.
 */
using UnityEngine;
using System.Collections;

public class MyAndroidPluginsManager : MonoBehaviour {

	public Transform Admob_Android_prefab;
	public Transform Admob_Iphone_prefab;
	public bool useAdmobAndroid;
	public bool useAdmobIPhone;
	// Use this for initialization
	IEnumerator Start () {
		
		yield return new WaitForSeconds(0.1f);
		
		if(PlayerPrefs.GetInt("_kUseMobileControls")==1){
			if(PlayerPrefs.GetInt("_kIsPlayerAndroid")==1){
				if(useAdmobAndroid){
					Instantiate(Admob_Android_prefab,Vector3.zero,Quaternion.identity);
				}
			} else {
				if(useAdmobIPhone){
					Instantiate(Admob_Iphone_prefab,Vector3.zero,Quaternion.identity);
				}
			}
			
		} else {
			Destroy(this.gameObject);
		}
	}
}
