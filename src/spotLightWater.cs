/*
 * Pulses the attached light, stepping its intensity 0.03 per frame down below 3, then up above 9.
 */
using UnityEngine;

public class spotLightWater : MonoBehaviour {

	
	/// <summary>
	/// False while dimming and true while brightening; it starts false, so the light dims first.
	/// </summary>
	private bool up;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!up){
			light.intensity-=0.03f;
			if(light.intensity<3){
				up = true;
			}
		}
		else if(up){
			light.intensity+=0.03f;
			if(light.intensity>9){
				up = false;
			}
		}
	}
}
