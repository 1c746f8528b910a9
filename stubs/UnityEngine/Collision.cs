// Stand-in for the engine's Collision: there is no physics here, so none is ever sent.
namespace UnityEngine
{
    public class Collision
    {
        public GameObject gameObject { get; set; }
    }
}
