/*
 * Holds player one's health values; currentHealth starts at maxHealth, which is 15 unless set in
 * the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player1Health : MonoBehaviour
{
    public float maxHealth = 15f;
    public float currentHealth;
    public float minHealth;




    void Start()
    {
        currentHealth = maxHealth;
        

    }






}
