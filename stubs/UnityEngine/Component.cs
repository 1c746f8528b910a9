// Stand-in for the engine's Component: the link to its GameObject and the component searches.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        // Active objects only, as the engine's default.
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            if (gameObject.activeInHierarchy)
                Collect(gameObject, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found)
        {
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children)
            {
                if (child.gameObject.activeSelf)
                    Collect(child.gameObject, found);
            }
        }
    }
}
