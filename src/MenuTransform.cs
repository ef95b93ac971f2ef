/*
 * Holds a 2D pose (position, z rotation and scale) for a menu element and eases a Transform toward
 * it, either to the absolute values or to this pose added as an offset to another one. Each call
 * moves only part of the way, so LerpTo must be called repeatedly to converge.
 */
using System;
using UnityEngine;
using TMPro;

[Serializable]
public class MenuTransform
{
    public Vector3 pos = Vector2.zero;
    public Vector3 scale = new Vector3(0.05f, 0.05f);
    public float rot = 0;
    public float lerpToSpeed = 0.01f;

    public void SetFromTransform(Transform transform)
    {
        pos = transform.localPosition;
        rot = transform.localEulerAngles.z;
        scale = transform.localScale;
    }

    public void LerpTo(Transform transform, MenuTransform startTransform, bool add = false)
    {
        if (!add)
        {
            // With lerpToSpeed 0.01 each call closes 1% of the remaining gap, e.g. x going from 0
            // toward 100 becomes 1, then 1.99.
            transform.localPosition = Vector3.Lerp(transform.localPosition, pos, lerpToSpeed);
            transform.localEulerAngles = new Vector3(0, 0, Mathf.LerpAngle(transform.localEulerAngles.z, rot, lerpToSpeed));
            // Only x and y of the stored scale are used; the z target is fixed at 1.
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(scale.x, scale.y, 1), lerpToSpeed);
        }
        else
        {
            // Offset mode targets startTransform's position, rotation and scale plus this one's,
            // so the same offset can follow a moving base pose.
            transform.localPosition = Vector3.Lerp(transform.localPosition, startTransform.pos + pos, lerpToSpeed);
            transform.localEulerAngles = new Vector3(0, 0, Mathf.LerpAngle(transform.localEulerAngles.z, startTransform.rot + rot, lerpToSpeed));
            transform.localScale = Vector3.Lerp(transform.localScale, startTransform.scale + new Vector3(scale.x, scale.y, 1), lerpToSpeed);
        }
    }

}
