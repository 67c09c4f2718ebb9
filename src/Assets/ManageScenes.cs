/*
 * Switches scenes, and each scene-loading method first resets the shared Timer. Start looks up the
 * Timer and StartStopMusic clones, so these must already exist. Leaving the main menu for FadeIn
 * destroys the menu music. After the FadeIn and YouWon loads, a coroutine waits a frame before
 * setting the new track's volume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ManageScenes : MonoBehaviour
{
    Timer timeScript;
    StartStopMusic musicScript;

    // Start is called before the first frame update
    void Start()
    {
        timeScript = GameObject.Find("Timer(Clone)").GetComponent<Timer>();
        musicScript = GameObject.Find("MusicManagement(Clone)").GetComponent<StartStopMusic>();
    }

    public void LoadSceneMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void LoadSceneMusicOptions()
    {
        SceneManager.LoadScene("MusicOptions");
    }

    /// <summary>
    /// Funktion welche alles vorbereitet für die spiel typische Scene (FadeIn)
    /// </summary>
    public void LoadSceneFadeIn()
    {
        // Timer's fades and deadlines count from this reset, so each scene starts its timing at
        // zero.
        timeScript.ResetTimer();
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            Destroy(GameObject.Find("Let'sRock(Clone)"));
        }
        SceneManager.LoadScene("FadeIn");
        // LoadScene finishes on the next frame, which is why WaitSetVolumeLetsRock yields once
        // before looking up the new scene's music.
        StartCoroutine(WaitSetVolumeLetsRock(true));
    }

    /// <summary>
    /// Funktionn um die Levels nach dem FadeIn zu laden
    /// </summary>
    public void LoadSceneLevel1()
    {
        timeScript.ResetTimer();

        SceneManager.LoadScene("Level1");

        // Clears scriptSet so the Timer looks up its scene objects again for Level1.
        timeScript.Level1Scene();
    }

    public void LoadSceneGameOver()
    {
        timeScript.ResetTimer();
        Destroy( GameObject.Find("Let'sRock"));
        SceneManager.LoadScene("GameOver");
    }

    public void LoadSceneYouWon()
    {
        timeScript.ResetTimer();
        Destroy(GameObject.Find("Let'sRock"));
        SceneManager.LoadScene("YouWon");
        StartCoroutine(WaitSetVolumeLetsRock(false));
    }

    public void QuitApplication()
    {
        Application.Quit();
    }

    /// <summary>
    /// The flag chooses the track: true sets Let'sRock from the saved volume, and false sets
    /// DreamsofGlory.
    /// </summary>
    IEnumerator WaitSetVolumeLetsRock(bool rock)
    {
        yield return null;
        if (rock)
        {
            musicScript.SetVolumeLetsRock();
        }
        else
        {
            musicScript.SetVolumeYouWon();
        }
    }

}
