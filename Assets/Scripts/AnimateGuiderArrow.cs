/*
 * Blinks the guide arrow: within every refreshRate-second cycle the glow texture shows for the
 * first comparableValue seconds (0.3 of each 0.65), then the plain texture.
 */
using UnityEngine;

public class AnimateGuiderArrow : MonoBehaviour {
	
	public Material ArrowGuiderMaterial;
	public Texture2D ArrowTex;
	public Texture2D ArrowGlowTex;
	public float refreshRate=0.65f;
	public float comparableValue=0.3f;
	
	void Update () {
		if(Time.time%refreshRate<comparableValue){
			ArrowGuiderMaterial.mainTexture=ArrowGlowTex;
		} else {
			ArrowGuiderMaterial.mainTexture=ArrowTex;
		}
	}
}
