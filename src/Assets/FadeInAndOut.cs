/*
 * Raises or lowers a white Text's alpha by the given step on each call; Timer passes
 * Time.deltaTime, so alpha changes by one per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeInAndOut : MonoBehaviour
{

    public Text textScript;

    private float transparency;


    public void FadeIn(float deltaTime)
    {
        transparency += deltaTime;
        textScript.color = new Color(1, 1, 1, transparency);
    }

    public void FadeOut(float deltaTime)
    {
        transparency -= deltaTime;
        textScript.color = new Color(1, 1, 1, transparency);
    }
}
