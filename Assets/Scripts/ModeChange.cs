/*
 * Swaps the city materials between day and night textures, pairing CityMaterials[i] with
 * DayTextures[i] or NightTextures[i]. Start publishes the instance as _obj_ModeChange for
 * CarCamera and forces night in level 2.
 */
using UnityEngine;

public class ModeChange : MonoBehaviour {
	
	public static ModeChange _obj_ModeChange;
	
	public Material[] CityMaterials;
	public Texture2D[] NightTextures;
	public Texture2D[] DayTextures;
	
	private int _counter;
	// Use this for initialization
	void Start () {
		_obj_ModeChange=this;
		if(Application.loadedLevel==2){
			Debug.Log("\n Resetting Night Mode ");
			SetMode_Night();
		}
	}
	
	public void SetMode_Day(){
		_counter=0;
		foreach(Material mm in CityMaterials){
			mm.mainTexture=DayTextures[_counter];
			_counter++;
		}
	} 
	
	public void SetMode_Night(){
		_counter=0;
		foreach(Material mm in CityMaterials){
			mm.mainTexture=NightTextures[_counter];
			_counter++;
		}
	}
}
