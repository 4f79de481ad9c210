/*
 * Runs a whale boss that swells as it eats plankton and ends the boss fight on its sixth. Start
 * scatters ten plankton and stores the starting scale as the target. Each plankton hit raises that
 * target and the light. Update eases the scale toward the target, lunges at the player every
 * reactivite seconds and drops a bubble each second.
 */
using UnityEngine;

public class BaleineBossScript : MonoBehaviour {

	public string etat = "idle", name;
	public int taille,vitesse;
	Vector3 offset;
	Vector3 screenSpace;
	int gonfle;
	Vector3 lightPosition;
	int sens;
	public GameObject bulle;
	public GameObject plankton;
	float timer, timer2, reactivite;
	Vector3 tailleCible;

	void OnCollisionEnter2D(Collision2D c){
		if (c.gameObject.tag == "Plankton"){
			Destroy(c.gameObject);
			tailleCible += new Vector3 (0.5f,1.5f,0);
			light.intensity+=2;
			gonfle++;
		}
		Debug.Log (gonfle);
		if(gonfle == 6){
			Destroy(this.gameObject);

			GameObject.Find("Camera").camera.GetComponent<PopFishScript>().FinBossFight();
		}
	}

	
	// Use this for initialization
	void Start () {
		tailleCible = this.transform.localScale;
		for(int i = 0;i< 10;i++){
			Instantiate(plankton,new Vector3(Random.Range(-60,60),Random.Range(-55,44),0),Quaternion.identity);
		}
		sens = -1;
		gonfle = 0;
		reactivite = 4;
	}
	// Update is called once per frame
	void Update () {
		// Closes a tenth of the remaining gap to tailleCible each frame, so growth after a hit is
		// gradual.
		this.transform.localScale = Vector3.Lerp (this.transform.localScale, tailleCible, 0.1f);
		this.rigidbody2D.mass = 1;
		vitesse = 100;
		timer += Time.deltaTime;
		timer2 += Time.deltaTime;
		if(timer > reactivite){
			
			rigidbody2D.velocity = Vector3.zero;
			
			offset = GameObject.Find("Player").transform.localPosition;
			Vector2 v2 = (offset - this.transform.position).normalized;
			
			rigidbody2D.AddForce(v2 * vitesse * 2);
			timer = 0;
		}
		
		Vector3 dir = GameObject.Find("Player").transform.localPosition - this.transform.position;
		float angle = Mathf.Atan2(dir.y,dir.x)*Mathf.Rad2Deg;
		this.transform.rotation = Quaternion.AngleAxis(angle,Vector3.forward);
		// When the player is to the left the angle passes 90 degrees, so a flip about the x axis
		// keeps the sprite upright.
		if(dir.x<0) this.transform.Rotate(new Vector3(180,0,0));
		if(timer2 > 1){
			timer2 =0;
			GameObject bullee = Instantiate(bulle,this.transform.position,Quaternion.identity) as GameObject;
			bullee.transform.localScale = new Vector3(5,5,0);
		}
		
	}
}
