/*
 * An Item that ends the game when released over a canvas flagged overWindow. The current NPC id
 * from SceneManager picks the win cutscene for one id and the lose cutscene for two others.
 */
using UnityEngine;

public class Gun : Item
{
    public override void LeftClickUp()
    {
        base.LeftClickUp();
        if (GetCollidingItemCanvas(transform.position).overWindow)
        {
            NPCID npcId = SceneManager.Instance.GetCurrentNpcId();
            // NPCID.None, or any id not tested below, leaves the gun as an ordinary dropped item.
            if (npcId != NPCID.None)
            {
                if (npcId == NPCID.CarlWeston)
                {
                    CutsceneManager.Instance.PlayWinCutscene();
                    return;
                }
                else if (npcId == NPCID.HenryAshton || npcId == NPCID.GrettaHoffbrau)
                {
                    CutsceneManager.Instance.PlayLoseCutscene();
                    return;
                }
            }
        }
    }
}
