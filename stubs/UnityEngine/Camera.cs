// Stand-in for the engine's Camera: nothing is drawn; the player prints its place and size.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
    }
}
