/*
 * Shows tutorial text through the TutoText UI object found in Start; StartTuto, NextStepTuto,
 * LastStepTUto and EndTuto switch the message, and Kill hides the sprite and light while playing
 * the particles.
 */
using UnityEngine;

public class TutoScript : MonoBehaviour {

    public GameObject particules;
    public GameObject tutoText;
    void Start()
    {


        // Find replaces any inspector value and needs TutoText active when Start runs.
        tutoText = GameObject.Find("TutoText");
        particules.particleSystem.Pause();
        tutoText.GetComponent<UnityEngine.UI.Text>().text = "Red fish wants to eat you!";
    }
    public void StartTuto()
    {   
        Debug.Log('f');
        tutoText.GetComponent<UnityEngine.UI.Text>().text = "Red fish wants to eat you!";
        gameObject.SetActive(true);

    }

	
    public void NextStepTuto()
    {
        tutoText.GetComponent<UnityEngine.UI.Text>().text = "You must eat the yellow fish!";
    }
    public void LastStepTUto()
    {
        tutoText.GetComponent<UnityEngine.UI.Text>().text = "Use the green item to defeat the red!";
    }
    public void Kill()
    {
        this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        this.gameObject.transform.GetChild(0).light.enabled = false;
        particules.particleSystem.Play();
        Debug.Log("coucou");
    }
    public void EndTuto()
    {
        tutoText.GetComponent<UnityEngine.UI.Text>().text = "Press play to begin!";
        // Deactivating stops rendering and Update until StartTuto activates it again.
        gameObject.SetActive(false);
    }
}
