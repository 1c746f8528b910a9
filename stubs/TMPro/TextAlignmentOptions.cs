// Stand-in for the text package's TextAlignmentOptions.
namespace TMPro
{
    public enum TextAlignmentOptions
    {
        Center
    }
}
