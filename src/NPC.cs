using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A person the player can travel to; the first possible name is the one shown on the menu.
/// </summary>
public class NPC : MonoBehaviour
{
    public NPCID npcID;
    public List<string> possibleNames = new List<string>();
}
