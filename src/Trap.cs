/*
 * Kills the Player when an object tagged Player that has a Player component enters the trap.
 */
using UnityEngine;

public class Trap : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!collision.CompareTag("Player")) return;

        Player playerScript = collision.GetComponent<Player>();
        if (playerScript == null) return;

        playerScript.Die();
    }
}
