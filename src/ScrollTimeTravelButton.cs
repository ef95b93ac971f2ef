/*
 * Menu button that scrolls the linked time-travel menu's name list: up when down is false, and
 * down when it is true.
 */
using UnityEngine;

public class ScrollTimeTravelButton : MenuButton
{
    public TimeTravelMenu timeTravelMenu;
    public bool down;

    public override void LeftClicked()
    {
        base.LeftClicked();
        
        if(!down)
        {
            timeTravelMenu.ScrollUp();
        }
        else
        {
            timeTravelMenu.ScrollDown();
        }
    }
}
