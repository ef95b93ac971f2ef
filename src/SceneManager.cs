/*
 * Holds the scene's NPC list as a single manager. Lookups by name or by ID walk the list in order
 * and return the first match. SetNPC records the current NPC, shows it and hides all the others.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the scene's NPCs and shows the current one in the window.
/// </summary>
public class SceneManager : MonoBehaviour
{
    private static SceneManager _Instance;
    public static SceneManager Instance { get => _Instance; private set => _Instance = value; }

    public List<NPC> npcs = new List<NPC>();

    private NPC currentNPC;

    private void Awake()
    {
        if (Instance != null)
        {
            Debug.LogError("Multpiple SceneManagers in the scene! Destroying " + name + "!");
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    /// <summary>
    /// Matches any of an NPC's possible names, ignoring case; null when none matches.
    /// </summary>
    public NPC GetNPCFromName(string npcName)
    {
        foreach (NPC npc in npcs)
        {
            foreach (string possibleName in npc.possibleNames)
            {
                // An ordinal comparison that ignores case, so "old" matches "Old"; a name shared
                // by two NPCs gives the earlier one.
                if (string.Equals(possibleName, npcName, System.StringComparison.OrdinalIgnoreCase))
                {
                    return npc;
                }
            }
        }
        return null;
    }

    public NPC GetNPCFromID(NPCID npcID)
    {
        foreach (NPC npc in npcs)
        {
            if (npc.npcID == npcID)
            {
                return npc;
            }
        }
        return null;
    }

    public void SetNPC(NPC npc)
    {
        currentNPC = npc;
        foreach (NPC other in npcs)
        {
            // A null or unlisted npc hides them all.
            other.gameObject.SetActive(other == npc);
        }
    }

    public NPCID GetCurrentNpcId()
    {
        // Gives NPCID.None when no NPC is set, or when the set one has been destroyed.
        return currentNPC ? currentNPC.npcID : NPCID.None;
    }
}
