// Stand-in for the engine's Random.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            return max > min ? random.Next(min, max) : min;
        }

        public static float value
        {
            // Never 1 here; Unity's value can be 1.
            get { return (float)random.NextDouble(); }
        }
    }
}
