// Stand-in for UnityEngine.EventSystems (the pointer handlers) and UnityEngine.SceneManagement
// (LoadScene destroys the current scene's objects at the end of the frame and records the new
// scene's name for the host, which builds what that scene runs).
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Stand-in only: the name of the scene last loaded, or null.</summary>
        public static string LoadedSceneName { get; set; }

        public static void LoadScene(string sceneName)
        {
            foreach (var root in Engine.Roots) Object.Destroy(root);
            LoadedSceneName = sceneName;
        }
    }
}
