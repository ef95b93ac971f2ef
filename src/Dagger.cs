/*
 * An Item that queues the dagger grab sound on each press, on top of the item's own grab sound.
 */
using UnityEngine;

public class Dagger : Item
{
    public override void LeftClickDown()
    {
        base.LeftClickDown();
        AudioManager.Instance.PlaySound("Grab Dagger", 1.0f);
    }
}
