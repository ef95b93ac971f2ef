using UnityEngine;

/// <summary>
/// An area that items are kept inside: minimiseItems shows them small there, overWindow marks the
/// window.
/// </summary>
public class ItemCanvas : MonoBehaviour
{
    public bool minimiseItems;
    public bool overWindow;
}
