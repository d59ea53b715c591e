// Stand-in for UnityEngine.GameObject: a named object with a transform and components.
// GetComponent<T>() attaches a T when there is none, playing the part of the missing scene data.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        // A prefab (Resources.Load) is an asset: not in the scene, its scripts never run.
        internal bool isAsset;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            var t = new RectTransform();
            t.Attach(this);
            components.Add(t);
            Engine.AddRoot(this);
        }

        internal GameObject(string name, bool asset) : this(name)
        {
            isAsset = asset;
            if (asset) Engine.RemoveRoot(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed) return false;
                var p = transform.parent;
                return p == null ? Engine.IsRoot(this) : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.SyncActive(this);
        }

        internal IEnumerable<MonoBehaviour> AllBehaviours()
        {
            foreach (var c in components)
                if (c is MonoBehaviour mb) yield return mb;
            for (int i = 0; i < transform.childCount; i++)
                foreach (var mb in transform.GetChild(i).gameObject.AllBehaviours())
                    yield return mb;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t) return t;
            if (typeof(T).IsAbstract || typeof(T).IsInterface) return default;
            return (T)(object)AddComponent(typeof(T));
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.Attach(this);
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy) mb.Activate();
            return c;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null);

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (var c in components.ToList())
            {
                if (c is MonoBehaviour mb && activeInHierarchy)
                    received |= mb.CallMessage(methodName, value);
            }
            if (!received) Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name);
            Engine.RemoveRoot(copy);
            copy.active = active;
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.CopyFrom(transform);
            foreach (var c in components.Skip(1))
            {
                var cc = c.CloneFor(copy);
                copy.components.Add(cc);
                map[c] = cc;
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i).gameObject.CloneTree(map);
                child.transform.parent = copy.transform;
            }
            return copy;
        }
    }
}
