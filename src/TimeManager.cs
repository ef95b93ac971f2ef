/*
 * Writes Time.timeScale as a single manager: 0 to pause, 1 to resume, and a given scale for a span
 * of real seconds through a coroutine.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Sets the speed of game time; GameManager keeps the paused flag.
/// </summary>
public class TimeManager : MonoBehaviour
{
    private static TimeManager _Instance;
    public static TimeManager Instance { get => _Instance; private set => _Instance = value; }

    private void Awake()
    {
        if (Instance != null)
        {
            Debug.LogError("Multpiple TimeManagers in the scene! Destroying " + name + "!");
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    public void PauseGame()
    {
        Time.timeScale = 0;
    }

    public void ResumeGame()
    {
        Time.timeScale = 1;
    }

    public void PauseForSeconds(float seconds, float timeScale)
    {
        // Each call starts its own routine, and whichever routine ends sets the scale back to 1,
        // even over a later call or a pause.
        StartCoroutine(PauseRoutine(seconds, timeScale));
    }

    IEnumerator PauseRoutine(float seconds, float timeScale)
    {
        Time.timeScale = timeScale;
        // Counts real time, since game time barely moves meanwhile.
        float elapsed = 0;
        while (elapsed < seconds)
        {
            yield return null;
            // Counts in unscaled frame time: at 60 frames a second, 0.5 seconds takes about 30
            // frames whatever the scale.
            elapsed += Time.unscaledDeltaTime;
        }
        Time.timeScale = 1;
    }
}
