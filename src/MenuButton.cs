/// <summary>
/// A button on a menu; PlayerMouse calls LeftClicked on the one under the mouse before anything else.
/// </summary>
public class MenuButton : UIElement
{
    public virtual void LeftClicked()
    {

    }
}
