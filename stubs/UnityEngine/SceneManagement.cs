// Stand-in for the Unity engine: SceneManager. The host registers a builder for each scene
// index; LoadScene clears the current scene and runs that builder at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Runtime.LoadScene(sceneBuildIndex);
        }
    }
}
