// Stand-in for the Unity engine: Time. One frame is one fixed step of 0.02 s.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime
        {
            get { return Runtime.Step * timeScale; }
        }

        public static float fixedDeltaTime
        {
            get { return Runtime.Step; }
        }

        // The frame's time, whatever the time scale.
        public static float unscaledDeltaTime
        {
            get { return Runtime.Step; }
        }
    }
}
