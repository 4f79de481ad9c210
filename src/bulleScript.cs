using UnityEngine;

public class bulleScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.localPosition +=new Vector3(0,0.1f,0);
        
        // Called every frame, but the five-second destroy delay only means the bubble lasts about
        // 5 seconds.
        Destroy(this.gameObject, 5);
        
	}
}
