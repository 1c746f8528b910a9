// Stand-in for the engine's SceneManager. The player registers how each scene is built (AddScene);
// no scene files exist. LoadSceneAsync completes within a few frames of the frame loop.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static Tuple<string, AsyncOperation> pending;

        public static void AddScene(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        public static void LoadScene(string sceneName)
        {
            Engine.Load(scenes[sceneName]);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            pending = Tuple.Create(sceneName, new AsyncOperation());
            return pending.Item2;
        }

        internal static void Step()
        {
            if (pending == null)
                return;
            AsyncOperation operation = pending.Item2;
            operation.progress += 0.3f;
            if (operation.progress < 0.9f)
                return;
            string sceneName = pending.Item1;
            pending = null;
            LoadScene(sceneName);
            operation.progress = 1;
            operation.isDone = true;
        }
    }
}
