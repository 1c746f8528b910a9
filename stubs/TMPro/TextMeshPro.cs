// Stand-in for the text package's TextMeshPro: a label in the 3D world.
namespace TMPro
{
    public class TextMeshPro : TMP_Text
    {
    }
}
