using UnityEngine;

/// <summary>
/// Holds a display title for a backdrop; nothing shown here reads it.
/// </summary>
public class Backdrop : MonoBehaviour
{
    public string title;
}
