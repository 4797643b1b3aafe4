// Stand-in for Unity's SceneManager: it records the scene asked for, and the host loads it at the
// end of the frame, as Unity does.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene asked for during this frame, or null; the host reads and clears it.
        /// </summary>
        public static string RequestedScene;

        public static void LoadScene(string sceneName)
        {
            RequestedScene = sceneName;
        }
    }
}
