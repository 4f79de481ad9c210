/*
 * Missile that blinks with its collider off for its first 4 seconds, then homes on the object
 * named Player each frame, steering hard while visible and only weakly while off-screen.
 */
using UnityEngine;

public class missileScript : MonoBehaviour {
    public Vector3 offset;
    bool targetAquired = false;
    public float timerIndestructible;
    int compteurIndestructible = 0;

    bool isIndestructible = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (isIndestructible)
        {
            collider2D.enabled = false;
            compteurIndestructible++;
            Color color = GetComponent<SpriteRenderer>().color;

            // Frames 1-14 are transparent and frames 15-29 opaque, then the counter restarts,
            // giving a 30-frame blink.
            if (compteurIndestructible < 15)
            {
                color.a = 0;
                GetComponent<SpriteRenderer>().color = color;
            }
            else if (compteurIndestructible < 30)
            {
                color.a = 1;
                GetComponent<SpriteRenderer>().color = color;
            }
            else
            {
                compteurIndestructible = 0;
            }

            timerIndestructible += Time.deltaTime;
            // After 4 seconds the missile is made fully opaque and its collider enabled, leaving
            // the blinking branch for good.
            if (timerIndestructible > 4)
            {
                timerIndestructible = 0;
                isIndestructible = false;
                color.a = 1;
                GetComponent<SpriteRenderer>().color = color;
                collider2D.enabled = true;
            
            }
        }
        else
        {

            // isVisible is true while any camera renders it; velocity is then zeroed each frame,
            // so only the fresh force of 350 toward the player moves it.
            if (renderer.isVisible)
            {
                rigidbody2D.velocity = Vector2.zero;
                targetAquired = true;


            }
            offset = GameObject.Find("Player").transform.localPosition;
            Vector2 dir = (offset - transform.position).normalized;
            if (renderer.isVisible)
            {
                rigidbody2D.AddForce(dir * 350);
            }
            else
            {
                // Off-screen the force is only the unit direction.
                rigidbody2D.AddForce(dir);
            }



            Vector3 vectorToTarget = GameObject.Find("Player").transform.localPosition - transform.position;
            float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward); 
        }


	}
}
