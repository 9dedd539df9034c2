using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The table at the end of a race against computer cars: one row per car, drawn in place order
/// once canDrawGUI is set.
/// </summary>
public class ScoreBoard : MonoBehaviour {

	public static bool canDrawGUI;
	private static SortedDictionary<int, string> rows = new SortedDictionary<int, string>();

	void Awake(){
		// Rows are kept for this race only.
		rows.Clear();
		canDrawGUI=false;
	}

	public static void testDisplay(string name, int place, bool isPlayer, int icon){
		rows[place]=place+". "+name;
	}

	void OnGUI(){
		if(!canDrawGUI) return;
		int row=0;
		foreach(string text in rows.Values){
			GUI.Label(new Rect(140, 80+30*row, 200, 30), text);
			row++;
		}
	}
}
