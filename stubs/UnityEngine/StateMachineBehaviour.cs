// Stand-in for the engine's StateMachineBehaviour.
namespace UnityEngine
{
    public class StateMachineBehaviour : ScriptableObject
    {
    }
}
