// Stand-in for the engine's UnityEngine.Object: names, instance ids, Instantiate, Destroy and the scene searches.
// A destroyed object compares equal to null and is false as a bool, as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int id = ++lastId;
        internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public int GetInstanceID()
        {
            return id;
        }

        static bool Alive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public override bool Equals(object other)
        {
            // Reference equality only; Unity's Equals, like ==, also counts a destroyed object as
            // equal to null.
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return id;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null, null, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, position, rotation);
        }

        // Clones the whole hierarchy of the original: fields copied, references into it mapped to the clones,
        // lists and arrays copied, events emptied (listeners added at run time are not serialized). The clone is
        // placed before its Awake, as in the engine.
        static Object Clone(Object original, Transform parent, Vector3? position, Quaternion rotation)
        {
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(root, map);
            copy.name = root.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Transform || !(pair.Key is Component))
                    continue;
                for (Type t = pair.Key.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    // Copies every instance field, including private unserialized ones; Unity
                    // copies only serialized fields.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
                }
                if (pair.Key is Behaviour)
                    ((Behaviour)pair.Value).enabled = ((Behaviour)pair.Key).enabled;
            }
            if (position != null)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            copy.transform.SetParent(parent);
            if (parent == null)
                Engine.AddRoot(copy);
            if (copy.Live)
                Engine.Activate(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.activeSelf = source.activeSelf;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
                map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value is Object && map.TryGetValue((Object)value, out mapped))
                return mapped;
            if (value is UnityEvent)
                return Activator.CreateInstance(value.GetType());
            if (value is Array)
            {
                Array copy = (Array)((Array)value).Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Map(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                    copy.Add(Map(item, map));
                return copy;
            }
            // Other references, such as instances of serializable classes, stay shared with the
            // original; Unity gives the clone its own copies.
            return value;
        }

        public static void Destroy(Object obj)
        {
            // Acts at once, not after the current frame as in Unity; a component is only flagged,
            // gets no OnDisable or OnDestroy, and stays on its GameObject.
            if (obj is GameObject)
                Engine.Destroy((GameObject)obj);
            else if (!ReferenceEquals(obj, null))
                obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = target is GameObject ? ((GameObject)target).transform : ((Component)target).transform;
            while (t.parent != null)
                t = t.parent;
            t.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Components().FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Components().OfType<T>().ToArray();
        }
    }
}
