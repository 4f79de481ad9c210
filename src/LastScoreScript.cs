using UnityEngine;

public class LastScoreScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Shows 0 when no score has been saved yet.
		this.GetComponent<UnityEngine.UI.Text>().text = "Score: "+PlayerPrefs.GetInt("lastScore");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
