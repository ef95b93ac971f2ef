/*
 * Menu that moves the scene to an NPC chosen by typing a name and pressing Enter or by clicking a
 * name button. A successful lookup sets that NPC, unlocks its ID and closes the menu. The fixed
 * buttons show the unlocked NPCs as a circular list starting at currentScrollIndex, rebuilt after
 * each unlock or scroll.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class TimeTravelMenu : Menu
{
    public List<TimeTravelButton> npcButtons = new List<TimeTravelButton>();
    public TMP_InputField inputField;

    /// <summary>
    /// Kept in unlock order without duplicates; this order decides how names are listed and
    /// scrolled.
    /// </summary>
    private List<NPCID> unlockedNPCs = new List<NPCID>();
    private int currentScrollIndex = 0;

    private Animator animator;

    public override void Awake()
    {
        base.Awake();
        animator = GetComponent<Animator>();
        // This first redisplay runs with nothing unlocked, so every button is hidden; unlocking
        // CarlWeston then redisplays with one name.
        RedisplayNPCs();
        UnlockNPC(NPCID.CarlWeston);
    }

    private void Update()
    {
        if(IsOpen())
        {
            if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                TryChangeNPC(inputField.text);
            }
        }
    }

    public void TryChangeNPC(string npcName, bool fromButton = false)
    {
        NPC npc = SceneManager.Instance.GetNPCFromName(npcName);
        
        if(npc != null)
        {
            SceneManager.Instance.SetNPC(npc);
            UnlockNPC(npc.npcID);
            Close();
            inputField.SetTextWithoutNotify("");
        }
        else if(!fromButton)
        {
            animator.ResetTrigger("InputFail");
            animator.SetTrigger("InputFail");
            AudioManager.Instance.PlaySound("Input Fail");
        }
    }

    private void UnlockNPC(NPCID npcID)
    {
        if(!unlockedNPCs.Contains(npcID))
        {
            unlockedNPCs.Add(npcID);
        }
        RedisplayNPCs();
    }

    public void ScrollUp()
    {
        currentScrollIndex += 1;
        if(currentScrollIndex >= unlockedNPCs.Count) currentScrollIndex = 0;

        RedisplayNPCs();
    }

    public void ScrollDown()
    {
        currentScrollIndex -= 1;
        if(currentScrollIndex < 0)
        {
            // With nothing unlocked, Count - 1 is -1 and the clamp keeps the index at 0; with 3
            // unlocked, scrolling down from 0 gives 2.
            currentScrollIndex = Mathf.Clamp(unlockedNPCs.Count - 1, 0, int.MaxValue);
        }

        RedisplayNPCs();
    }

    private void RedisplayNPCs()
    {
        //Set buttons active if they are unlocked, else hide them
        for(int i = 0; i < npcButtons.Count; i++)
        {
            // A single wrap is enough because the scroll index and any shown i are below Count,
            // e.g. with 4 unlocked and index 3, button 1 maps to 4 - 4 = 0.
            int adjustedIndex = currentScrollIndex + i;
            if(adjustedIndex >= unlockedNPCs.Count)
            {
                adjustedIndex -= unlockedNPCs.Count;
            }

            // Buttons beyond the unlocked count are hidden, so no name appears twice.
            if(i < unlockedNPCs.Count)
            {
                npcButtons[i].gameObject.SetActive(true);
                string npcName = SceneManager.Instance.GetNPCFromID(unlockedNPCs[adjustedIndex]).possibleNames[0];
                npcButtons[i].SetName(npcName);
            }
            else
            {
                npcButtons[i].gameObject.SetActive(false);
            }
        }
    }
}
