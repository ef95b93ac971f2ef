using UnityEngine;

/// <summary>
/// Declares no members, so it adds nothing beyond MonoBehaviour.
/// </summary>
public class UIElement : MonoBehaviour
{
}
