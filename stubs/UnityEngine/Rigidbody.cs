// Stand-in for the engine's Rigidbody: there is no physics here.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool freezeRotation { get; set; }
    }
}
