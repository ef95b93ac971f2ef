/*
 * Shared pause control. PauseGame and ResumeGame forward to TimeManager and record the state,
 * which GamePaused reports. gamePaused changes only in these two methods, so it reflects only
 * pauses made through this class.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private static GameManager _Instance;
    public static GameManager Instance { get => _Instance; private set => _Instance = value; }

    private bool gamePaused;

    private void Awake()
    {
        if (Instance != null)
        {
            Debug.LogError("Multpiple GameManagers in the scene! Destroying " + name + "!");
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    public void PauseGame()
    {
        TimeManager.Instance.PauseGame();
        gamePaused = true;
    }

    public void ResumeGame()
    {
        TimeManager.Instance.ResumeGame();
        gamePaused = false;
    }

    public bool GamePaused()
    {
        return (gamePaused);
    }

}
