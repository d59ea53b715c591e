// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy and positions.
// Find(name) creates an empty, active child of that name when there is none (the scene's stand-in).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        private Transform parentT;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 eulerAngles { get; set; }

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value + new Vector3(-parentT.position.x, -parentT.position.y, -parentT.position.z);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Transform parent
        {
            get => parentT;
            set
            {
                if (parentT != null) parentT.children.Remove(this);
                else Engine.RemoveRoot(gameObject);
                parentT = value;
                if (value != null) value.children.Add(this);
                else if (!gameObject.isAsset) Engine.AddRoot(gameObject);
                Engine.SyncActive(gameObject);
            }
        }

        internal void Detach()
        {
            parentT?.children.Remove(this);
            parentT = null;
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                Transform found = null;
                foreach (var c in t.children)
                    if (c.name == part) { found = c; break; }
                if (found == null)
                {
                    var go = new GameObject(part);
                    found = go.transform;
                    found.parent = t;
                }
                t = found;
            }
            return t;
        }

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localScale = other.localScale;
            eulerAngles = other.eulerAngles;
            if (this is RectTransform r && other is RectTransform o) r.sizeDelta = o.sizeDelta;
        }
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            sizeDelta = axis == Axis.Horizontal ? new Vector2(size, sizeDelta.y) : new Vector2(sizeDelta.x, size);
        }
    }
}
