using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu button driven by OnMouse events, which need a collider on the same object.
/// </summary>
public class MouseHoverButton : MonoBehaviour
{

    public bool isMainMenu;
    public bool isQuit;
    public bool isStart;
    public bool isMusic;

    Image image;

    ManageScenes sceneManagementScript;

    private bool setScript;

    void Start()
    {
        image = GetComponent<Image>();

        image.color = Color.white;
    }

    void Update() 
    {
        // Deferred to Update so that objects instantiated in other Start calls exist by then. The
        // flag limits the lookup to once.
        if (setScript == false)
        {
            sceneManagementScript = GameObject.Find("SceneManager(Clone)").GetComponent<ManageScenes>();

            setScript = true;
        }  
    }

    /// <summary>
    /// Unity Funktion sobald die Maus über einen Button fährt.
    /// </summary>
    private void OnMouseEnter()
    {
        image.color = Color.yellow;
    }

    /// <summary>
    /// Unity Funktion sobald die Maus einen Button verlässt
    /// </summary>
    private void OnMouseExit()
    {
        image.color = Color.white;
    }

    /// <summary>
    /// Unity Funktion sobald die Maus auf einen Button klick.
    /// </summary>
    private void OnMouseUp()
    {
        // Flags are checked in this order and only the first true one acts. With none set, a click
        // does nothing.
        if (isMainMenu)
        {
            sceneManagementScript.LoadSceneMainMenu();
        }
        else if (isQuit)
        {
            sceneManagementScript.QuitApplication();
        }
        else if (isStart)
        {
            sceneManagementScript.LoadSceneFadeIn();
        }
        else if (isMusic)
        {
            sceneManagementScript.LoadSceneMusicOptions();
        }
    }
}
