using UnityEngine;

public class RateMyAppScript : MonoBehaviour {

    string caca;
    public GameObject coucou;
    public int hahf;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
	
	}
    void OnMouseDown()
    {
        Debug.Log("fslk");
        // Opens the store page through the Android market scheme.
        Application.OpenURL("market://details?id=com.lornevik.quest");
        
    }
	
}
