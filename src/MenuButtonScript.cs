/*
 * Runs the main menu: each start counts launches in the saved "rating" key and shows the rate
 * panel only on the sixth launch. It also holds the button handlers, which toggle sound, show or
 * hide the credits and load the tutorial scene. The sound state lives in the saved "sound" string,
 * which Start forces to "true".
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuButtonScript : MonoBehaviour 
{
	public GameObject credits;
	public GameObject soundFish;
	public GameObject help;
	public GameObject helpButton;
	public GameObject rate;
	// Use this for initialization
	void Start () {
		rate.SetActive (false);
		PlayerPrefs.SetInt ("rating", PlayerPrefs.GetInt ("rating") + 1);

		// A missing key reads as 0, so the sixth start is the first to see 6. Writing 8 means the
		// next start reads 9, so the panel never shows again.
		if (PlayerPrefs.GetInt ("rating") > 5 && PlayerPrefs.GetInt ("rating") < 7) {
			PlayerPrefs.SetInt ("rating" , 8);
			rate.SetActive (true);
		}

		// Sound is reset to on, flag and volume, at every menu start, so the toggle does not
		// survive a restart.
		PlayerPrefs.SetString("sound" ,"true");
		AudioListener.volume = 1;
	}
	
	public void Facebook () {
		Application.OpenURL ("fb://page/000000000000000");
	}

	public void Twitter()
	{
		Application.OpenURL("twitter://user?screen_name=examplestudio");
	}

	public void Sound(){
		Debug.Log ("coucou");
		// Start always sets "true", so the first press in a session mutes. The gray tint marks the
		// muted state.
		if (PlayerPrefs.GetString("sound") == "true") {
			Debug.Log("sound");
			soundFish.GetComponent<Image>().color = Color.gray;
			PlayerPrefs.SetString("sound" ,"false");
			AudioListener.volume = 0 ;
		} else {
			soundFish.GetComponent<Image>().color = Color.white;
			PlayerPrefs.SetString("sound" ,"true");
			AudioListener.volume = 1;
		}
	}

	public void Credits(){
		Debug.Log ("credit");
		// Flips the panel against its current active flag, so one button both opens and closes it.
		credits.SetActive (!credits.active);
	}


	public void Help(){
		Application.LoadLevel ("tuto");
	}
}
