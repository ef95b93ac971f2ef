using UnityEngine;

/// <summary>
/// An item driven by a Rigidbody2D, so it can be thrown when spawned.
/// </summary>
public class PhysicsItem : Item
{
    private Rigidbody2D rb;
    private Collider2D itemCollider;

    public override void Awake()
    {
        base.Awake();
        rb = GetComponent<Rigidbody2D>();
        itemCollider = GetComponent<Collider2D>();
    }

    public override void LeftClickDown()
    {
        base.LeftClickDown();
        // Grabbing freezes the body and turns off its collider for good, so physics no longer fights
        // the drag.
        rb.bodyType = RigidbodyType2D.Static;
        itemCollider.enabled = false;
    }

    public void AddForce(Vector2 force, ForceMode2D forceMode2D)
    {
        rb.AddForce(force, forceMode2D);
    }
}
