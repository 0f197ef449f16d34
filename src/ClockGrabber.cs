/*
 * Touching an object tagged ClockItem marks the Player as holding the clock, raises OnClockGrabbed
 * and removes the item.
 */
using System;
using UnityEngine;

public class ClockGrabber : MonoBehaviour
{
    public static Action OnClockGrabbed;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("ClockItem"))
        {
            Player.Instance.HasClock = true;
            OnClockGrabbed();
            Destroy(other.gameObject);
        }
    }
}
