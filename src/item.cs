/*
 * Activates the weapon and disappears once the player touches it.
 */
using UnityEngine;

public class item : MonoBehaviour
{
    GameObject weapon;

    private void Awake()
    {
        // Awake precedes the weapon's own Start, which deactivates it; FindObjectOfType ignores
        // inactive objects.
        weapon = FindObjectOfType<script_hit>().gameObject;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            weapon.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
