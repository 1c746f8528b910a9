// Stand-in for the engine's Input: axes and touches that the player sets. Mouse button 0 is down while a finger is.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Touch[] touches = new Touch[0];

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && touches.Length > 0;
        }

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }
}
