/*
 * Gives a checkpoint an activation sound and a light, which is its first child object;
 * CheckpointController drives both.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class CheckpopintController : MonoBehaviour
{
    private AudioSource _audioSource;
    private void Start()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    public void PlaySound()
    {
        _audioSource.Play();
    }

    public void ToggleLight(bool on)
    {
        transform.GetChild(0).gameObject.SetActive(on);
    }
}
