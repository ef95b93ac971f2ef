/*
 * An Item that opens the player's time travel menu when it is clicked and released without being
 * dragged. LeftClickDown records the grab position. Each held frame marks the grab as moved once
 * the item's position differs from that record, and LeftClickUp opens the menu only for an
 * unmoved, full-size item.
 */
using UnityEngine;

public class TimeTravelItem : Item
{
    private Vector2 clickedPos;
    private bool movedThisGrab;

    public override void LeftClickDown()
    {
        base.LeftClickDown();
        AudioManager.Instance.PlaySound("Grab Watch");
        clickedPos = transform.position;
        movedThisGrab = false;
    }

    public override void LeftClickHeld()
    {
        base.LeftClickHeld();
        if(!movedThisGrab)
        {
            // Uses Unity's Vector2 equality, so any shift beyond its small tolerance counts as a
            // drag, including one caused by the clamping in the base drag.
            if(MathUtil.V3ToV2(transform.position) != clickedPos)
            {
                movedThisGrab = true;
            }
        }   
    }

    public override void LeftClickUp()
    {
        base.LeftClickUp();
        // A minimised item never opens the menu, even when it was clicked without moving.
        if (!movedThisGrab && !minimised)
        {
            Player.Instance.timeTravelMenu.Open();
        }
    }
}
