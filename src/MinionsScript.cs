using UnityEngine;

public class MinionsScript : MonoBehaviour {

	/// <summary>
	/// Being touched by the player plays the player's eating sound, counts toward its jellyfish and
	/// removes this minion.
	/// </summary>
	void OnCollisionEnter2D(Collision2D c){
		Debug.Log (c.transform.tag);
		if (c.gameObject.tag == "Player") {
			c.gameObject.audio.clip = c.gameObject.GetComponent<PlayerScript>().Miam;
			c.gameObject.audio.Play();
			c.gameObject.GetComponent<PlayerScript>().nbMeduse++;
			// The object lives one more second so the child particle effect can play after it is
			// hidden.
			Destroy(this.gameObject,1);
			this.GetComponent<SpriteRenderer>().enabled=false;
			this.GetComponent<CircleCollider2D>().enabled = false;
			this.light.enabled=false;
			this.transform.GetChild(0).particleSystem.Play();
		}
	}
}
