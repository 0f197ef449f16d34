/*
 * Lets the player travel between scenes 1 and 2 by pressing Fire1 while holding the clock outside
 * a blocking zone, and offers ChangeScene to other callers. ChangeScene either loads directly or
 * leaves through Exit.ExitTo, then raises the static OnSceneChanged with the index.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour
{
    public static SceneChanger Instance { get; private set; }

    public static event Action<int> OnSceneChanged;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        Player player = Player.Instance;
        if (player != null && player.HasClock && !player.BlockedClock && Input.GetButtonDown("Fire1"))
        {
            // From scene 1 this goes to 2; from 2 or any other index it goes to 1.
            ChangeScene(SceneManager.GetActiveScene().buildIndex == 1 ? 2 : 1, false);
        }
    }

    public void ChangeScene(int sceneIndex, bool leaveGame)
    {
        if (leaveGame)
        {
            Exit.ExitTo(sceneIndex);
        }
        else
        {
            SceneManager.LoadScene(sceneIndex);
        }
        OnSceneChanged?.Invoke(sceneIndex);
    }
}
