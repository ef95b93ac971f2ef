/*
 * Each frame, unless a cutscene runs, routes the left button to one target. A press picks the
 * target in ClickDown and calls its LeftClickDown, later held frames call LeftClickHeld, and the
 * release frame calls LeftClickUp and forgets it. heldObject is the only state carried between
 * frames.
 */
using UnityEngine;

/// <summary>
/// Hands the left mouse button to the object under the mouse: a menu button first, then an
/// interactable that is not an item (buttons lying on items), else the frontmost item.
/// </summary>
public class PlayerMouse : MonoBehaviour
{
    private InteractableObject heldObject;

    public Vector2 GetMousePosOnScreen()
    {
        return MathUtil.V3ToV2(Camera.main.ScreenToWorldPoint(Input.mousePosition));
    }

    private void Update()
    {
        if (Player.Instance.InCutscene())
        {
            return;
        }

        // This is an else, so the press frame gets LeftClickDown only, not LeftClickHeld as well.
        if (Input.GetMouseButtonDown(0))
        {
            ClickDown();
        }
        else if (Input.GetMouseButton(0) && heldObject)
        {
            heldObject.LeftClickHeld();
        }

        if (Input.GetMouseButtonUp(0) && heldObject)
        {
            heldObject.LeftClickUp();
            heldObject = null;
        }
    }

    private void ClickDown()
    {
        // Every collider at the mouse's world point, in the order Physics2D gives.
        Collider2D[] hits = Physics2D.OverlapPointAll(GetMousePosOnScreen());

        foreach (Collider2D hit in hits)
        {
            MenuButton menuButton = hit.GetComponentInParent<MenuButton>();
            if (menuButton)
            {
                menuButton.LeftClicked();
                // A menu button is clicked once and never held.
                return;
            }
        }

        // While paused only menu buttons answer.
        if (GameManager.Instance.GamePaused())
        {
            return;
        }

        Item frontItem = null;
        foreach (Collider2D hit in hits)
        {
            InteractableObject interactable = hit.GetComponentInParent<InteractableObject>();
            if (!interactable || !interactable.IsInteractable())
            {
                continue;
            }

            Item item = interactable as Item;
            if (!item)
            {
                // The first non-item interactable wins outright over any item, even an item seen
                // earlier.
                heldObject = interactable;
                break;
            }
            // The test is strictly greater, so of two items with orders 2 and 5 the 5 wins, and on
            // a tie the first hit stays.
            if (!frontItem || item.largeSprite.sortingOrder > frontItem.largeSprite.sortingOrder)
            {
                frontItem = item;
            }
        }

        if (!heldObject)
        {
            heldObject = frontItem;
        }
        if (heldObject)
        {
            heldObject.LeftClickDown();
        }
    }
}
