/*
 * Steers the player's rigidbody toward the first touch, or toward the mouse while the left button
 * is held. Touch wins when both are present. Each frame applies a force toward the target,
 * stronger when the target is against a fast axis. It then clamps each velocity axis to ±10, stops
 * spin and turns the sprite to face the heading.
 */
using UnityEngine;

public class PlayerControlScript : MonoBehaviour {

	private Vector3 offset;
	private Vector3 screenSpace;
	public float vitesse;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.touchCount > 0) {
			
			offset = GameObject.Find("Camera").camera.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenSpace.z));
			
			// Unit vector from the fish to the pointer; the z part is dropped in the conversion to
			// Vector2.
			Vector2 direction = (offset - transform.position).normalized;
	
				// Only the first matching test applies. If x-velocity is 3 and the target is to
				// the left, the push is 0.6 instead of 0.2, so reversing brakes harder than
				// cruising accelerates.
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
				// Each axis is clamped on its own: a velocity of (12, -15) becomes (10, -10), so
				// diagonal speed can reach about 14.1.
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
				// Zeroed so that collisions cannot leave the body spinning against the rotation
				// set below.
				rigidbody2D.angularVelocity = 0;
		//Rotation du poisson en fonction de la direction
				float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
				// The heading becomes a z rotation; a direction of (0, 1) gives 90 degrees.
				transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
				if (direction.x < 0) {
						// When facing left, the sprite is turned 180 degrees about x, which
						// mirrors it vertically so it is not upside down.
						transform.Rotate (new Vector3 (180, 0, 0));
				}
		}else if(Input.GetMouseButton(0)) {
			// Mouse branch: the same steering, but the braking push is 0.5 instead of 0.6.
			offset = GameObject.Find("Camera").camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
		
			Vector2 direction = (offset - transform.position).normalized;
		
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
