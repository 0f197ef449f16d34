/*
 * Keeps the camera on the Player singleton, held ten units back on z.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private Vector3 offset = new Vector3(0, 0, -10);
    private Vector3 velocity = Vector3.zero;

    void Start()
    {
        transform.position = Player.Instance.transform.position;
    }

    void Update()
    {
        if (Player.Instance == null) return;
        Vector3 targetPosition = Player.Instance.transform.position + offset;
        // A smooth time of zero makes SmoothDamp effectively jump to the target each frame.
        Vector3 smoothedPosition = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, 0);
        transform.position = smoothedPosition;
    }
}
