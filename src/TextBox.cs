/*
 * While active and the game is not paused, appends each frame's typed characters to a stored
 * string and shows it in the text mesh.
 */
using UnityEngine;
using TMPro;

[RequireComponent(typeof(TextMeshProUGUI))]
public class TextBox : MonoBehaviour
{
    public TextMeshProUGUI textMesh;

    private string text;
    public bool active = false;

    private void Update()
    {
        if(GameManager.Instance.GamePaused() || !active) return;
        if(Input.anyKey)
        {
            // text starts null, and C# string concatenation treats null as empty, so the first
            // keystroke works.
            text += Input.inputString;
            UpdateTextMesh();
        }
    }

    private void UpdateTextMesh()
    {
        textMesh.text = text;
    }
}
