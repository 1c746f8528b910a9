// Stand-in for the engine's UnityAction.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
