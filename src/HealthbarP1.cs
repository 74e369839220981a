/*
 * Shows a health value on a UI Slider; SetMaxHealth also fills the bar to the new maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthbarP1 : MonoBehaviour
{
    public Slider slider;
   public void SetMaxHealth(float health)
   {
    slider.maxValue = health;
    slider.value = health;
   }
   public void SetHealth(float health)
   {
    slider.value = health;
   }
}
