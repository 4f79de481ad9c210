/*
 * Runs the game flow: Start hides the player and backdrop, StartGame or a level-up calls Play to
 * clear the scene and spawn the next level, and Stop returns to the menu. Play picks the level
 * type from level: multiples of 10 spawn cthuluh, other even levels one random boss, and odd
 * levels a batch of sized fish plus green fish. Update fades the music in, switches between the
 * level and boss tracks, and advances the level when the player's poissonMange reaches a threshold
 * that grows with level. FinBossFight advances the level the same way but leaves taille unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
public class PopFishScript : MonoBehaviour {
    public GameObject[] fishPrefabs;
    public GameObject[] bossPrefabs;
    public GameObject cthuluh;
    public GameObject player;
    public GameObject menu;
    public GameObject tuto;
    public GameObject tutoPrefab;
    public GameObject tutotext;
    public GameObject greenFish;
    public GameObject background;
    public int level;
    /// <summary>
    /// True while the menu is shown; during that time Update pins the camera to the origin.
    /// </summary>
    public bool isMenuActive = true;
    public GameObject fader;
    public GameObject helper;
    public AudioClip musiqueLevel;
    public AudioClip MusiqueBoss;
    // Use this for initialization
    void Start() {
        Application.targetFrameRate = 60;
        level = 1;
        player.SetActive(false);
        GameObject.Find("GameOver").SetActive(false);
        background.SetActive(false);



    }

    // Update is called once per frame
    void Update() {
        // Volume climbs 0.001 per frame, about 16.7 seconds from 0 to 1 at the 60 fps set in
        // Start; on even levels the second step doubles the rate.
        if (audio.volume < 1)
        {
            audio.volume += 0.001f;
        }

        if (level % 2 == 0)
        {
            if (audio.volume < 1)
            {
                audio.volume += 0.001f;
            }
            audio.clip = MusiqueBoss;
        }
        else
        {
            audio.clip = musiqueLevel;
        }
        // A stored "sound" value of "false" pauses the music; any other value, including a missing
        // key, keeps it playing.
        if (PlayerPrefs.GetString("sound") == "false")
        {
            audio.Pause();

        }
        else
        {
            if (!audio.isPlaying)
            {
                audio.Play();
            }
        }
        if (isMenuActive)
        {
            Camera.main.transform.localPosition = new Vector3(0, 0, 0);
        }
        // Integer division: level 1 needs (12/3)-1 = 3 fish eaten, level 3 needs (16/3)-1 = 4, and
        // level 5 needs 5.
        int nbrPoissonTaille =  ( 10 + level * 2 ) / 3 -1;
        if (player.GetComponent<PlayerScript>().poissonMange >= nbrPoissonTaille)
        {

            level++;
            player.GetComponent<PlayerScript>().poissonMange = 0;
            // Levelling up this way also grows the player by one taille, which raises the size
            // bands of the fish spawned next.
            player.GetComponent<PlayerScript>().taille++;
            Play();
            GameObject.Find("LevelUp").GetComponent<LevelUpScript>().LevelUp();




        }



    }
    public void FinBossFight()
    {
        level++;
        player.GetComponent<PlayerScript>().poissonMange = 0;
        Play();
        GameObject.Find("LevelUp").GetComponent<LevelUpScript>().LevelUp();
    }
    public void Play()
    {
        fader.GetComponent<fader>().end = true;
        fader.GetComponent<fader>().start = false;
        background.SetActive(true);
        // Dropping the volume to 0 makes Update fade the new level's music back in.
        audio.volume = 0;

        // Removes the tutorial object that Stop instantiates.
        Destroy(tuto);

        foreach (GameObject fish in GameObject.FindGameObjectsWithTag("BadFish"))
        {

            // Each BadFish is hidden and its burst is played now, with destruction delayed 0.5
            // seconds so the particles show.
            Destroy(fish.gameObject, 0.5f);
            fish.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            fish.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            fish.gameObject.transform.GetChild(0).light.enabled = false;
            fish.gameObject.transform.GetChild(1).particleSystem.Play();


        }
        foreach (GameObject greenFi in GameObject.FindGameObjectsWithTag("GreenFish"))
        {

            Destroy(greenFi.gameObject);
        }
        foreach (GameObject minion in GameObject.FindGameObjectsWithTag("Minions"))
        {

            Destroy(minion.gameObject);
        }
        foreach (GameObject planton in GameObject.FindGameObjectsWithTag("Plankton"))
        {

            Destroy(planton.gameObject, 0.5f);
        }
        foreach (GameObject boss in GameObject.FindGameObjectsWithTag("Boss"))
        {

            // Destroy takes effect after the current frame, so the renderer can still be reached
            // and hidden here.
            Destroy(boss.gameObject);
            if (boss.gameObject.GetComponent<SpriteRenderer>() != null)
            {
                boss.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }

        }
        foreach (GameObject mi in GameObject.FindGameObjectsWithTag("missile"))
        {

            Destroy(mi.gameObject, 0.5f);
            mi.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }


        player.transform.localPosition = new Vector3(0, 0, -1);
        player.GetComponent<PlayerScript>().isIndestructible = true;
        // Levels 10, 20 and so on take this branch before the even-level check; level 0 is
        // excluded.
        if (level % 10 == 0 && level != 0)
        {
            Instantiate(cthuluh);
            helper.GetComponent<BulleHelpScript>().help(6);
        }
        else if (level % 2 == 0)
        {
            // Each coordinate is redrawn until it falls outside -5..5, so the boss appears at
            // least 6 units from the origin on both axes, within -50..49.
            int posX = Random.Range(-50, 50);
            for (; posX > -6 && posX < 6; posX = Random.Range(-50, 50)) { }
            int posY = Random.Range(-50, 50);
            for (; posY > -6 && posY < 6; posY = Random.Range(-50, 50)) { }

            // The int range has an exclusive maximum and gives 0..5; the same index picks the help
            // message and the boss prefab, so bossPrefabs needs at least six entries.
            int boss = Random.Range(0, 6);
            helper.GetComponent<BulleHelpScript>().help(boss);
            Instantiate(bossPrefabs[boss], new Vector3(posX, posY, 0), Quaternion.identity);
        }
        else
        {
            if (level == 1)
            {
                helper.GetComponent<BulleHelpScript>().help(7);
            }


            int nbrPoisson = 10 + level * 2;

            for (int i = 0; i < nbrPoisson; i++)
            {


                int posX = Random.Range(-50, 50);
                // Positions are redrawn until they are at least 4 units from the player on each
                // axis; the player was just placed at the origin.
                for (; posX > player.transform.position.x - 4 && posX < player.transform.position.x + 4; posX = Random.Range(-50, 50)) { }
                int posY = Random.Range(-50, 50);
                for (; posY > player.transform.position.y - 4 && posY < player.transform.position.y + 4; posY = Random.Range(-50, 50)) { }




                // The int maximum is exclusive, so every fishPrefabs entry can be chosen.
                GameObject fish = Instantiate(fishPrefabs[Random.Range(0, fishPrefabs.Length)], new Vector3(posX, posY, -1), Quaternion.identity) as GameObject;
                // The first nbrPoisson/4+1 fish are smaller than the player and the rest are at
                // least as large: at level 1 with taille 8, 4 fish get taille 1..6 and 8 get
                // taille 8..17.
                if (i < nbrPoisson / 4 + 1)
                {
                    fish.GetComponent<PoissonScript>().taille = Random.Range(1, player.GetComponent<PlayerScript>().taille - 1);
                }
                else
                {
                    fish.GetComponent<PoissonScript>().taille = Random.Range(player.GetComponent<PlayerScript>().taille, player.GetComponent<PlayerScript>().taille + 10);
                }

            }

            // The green fish count is level/5+1: one at levels 1 and 3, two at 5, 7 and 9.
            for (int i = 0; i < level / 5 + 1; i++)
            {
                int posX = Random.Range(-50, 50);
                for (; posX > player.transform.position.x - 4 && posX < player.transform.position.x + 4; posX = Random.Range(-50, 50)) { }
                int posY = Random.Range(-50, 50);
                for (; posY > player.transform.position.y - 4 && posY < player.transform.position.y + 4; posY = Random.Range(-50, 50)) { }
                Instantiate(greenFish, new Vector3(posX, posY, -1), Quaternion.identity);


            }
        }
        player.SetActive(true);

        // The player's child 1 particle system is paused and cleared so no leftover burst shows on
        // respawn.
        player.transform.GetChild(1).particleSystem.Pause();
        player.transform.GetChild(1).particleSystem.Clear();


        player.GetComponent<PlayerControlScript>().enabled = true;
        player.GetComponent<SpriteRenderer>().enabled = true;
        player.GetComponent<CircleCollider2D>().enabled = true;
        player.GetComponent<PlayerScript>().enabled = true;
        player.GetComponent<PlayerScript>().PoissonEtat = "vivant";
        player.transform.GetChild(0).light.enabled = true;
        menu.SetActive(false);
        isMenuActive = false;

    }
    /// <summary>
    /// The starting size of 8 sets the level 1 fish size bands traced in Play.
    /// </summary>
    public void StartGame()
    {
        player.GetComponent<PlayerScript>().poissonMange = 0;
        player.GetComponent<PlayerScript>().taille = 8;
        level = 1;
        Play();

    }
    /// <summary>
    /// Returns to the menu: resets level and counter, sets taille to 10, and instantiates a fresh
    /// tutorial that the next Play destroys.
    /// </summary>
    public void Stop()
    {
        fader.GetComponent<fader>().end = true;
        fader.GetComponent<fader>().start = false;
        player.GetComponent<PlayerScript>().taille = 10;
        background.SetActive(false);
        tuto = Instantiate(tutoPrefab, new Vector3(-0.5f, 2.25f, 0), Quaternion.identity) as GameObject;
        tutotext.GetComponent<Text>().text = "Red Fish wants to eat You !";
        Debug.Log("stop");

        // GameObject.Find returns only active objects, so GameOver must be active here or this
        // call gets null.
        GameObject.Find("GameOver").SetActive(false);
        menu.SetActive(true);

        foreach (GameObject fish in GameObject.FindGameObjectsWithTag("BadFish"))
        {

            Destroy(fish.gameObject);

        }
        foreach (GameObject boss in GameObject.FindGameObjectsWithTag("Boss"))
        {

            Destroy(boss.gameObject);

        }


        player.GetComponent<PlayerScript>().poissonMange = 0;
        level = 1;
        isMenuActive = true;


        foreach (GameObject fish in GameObject.FindGameObjectsWithTag("BadFish"))
        {

            Destroy(fish.gameObject, 0.5f);
            fish.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            fish.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            fish.gameObject.transform.GetChild(0).light.enabled = false;
            fish.gameObject.transform.GetChild(1).particleSystem.Play();


        }
        foreach (GameObject planton in GameObject.FindGameObjectsWithTag("Plankton"))
        {

            Destroy(planton.gameObject, 0.5f);
        }

        foreach (GameObject boss in GameObject.FindGameObjectsWithTag("Boss"))
        {

            Destroy(boss.gameObject);
            if (boss.gameObject.GetComponent<SpriteRenderer>() != null)
            {
                boss.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }

        }
        foreach (GameObject mi in GameObject.FindGameObjectsWithTag("missile"))
        {

            Destroy(mi.gameObject, 0.5f);
            mi.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }





    }


}
