/*
 * Arrow control for one LockSlot. Each press steps the digit down when scrollDown is set and up
 * otherwise, then queues the lock sound.
 */
using UnityEngine;

public class LockSlotScroller : InteractableObject
{
    public LockSlot lockSlot;
    public bool scrollDown;

    public override void LeftClickDown()
    {
        base.LeftClickDown();

        if(scrollDown)
        {
            lockSlot.DecreaseIndex();
        }
        else
        {
            lockSlot.IncreaseIndex();
        }
        AudioManager.Instance.PlaySound("Lock Interact", 1.0f);
    }
}
