// Stand-in for UnityEngine.UI and UnityEngine.Events: the interface parts that src/ reads and
// writes (Text, Image, Button with its onClick event, Toggle, CanvasScaler). A click is onClick.Invoke().
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (var call in listeners.ToArray()) call(arg0);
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
        private bool on = true;

        public UnityEvent<bool> onValueChanged { get; private set; } = new UnityEvent<bool>();

        // Setting a new value tells the listeners, as a click on the toggle does.
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }

        internal override void OnCloned() => onValueChanged = new UnityEvent<bool>();
    }

    public class CanvasScaler : Behaviour
    {
        public float scaleFactor { get; set; } = 1f;
    }
}
