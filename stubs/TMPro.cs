// Stand-in for TextMeshPro, which can't be had here: text and an input field.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }

    public class TMP_InputField : MonoBehaviour
    {
        public string text = "";

        public void SetTextWithoutNotify(string input)
        {
            text = input;
        }

        // While its object is active it takes what is typed, as a focused field does.
        private void Update()
        {
            text += Input.inputString;
        }
    }
}
