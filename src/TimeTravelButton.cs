/*
 * Button that shows one NPC name and, when clicked, passes that name to the time-travel menu with
 * fromButton false, so an unknown name still plays the failure feedback.
 */
using UnityEngine;
using TMPro;

public class TimeTravelButton : MenuButton
{
    public TimeTravelMenu timeTravelMenu;

    public TextMeshProUGUI nameTextMesh;

    public string npcName;

    public void SetName(string name)
    {
        this.npcName = name;
        nameTextMesh.text = npcName;
    }

    public override void LeftClicked()
    {
        base.LeftClicked();
        timeTravelMenu.TryChangeNPC(npcName, false);

    }
}
