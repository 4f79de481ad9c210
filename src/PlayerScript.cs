/*
 * Holds the player fish's state and reacts to what it touches. Size sets the scale every frame. A
 * timed, blinking period of invulnerability switches the colliders off, and a death sets
 * PoissonEtat to "couic". Once PoissonEtat is "couic", Update shows the game-over canvas after 1.5
 * s. Deaths store the level from the camera's PopFishScript as lastScore and, when higher, as
 * bestScore. nbMeduse is raised by MinionsScript and ends the boss fight at 7.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour {

	public int taille;
	public int poissonMange;
	public string PoissonEtat="vivant";
	private	float timer;
	public GameObject canvasGameover;
	public int nbMeduse;
	public AudioClip Miam;
	public AudioClip couic;
	public bool isIndestructible;
	private int compteurIndestructible;
	/// <summary>
	/// Starts at 3, so the first invulnerable spell lasts about 2 s. Later spells start from 0 and
	/// last 5 s.
	/// </summary>
	private float timerIndestructible=3;
	// Use this for initialization
	void Start () {
	this.transform.GetChild(1).particleSystem.Pause();
		canvasGameover.SetActive(false);
	 
	}
	
	// Update is called once per frame
	void Update () {

		if (isIndestructible) {

			// Colliders are switched off on every frame of the spell so the fish passes through
			// everything.
			foreach (CircleCollider2D cercle in GetComponents<CircleCollider2D>())
				cercle.enabled = false;


			compteurIndestructible ++;

				Color color = GetComponent<SpriteRenderer> ().color;
				// The blink is counted in frames, not time. Frames 1–14 are hidden and 15–29
				// shown, then the counter resets at 30; at 60 fps that is a half-second cycle.
				if (compteurIndestructible < 15) {
					color.a = 0f;
					GetComponent<SpriteRenderer> ().color = color;
				} else{
					if (compteurIndestructible <30) {
						color.a = 1f;
						GetComponent<SpriteRenderer> ().color = color;
					} else {
						compteurIndestructible = 0;
					}
				}

				timerIndestructible += Time.deltaTime;
				// Ends the spell: full alpha and colliders are restored, and the timer goes to 0
				// for the next spell.
				if (timerIndestructible > 5) {
					timerIndestructible = 0;
					isIndestructible = false;
					color.a = 1f;
					GetComponent<SpriteRenderer> ().color = color;
					foreach (CircleCollider2D cercle in GetComponents<CircleCollider2D>())
						cercle.enabled = true;

				}


		}

		// Scale follows size linearly: taille 5 gives 1.1 on x and y.
		transform.localScale = new Vector3 (taille *0.22f, taille * 0.22f, 0);

		// The 1.5 s wait lets the death particles and sound play before the game-over panel covers
		// the scene.
		if(PoissonEtat == "couic") {
			timer+=Time.deltaTime;
			if(timer>1.5f){
				Debug.Log("coucou2");
				canvasGameover.SetActive(true);
				// Disabling the script stops Update. The state is reset so that re-enabling the
				// script does not repeat the game-over step.
				enabled=false;
				PoissonEtat="vivant";
				timer=0;
				this.transform.GetChild(1).particleSystem.Pause();
				
				GameObject.Find("Score").GetComponent<Text>().text="Niveau: "+GameObject.Find("Camera").camera.GetComponent<PopFishScript>().level;
			}
		}
		// Reset to 0 after the call, so FinBossFight runs once for each seven jellyfish eaten.
		if (nbMeduse >=7){
			Debug.Log("MeduseCouic");
			GameObject.Find("Camera").camera.GetComponent<PopFishScript>().FinBossFight();
			nbMeduse = 0;
		}
	}
	void OnCollisionEnter2D(Collision2D c)
	{
		Debug.Log(c.collider.gameObject.tag);
		Debug.Log(c.gameObject.tag);
		 if(c.gameObject.tag=="BadFish")
		{
			// The fish kills only when it is strictly larger; equal sizes let the player eat it.
			if(c.gameObject.GetComponent<PoissonScript>(). taille > taille)
			{
				this.transform.GetChild(1).particleSystem.Play();
				this.GetComponent<SpriteRenderer>().enabled = false;
				this.GetComponent<CircleCollider2D>().enabled = false;
				this.GetComponent<PlayerControlScript>().enabled=false;
				rigidbody2D.velocity = Vector2.zero;

				PlayerPrefs.SetInt("lastScore", GameObject.Find("Camera").camera.GetComponent<PopFishScript>().level);

				if(GameObject.Find("Camera").camera.GetComponent<PopFishScript>().level > PlayerPrefs.GetInt("bestScore"))
				{
					PlayerPrefs.SetInt("bestScore", GameObject.Find("Camera").camera.GetComponent<PopFishScript>().level);
				}

				PoissonEtat="couic";
				this.transform.GetChild(0).light.enabled=false;
				Debug.Log("coucou");
				audio.clip=couic;
				audio.PlayOneShot(couic);
				}
			else
			{
				// The destroy is delayed by 1 s while the sprite, collider and light go off at
				// once, so the child particle effect can play out.
				Destroy(c.gameObject,1);
				c.gameObject.GetComponent<SpriteRenderer>().enabled = false;
				c.gameObject.GetComponent<CircleCollider2D>().enabled = false;
				c.gameObject.transform.GetChild(0).light.enabled=false;
				c.gameObject.transform.GetChild(1).particleSystem.Play();
				poissonMange++;
				audio.clip=Miam;
				audio.Play();
				}
			}
		
		// Child 1, the particle effect, is reset, played and detached, so it survives whatever
		// becomes of the fish. Stopping the body and flagging greenDead leave the green fish in
		// place.
		if(c.gameObject.tag=="GreenFish")
		{
			c.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			c.gameObject.transform.GetChild(0).light.enabled=false;
			c.gameObject.transform.GetChild(1).transform.localRotation = Quaternion.identity;
			c.gameObject.transform.GetChild(1).transform.localScale = new Vector3(1f,1f,1f);
			c.gameObject.transform.GetChild(1).particleSystem.Play();
			c.gameObject.transform.GetChild(1).parent = null;
			c.gameObject.GetComponent<PoissonScript>().greenDead = true;
			c.gameObject.rigidbody2D.velocity = Vector2.zero;
			c.gameObject.rigidbody2D.rotation = 0;
			audio.clip=Miam;
			audio.Play();
		}

		if (c.gameObject.tag == "Boss" || c.gameObject.tag == "missile") {
			// A hit on a collider tagged "Minions" is ignored here; MinionsScript handles that
			// contact.
			if(c.collider.gameObject.tag != "Minions"){
				Debug.Log ("bossCOllision");
				this.transform.GetChild (1).particleSystem.Play ();
				this.GetComponent<SpriteRenderer> ().enabled = false;
				this.GetComponent<CircleCollider2D> ().enabled = false;
				this.GetComponent<PlayerControlScript> ().enabled = false;
				PlayerPrefs.SetInt ("lastScore", GameObject.Find ("Camera").camera.GetComponent<PopFishScript> ().level);
				
				if (GameObject.Find ("Camera").camera.GetComponent<PopFishScript> ().level > PlayerPrefs.GetInt ("bestScore")) {
					PlayerPrefs.SetInt ("bestScore", GameObject.Find ("Camera").camera.GetComponent<PopFishScript> ().level);
				}
				
				// Same score saving and death state as a BadFish death; Update then shows game
				// over after the delay.
				PoissonEtat = "couic";
				rigidbody2D.velocity = Vector2.zero;
				audio.clip = couic;
				audio.PlayOneShot (couic);
			}
		}
		Debug.Log(c.gameObject.tag);
	}
}
