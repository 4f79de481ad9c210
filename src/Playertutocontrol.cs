/*
 * Tutorial version of the player steering, with the same force tiers, ±10 clamp and facing as
 * PlayerControlScript. It also adds up the seconds spent holding a touch or the mouse. With touch,
 * after more than 3 s in total, it switches on the "BulleTuto" animator flag and button every
 * frame. With the mouse, it calls EcranTutoScript.click once.
 */
using UnityEngine;

public class Playertutocontrol : MonoBehaviour {

	private Vector3 offset;
	private Vector3 screenSpace;
	public float vitesse;
	public float timer;
	/// <summary>
	/// Guards the mouse path so that click runs only once.
	/// </summary>
	bool cliced;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


	if(Input.touchCount > 0) {
		// Counts only while a touch is held and is never reset, so time from separate presses adds
		// up.
		timer+=Time.deltaTime;
		
		
	
		// No one-shot guard here: the animator flag and the interactable state are set again on
		// every frame past 3 s.
		if (timer>3){
		Debug.Log("coucou");
		GameObject.Find("BulleTuto").GetComponent<Animator>().SetBool("activate",true);
		GameObject.Find("BulleTuto").GetComponent<UnityEngine.UI.Button>().interactable=true;
		}
			
		offset = GameObject.Find("Camera").camera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenSpace.z));
			
		Vector2 direction = (offset - transform.position).normalized;
		// The braking push is 0.6 when the target is against an axis moving faster than 2;
		// otherwise the push is 0.2.
		if (rigidbody2D.velocity.x > 2 && direction.x < 0) {
			rigidbody2D.AddForce (direction*0.6f);
		} else {
			if (rigidbody2D.velocity.x < -2 && direction.x > 0) {
				rigidbody2D.AddForce (direction*0.6f);
			} else {
				if (rigidbody2D.velocity.y > 2 && direction.y < 0) {
					rigidbody2D.AddForce (direction*0.6f);
				} else {
					if (rigidbody2D.velocity.y < -2 && direction.y > 0) {
						rigidbody2D.AddForce (direction*0.6f);
					} else {
						rigidbody2D.AddForce (direction*0.2f);
					}
				}
			}
		}
		// Each axis is clamped to ±10 on its own, so (15, 4) becomes (10, 4).
		Vector2 maxVelocity = rigidbody2D.velocity;
		if (rigidbody2D.velocity.x > 10) {
			maxVelocity.x = 10;
		}
			
		if (rigidbody2D.velocity.y > 10) {
			maxVelocity.y = 10;
		}
			
		if (rigidbody2D.velocity.x < -10) {
			maxVelocity.x = -10;
		}
			
		if (rigidbody2D.velocity.y < -10) {
			maxVelocity.y = -10;
		}
		rigidbody2D.velocity = maxVelocity;
		rigidbody2D.angularVelocity = 0;
		//Rotation du poisson en fonction de la direction
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		// A left heading gets a 180-degree turn about x so the sprite stays upright.
		if (direction.x < 0) {
			transform.Rotate (new Vector3 (180, 0, 0));
		}
	}else if(Input.GetMouseButton(0)) {

			timer+=Time.deltaTime;
			// Uses the same timer as the touch branch, so touch time counts toward this threshold
			// too.
			if (timer>3 && !cliced){
					cliced=true;
				GameObject.Find("Camera").GetComponent<EcranTutoScript>().click();

			}

		offset = GameObject.Find("Camera").camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
		
		Vector2 direction = (offset - transform.position).normalized;
		
		// On the mouse path the braking push is 0.5 rather than 0.6.
		if (rigidbody2D.velocity.x > 2 && direction.x < 0) {
			rigidbody2D.AddForce (direction*0.5f);
		} else {
			if (rigidbody2D.velocity.x < -2 && direction.x > 0) {
				rigidbody2D.AddForce (direction*0.5f);
			} else {
				if (rigidbody2D.velocity.y > 2 && direction.y < 0) {
					rigidbody2D.AddForce (direction*0.5f);
				} else {
					if (rigidbody2D.velocity.y < -2 && direction.y > 0) {
						rigidbody2D.AddForce (direction*0.5f);
					} else {
						rigidbody2D.AddForce (direction*0.2f);
					}
				}
			}
		}
		Vector2 maxVelocity = rigidbody2D.velocity;
		if (rigidbody2D.velocity.x > 10) {
			maxVelocity.x = 10;
		}
			
		if (rigidbody2D.velocity.y > 10) {
			maxVelocity.y = 10;
		}
			
		if (rigidbody2D.velocity.x < -10) {
			maxVelocity.x = -10;
		}
			
		if (rigidbody2D.velocity.y < -10) {
			maxVelocity.y = -10;
		}
		rigidbody2D.velocity = maxVelocity;
		
		rigidbody2D.angularVelocity = 0;
		
		//Rotation du poisson en fonction de la direction
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		if (direction.x < 0) {
			transform.Rotate (new Vector3 (180, 0, 0));
		}
	}
}
}
