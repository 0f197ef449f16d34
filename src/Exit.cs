/*
 * Escape exits to scene 0, and the Player entering this trigger exits to scene 3. ExitTo hides the
 * clock UI, loads the scene and destroys the Player and game UI objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Exit : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitTo(0);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            ExitTo(3);
        }
    }

    public static void ExitTo(int scene)
    {
        GameUiManager.Instance.HideClockUI();
        SceneManager.LoadScene(scene);
        Destroy(Player.Instance.gameObject);
        Destroy(GameUiManager.Instance.gameObject);
    }

    private void ResetThings()
    {
        GameUiManager.Instance.HideClockUI();
    }
}
