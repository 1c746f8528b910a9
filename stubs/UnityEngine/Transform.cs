// Stand-in for the engine's Transform: world position and rotation, scale and the parent-child links.
// Positions are not carried from parent to child, which nothing here needs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent { get; private set; }

        /// <summary>
        /// Reads and sets the world rotation here; in Unity, localEulerAngles is relative to the
        /// parent.
        /// </summary>
        public Vector3 localEulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 right
        {
            get { return rotation * new Vector3(1, 0, 0); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 forward
        {
            get { return rotation * new Vector3(0, 0, 1); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            bool was = gameObject.Live;
            if (parent != null)
                parent.children.Remove(this);
            else
                Engine.roots.Remove(gameObject);
            parent = newParent;
            if (newParent == null)
            {
                if (gameObject.inWorld)
                    Engine.roots.Add(gameObject);
            }
            else
            {
                newParent.children.Add(this);
                Engine.SetWorld(gameObject, newParent.gameObject.inWorld);
            }
            Engine.Changed(gameObject, was);
        }
    }
}
