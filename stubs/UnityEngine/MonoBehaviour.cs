// Stand-in for the engine's MonoBehaviour: the base of the game's scripts; coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.coroutines.Add(new System.Tuple<MonoBehaviour, IEnumerator>(this, routine));
        }
    }
}
