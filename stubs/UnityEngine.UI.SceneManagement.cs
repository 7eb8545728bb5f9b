// Unity's UI and SceneManagement, in the plain stand-in of UnityEngine.cs.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        public static System.Collections.Generic.Dictionary<string, System.Action> builders = new();
        internal static string loading, active;
        public static Scene GetActiveScene() => new(active);
        /// <summary>
        /// Only records the name; Engine.Step later runs its builder.
        /// </summary>
        public static void LoadScene(string sceneName) => loading = sceneName;
    }
}
