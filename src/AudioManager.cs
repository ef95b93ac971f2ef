/*
 * Plays named sound effects through a single scene-wide instance, either on its own AudioSource or
 * on short-lived positioned sources that it creates. Most callers use PlaySound or
 * PlaySoundAtPoint, which only add a SoundQueueEntry with a due time. Update later plays each due
 * entry through the matching Immediate method and removes it from the queue. A name lookup scans
 * effects in order and takes a random clip from the first SoundEffects with that name. Each
 * temporary source copies the shared AudioSource's pitch, and ShiftPitchOverTime eases that pitch
 * with a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    private static AudioManager _Instance;
    public static AudioManager Instance { get => _Instance; private set => _Instance = value; }

    /// <summary>
    /// Taken from this GameObject in Awake. It plays every non-positional one-shot and supplies the
    /// pitch for temporary sources.
    /// </summary>
    private AudioSource audioSource;

    public SoundEffects[] effects = new SoundEffects[0];

    /// <summary>
    /// Pending plays. The After methods add to it, and Update empties it once each entry's
    /// playAtTime is reached.
    /// </summary>
    private List<SoundQueueEntry> soundQueue = new List<SoundQueueEntry>();

    private void Awake()
    {
        // The first instance to wake becomes Instance; any later one logs, destroys its GameObject
        // and skips the rest of Awake.
        if (Instance != null)
        {
            Debug.LogError("Multpiple Players in the scene! Destroying " + name + "!");
            Destroy(gameObject);
            return;
        }
        Instance = this;

        audioSource = GetComponent<AudioSource>();
    }

    private void Update()
    {
        // Iterates a copy because due entries are removed from soundQueue in the same pass, and
        // removing from a list while enumerating it would throw.
        List<SoundQueueEntry> entriesToProcess = new List<SoundQueueEntry>();
        foreach(SoundQueueEntry entry in soundQueue)
        {
            entriesToProcess.Add(entry);
        }

        foreach (SoundQueueEntry entry in entriesToProcess)
        {
            // Compared against scaled Time.time, so a lowered time scale makes entries wait longer
            // in real time.
            if(Time.time >= entry.playAtTime)
            {
                if(!entry.playAtPoint)
                {
                    PlaySoundImmediate(entry.name, entry.volume);
                }
                else
                {
                    PlaySoundAtPointImmediate(entry.name, entry.playPos, entry.volume);
                }
                soundQueue.Remove(entry);
            }
        }

    }

    public void PlaySound(string soundEffect, float volume = 1)
    {
        // With the 0.001 s delay, an entry is never due in the frame it was queued, because
        // Time.time is fixed within a frame. The sound therefore starts on a later Update.
        PlaySoundAfter(soundEffect, volume, 0.001f);
    }

    public void PlaySoundAfter(string soundEffect, float volume = 1, float delay = 0.001f)
    {
        soundQueue.Add(new SoundQueueEntry(soundEffect, volume, Time.time + delay));
    }

    public void PlaySoundImmediate(string soundEffect, float volume = 1)
    {
        // An empty name returns silently, without the missing-sound log.
        if (soundEffect == "")
        {
            return;
        }

        foreach (SoundEffects effect in effects)
        {
            if (effect.name == soundEffect)
            {
                // PlayOneShot on the shared source, so the sound is 2D, uses that source's current
                // pitch and can overlap other one-shots.
                audioSource.PlayOneShot(effect.GetRandomClip(), volume);
                return;
            }
        }
        Debug.Log("No sound effect called " + soundEffect);
    }

    /// <summary>
    /// Returns a new looping 2D source at the origin, with spatial blend 0 and minimum distance 5,
    /// or null when no effect has that name. The caller keeps it and ends it with
    /// DestroyAudioSource.
    /// </summary>
    public AudioSource PlayLoopingSound(string effectName, float volume = 1)
    {
        foreach (SoundEffects effect in effects)
        {
            if (effect.name == effectName)
            {
                return CreateTempAudioSource(effect.GetRandomClip(), Vector3.zero, 0f, volume, 5f, true);
            }
        }
        return null;
    }

    public void PlaySoundAtPoint(string soundEffect, Vector3 pos, float volume = 1)
    {
        PlaySoundAtPointAfter(soundEffect, pos, volume, 0.001f);
    }

    public void PlaySoundAtPointAfter(string soundEffect, Vector3 pos, float volume = 1, float delay = 0.001f)
    {
        soundQueue.Add(new SoundQueueEntry(soundEffect, volume, pos, Time.time + delay));
    }

    public void PlaySoundAtPointImmediate(string soundEffect, Vector3 pos, float volume = 1)
    {
        if (soundEffect == "")
        {
            return;
        }

        // Moves the source into the camera's z plane so depth plays no part in its distance from
        // the camera. The temporary source below is fully 3D, with spatial blend 1.
        pos.z = Camera.main.transform.position.z;

        foreach (SoundEffects effect in effects)
        {
            if (effect.name == soundEffect)
            {
                CreateTempAudioSource(effect.GetRandomClip(), pos, 1, volume);
                return;
            }
        }
        Debug.Log("No sound effect called " + soundEffect);
    }


    private AudioSource CreateTempAudioSource(AudioClip clip, Vector3 pos, float spacialBlend, float volume = 1, float minDistance = 5, bool looping = false)
    {
        GameObject audioObject = new GameObject("One shot audio");
        audioObject.transform.position = pos;
        AudioSource aS = audioObject.AddComponent<AudioSource>();
        aS.clip = clip;
        aS.spatialBlend = spacialBlend;
        aS.minDistance = minDistance;
        aS.volume = volume;
        // Pitch is copied only once here, so a later SetPitch or pitch shift does not reach
        // sources that are already playing.
        aS.pitch = audioSource.pitch;
        aS.loop = looping;
        aS.Play();
        audioObject.AddComponent<AudioDestroyAfterDuration>();

        return aS;
    }

    public void DestroyAudioSource(AudioSource audioSource)
    {
        // Unity's boolean check is false for null and for an already destroyed source, so a second
        // call does nothing. A live source has its whole GameObject destroyed.
        if (audioSource)
        {
            Destroy(audioSource.gameObject);
        }
    }

    /// <summary>
    /// The running pitch coroutine, kept so that a new shift can stop the previous one.
    /// </summary>
    Coroutine currentPitchRoutine;

    public void SetPitch(float newPitch)
    {
        // A shift that is still running overwrites this value on its next frame.
        audioSource.pitch = newPitch;
    }

    public void ShiftPitchOverTime(float newPitch, float time)
    {
        if (currentPitchRoutine != null)
        {
            StopCoroutine(currentPitchRoutine);
        }
        currentPitchRoutine = StartCoroutine(ChangePitchOverTime(newPitch, time));
    }

    IEnumerator ChangePitchOverTime(float endPitch, float time)
    {
        float startPitch = audioSource.pitch;
        float t = 0;
        // Mathf.Lerp clamps t to 1, so pitch lands exactly on endPitch and the loop ends after
        // about time seconds. unscaledDeltaTime keeps the shift moving while the time scale is
        // reduced. Example: shifting from 1 to 0.5 over 2 s gives t 0.5 and pitch 0.75 after 1 s.
        while (audioSource.pitch != endPitch)
        {
            t += Time.unscaledDeltaTime / time;
            audioSource.pitch = Mathf.Lerp(startPitch, endPitch, t);
            yield return 1;
        }
        yield return null;
    }

}

[System.Serializable]
public class SoundEffects
{
    public string name;
    public AudioClip[] clips = new AudioClip[0];

    public AudioClip GetRandomClip()
    {
        // The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
        // clips.Length - 1.
        return clips[Random.Range(0, clips.Length)];
    }
}


class SoundQueueEntry
{
    public string name;
    public float playAtTime;
    public float volume;
    public bool playAtPoint;
    public Vector3 playPos;

    /// <summary>
    /// Non-positional entry: playAtPoint stays false and playPos is unused.
    /// </summary>
    public SoundQueueEntry(string name, float volume, float playAtTime)
    {
        this.name = name;
        this.playAtTime = playAtTime;
        this.volume = volume;
    }
    /// <summary>
    /// Positional entry. When it is due, playPos goes to PlaySoundAtPointImmediate.
    /// </summary>
    public SoundQueueEntry(string name, float volume, Vector3 point, float playAtTime)
    {
        this.name = name;
        this.playAtTime = playAtTime;
        this.volume = volume;
        playAtPoint = true;
        playPos = point;
    }
}
