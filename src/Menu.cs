using UnityEngine;

/// <summary>
/// Eases every frame, also while the game is paused, toward its open or its closed pose.
/// </summary>
public class Menu : MonoBehaviour
{
    public MenuTransform openTransform = new MenuTransform();
    public MenuTransform closedTransform = new MenuTransform();

    private bool open;

    public virtual void Awake()
    {

    }

    // LateUpdate, so that a menu's own Update does not hide it.
    private void LateUpdate()
    {
        MenuTransform target = open ? openTransform : closedTransform;
        target.LerpTo(transform, null);
    }

    public void Open()
    {
        open = true;
    }

    public void Close()
    {
        open = false;
    }

    public bool IsOpen()
    {
        return open;
    }
}
