// Stand-in for the text package's TMP_Text: the text, size, colour and alignment of a label.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : MonoBehaviour
    {
        public string text = "";
        public float fontSize = 36;
        public Color color = Color.white;
        public TextAlignmentOptions alignment;
    }
}
