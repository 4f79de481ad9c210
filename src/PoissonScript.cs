/*
 * Drives one enemy fish: each frame it sizes the body from taille, and every reactivite seconds it
 * emits a bubble and pushes the rigidbody according to the string state etat. Trigger contact with
 * the Player chooses that state, "attack" when this fish is larger and "run" otherwise, and the
 * first child light grows, dims and changes color to match. While greenDead is set, the collider
 * spreads, and collisions remove BadFish objects and raise the player's poissonMange, which
 * PopFishScript reads to level up. Velocity is clamped per axis to ±5 at the end of every frame.
 */
using UnityEngine;

public class PoissonScript : MonoBehaviour {

    /// <summary>
    /// Handled states are "idle", "attack", "run" and "idleGreen"; any other value gets no movement
    /// pulse and falls through to the dimming branch.
    /// </summary>
    public string etat = "idle";

    public int taille;
    public int vitesse;
    private Vector3 offset;
    private Vector3 screenSpace;
    private Vector3 lightPosition;
    public GameObject bulle;
    /// <summary>
    /// Seconds since the last pulse; it is set to -2 after a random move, so that pulse waits
    /// reactivite plus two seconds.
    /// </summary>
    private float timer;
    /// <summary>
    /// Accumulates while any collider stays in the trigger and is reset in OnTriggerExit2D unless
    /// etat is idleGreen; after two seconds the alert color is applied.
    /// </summary>
    private float timerTrigger;
    /// <summary>
    /// Pulse interval in seconds, picked once in Start between 0.5 and 3, so fish pulse at
    /// different rates.
    /// </summary>
    private float reactivite;

    public int fishType;
    private Color idleColor;

    public bool greenDead = false;
    // Use this for initialization
    void Start() {

        // Child 0 must hold a Light and child 1 a particle system; the light's start position and
        // color are cached for Update and OnTriggerExit2D.
        lightPosition = this.transform.GetChild(0).transform.localPosition;
        reactivite = Random.Range(0.5f, 3);
        transform.GetChild(1).particleSystem.Pause();
        idleColor = transform.GetChild(0).light.color;


    }

    // Update is called once per frame
    void Update() {

        if (greenDead)
        {

            // The collider grows 0.1 per frame, so from a radius of 1 it takes about 50 frames to
            // reach 6 before the object is destroyed; until then OnCollisionEnter2D can catch
            // BadFish.
            if (GetComponent<CircleCollider2D>().radius < 6)
            {
                GetComponent<CircleCollider2D>().radius += 0.1f;
            }
            else
            {
                Destroy(gameObject, 0.1f);
            }
            Debug.Log("gREENdEAD");
        }

        if (tag != "GreenFish")
        {
            // Negative x mirrors the sprite. For taille 8 this gives scale (-1.76, 1.76, 0), mass
            // 1.6 and vitesse 40; GreenFish skips this and keeps its inspector vitesse.
            transform.localScale = new Vector3(-taille * 0.22f, taille * 0.22f, 0);
            rigidbody2D.mass = 0.2f * taille;
            vitesse = taille * 5;
            // Puts the light back at its start position each frame, undoing drift from the
            // parent's rotation and flips.
            transform.GetChild(0).transform.localPosition = lightPosition;

        }

        timer += Time.deltaTime;

        if (timer > reactivite)
        {
            // A half-scale bubble spawns on every pulse, whatever the state.
            GameObject bullee = Instantiate(bulle, transform.position, Quaternion.identity) as GameObject;
            bullee.transform.localScale /= 2f;
            timer = 0;
            if (etat == "idle")
            {
                rigidbody2D.velocity = Vector2.zero;
                // Velocity is zeroed first so each pulse starts from rest; each axis gets a random
                // force of up to vitesse*5, which is 200 for vitesse 40.
                rigidbody2D.AddForce(new Vector2(Random.Range(-1f, 1f) * vitesse * 5, Random.Range(-1f, 1f) * vitesse * 5));
                timer = -2;
            }
            else if (etat == "attack")
            {
                if (GameObject.Find("Player") != null)
                {
                    offset = GameObject.Find("Player").transform.localPosition;
                    Vector2 dir = (offset - transform.position).normalized;
                    rigidbody2D.AddForce(dir * vitesse * 2);
                }
                else
                {
                    etat = "idle";
                }
            }
            else if (etat == "run")
            {
                if (GameObject.Find("Player") != null)
                {
                    offset = GameObject.Find("Player").transform.localPosition;
                    Vector2 dir = -(offset - transform.position).normalized;
                    rigidbody2D.AddForce(dir * vitesse * 2);
                }
                else
                {
                    etat = "idle";
                }
            }
            else if (etat == "idleGreen")
            {
                Debug.Log("greenMove");
                rigidbody2D.velocity = Vector2.zero;
                rigidbody2D.AddForce(new Vector2(Random.Range(-1f, 1f) * vitesse * 50, Random.Range(-1f, 1f) * vitesse * 50));

                timer = -2;
                transform.GetChild(0).light.color = Color.green;

            }


        }
        // Each frame the light steps 0.02 toward range taille/2 and intensity taille/3, using
        // integer division: taille 7 gives targets 3 and 2.
        if (etat == "attack")
        {
            if (GameObject.Find("Player") != null)
            {

                if (transform.GetChild(0).light.range < taille / 2)
                {
                    transform.GetChild(0).light.range += 0.02f;
                }
                if (transform.GetChild(0).light.intensity < taille / 3)
                {
                    transform.GetChild(0).light.intensity += 0.02f;
                }

                Vector3 dir = GameObject.Find("Player").transform.localPosition - transform.position;
                // Atan2 gives the heading to the player in degrees; when the player is to the
                // left, a 180° turn about x flips the sprite so it stays upright.
                float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

                transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                if (dir.x < 0)
                {
                    transform.Rotate(new Vector3(180, 0, 0));
                }
            }
            else
            {
                etat = "idle";
            }


        }
        else if (etat == "run")
        {
            if (GameObject.Find("Player") != null)
            {

                if (transform.GetChild(0).light.range < taille / 2)
                {
                    transform.GetChild(0).light.range += 0.02f;
                }
                if (transform.GetChild(0).light.intensity < taille / 3)
                {
                    transform.GetChild(0).light.intensity += 0.02f;
                }
                Vector3 dir = GameObject.Find("Player").transform.localPosition - transform.position;
                float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
                // Vector3.back turns by the negated angle compared with the attack branch.
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.back);
                if (dir.x < 0)
                {
                    transform.Rotate(new Vector3(180, 0, 0));

                }
            }
            else
            {
                etat = "idle";
            }


        }
        else
        {
            if (transform.GetChild(0).light.range > 3)
            {
                transform.GetChild(0).light.range -= 0.02f;
            }
            if (transform.GetChild(0).light.intensity > 1)
            {
                transform.GetChild(0).light.intensity -= 0.02f;
            }
        }

        if (etat == "idleGreen" && GameObject.Find("Player") != null)
        {
            if (transform.GetChild(0).light.range < taille / 2)
            {
                transform.GetChild(0).light.range += 0.02f;
            }
            if (transform.GetChild(0).light.intensity < taille / 3)
            {
                transform.GetChild(0).light.intensity += 0.02f;
            }
            Vector3 dir = GameObject.Find("Player").transform.localPosition - transform.position;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(angle, Vector3.back);
            if (dir.x < 0)
            {
                transform.Rotate(new Vector3(180, 0, 0));

            }


        }
        // Each axis is clamped on its own to ±5, so a velocity of (8, -7) becomes (5, -5).
        Vector2 vit = rigidbody2D.velocity;
        if (rigidbody2D.velocity.x > 5)
        {
            vit.x = 5;
        }
        if (rigidbody2D.velocity.y > 5)
        {
            vit.y = 5;

        }
        if (rigidbody2D.velocity.x < -5)
        {
            vit.x = -5;

        }
        if (rigidbody2D.velocity.y < -5)
        {
            vit.y = -5;

        }
        rigidbody2D.velocity = vit;

    }

    void OnTriggerStay2D(Collider2D c)
    {
        timerTrigger += Time.deltaTime;
        if (etat != "idleGreen")
        {
            if (c.tag == "Player" && etat != "idleGreen")
            {
                // Strictly larger fish attack; equal or smaller fish run.
                if (taille > c.gameObject.GetComponent<PlayerScript>().taille)
                {
                    etat = "attack";

                }
                else
                {
                    etat = "run";
                }

            }
            // The state changes at once, but the color changes only after two seconds of
            // accumulated contact.
            if (timerTrigger > 2)
            {


                if (etat == "attack")
                {
                    transform.GetChild(0).light.color = Color.red;
                }
                if (etat == "run")
                {
                    transform.GetChild(0).light.color = Color.yellow;
                }
            }
        }
    }
    void OnTriggerExit2D(Collider2D c)
    {
        if (etat != "idleGreen")
        {
            // Any exiting collider, not only the player, returns the fish to idle and restores its
            // color.
            etat = "idle";
            timerTrigger = 0;
            transform.GetChild(0).light.color = idleColor;
        }
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (greenDead)
        {
            if (coll.gameObject.tag == "BadFish")
            {

                // The BadFish is hidden and its particle burst is played at once, while
                // destruction waits one second so the burst stays visible.
                Destroy(coll.gameObject, 1f);
                coll.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                coll.gameObject.transform.GetChild(0).light.enabled = false;
                coll.gameObject.transform.GetChild(1).particleSystem.Play();
                // Each removal counts toward the level-up threshold checked in
                // PopFishScript.Update.
                GameObject.Find("Player").GetComponent<PlayerScript>().poissonMange++;



            }
        }
    }
}
