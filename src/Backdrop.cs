using UnityEngine;

/// <summary>
/// Holds a display title for a backdrop.
/// </summary>
public class Backdrop : MonoBehaviour
{
    public string title;
}
