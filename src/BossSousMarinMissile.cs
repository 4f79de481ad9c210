/*
 * Ends a boss fight when a missile hits this object. Start fires one missile just left of the
 * player. The hit hides and disables the boss, plays its child particles and destroys it after
 * three seconds.
 */
using UnityEngine;

public class BossSousMarinMissile : MonoBehaviour {
	
	public GameObject missile;
	float timer;
	bool state;
	// Use this for initialization
	void Start () {
		Instantiate(missile,GameObject.Find("Player").transform.localPosition - new Vector3(4,0,0),Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
		timer+=Time.deltaTime;
		// The fight ends two seconds after the hit, before the three-second destroy stops Update.
		if(state && timer > 2){
			GameObject.Find("Camera").camera.GetComponent<PopFishScript>().FinBossFight();
		}
	}

	void OnCollisionEnter2D(Collision2D c){
		if(c.gameObject.tag == "missile" ){
			timer=0;
			state = true;
			this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			if(this.gameObject.GetComponent<PolygonCollider2D>() != null){
				this.gameObject.GetComponent<PolygonCollider2D>().enabled = false;}
			if(this.gameObject.GetComponent<BoxCollider2D>() != null){
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;}
			if(this.light != null){
				this.light.enabled = false;
			}
			this.transform.GetChild(0).particleSystem.Play();
			Destroy(this.gameObject,3);
			print("BossCouic");
		}
	}
}
