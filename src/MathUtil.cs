/*
 * Drops z from a 3D vector, keeping x and y.
 */
using UnityEngine;

public static class MathUtil
{
    public static Vector2 V3ToV2(Vector3 vector)
    {
        return new Vector2(vector.x, vector.y);
    }
}
