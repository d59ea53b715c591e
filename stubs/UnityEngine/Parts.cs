// Stand-in for the engine parts that src/ touches: SpriteRenderer, Animator, AudioSource, and
// Resources, whose Load gives a blank placeholder prefab (an asset, not in the scene), the same one for the same path.
using System.Collections.Generic;

namespace UnityEngine
{
    public class SpriteRenderer : Behaviour
    {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }

    // Nothing is drawn, so a parameter set on the animation changes nothing that a script reads.
    public class Animator : Behaviour
    {
        public void SetInteger(string name, int value) { }
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; set; }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out var go))
            {
                go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
                loaded[path] = go;
            }
            return go;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;

        internal static void Clear() => loaded.Clear();
    }
}
