/*
 * Holds player two's health; current health starts at the maximum in Start.
 */
using UnityEngine;

public class Player2Health : MonoBehaviour
{
    /// <summary>
    /// The status effect manager treats exactly 15 as full health when it stops damage.
    /// </summary>
    public float maxHealthP2 = 15f;
    public PlayerMovement movement;
    public float currentHealthP2;
    public float minHealthP2;

    private void Start()
    {
        currentHealthP2 = maxHealthP2;
    }
}
