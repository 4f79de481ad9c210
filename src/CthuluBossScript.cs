using UnityEngine;

public class CthuluBossScript : MonoBehaviour {


	public int orbe;
	// Use this for initialization
	void Start () {
		GameObject.Find("Player").transform.localPosition = new Vector3(0,0,-1);
		orbe = 3;
	
	}
	// Update is called once per frame
	void Update () {
		// The fight ends when orbe, set to 3 at start, reaches 0.
		if(orbe == 0){
			Destroy(this.gameObject);
			GameObject.Find("Camera").camera.GetComponent<PopFishScript>().FinBossFight();
		}
	}
}
