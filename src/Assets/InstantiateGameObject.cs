/*
 * Creates the timer, scene manager and music manager from prefabs, each only when no clone of it
 * is found yet, so no second copy appears. Then it stores Level as 1.
 */
using UnityEngine;

public class InstantiateGameObject : MonoBehaviour
{
    public GameObject timer;
    public GameObject sceneManager;
    public GameObject musicManagement;

    void Start()
    {
        if (GameObject.Find("Timer(Clone)")== null)
        {
            Instantiate(timer);
        }

        if (GameObject.Find("SceneManager(Clone)")== null)
        {
            Instantiate(sceneManager);
        }

        if (GameObject.Find("MusicManagement(Clone)") == null)
        {
            Instantiate(musicManagement);
        }

        PlayerPrefs.SetInt("Level", 1);
        
    }
}
