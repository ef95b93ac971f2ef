// Stand-in for the Unity engine: objects, game objects, components and their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object equals null and is false, as in the engine.
        public static implicit operator bool(Object obj) => !(obj is null) && !obj.destroyed;
        /// <summary>
        /// Two distinct destroyed objects compare equal here, as both are false. Unity compares
        /// them by identity and finds them unequal.
        /// </summary>
        public static bool operator ==(Object a, Object b) => (a || b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj) Engine.destroyQueue.Add(obj);
        }

        /// <summary>
        /// Only components are gathered, so FindObjectsOfType&lt;GameObject&gt;() returns an empty
        /// array here, while Unity returns the active game objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        // Copies the whole hierarchy and the public fields of each component, pointing references into
        // the copied hierarchy at their copies; the copies wake inside this call.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, parent, copies, false);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component component && !(component is Transform))
                {
                    // Only public fields are copied, while Unity also copies private fields marked
                    // SerializeField.
                    foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        field.SetValue(pair.Value, Remap(field.GetValue(component), copies));
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(source.activeSelf);
            return (T)copies[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies, bool active)
        {
            GameObject copy = new GameObject(source.name) { layer = source.layer, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            copy.transform.localScale = source.transform.localScale;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                copies[component] = copy.AddComponent(component.GetType());
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, copies, child.gameObject.activeSelf);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object obj)
            {
                return copies.TryGetValue(obj, out Object copy) ? copy : obj;
            }
            if (value is IList list && (value is Array || value.GetType().IsGenericType))
            {
                IList copy = value is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(value.GetType(), list);
                for (int i = 0; i < copy.Count; i++) copy[i] = Remap(copy[i], copies);
                return copy;
            }
            return value;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public int layer;

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        /// <summary>
        /// No OnEnable or OnDisable is called here, unlike in Unity; the only call is Awake, for
        /// components that have not had it.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            Wake();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy) component.Wake();
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Awake for every component that has not had it, once this object is active in the hierarchy.
        internal void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (Component component in components.ToList()) component.Wake();
            foreach (Transform child in transform.children.ToList()) child.gameObject.Wake();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Inactive objects are searched too, while Unity's GetComponentInParent without
        /// includeInactive skips components on inactive game objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T component = t.GetComponent<T>();
                if (component != null) return component;
            }
            return default;
        }

        internal virtual void Wake()
        {
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it calls neither OnEnable nor OnDisable, while setting Unity's
        /// enabled property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        internal override void Wake()
        {
            if (awoken) return;
            awoken = true;
            Send("Awake");
        }

        // Calls the message method of the most derived type that declares one, private ones included.
        internal void Send(string message)
        {
            if (!messages.TryGetValue((GetType(), message), out MethodInfo method))
            {
                for (Type type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(GetType(), message)] = method;
            }
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            Engine.coroutines.Remove(routine);
        }
    }

    // Any yielded value waits one frame; WaitForSeconds waits in scaled time.
    public class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        int resumeFrame;
        float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Resume()
        {
            if (!owner || !owner.gameObject.activeInHierarchy)
            {
                Engine.coroutines.Remove(this);
                return;
            }
            if (Engine.frameCount < resumeFrame || Time.time < resumeTime) return;
            if (!routine.MoveNext())
            {
                Engine.coroutines.Remove(this);
                return;
            }
            resumeFrame = Engine.frameCount + 1;
            resumeTime = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    /// <summary>
    /// The type is ignored, so adding a component here adds nothing that it requires, while Unity's
    /// AddComponent adds the required component as well.
    /// </summary>
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}
