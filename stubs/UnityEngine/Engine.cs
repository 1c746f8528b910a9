// Stand-in only: the engine player's core. It keeps the loaded scenes' objects, calls the scripts' messages
// by name as the engine does (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy,
// OnApplicationQuit) and runs the frame loop that the player drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // While true, new GameObjects are prefabs: outside every scene, never awakened or found.
        public static bool MakingAssets;
        internal static bool Building;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Tuple<MonoBehaviour, IEnumerator>> coroutines = new List<Tuple<MonoBehaviour, IEnumerator>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // The root objects of the loaded scenes, in hierarchy order.
        public static GameObject[] Roots
        {
            get { return roots.ToArray(); }
        }

        internal static void AddRoot(GameObject go)
        {
            SetWorld(go, true);
            if (!roots.Contains(go))
                roots.Add(go);
        }

        internal static void SetWorld(GameObject go, bool inWorld)
        {
            go.inWorld = inWorld;
            foreach (Transform child in go.transform.children)
                SetWorld(child.gameObject, inWorld);
        }

        internal static void Changed(GameObject go, bool wasLive)
        {
            if (!wasLive && go.Live)
                Activate(go);
            else if (wasLive && !go.Live)
                Deactivate(go);
        }

        // Awake once, then OnEnable, for each behaviour of an object that is now active in the hierarchy.
        internal static void Activate(GameObject go)
        {
            if (!go.Live)
                return;
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
            {
                if (b.destroyed)
                    continue;
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                if (b.enabled && go.Live)
                    Enable(b);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                    Activate(child.gameObject);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                Disable(b);
            foreach (Transform child in go.transform.children.ToList())
                Deactivate(child.gameObject);
        }

        internal static void Enable(Behaviour b)
        {
            if (!b.onEnabled)
            {
                b.onEnabled = true;
                Send(b, "OnEnable");
            }
        }

        internal static void Disable(Behaviour b)
        {
            if (b.onEnabled)
            {
                b.onEnabled = false;
                Send(b, "OnDisable");
            }
        }

        internal static void Destroy(GameObject go)
        {
            if (!go)
                return;
            Deactivate(go);
            Kill(go);
            if (go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
        }

        static void Kill(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c is Behaviour && ((Behaviour)c).awoken)
                    Send(c, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
            foreach (Transform child in go.transform.children.ToList())
                Kill(child.gameObject);
        }

        // The components of the active objects of the loaded scenes, in hierarchy order.
        internal static IEnumerable<Component> Components()
        {
            return roots.ToList().Where(go => go.activeSelf).SelectMany(Walk);
        }

        static IEnumerable<Component> Walk(GameObject go)
        {
            foreach (Component c in go.components.ToList())
                yield return c;
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    foreach (Component c in Walk(child.gameObject))
                        yield return c;
                }
            }
        }

        static List<Behaviour> Running()
        {
            return Components().OfType<Behaviour>().Where(b => b.onEnabled).ToList();
        }

        // Calls a message by name, at any access level; an exception is printed and the loop goes on, as in the engine.
        internal static void Send(object target, string message, params object[] args)
        {
            string key = target.GetType().FullName + "." + message;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = target.GetType(); method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception in {0}.{1}: {2}", target.GetType().Name, message, e.InnerException);
            }
        }

        public static void SendMessage(GameObject go, string message)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                Send(b, message);
        }

        // One frame of Time.fixedDeltaTime: Start, FixedUpdate, nav agents, Update, coroutines, animation events,
        // LateUpdate, then a pending scene load.
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (Behaviour b in Running())
            {
                if (!b.started && b is MonoBehaviour && b.onEnabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            Call("FixedUpdate");
            foreach (NavMeshAgent agent in Running().OfType<NavMeshAgent>())
                agent.Walk();
            Call("Update");
            foreach (var routine in coroutines.ToList())
            {
                if (!routine.Item1 || !routine.Item1.gameObject.Live || !routine.Item2.MoveNext())
                    coroutines.Remove(routine);
            }
            foreach (Animator animator in Running().OfType<Animator>())
                animator.Events();
            Call("LateUpdate");
            SceneManager.Step();
        }

        static void Call(string message)
        {
            foreach (Behaviour b in Running())
            {
                if (b.started && b.onEnabled && !b.destroyed)
                    Send(b, message);
            }
        }

        // Destroys what DontDestroyOnLoad does not keep, builds the scene and awakens its objects.
        internal static void Load(Action build)
        {
            foreach (GameObject go in roots.ToList())
            {
                if (!go.keep)
                    Destroy(go);
            }
            coroutines.RemoveAll(r => !r.Item1);
            Building = true;
            try
            {
                build();
            }
            finally
            {
                Building = false;
            }
            foreach (GameObject go in roots.ToList())
                Activate(go);
        }

        public static void Quit()
        {
            foreach (Behaviour b in Running())
                Send(b, "OnApplicationQuit");
        }

        // Ends the world: every object destroyed, time, input and loading back to their start.
        public static void Reset()
        {
            foreach (GameObject go in roots.ToList())
                Destroy(go);
            coroutines.Clear();
            SceneManager.pending = null;
            Time.time = 0;
            Input.axes.Clear();
            Input.touches = new Touch[0];
        }
    }
}
