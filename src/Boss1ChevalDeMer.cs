/*
 * Drives several boss variants chosen by the name string: cheval, homard, sousmarin and shark.
 * Start pauses death particles on children and sizes the homard to the player. Weak points are
 * child objects, so once childCount drops to nbPointsFaibles, Update hides and disables the boss,
 * plays its effects and calls FinBossFight when timer passes four seconds. Until then it stops and
 * pushes toward the player every reactivite seconds and drops a bubble each second.
 */
using UnityEngine;

public class Boss1ChevalDeMer : MonoBehaviour {
	
	public string etat = "idle", name;
	public int taille,vitesse;
	Vector3 offset;
	Vector3 screenSpace;
	Vector3 lightPosition;
	public int nbPointsFaibles;
	int sens;
	public GameObject bulle;
	float timer, timer2;
	public float reactivite;
	// Use this for initialization
	void Start () {
		sens = -1;
		// The sousmarin keeps its effect on its first child; the other variants keep it one level
		// deeper, under child 1.
		if (name != "sousmarin"){
			Transform o = this.transform.GetChild(1);
			o.transform.GetChild(0).particleSystem.Pause();
		}
		else{
			Transform o = this.transform.GetChild(0);
			o.transform.particleSystem.Pause();
		}
		if(name == "homard"){
			Transform o = this.transform.GetChild(2);
			o.transform.GetChild(0).particleSystem.Pause();
		}
		this.transform.GetChild(0).particleSystem.Pause();
		if(name == "homard"){
			int taillePlayer = GameObject.Find("Player").GetComponent<PlayerScript>().taille;
			// A player taille of 9 gives scale 0.9.
			this.transform.localScale = new Vector3(taillePlayer/10f,taillePlayer/10f,0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// This block keeps running every frame after death; only the renames below keep the homard
		// steps from repeating.
		if (this.transform.childCount <= nbPointsFaibles){
			etat = "couic";
			print("cece");
			this.transform.GetChild(0).particleSystem.Play();
			print("cece2");
			this.GetComponent<SpriteRenderer>().enabled = false;
			if(this.gameObject.GetComponent<PolygonCollider2D>() != null){
				this.gameObject.GetComponent<PolygonCollider2D>().enabled = false;}
			if(this.gameObject.GetComponent<BoxCollider2D>() != null){
				this.gameObject.GetComponent<BoxCollider2D>().enabled = false;}
			// The rename runs the claw teardown once: colliders off, destruction in two seconds,
			// then the homardCouic step plays their particles after one second, before they are
			// gone.
			if(name == "homard"){
				name = "homardCouic";
				print(this.transform.GetChild(1).name);
				this.transform.GetChild(1).collider2D.enabled = false;
				this.transform.GetChild(2).collider2D.enabled = false;
				Destroy(this.transform.GetChild(1).gameObject,2);
				Destroy(this.transform.GetChild(2).gameObject,2);
				timer = 0;
			}
			if(name == "homardCouic" && timer > 1){
				this.transform.GetChild(1).transform.GetChild(0).particleSystem.Play();
				this.transform.GetChild(2).transform.GetChild(0).particleSystem.Play();
				name = "homardCouicCouic";
			}
			if(this.light != null){
				this.light.enabled = false;
			}
			this.transform.GetChild(0).particleSystem.Play();
			print("BossCouic");
			if(timer > 4){
				
				GameObject.Find("Camera").camera.GetComponent<PopFishScript>().FinBossFight();
				timer = 0;
			}
		}
		this.rigidbody2D.mass = 1;
		vitesse = 100;
		timer += Time.deltaTime;
		timer2 += Time.deltaTime;
		// The etat check ends the lunges after death while timer keeps counting toward the end
		// check above.
		if(timer > reactivite && etat != "couic"){
			timer=0;
			if(GameObject.Find("Player") != null && name == "cheval"){
				
				rigidbody2D.velocity = Vector3.zero;
				
				offset = GameObject.Find("Player").transform.localPosition;
				Vector2 v2 = (offset - this.transform.position).normalized;
				
				rigidbody2D.AddForce(v2 * vitesse * 2);
			}
			if(GameObject.Find("Player") != null && name == "homard"){
				
				rigidbody2D.velocity = Vector3.zero;
				offset = GameObject.Find("Player").transform.localPosition;
				Vector2 v2 = (offset - this.transform.position).normalized;
				
				rigidbody2D.AddForce(v2 * vitesse * 2);
				
			}
			if(GameObject.Find("Player") != null && name == "sousmarin"){
				rigidbody2D.velocity = Vector3.zero;
				offset = GameObject.Find("Player").transform.localPosition;
				Vector2 v2 = (offset - this.transform.position).normalized;
							
				// The force is vitesse times a factor: 200 for cheval and homard, 100 here, and
				// 400 for the shark, whose vitesse is raised to 200.
				rigidbody2D.AddForce(v2 * vitesse * 1);
			}
			if(GameObject.Find("Player") != null && name == "shark"){
				vitesse = 200;
				rigidbody2D.velocity = Vector3.zero;
				offset = GameObject.Find("Player").transform.localPosition;
				Vector2 v2 = (offset - this.transform.position).normalized;
				rigidbody2D.AddForce(v2 * vitesse * 2);
				
				Vector3 dir = GameObject.Find("Player").transform.localPosition - this.transform.position;
				float angle = Mathf.Atan2(dir.y,dir.x)*Mathf.Rad2Deg;
				this.transform.rotation = Quaternion.AngleAxis(angle+180,Vector3.forward);
				if(dir.x>0) this.transform.Rotate(new Vector3(180,0,0));}}
		
		
		if(name == "homard"){
			Vector3 dir = GameObject.Find("Player").transform.localPosition - this.transform.position;
			float angle = Mathf.Atan2(dir.y,dir.x)*Mathf.Rad2Deg;
			// Time.time/5000 is the Lerp factor, so turning speeds up with play time: after 50
			// seconds each frame covers a hundredth of the remaining turn.
			this.transform.rotation = Quaternion.Lerp(this.transform.rotation ,Quaternion.AngleAxis(angle-90,Vector3.forward),Time.time/5000);}
		if(timer2 > 1){
			timer2 =0;
			GameObject bullee = Instantiate(bulle,this.transform.position,Quaternion.identity) as GameObject;
			bullee.transform.localScale = new Vector3(5,5,0);
		}
		
	}
}
