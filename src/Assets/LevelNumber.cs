/*
 * Shows the stored Level, default 1, as text when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelNumber : MonoBehaviour
{
    public Text textScript;
    private int level;

    
    void Start()
    {
        level = PlayerPrefs.GetInt("Level", 1);
        textScript.text = level.ToString("0");
    }
}
