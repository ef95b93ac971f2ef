/*
 * Destroys its game object as soon as the attached AudioSource is not playing.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioDestroyAfterDuration : MonoBehaviour 
{
    AudioSource audioSource;

    private void Awake() 
    {
        this.audioSource = GetComponent<AudioSource>();
    }

    private void Update() 
    {
        // This also runs if the clip never started, so the object is removed on its first frame.
        if (!this.audioSource.isPlaying) 
        {
            Destroy(this.gameObject);
        }
    }
}
