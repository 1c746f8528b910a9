// Stand-in for the engine's Mathf.
using System.Linq;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float Min(params float[] values)
        {
            return values.Length == 0 ? 0 : values.Min();
        }

        public static int Min(int a, int b)
        {
            return a < b ? a : b;
        }
    }
}
