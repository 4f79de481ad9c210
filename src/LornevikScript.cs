/*
 * Two seconds after loading, or when go is called, opens the main level if the tuto preference is
 * 1, else the tutorial.
 */
using UnityEngine;

public class LornevikScript : MonoBehaviour {
	float timer;
	// Use this for initialization
	void Start () {
	}

	void Update(){
		timer += Time.deltaTime;
		if(timer > 2){
			go();}
	}
	
	public void go(){
		if(PlayerPrefs.GetInt("tuto") == 1){
			Application.LoadLevel("BloubBloubFISH");}
		else{
			Application.LoadLevel("tuto");
		}
	}
}
