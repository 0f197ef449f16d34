/*
 * Records the last checkpoint the player entered and its scene build index. Respawn returns the
 * player there, first asking SceneChanger to switch scenes when a different scene is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckpointController : MonoBehaviour
{
    private Vector3 _currentCheckpoint = Vector3.zero;
    /// <summary>
    /// Until a checkpoint is reached, respawning targets build index 1.
    /// </summary>
    private int _checkpointScene = 1;
    private CheckpopintController _currentCheckpointController;

    private void Start()
    {
        // Before any checkpoint, the starting position is the respawn point.
        _currentCheckpoint = transform.position;
    }

    public void Respawn()
    {
        if (SceneManager.GetActiveScene().buildIndex != _checkpointScene)
        {
            SceneChanger.Instance.ChangeScene(_checkpointScene, false);
        }
        transform.position = _currentCheckpoint;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Checkpoint"))
        {
            int sceneI = SceneManager.GetActiveScene().buildIndex;
            CheckpopintController controller = other.gameObject.GetComponent<CheckpopintController>();
            Vector3 pos = other.gameObject.transform.position;

            Debug.Log("fgcf");
            // Checkpoints are identified by world position, so entering the current one again
            // skips the sound and light.
            if (pos == _currentCheckpoint)
            {
                Debug.Log("Same checkpoint");
                return;
            }
            controller.PlaySound();
            controller.ToggleLight(true);
            // Only the newest checkpoint keeps its light on; the previous one is switched off.
            if (_currentCheckpointController != null)
            {
                _currentCheckpointController.ToggleLight(false);
            }
            _currentCheckpointController = controller;
            _currentCheckpoint = pos;
            _checkpointScene = sceneI;
        }
    }
}
