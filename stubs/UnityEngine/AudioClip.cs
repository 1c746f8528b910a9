// Stand-in for the engine's AudioClip: a named silent clip of a given length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }
}
