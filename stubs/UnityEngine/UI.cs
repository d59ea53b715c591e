// Stand-in for UnityEngine.UI and UnityEngine.Events: the interface parts that src/ reads and
// writes (Text, Image, Button with its onClick event, Toggle, CanvasScaler). A click is onClick.Invoke().
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void RemoveAllListeners() => listeners.Clear();

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick { get; private set; } = new UnityEvent();

        // Listeners added at run time are not copied by Instantiate, as in Unity.
        internal override void OnCloned() => onClick = new UnityEvent();
    }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; } = true;
    }

    public class CanvasScaler : Behaviour
    {
        public float scaleFactor { get; set; } = 1f;
    }
}
