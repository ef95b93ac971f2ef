// Stand-in for the Unity engine: 2D colliders, point queries and rigid bodies.
using System;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public abstract Vector2 ClosestPoint(Vector2 position);
    }

    // Its world box follows its transform's position and scale.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        public override Vector2 ClosestPoint(Vector2 position)
        {
            Vector3 scale = transform.lossyScale;
            Vector2 centre = (Vector2)transform.position + new Vector2(offset.x * scale.x, offset.y * scale.y);
            Vector2 half = new Vector2(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y)) / 2;
            return new Vector2(Mathf.Clamp(position.x, centre.x - half.x, centre.x + half.x),
                Mathf.Clamp(position.y, centre.y - half.y, centre.y + half.y));
        }
    }

    public struct RaycastHit2D
    {
        public Transform transform;
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && c.ClosestPoint(point) == point).ToArray();
        }

        // The game casts only along the camera's forward axis, which in 2D is the point itself.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Collider2D hit = OverlapPointAll(origin).FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0);
            return new RaycastHit2D { transform = hit ? hit.transform : null };
        }
    }

    public struct LayerMask
    {
        // The layers named in the game's settings.
        static readonly string[] layers = { "Default", "DocumentCanvas" };

        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
        public static int GetMask(params string[] layerNames) => layerNames.Select(NameToLayer).Where(l => l >= 0).Sum(l => 1 << l);
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Static
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    // Each frame a dynamic body moves by its velocity, slowed by its drag; a static one stays.
    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType;
        public float drag;
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
        }

        internal void Step(float deltaTime)
        {
            if (bodyType == RigidbodyType2D.Static) return;
            velocity = velocity / (1 + drag * deltaTime);
            transform.position = (Vector2)transform.position + velocity * deltaTime;
        }
    }
}
