/*
 * Keeps one clock UI alive across scene loads: the first manager marks itself persistent, and any
 * later one destroys its own object. Start wires the clock events so _clock shows only while
 * Player.Instance.HasClock is true, and hides when the player disables the clock.
 */
using UnityEngine;

public class GameUiManager : MonoBehaviour
{
    [SerializeField]
    private GameObject _clock;

    public static GameUiManager Instance { get; private set; }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        ClockGrabber.OnClockGrabbed += ShowClockUI;
        Player.Instance.OnClockDisabled += HideClockUI;
        Player.Instance.OnClockEnabled += ShowClockUI;
    }

    private void OnDestroy()
    {
        ClockGrabber.OnClockGrabbed -= ShowClockUI;
    }

    private void ShowClockUI()
    {
        _clock.SetActive(Player.Instance.HasClock);
    }

    public void HideClockUI()
    {
        _clock.SetActive(false);
    }
}
