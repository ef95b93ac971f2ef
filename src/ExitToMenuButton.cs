/*
 * Menu button that, after the base click handling, resumes the game and then loads the scene at
 * build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitToMenuButton : MenuButton
{
    public override void LeftClicked()
    {
        base.LeftClicked();

        Player.Instance.ResumeGame();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
