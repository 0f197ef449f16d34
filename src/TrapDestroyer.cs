/*
 * Destroys any object with a Trap component that enters this trigger.
 */
using UnityEngine;

public class TrapDestroyer : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<Trap>() != null)
            Destroy(collision.gameObject);
    }
}
