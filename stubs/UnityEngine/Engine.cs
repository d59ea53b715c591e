// Stand-in only: plays the Unity player's part. Keeps the scene (its root objects), runs one frame
// per Step() (Start, Update, due Invoke calls, OnGUI, then deferred destroys), and writes an
// exception thrown by a script's message to the error output, letting the frame go on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly HashSet<GameObject> rootSet = new HashSet<GameObject>();
        private static List<(MonoBehaviour target, string method, int due)> invokes = new List<(MonoBehaviour, string, int)>();
        private static List<(Action call, int due)> callbacks = new List<(Action, int)>();
        private static readonly List<Object> toDestroy = new List<Object>();

        private static int FrameCount;

        /// <summary>Exceptions thrown by scripts since the last Reset, as written to the error output.</summary>
        public static List<string> Errors { get; } = new List<string>();

        internal static IReadOnlyList<GameObject> Roots => roots;

        /// <summary>Empties the scene, the pending calls and the placeholders: a fresh start.</summary>
        public static void Reset()
        {
            foreach (var r in roots) r.destroyed = true;
            roots.Clear();
            rootSet.Clear();
            invokes.Clear();
            callbacks.Clear();
            toDestroy.Clear();
            Errors.Clear();
            Resources.Clear();
            FrameCount = 0;
            Event.current = new Event();
        }

        /// <summary>Runs the given number of frames.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) RunFrame();
        }

        private static void RunFrame()
        {
            FrameCount++;
            var live = Live();
            foreach (var mb in live)
            {
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    mb.CallMessage("Start");
                }
            }
            foreach (var mb in live)
                if (mb.started && Runs(mb)) mb.CallMessage("Update");
            var due = invokes.Where(x => x.due <= FrameCount).ToList();
            invokes = invokes.Where(x => x.due > FrameCount).ToList();
            foreach (var call in due)
                if (call.target != null) call.target.CallMessage(call.method);
            var calls = callbacks.Where(x => x.due <= FrameCount).ToList();
            callbacks = callbacks.Where(x => x.due > FrameCount).ToList();
            foreach (var call in calls) call.call();
            foreach (var mb in Live())
                if (Runs(mb)) mb.CallMessage("OnGUI");
            Event.current = new Event();
            DestroyPending();
        }

        private static bool Runs(MonoBehaviour mb) => mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy;

        private static List<MonoBehaviour> Live()
        {
            return roots.ToList().Where(r => r.activeInHierarchy).SelectMany(r => r.AllBehaviours()).Where(Runs).ToList();
        }

        internal static bool IsRoot(GameObject go) => rootSet.Contains(go);

        internal static void AddRoot(GameObject go)
        {
            if (rootSet.Add(go)) roots.Add(go);
            SyncActive(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            if (rootSet.Remove(go)) roots.Remove(go);
        }

        // Runs OnEnable/OnDisable (and a first Awake) on the scripts under go whose state changed.
        internal static void SyncActive(GameObject go)
        {
            foreach (var mb in go.AllBehaviours().ToList())
            {
                bool now = mb.enabled && mb.gameObject.activeInHierarchy;
                if (now && !mb.enabledState) mb.Activate();
                else if (!now && mb.enabledState) mb.Deactivate();
            }
        }

        internal static void ScheduleInvoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add((target, method, FrameCount + (int)Math.Ceiling(delay * 60f - 0.0001f)));
        }

        /// <summary>Runs an outside service's callback (the ad stand-in's) on the next frame.</summary>
        public static void NextFrame(Action call) => callbacks.Add((call, FrameCount + 1));

        internal static void DestroyAtEndOfFrame(Object obj)
        {
            if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        private static void DestroyPending()
        {
            var list = toDestroy.ToList();
            toDestroy.Clear();
            foreach (var obj in list)
            {
                if (obj.destroyed || !(obj is GameObject go)) continue;
                foreach (var mb in go.AllBehaviours().ToList()) mb.Deactivate();
                MarkDestroyed(go);
                go.transform.Detach();
                RemoveRoot(go);
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static void LogException(Exception e, Object context)
        {
            string text = e.GetType().Name + ": " + e.Message + " (" + context?.GetType().Name + " on " + context?.name + ")\n" + e.StackTrace;
            Errors.Add(text);
            Console.Error.WriteLine(text);
        }
    }
}
