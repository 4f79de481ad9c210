using UnityEngine;

public class bestScoreScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Without a stored best score nothing is shown, so the label stays blank until one is
        // saved.
        if (PlayerPrefs.HasKey("bestScore"))
        {
            this.GetComponent<UnityEngine.UI.Text>().text ="Max Level: "+ PlayerPrefs.GetInt("bestScore").ToString();
        }
        else
        {
            this.GetComponent<UnityEngine.UI.Text>().text = string.Empty;

        }
	}
}
