/*
 * Moves the arrow sideways every frame and destroys it after three seconds; any Player it touches
 * dies through Player.Die.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
    public bool faceRight = true;
    public float speed = 1f;

    private float lifeTime = 3f;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision == null) return;

        Player player = collision.gameObject.GetComponent<Player>();
        if (player != null)
        {
            player.Die();
        }
    }

    private void Update()
    {
        // Move arrow
        Vector3 currPos = transform.position;
        // The sign comes from faceRight, which ArrowSpawner sets; at speed 1 the arrow covers one
        // unit per second.
        currPos.x += (faceRight ? 1 : -1) * speed * Time.deltaTime;
        transform.position = currPos;


        lifeTime -= Time.deltaTime;
        if (lifeTime < 0)
        {
            Destroy(gameObject);
        }
    }
}
