/*
 * Pushes a health value into a UI slider so the bar shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Health_Script : MonoBehaviour
{
    public Slider slider;

    public void SetHealth(float health)
    {
        slider.value = health;
    }

}
