// Stand-in for the Unity engine: the frame loop, time, input, logging and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Stand-in only: whoever drives the game calls RunFrame for each frame of 1/60 s.
    public static class Engine
    {
        public const float FrameSeconds = 1f / 60;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static int frameCount;

        public static void RunFrame()
        {
            frameCount++;
            // Always exactly 1/60 s here, whatever the wall clock, whereas Unity measures the real
            // time between frames.
            Time.unscaledDeltaTime = FrameSeconds;
            Time.deltaTime = FrameSeconds * Time.timeScale;
            Time.time += Time.deltaTime;

            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && Runs(b)))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && Runs(b))) behaviour.Send("Update");
            foreach (Coroutine coroutine in coroutines.ToList()) coroutine.Resume();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && Runs(b))) behaviour.Send("LateUpdate");
            // Bodies move once a frame, after LateUpdate, by the scaled frame time, whereas Unity
            // steps 2D physics in fixed steps before Update.
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) body.Step(Time.deltaTime);
            foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>()) source.Advance(Time.unscaledDeltaTime);
            DestroyPending();

            Input.mouseHeldLastFrame = Input.mouseHeld;
            Input.keysDown.Clear();
            Input.inputString = "";
        }

        // Stand-in only: ends every object at once and sets time and input back, for a new scene.
        public static void Reset()
        {
            destroyQueue.AddRange(objects);
            DestroyPending();
            coroutines.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Input.mouseHeld = Input.mouseHeldLastFrame = false;
        }

        static bool Runs(MonoBehaviour behaviour) => behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        static void DestroyPending()
        {
            while (destroyQueue.Count > 0)
            {
                List<Object> queue = destroyQueue.ToList();
                destroyQueue.Clear();
                foreach (Object obj in queue) DestroyNow(obj);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component component in gameObject.components.ToList()) DestroyNow(component);
                gameObject.transform.parent = null;
                objects.Remove(gameObject);
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour behaviour && behaviour.awoken) behaviour.Send("OnDestroy");
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>
    /// Only three keys exist here, unlike Unity's full key list.
    /// </summary>
    public enum KeyCode
    {
        Return,
        KeypadEnter,
        Escape
    }

    // Set by whoever drives the frames; key presses and typed text last one frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        internal static bool mouseHeldLastFrame;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static string inputString = "";

        public static bool anyKey => mouseHeld || keysDown.Count > 0 || inputString != "";
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>
        /// Only button 0 ever reads as held here; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && !mouseHeldLastFrame;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseHeldLastFrame;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // No scene file exists here: like a single-mode load, it ends every object of the open scene.
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (GameObject gameObject in Engine.objects) Object.Destroy(gameObject);
            Console.WriteLine("load scene " + sceneBuildIndex);
        }
    }
}
