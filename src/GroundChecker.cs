/*
 * Reports whether this trigger overlaps an object on layer 11; Player reads IsGrounded before
 * allowing a jump.
 */
using UnityEngine;

public class GroundChecker : MonoBehaviour
{
    public bool IsGrounded { get; private set; } = false;
    private string _lastCollider;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer != 11) return;

        IsGrounded = true;
        _lastCollider = collision.gameObject.name;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.layer != 11) return;

        // The flag clears only when the most recently entered collider leaves, matched by object
        // name. OnTriggerStay2D sets it again while any layer 11 overlap remains.
        if (collision.gameObject.name == _lastCollider)
            IsGrounded = false;
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.layer != 11) return;

        IsGrounded = true;
    }
}
