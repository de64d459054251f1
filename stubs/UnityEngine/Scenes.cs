// Stand-in for the Unity engine, not the engine: UI values and scene loading.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name, int buildIndex);

    public static class SceneManager
    {
        /// <summary>
        /// An unknown name gives -1 and silently loads nothing, whereas Unity logs an error.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.pending = Array.IndexOf(Engine.scenes, sceneName);
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
        public static Scene GetActiveScene() => new(Engine.scenes[Engine.active], Engine.active);
    }
}
