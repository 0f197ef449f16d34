/*
 * A static flag destroys every instance that starts after the first one.
 */
using UnityEngine;

public class CreatedOnce : MonoBehaviour
{
    private static bool once = false;
    private void Start()
    {
        if (once)
        {
            Destroy(gameObject);
        }
        once = true;
    }
}
