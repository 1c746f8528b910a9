// Stand-in for the engine's TextMesh; adding one adds its Renderer, as in the engine.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text { get; set; }
        public Font font { get; set; }
        public TextAnchor anchor { get; set; }
        public int fontSize { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
