/*
 * Reloads the current scene when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class Restarter : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		if(other.tag == "Player") {
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
