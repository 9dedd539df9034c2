using UnityEngine;

/// <summary>
/// The main menu: a tap ending on NewGameImage opens the race setup, one on AboutImage the
/// tutorial. Both hand control back by enabling this script again.
/// </summary>
public class MainMenu : MonoBehaviour {

	public static bool isAnimate;

	void Update(){
		foreach(Touch touch in Input.touches){
			if(touch.phase!=TouchPhase.Ended) continue;
			if(GameObject.Find("NewGameImage").guiTexture.HitTest(touch.position)){
				GameObject.Find("NewGameImage").guiTexture.enabled=false;
				GameObject.Find("AboutImage").guiTexture.enabled=false;
				GameObject.Find("OptionsImage").guiTexture.enabled=false;
				GameObject.Find("Advert_GUITexture").guiTexture.enabled=false;
				gameObject.GetComponent<TrackSelectionScript>().enabled=true;
				enabled=false;
				return;
			}
			if(GameObject.Find("AboutImage").guiTexture.HitTest(touch.position)){
				gameObject.GetComponent<TutorialScript>().enabled=true;
				enabled=false;
				return;
			}
		}
	}
}
