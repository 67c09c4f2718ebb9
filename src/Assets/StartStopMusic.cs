/*
 * Keeps the menu music playing. Whenever no "Let'sRock(Clone)" exists while MainMenu is active, it
 * spawns one at the saved volume. Other calls fade the tracked source and set the Let'sRock or
 * DreamsofGlory track to the saved volume after a scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartStopMusic : MonoBehaviour
{
    public GameObject letsRock;
    private AudioSource audioSource;


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(GameObject.Find("Let'sRock(Clone)") == null)
        {
            if (SceneManager.GetActiveScene().name == "MainMenu")
            {
                audioSource = Instantiate(letsRock).GetComponent<AudioSource>();

                audioSource.volume = PlayerPrefs.GetFloat("Volume", 0.5f);

            }
        }
    }

    public void DecreaseVolume(float deltaTime)
    {
        // Acts on whichever source audioSource was last bound to.
        audioSource.volume -= deltaTime;
        
    }

    public void SetVolumeLetsRock()
    {
        // Rebinds audioSource to the scene's Let'sRock source, so later DecreaseVolume calls fade
        // that track.
        audioSource = GameObject.Find("Let'sRock").GetComponent<AudioSource>();

        audioSource.volume = PlayerPrefs.GetFloat("Volume", 0.5f);
    }

    public void SetVolumeYouWon()
    {
        AudioSource audioSource2 = GameObject.Find("DreamsofGlory").GetComponent<AudioSource>();

        audioSource2.volume = PlayerPrefs.GetFloat("Volume", 0.5f);
    }
}
