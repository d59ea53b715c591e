// Stand-in for UnityEngine.Object (the Unity engine is not available outside the editor/player):
// names, Instantiate as a deep copy of a GameObject and Destroy deferred to the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        public override int GetHashCode() => base.GetHashCode();

        public static implicit operator bool(Object o) => o != null;

        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        public static Object Instantiate(Object original)
        {
            var source = original as GameObject;
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            GameObject copy = source.CloneTree(map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Value is Component c) c.RemapReferences(map);
            }
            // Entering the scene runs Awake and OnEnable of the copy, as Unity does inside Instantiate.
            copy.transform.parent = null;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            Engine.DestroyAtEndOfFrame(obj);
        }
    }
}
