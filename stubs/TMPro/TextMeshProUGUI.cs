// Stand-in for the text package's TextMeshProUGUI: a label on the UI.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
