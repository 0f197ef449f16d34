/*
 * Registers the first clock pickup and destroys any other copy, or every copy once the Player
 * holds the clock.
 */
using UnityEngine;

public class ClockItem : MonoBehaviour
{
    public static ClockItem Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null && !Player.Instance.HasClock)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
