/*
 * Counts seconds since the scene started and shows them with two digits, no longer updating once
 * the count passes 90.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeToText : MonoBehaviour
{
    public Text textScript;

    private float timePassed;
    void Start()
    {
        
    }

    void Update()
    {

        if (timePassed <= 90)
        {
            timePassed += Time.deltaTime;
            textScript.text = timePassed.ToString(" 00");
        }
    }
}
