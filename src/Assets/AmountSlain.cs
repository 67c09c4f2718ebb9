/*
 * Counts slain enemies, shows the count on a text and saves it to PlayerPrefs as EnemiesKilled
 * when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AmountSlain : MonoBehaviour
{
    public Text textScript;

    public int amountOfEnemiesSlain = 0;

    public void EnemySlain()
    {
        amountOfEnemiesSlain++;
        // The "000" format pads to three digits, so 7 shows as 007.
        textScript.text = amountOfEnemiesSlain.ToString("000");

    }
    private void OnDestroy()
    {
        PlayerPrefs.SetInt("EnemiesKilled", amountOfEnemiesSlain);
    }
}
