using UnityEngine;

public class TableauDeChasseScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Scales the score display by a tenth of the last score; a missing or zero score shrinks
        // it to nothing.
        GetComponent<RectTransform>().localScale *=PlayerPrefs.GetInt("lastScore")*0.1f;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
