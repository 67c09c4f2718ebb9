/*
 * Runs the timed flow of the FadeIn and Level1 scenes from one counter, which ManageScenes resets
 * on every load. In FadeIn it fades two texts in for 1.5 s and out until 3 s, then loads Level1.
 * In Level1 it fades the player out from 89 s, lowers the music from 90 s and loads YouWon at 91
 * s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    ManageScenes sceneManagementScript;
    FadeInAndOut fadeInOutScript;
    FadeInAndOut fadeInOutText;
    StartStopMusic musicScript;

    FadeOutPlayer playerFadeOutScript;

    private float timePassed = 0f;

    private bool scriptSet;

    void Start()
    {
        sceneManagementScript = GameObject.Find("SceneManager(Clone)").GetComponent<ManageScenes>();
        musicScript = GameObject.Find("MusicManagement(Clone)").GetComponent<StartStopMusic>();

    }

    void Update()
    {

        timePassed += Time.deltaTime;

        // The FadeIn lookups run once, but the Level1 lookup sets no flag, so it repeats every
        // frame.
        if (scriptSet == false)
        {
            if(SceneManager.GetActiveScene().name == "FadeIn")
            {
                fadeInOutScript = GameObject.Find("Level1").GetComponent<FadeInAndOut>();
                fadeInOutText = GameObject.Find("WASDAndArrow").GetComponent<FadeInAndOut>();
                scriptSet = true;
            }
            else if(SceneManager.GetActiveScene().name == "Level1")
            {
                playerFadeOutScript = GameObject.Find("Player").GetComponent<FadeOutPlayer>();
            }
            
        }


        // At 1 s the texts fade in, at 2 s they fade out, and past 3 s FadeIn switches to Level1.
        if ( timePassed <= 1.5f )
        {
            if(SceneManager.GetActiveScene().name == "FadeIn")
            {
                fadeInOutScript.FadeIn(Time.deltaTime);
                fadeInOutText.FadeIn(Time.deltaTime);
            }
            
        }
        else if ( timePassed > 1.5f && timePassed < 3f)
        {
            if(SceneManager.GetActiveScene().name == "FadeIn")
            {
                fadeInOutScript.FadeOut(Time.deltaTime);
                fadeInOutText.FadeOut(Time.deltaTime);
            }
                
        }
        else
        {
            if(SceneManager.GetActiveScene().name == "FadeIn")
            {
                // LoadSceneLevel1 resets timePassed, so Level1 timing starts from zero.
                sceneManagementScript.LoadSceneLevel1();
            }
            else if(timePassed >= 90f)
            {
                if(SceneManager.GetActiveScene().name == "Level1")
                {
                    // Past 90 s, the music loses about one volume unit per second.
                    musicScript.DecreaseVolume(Time.deltaTime);
                }
            }
            
        }
        
        // This fade runs alongside the branches above, from 89 s until the scene changes.
        if(timePassed >= 89 && SceneManager.GetActiveScene().name == "Level1")
        {
            playerFadeOutScript.FadeOut(Time.deltaTime);
        }

        if (timePassed >= 91f && SceneManager.GetActiveScene().name == "Level1")
        {
            // LoadSceneYouWon resets timePassed, so this fires once before the scene changes.
            sceneManagementScript.LoadSceneYouWon();
        }
    }

    /// <summary>
    /// ManageScenes calls this before every scene load it performs.
    /// </summary>
    public void ResetTimer()
    {
        timePassed = 0f;
    }

    public void Level1Scene()
    {
        scriptSet = false;
    }
}
