// The stand-in for the Unity engine: its UI text and scene manager.
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name);

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string name)
        {
            Host.scene.ToList().ForEach(Object.Destroy);
            active = new(name);
            Host.build(name);
        }
    }
}
