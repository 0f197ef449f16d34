/*
 * Keeps the first instance alive across scene loads and destroys any later copy, using a static
 * flag.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{
    private static bool _created = false;
    void Awake()
    {
        if(!_created)
        {
            DontDestroyOnLoad(gameObject);
            _created = true;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
