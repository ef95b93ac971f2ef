using UnityEngine;

/// <summary>
/// Holds two flags only; nothing in this class reads them.
/// </summary>
public class ItemCanvas : MonoBehaviour
{
    public bool minimiseItems;
    public bool overWindow;
}
