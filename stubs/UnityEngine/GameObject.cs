// Stand-in for the engine's GameObject: components, active state and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inWorld;
        internal bool keep;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, !Engine.MakingAssets)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            activeSelf = true;
            AddComponent<Transform>();
            if (inScene)
                Engine.AddRoot(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool Live
        {
            get { return inWorld && !destroyed && !Engine.Building && activeInHierarchy; }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            bool was = Live;
            activeSelf = value;
            Engine.Changed(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Serialized list and array fields start empty, as the engine's serialization leaves them.
        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            for (Type t = type; t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute));
                    if (serialized && f.GetValue(c) == null && (f.FieldType.IsArray || typeof(IList).IsAssignableFrom(f.FieldType)))
                        f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
                }
            }
            components.Add(c);
            // Unity adds a MeshRenderer for a TextMesh; this stub adds a Renderer.
            if (c is TextMesh)
                AddComponent<Renderer>();
            if (Live && c is Behaviour)
                Engine.Activate(this);
            return c;
        }

        public T GetComponent<T>()
        {
            // A destroyed component stays in the list and can be returned, comparing equal to
            // null; Unity removes it after the frame.
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }
    }
}
