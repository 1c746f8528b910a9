// Stand-in for the engine's Time: the player's frames are all of fixedDeltaTime.
namespace UnityEngine
{
    public static class Time
    {
        public const float fixedDeltaTime = 0.02f;
        public const float deltaTime = fixedDeltaTime;

        public static float time { get; internal set; }
    }
}
