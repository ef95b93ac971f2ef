/*
 * Drives this item's AudioSource like a tape deck and swaps buttonsSprite to match: the playing
 * sprite, the paused sprite, or the default after Stop.
 */
using UnityEngine;

public class Cassette : Item
{
    public SpriteRenderer buttonsSprite;
    public Sprite defaultSprite;
    public Sprite playingSprite;
    public Sprite pausedSprite;

    private AudioSource audioSource;

    public override void Awake()
    {
        base.Awake();
        audioSource = GetComponent<AudioSource>();
    }

    public void Play()
    {
        // Play is ignored while the source is already playing, so a repeated press neither
        // restarts the tape nor resets the sprite.
        if (!audioSource.isPlaying)
        {
            audioSource.Play();
            buttonsSprite.sprite = playingSprite;
        }
    }

    public void Pause()
    {
        audioSource.Pause();
        buttonsSprite.sprite = pausedSprite;
    }

    public void Stop()
    {
        audioSource.Stop();
        buttonsSprite.sprite = defaultSprite;
    }

}
