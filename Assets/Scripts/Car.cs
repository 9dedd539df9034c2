using UnityEngine;

/// <summary>
/// The player's car; gameOver is set when a time trial ends slower than the best time.
/// </summary>
public class Car : MonoBehaviour {

	public static bool gameOver;

	void Start(){
		// The static outlives a scene, so each race starts without the last one's game over.
		gameOver=false;
	}
}
