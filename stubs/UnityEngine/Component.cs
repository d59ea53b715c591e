// Stand-in for UnityEngine.Component and UnityEngine.Behaviour: a part attached to a GameObject.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject owner;

        internal void Attach(GameObject go) => owner = go;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;

        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                foreach (var c in t.gameObject.components)
                    if (c is T found) return found;
            // None up the chain: the scene data is missing, so attach one here, as GetComponent does.
            return GetComponent<T>();
        }

        public void SendMessage(string methodName) => owner.SendMessage(methodName);

        public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);

        // Copy for Instantiate: built-in parts copy their state; scripts start fresh and take
        // their public (serialised) fields, as Unity's serialisation does.
        internal virtual Component CloneFor(GameObject copy)
        {
            var c = (Component)MemberwiseClone();
            c.owner = copy;
            c.OnCloned();
            return c;
        }

        internal virtual void OnCloned() { }

        internal void RemapReferences(Dictionary<Object, Object> map)
        {
            for (var type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(this) is Object o && map.TryGetValue(o, out var mapped))
                        f.SetValue(this, mapped);
                }
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }
}
