/*
 * Single scene-wide entry point for the ending cutscenes. Each Play method first stops every
 * active AudioSource in the scene, including the AudioManager's own source and any looping
 * sources, then starts the matching Cutscene.
 */
using UnityEngine;

public class CutsceneManager : MonoBehaviour
{
    private static CutsceneManager _Instance;
    public static CutsceneManager Instance { get => _Instance; private set => _Instance = value; }

    public Cutscene winCutscene;
    public Cutscene loseCutscene;

    private void Awake()
    {
        // Keeps the first instance; any later one logs and destroys its GameObject.
        if (Instance != null)
        {
            Debug.LogError("Multpiple CutsceneManagers in the scene! Destroying " + name + "!");
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    public void PlayWinCutscene()
    {
        StopAllAudioSources();
        winCutscene.Play();
    }

    public void PlayLoseCutscene()
    {
        StopAllAudioSources();
        loseCutscene.Play();
    }

    private void StopAllAudioSources()
    {
        foreach (AudioSource audioSource in FindObjectsOfType<AudioSource>())
        {
            audioSource.Stop();
        }
    }
}
