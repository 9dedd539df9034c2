using UnityEngine;

/// <summary>
/// The pause menu on "_ScriptsObject"; NewGame enables it when the game pauses. Resume undoes the
/// pause; Main Menu lets time run again and loads scene "3", as a finished race does.
/// </summary>
public class PauseMenuScript : MonoBehaviour {

	void OnGUI(){
		if(GUI.Button(new Rect(Screen.width/2-60, Screen.height/2-50, 120, 40), "Resume")){
			Time.timeScale=1;
			NewGame newGame=gameObject.GetComponent<NewGame>();
			newGame.enabled=true;
			newGame.Obj_playerCar.GetComponent<Car>().enabled=true;
			enabled=false;
		}
		if(GUI.Button(new Rect(Screen.width/2-60, Screen.height/2+10, 120, 40), "Main Menu")){
			Time.timeScale=1;
			Application.LoadLevelAsync("3");
		}
	}
}
