// Stand-in of the Unity engine: Time, simulated frames of 1/60 s and fixed steps of 0.02 s.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Runtime.inFixed ? Runtime.FixedDt : Runtime.Dt; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get { return Runtime.FixedDt; } }
        public static float time { get { return (float)Runtime.time; } }
    }
}
