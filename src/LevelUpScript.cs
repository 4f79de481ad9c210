/*
 * Shows a level banner that slides left after LevelUp. Each frame Update reads the level from
 * PopFishScript on the camera. Even levels above zero get the boss image and a BOSS label, and the
 * first frame after LevelUp applies that banner's layout. LevelUp resets the banner to its
 * recorded start and starts a slide that stops past x = -2.
 */
using UnityEngine;
//Script utilise pour l'affichage des niveaux
public class LevelUpScript : MonoBehaviour {
	bool activated;
	Vector3 startPos;
	public Texture imageLevel;
	public Texture imageBoss;
	bool needsLayout;
	
	// Use this for initialization
	void Start () {
		startPos = this.transform.position;
		// Font size follows screen height, so a 720 pixel screen gives 45.
		this.transform.GetChild(0).guiText.fontSize = Screen.height/16;
	}
	
	// Update is called once per frame
	void Update () {
		if(this.transform.GetChild(0) != null){
			if(GameObject.Find("Camera").camera.GetComponent<PopFishScript>().level != 0 && GameObject.Find("Camera").camera.GetComponent<PopFishScript>().level%2 == 0){
				this.guiTexture.texture = imageBoss;
				this.transform.GetChild(0).guiText.text = "Level "+ GameObject.Find("Camera").camera.GetComponent<PopFishScript>().level + " BOSS!";
				// needsLayout limits the layout change to the first frame after LevelUp.
				if(needsLayout){needsLayout=false;
					this.transform.GetChild(0).transform.localPosition = new Vector3(-0.23f,0.03f,1);
					this.transform.localScale = new Vector3(0.7f,0.5f,1);}
				
			}
			else{
				this.guiTexture.texture = imageLevel;
				this.transform.GetChild(0).guiText.text = "Level "+ GameObject.Find("Camera").camera.GetComponent<PopFishScript>().level;
				if(needsLayout){needsLayout=false;
					this.transform.GetChild(0).transform.localPosition = new Vector3(-0.23f,0.1f,1);
					this.transform.localScale = new Vector3(0.7f,0.7f,1);}
				
			}
		}
		if(activated){
			this.transform.localPosition += new Vector3(-Time.deltaTime/2,0,0);
			if(this.transform.position.x < -2){
				activated = false;
			}
		}
	}
	public void LevelUp(){
		activated = true;
		this.transform.localPosition = startPos;
		needsLayout=true;
	}
}
