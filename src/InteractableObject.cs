using UnityEngine;

/// <summary>
/// Anything on the desk the player's mouse can click; PlayerMouse passes it over while it is not
/// interactable.
/// </summary>
public class InteractableObject : MonoBehaviour
{
    private bool interactable = true;

    public virtual void LeftClickDown()
    {

    }

    public virtual void LeftClickHeld()
    {

    }

    public virtual void LeftClickUp()
    {

    }

    public void SetInteractable(bool interactable)
    {
        this.interactable = interactable;
    }

    public bool IsInteractable()
    {
        return interactable;
    }
}
