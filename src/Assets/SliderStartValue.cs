/*
 * Sets this slider to the saved volume, or 0.5 if none is stored, on start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderStartValue : MonoBehaviour
{
    void Start()
    {
        Slider slider = GetComponent<Slider>();
        slider.value = PlayerPrefs.GetFloat("Volume", 0.5f);
    }
}
