/*
 * Blends the light between c1 and c2 for the first 6 seconds of each 12-second cycle, then holds
 * the last color until timer resets.
 */
using UnityEngine;

public class lightWater : MonoBehaviour {

    public Color c1;   
    public Color c2;
    private float timer;
	// Use this for initialization
	void Start () {
        light.color=c1; 
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;

        if (timer < 6f)
        {
            light.color = Color.Lerp(c1, c2, Mathf.PingPong(Time.time, 3) / 3);
        }
        else
        {
            if (timer > 12)
            {
                timer = 0;
            }
        
        }
            
	}
}
