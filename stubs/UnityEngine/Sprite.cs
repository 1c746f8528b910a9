// Stand-in for the engine's Sprite: a named blank image.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
