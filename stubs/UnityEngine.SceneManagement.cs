// Stand-in for Unity's scene manager (UnityEngine.SceneManagement).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame, as Application.LoadLevel does.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }
    }
}
