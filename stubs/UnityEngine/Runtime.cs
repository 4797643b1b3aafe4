// Stand-in for Unity's Random, Debug, Application and Time: only the members the game's scripts call.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>
        /// A uniform float between minInclusive and maxInclusive.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error, the log, apart from the screen that the host prints.
        /// </summary>
        public static void Log(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
    }

    public static class Time
    {
        /// <summary>
        /// Seconds of the current frame; the host sets it each frame.
        /// </summary>
        public static float deltaTime;
    }
}
