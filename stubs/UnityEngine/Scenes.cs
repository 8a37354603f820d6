// Stands in for the Unity engine's scene loading and pointer events.
namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(string sceneName) => Host.loading = sceneName;
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData { }
}
