/*
 * A clickable button bound to one Cassette. On press it runs the base handling, calls the cassette
 * method chosen by function and queues a click sound at half volume.
 */
using UnityEngine;

public class CassetteButton : InteractableObject
{
    public Cassette cassette;

    public CassetteButtonFunction function;

    public enum CassetteButtonFunction
    {
        Play,
        Pause,
        Stop
    }

    public override void LeftClickDown()
    {
        base.LeftClickDown();

        switch (function)
        {
            case CassetteButtonFunction.Play:
                cassette.Play();
                AudioManager.Instance.PlaySound("Cassette Button", 0.5f);
                return;
            case CassetteButtonFunction.Pause:
                cassette.Pause();
                AudioManager.Instance.PlaySound("Cassette Button", 0.5f);
                return;
            // Stop queues a different sound name from the one Play and Pause use.
            case CassetteButtonFunction.Stop:
                cassette.Stop();
                AudioManager.Instance.PlaySound("Cassette Release", 0.5f);
                return;
            // Any other enum value does nothing and plays no sound.
            default:
                return;

        }
    }
}
