/*
 * Menu button that resumes play via Player.Instance after the base click handling.
 */
using UnityEngine;

public class ResumeGame : MenuButton
{
    public override void LeftClicked()
    {
        base.LeftClicked();
        Player.Instance.ResumeGame();
    }
}
