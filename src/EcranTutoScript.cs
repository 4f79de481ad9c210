/*
 * Steps a tutorial through numbered stages. Click advances the stage and sets used, so the next
 * Update applies that stage's one-time changes to the help bubble, its sprite and the practice
 * fish. Start marks the tutorial as seen in PlayerPrefs, so LornevikScript later skips it. Stage 3
 * advances when the yellow fish is destroyed and stage 4 after five seconds; stage 7 or beyond
 * loads the main level.
 */
using UnityEngine;
using UnityEngine.UI;

public class EcranTutoScript : MonoBehaviour {

	private int avancementTuto;
	public Sprite [] bullesTuto;
	public GameObject bulleTuto;
	public GameObject poissonJaune, poissonRouge;
	bool used;
	float timer;
	// Use this for initialization
	void Start () {
		bulleTuto.GetComponent<Animator>().SetBool("activate",true);
		PlayerPrefs.SetInt("tuto",1);
	}
	
	// Update is called once per frame
	void Update () {
		switch(avancementTuto){
		case 0: //Début
			break;
		case 1: //Quelque part entre les bulles
			if(used){bulleTuto.GetComponent<Button>().interactable = false;
				bulleTuto.GetComponent<Animator>().SetBool("activate",false);
				bulleTuto.GetComponent<Image> ().sprite = bullesTuto[1];
				used = false;}
			break;
		case 2:
			if(used){bulleTuto.GetComponent<Button>().interactable = true;
				bulleTuto.GetComponent<Animator>().SetBool("activate",true);
				bulleTuto.GetComponent<Image> ().sprite = bullesTuto[2];
				used = false;}
			break;
		case 3:
			if(used){
				poissonJaune.SetActive(true);
				bulleTuto.GetComponent<Button>().interactable = false;
				bulleTuto.GetComponent<Animator>().SetBool("activate",false);
				bulleTuto.GetComponent<Image> ().sprite = bullesTuto[3];
				used = false;}
			//Destruction poisson jaune
			if(poissonJaune == null){
				// Unity's overloaded null check is true once the yellow fish has been destroyed,
				// so the stage advances without a button press.
				click();
			}
			break;
		case 4:
			if(used){
			bulleTuto.GetComponent<Button>().interactable = false;
				poissonRouge.SetActive(true);
				bulleTuto.GetComponent<Animator>().SetBool("activate",false);
				bulleTuto.GetComponent<Image> ().sprite = bullesTuto[4];
				used = false;}
			timer += Time.deltaTime;
			if(timer > 5){
				click();
			}
			break;
		case 5:
			if(used){
			bulleTuto.GetComponent<Button>().interactable = true;
				bulleTuto.GetComponent<Animator>().SetBool("activate",true);
				bulleTuto.GetComponent<Image> ().sprite = bullesTuto[5];
				used = false;}
			break;
		case 6:
			bulleTuto.GetComponent<Button>().interactable = true;
			bulleTuto.GetComponent<Animator>().SetBool("activate",true);
			bulleTuto.GetComponent<Image> ().sprite = bullesTuto[6];
			break;
		case 7 :
			Application.LoadLevel("BloubBloubFISH");
			break;
		default:
			Application.LoadLevel("BloubBloubFISH");
			break;
		}
	}
	
	public void click(){
		avancementTuto++;
		used = true;
	}
}
