// Stand-in for Unity's UnityEngine.UI and UnityEngine.SceneManagement: only what the scripts call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown = "";
        public string text
        {
            get => shown;
            set => Engine.Set(ref shown, value, gameObject.name + ": \"" + value + "\"");
        }
    }

    public class Button : Component
    {
        bool on = true;
        public bool interactable
        {
            get => on;
            set => Engine.Set(ref on, value, gameObject.name + (value ? ": interactable" : ": not interactable"));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Returns nothing here, unlike Unity, which returns an AsyncOperation.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => Engine.Load(sceneName);
    }
}
