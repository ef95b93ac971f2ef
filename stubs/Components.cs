// Stand-in for the Unity engine: camera, sound, sprites and animation. Art and sound are blank
// placeholders: a sprite is a name, a clip a name and a length, and the speakers print each sound.
using System;
using System.Linq;

namespace UnityEngine
{
    // Orthographic, on a window of 2048 x 1280 pixels.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 2048, pixelHeight = 1280;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled);

        float UnitsPerPixel => 2 * orthographicSize / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3(position.x - pixelWidth / 2f, position.y - pixelHeight / 2f) * UnitsPerPixel + new Vector3(0, 0, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            return new Vector3(offset.x / UnitsPerPixel + pixelWidth / 2f, offset.y / UnitsPerPixel + pixelHeight / 2f, offset.z);
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // Plays until the clip's length has played at its pitch, unless looping.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, spatialBlend, minDistance = 1;
        public bool loop;
        bool playing, paused;
        float playedSeconds;

        public bool isPlaying => playing;

        // Resumes where a Pause left off, else starts from the beginning.
        public void Play()
        {
            if (!clip) return;
            if (!paused) playedSeconds = 0;
            playing = true;
            paused = false;
            Console.WriteLine("sound: " + clip.name);
        }

        public void Pause()
        {
            paused = playing;
            playing = false;
        }

        public void Stop()
        {
            playing = paused = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            Console.WriteLine("sound: " + clip.name);
        }

        internal void Advance(float seconds)
        {
            if (!playing) return;
            playedSeconds += seconds * pitch;
            if (playedSeconds < clip.length) return;
            if (loop) playedSeconds %= clip.length;
            else Stop();
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    // No animation clips exist here: a trigger is printed and nothing stays pending.
    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            Console.WriteLine("animator " + this.name + ": " + name);
        }

        public void ResetTrigger(string name)
        {
        }
    }

    public class ParticleSystem : Component
    {
    }

    public class TrailRenderer : Component
    {
    }
}
