/*
 * Holds a volume value loaded from PlayerPrefs and applies it every frame to the
 * "Let'sRock(Clone)" audio source. Slider and mute calls change that value, and it is saved back
 * when this object is destroyed.
 */
using UnityEngine;

public class ControlVolume : MonoBehaviour
{
    private AudioSource audioSource;
    private float vol;
    private float lastVol;
    private bool isMute = false;

    // Start is called before the first frame update
    void Start()
    {
        vol = PlayerPrefs.GetFloat("Volume", 0.5f);
        audioSource = GameObject.Find("Let'sRock(Clone)").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        audioSource.volume = vol;
    }

    public void SetVolume(float volume)
    {
        if (!isMute)
        {
            vol = volume;
        }
        else
        {
            // While muted, slider changes are kept in lastVol and apply on unmute.
            lastVol = volume;
        }

    }

    public void MuteMusic(bool mute)
    {
        // Each call flips the mute state.
        isMute = !isMute;
        if(isMute == false)
        {
            vol = lastVol;
        }
        else
        {
            lastVol = vol;
            vol = 0f;
        }
    }

    private void OnDestroy()
    {
        // Saves 0 if destroyed while muted.
        PlayerPrefs.SetFloat("Volume", vol);
    }

}
