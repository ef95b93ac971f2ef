/*
 * Base for draggable desk items that live on ItemCanvas areas. On press it keeps the offset
 * between item and mouse, queues grabSound and has ItemDepthManager bring it to the front. Each
 * held frame it moves to the point nearest the mouse that lies inside the nearest allowed canvas,
 * and switches between large and small sprite to follow that canvas's minimiseItems. Canvases
 * flagged overWindow are skipped unless canHoverOverWindow is set. Items register with
 * ItemDepthManager in Start and leave it in OnDestroy, and subclasses extend the virtual handlers
 * by calling base first.
 */
using UnityEngine;

public class Item : InteractableObject
{
    public ItemID itemID;

    [Header("--- Sprites ---")]
    public bool minimised = false;
    public SpriteRenderer largeSprite;
    public SpriteRenderer smallSprite;
    public bool canHoverOverWindow;

    private Vector2 clickOffset;

    [Header("--- Audio ---")]
    public string grabSound = "Grab Paper";
    public string dropSound = "Drop Paper";

    /// <summary>
    /// Starts far in the past, so a release with no recorded press counts as a long hold and plays
    /// the drop sound.
    /// </summary>
    private float grabbedAtTime = -1000f;




    public virtual void Awake()
    {

    }

    public virtual void Start()
    {
        ItemDepthManager.Instance.AddItemToList(this);
        ItemDepthManager.Instance.BringItemToFront(this);

        ItemCanvas itemCanvas = GetCollidingItemCanvas(transform.position);
        if (itemCanvas)
        {
            SetMinimised(itemCanvas.minimiseItems);
        }
    }

    void OnValidate() //In editor only to preview visually
    {
        SetMinimised(minimised);
    }

    public override void LeftClickDown()
    {
        base.LeftClickDown();

        // Offset from the mouse to the item's pivot, so dragging keeps the grab point under the
        // cursor. For example, an item at (2, 3) grabbed with the mouse at (2.5, 3) gives (-0.5,
        // 0).
        clickOffset = MathUtil.V3ToV2(transform.position) - Player.Instance.PlayerMouse().GetMousePosOnScreen();

        AudioManager.Instance.PlaySound(grabSound);
        ItemDepthManager.Instance.BringItemToFront(this);

        grabbedAtTime = Time.time;
    }

    public override void LeftClickHeld()
    {
        base.LeftClickHeld();
        transform.position = GetClosestPositionToMouse();

        // Chooses the size from the canvas nearest the new position, which the item was just
        // clamped into.
        ItemCanvas itemCanvas = GetClosestItemCanvas(transform.position);
        if (itemCanvas)
        {
            SetMinimised(itemCanvas.minimiseItems);
        }
    }

    public override void LeftClickUp()
    {
        base.LeftClickUp();

        // A release within 0.125 s of the grab counts as a click and skips the drop sound.
        if (Time.time > grabbedAtTime + 0.125f)
        {
            AudioManager.Instance.PlaySound(dropSound);
        }
    }


    private Vector2 GetClosestPositionToMouse()
    {
        Vector2 desiredPos = Player.Instance.PlayerMouse().GetMousePosOnScreen() + clickOffset;
        return GetClosestItemCanvasPoint(desiredPos);
    }

    public Vector2 GetClosestItemCanvasPoint(Vector2 desiredPos)
    {
        Vector2 closestPoint = Vector2.zero;
        float closestDistance = float.MaxValue;
        ItemCanvas closestCanvas = null;

        foreach (ItemCanvas itemCanvas in FindObjectsOfType<ItemCanvas>())
        {
            if (itemCanvas.overWindow && !canHoverOverWindow)
            {
                continue;
            }
            // ClosestPoint returns desiredPos itself when it lies inside the collider, so a canvas
            // under the cursor wins with distance 0.
            Vector2 point = itemCanvas.GetComponent<Collider2D>().ClosestPoint(desiredPos);
            float distance = Vector2.Distance(point, desiredPos);
            if (distance < closestDistance)
            {
                closestDistance = distance;
                closestPoint = point;
                closestCanvas = itemCanvas;
            }
        }

        // Clamps again so that the whole item box, not only its pivot, stays inside the chosen
        // canvas.
        return MoveToFitCanvas(closestCanvas, closestPoint);
    }

    public Vector2 MoveToFitCanvas(ItemCanvas itemCanvas, Vector2 proposedWorldPos)
    {
        // Uses the collider of whichever sprite is active, so a minimised item can move closer to
        // the canvas edges.
        BoxCollider2D itemCollider = minimised ? smallSprite.GetComponent<BoxCollider2D>() : largeSprite.GetComponent<BoxCollider2D>();
        Vector2 itemColliderHalfSize = itemCollider.size / 2;

        BoxCollider2D canvasAreaCollider = itemCanvas.GetComponent<BoxCollider2D>();
        Vector2 canvasAreaWorldPos = MathUtil.V3ToV2(itemCanvas.transform.position) + canvasAreaCollider.offset;
        Vector2 canvasAreaHalfSize = canvasAreaCollider.size / 2;

        // Each axis is clamped so the item collider's box stays inside the canvas box. Example: a
        // canvas centred at x 0 with half width 5, and an item with half width 1 and no offset,
        // allow x from -4 to 4, so a proposed 6 becomes 4.
        proposedWorldPos.x = Mathf.Clamp(proposedWorldPos.x,
            (itemColliderHalfSize.x - (canvasAreaHalfSize.x)) + canvasAreaWorldPos.x - itemCollider.offset.x,
            (-itemColliderHalfSize.x + (canvasAreaHalfSize.x)) + canvasAreaWorldPos.x - itemCollider.offset.x);
        proposedWorldPos.y = Mathf.Clamp(proposedWorldPos.y,
            (itemColliderHalfSize.y - (canvasAreaHalfSize.y)) + canvasAreaWorldPos.y - itemCollider.offset.y,
            (-itemColliderHalfSize.y + (canvasAreaHalfSize.y)) + canvasAreaWorldPos.y - itemCollider.offset.y);

        return proposedWorldPos;
    }

    public ItemCanvas GetClosestItemCanvas(Vector2 desiredPos)
    {
        float closestDistance = float.MaxValue;
        ItemCanvas closestCanvas = null;

        foreach (ItemCanvas itemCanvas in FindObjectsOfType<ItemCanvas>())
        {
            if (itemCanvas.overWindow && !canHoverOverWindow)
            {
                continue;
            }
            Vector2 point = itemCanvas.GetComponent<Collider2D>().ClosestPoint(desiredPos);
            float distance = Vector2.Distance(point, desiredPos);
            if (distance < closestDistance)
            {
                closestDistance = distance;
                closestCanvas = itemCanvas;
            }
        }

        return closestCanvas;
    }

    public ItemCanvas GetCollidingItemCanvas(Vector2 pos)
    {
        // Casts 100 units along the camera's forward axis and hits only colliders on the
        // DocumentCanvas layer.
        RaycastHit2D hit2D = Physics2D.Raycast(pos, Camera.main.transform.forward, 100f, LayerMask.GetMask("DocumentCanvas"));
        if (hit2D.transform)
        {
            ItemCanvas itemCanvas = hit2D.transform.GetComponent<ItemCanvas>();
            // A window canvas counts as no canvas for an item that may not hover over windows.
            if (itemCanvas.overWindow && !canHoverOverWindow)
            {
                return null;
            }
            return itemCanvas;
        }
        return null;
    }


    public void SetMinimised(bool minimised)
    {
        this.minimised = minimised;
        largeSprite.gameObject.SetActive(!minimised);
        smallSprite.gameObject.SetActive(minimised);

        if (minimised)
        {
            // Clearing the offset puts the item's pivot under the cursor from the next held frame
            // on.
            clickOffset = Vector2.zero;
        }
    }

    private void OnDestroy()
    {
        ItemDepthManager.Instance.RemoveItemFromList(this);
    }

}
