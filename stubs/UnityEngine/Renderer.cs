// Stand-in for the engine's Renderer: nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; }
    }
}
