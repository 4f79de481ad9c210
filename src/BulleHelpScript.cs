using UnityEngine;
using UnityEngine.UI;
//Script utilise par l'assistant du tuto
public class BulleHelpScript : MonoBehaviour {

	public Sprite [] bulles;
	public float timer;
	public bool activated;
	public bool wannaHelp = true;
	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		if(activated){
			timer += Time.deltaTime;
			if(timer > 1){
				activated = false;
				this.GetComponent<Animator>().SetBool("activate",false);}
		}
	}
	
	/// <summary>
	/// i indexes bulles. The bubble shows for about one second, and a new call restarts that
	/// second. Nothing shows while wannaHelp is false.
	/// </summary>
	public void help(int i){
		if(wannaHelp){
			this.GetComponent<Image> ().sprite = bulles[i];
			this.GetComponent<Animator>().SetBool("activate",true);
			activated = true;
			timer = 0;
		}
	}
}
