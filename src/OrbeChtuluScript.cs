/*
 * When the player touches this orb, the orb is destroyed and the object named "Cthulu 1(Clone)"
 * loses one from its orb count.
 */
using UnityEngine;

public class OrbeChtuluScript : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D c){
		Debug.Log (c.gameObject.tag);
		if (c.gameObject.tag == "Player") {
			Destroy(this.gameObject);
			GameObject.Find("Cthulu 1(Clone)").GetComponent<CthuluBossScript>().orbe--;
		}
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
