using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Thin wrapper that mirrors player 2's health on a UI slider.
/// </summary>
public class Healthbar_P2 : MonoBehaviour
{
    public Slider slider;
    public void SetMaxHealth(float health)
    {
        // Max must be set before value, since the slider clamps value to its current range.
        slider.maxValue = health; // setzt die maximale Healthpoint Slider zur maximalen Healthpoint Variablen
        slider.value = health; //setzt die aktuelle Healthpoints Slider zur aktuelle Healthpoint Variablen 
    }

    public void SetHealth(float health)
    {
        slider.value = health; // setzt die aktuelle Healthpoints Slider zur aktuelle Healthpoint Variablen 
    }
}
