// Stand-in for the Unity engine (not Unity's code): the UI components and the scene manager that the
// scripts in src/ call. They draw nothing; Engine.View reads what they would show.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class RawImage : Component
    {
        public Color color = Color.white;
        public Texture texture;
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// At the end of the frame every object not kept by DontDestroyOnLoad goes, and the scene's
        /// builder runs.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
        }
    }
}
