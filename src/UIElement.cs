using UnityEngine;

/// <summary>
/// The base of the elements on a menu.
/// </summary>
public class UIElement : MonoBehaviour
{
}
