/*
 * Forwards a sound name to the shared AudioManager instance for playback.
 */
using UnityEngine;

public class AnimationFunctions : MonoBehaviour
{
    public void PlaySound(string soundName)
    {
        AudioManager.Instance.PlaySound(soundName);
    }
}
