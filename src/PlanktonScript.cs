using UnityEngine;

public class PlanktonScript : MonoBehaviour {

	public string etat= "idle";
	public string name;
	public int taille;
	public int vitesse;
	private Vector3 offset;
	private Vector3 screenSpace;
	Vector3 lightPosition;
	int sens;
	public GameObject bulle;
	float timer;
	float timer2;
	float reactivite;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Adds a random push of up to 5 on each axis every frame, so the drift depends on frame
		// rate.
		this.rigidbody2D.AddForce(new Vector2(Random.Range(-1f,1f)*5,Random.Range(-1f,1f)*5));
		timer = -2;
	}
}
