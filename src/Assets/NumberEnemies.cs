using UnityEngine;
using UnityEngine.UI;

public class NumberEnemies : MonoBehaviour
{

    public Text textScript;
    private int numberEnemies;

    // Start is called before the first frame update
    void Start()
    {
        // Shows the count AmountSlain saved on destroy, or 0 if nothing was saved.
        numberEnemies = PlayerPrefs.GetInt("EnemiesKilled", 0);
        textScript.text = numberEnemies.ToString("000");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
