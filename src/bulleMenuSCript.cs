/*
 * Moves a UI element up one unit per frame and snaps it back to its start position every timermax
 * seconds, looping like a rising bubble.
 */
using UnityEngine;

public class bulleMenuSCript : MonoBehaviour {
    private Vector3 position;
    private float timer;
    public int timermax;
	// Use this for initialization
	void Start () {
        position = GetComponent<RectTransform>().localPosition;
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
        if (timer > timermax)
        {
            timer = 0;
            GetComponent<RectTransform>().localPosition = position;
        }

        GetComponent<RectTransform>().localPosition+=new Vector3(0,1,0);
	}
}
