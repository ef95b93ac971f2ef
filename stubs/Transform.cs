// Stand-in for the Unity engine: the transform hierarchy. A child's world position and size follow
// its parents' position and scale; rotation is the angle about z and does not turn children.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        Vector3 euler;

        // Read back between 0 and 360, as the engine does.
        public Vector3 localEulerAngles
        {
            get => euler;
            set => euler = new Vector3(value.x, value.y, (value.z % 360 + 360) % 360);
        }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 forward => new Vector3(0, 0, 1);
        public Vector3 lossyScale => parent ? Vector3.Scale(parent.lossyScale, localScale) : localScale;

        // Keeps the local pose, not the world one.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent ? parent.position + Vector3.Scale(parent.lossyScale, localPosition) : localPosition;
            set
            {
                if (!parent)
                {
                    localPosition = value;
                    return;
                }
                Vector3 scale = parent.lossyScale, offset = value - parent.position;
                localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
            }
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(0, 0, (parent ? parent.rotation.eulerAngles.z : 0) + localEulerAngles.z);
            set => localEulerAngles = new Vector3(0, 0, value.eulerAngles.z - (parent ? parent.rotation.eulerAngles.z : 0));
        }
    }
}
