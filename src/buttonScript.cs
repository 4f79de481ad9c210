using UnityEngine;

public class buttonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
    /// <summary>
    /// Private and only logging here.
    /// </summary>
    void rate()
    {
        Debug.Log("jhvfs");
    }
}
