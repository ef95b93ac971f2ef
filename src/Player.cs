/*
 * Holds the single Player. Each Escape press either pauses the game through GameManager and opens
 * the pause menu, or resumes it and closes the menu. Player also hands out its PlayerMouse.
 */
using UnityEngine;

/// <summary>
/// The player: Escape pauses and resumes, and a cutscene ends all input.
/// </summary>
public class Player : MonoBehaviour
{
    private static Player _Instance;
    public static Player Instance { get => _Instance; private set => _Instance = value; }

    public TimeTravelMenu timeTravelMenu;
    public Menu pauseMenu;

    private PlayerMouse playerMouse;
    private bool inCutscene;

    private void Awake()
    {
        if (Instance != null)
        {
            Debug.LogError("Multpiple Players in the scene! Destroying " + name + "!");
            Destroy(gameObject);
            return;
        }
        Instance = this;

        // PlayerMouse must sit on the same object.
        playerMouse = GetComponent<PlayerMouse>();
    }

    private void Update()
    {
        // Nothing in this class clears inCutscene, so once EnterCutscene runs, Escape stays
        // ignored.
        if (inCutscene || !Input.GetKeyDown(KeyCode.Escape))
        {
            return;
        }

        if (GameManager.Instance.GamePaused())
        {
            ResumeGame();
        }
        else
        {
            GameManager.Instance.PauseGame();
            pauseMenu.Open();
        }
    }

    public void ResumeGame()
    {
        GameManager.Instance.ResumeGame();
        pauseMenu.Close();
    }

    public void EnterCutscene()
    {
        inCutscene = true;
    }

    public bool InCutscene()
    {
        return inCutscene;
    }

    public PlayerMouse PlayerMouse()
    {
        return playerMouse;
    }
}
