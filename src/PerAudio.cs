/*
 * Deactivates its own object once the attached AudioSource stops playing.
 */
using UnityEngine;

public class PerAudio : MonoBehaviour
{
    void Update()
    {
        if (transform.GetComponent<AudioSource>().isPlaying == false)
        {
            gameObject.SetActive(false);
        }
    }
}
