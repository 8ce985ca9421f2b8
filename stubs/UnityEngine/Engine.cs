// Stand-in for the Unity engine: the player loop that calls the lifecycle messages, runs coroutines
// and destroys objects at the end of the frame.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static readonly ConcurrentQueue<Action> MainThread = new ConcurrentQueue<Action>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<GameObject> pending = new List<GameObject>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        internal static bool BuildingAsset;
        internal static int Generation;
        static int deferring;

        internal static Scene DontDestroyScene { get { return new Scene(-1); } }

        internal static void Defer() { deferring++; }

        internal static void Flush()
        {
            if (--deferring > 0) return;
            var list = pending.ToArray();
            pending.Clear();
            foreach (var go in list)
            {
                if (!go.destroyed && go.activeInHierarchy) Activate(go);
            }
        }

        internal static object Send(Component c, string message, params object[] args)
        {
            var method = Find(c.GetType(), message, args.Length);
            if (method == null) return null;
            try
            {
                return method.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        static MethodInfo Find(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name;
            lock (messages)
            {
                if (messages.TryGetValue(key, out var cached)) return cached;
                MethodInfo found = null;
                for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
                }
                messages[key] = found;
                return found;
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
        {
            return go.components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToArray();
        }

        internal static IEnumerable<MonoBehaviour> Live()
        {
            return Objects.ToArray().Where(go => !go.destroyed && go.activeInHierarchy).SelectMany(Behaviours);
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour mb) || c.gameObject.asset) return;
            if (deferring > 0)
            {
                if (!pending.Contains(c.gameObject)) pending.Add(c.gameObject);
                return;
            }
            if (!c.gameObject.activeInHierarchy) return;
            Awake(mb);
            if (mb.enabled && !mb.destroyed) Enable(mb);
        }

        static void Activate(GameObject go)
        {
            foreach (var mb in Behaviours(go))
            {
                if (!go.activeInHierarchy) return;
                Awake(mb);
                if (mb.enabled && !mb.destroyed) Enable(mb);
            }
        }

        static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Send(mb, "Awake");
        }

        static void Enable(MonoBehaviour mb)
        {
            if (mb.enabledCalled) return;
            mb.enabledCalled = true;
            Send(mb, "OnEnable");
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.enabledCalled) return;
            mb.enabledCalled = false;
            Send(mb, "OnDisable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (go.asset) return;
            foreach (var g in go.Hierarchy())
            {
                if (nowActive)
                {
                    if (deferring > 0) { if (!pending.Contains(g)) pending.Add(g); }
                    else if (g.activeInHierarchy) Activate(g);
                }
                else
                {
                    foreach (var mb in Behaviours(g))
                    {
                        StopCoroutines(mb);
                        Disable(mb);
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || b.gameObject.asset || !mb.awoken || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Enable(mb); else Disable(mb);
        }

        internal static void Destroy(Object obj, float t)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, t > 0 ? Time.time + t : -1f));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var g in go.Hierarchy().Reverse())
                {
                    foreach (var mb in Behaviours(g)) Unload(mb);
                    foreach (var c in g.components) c.destroyed = true;
                    g.destroyed = true;
                    Objects.Remove(g);
                }
                go.transform.DetachFromParent();
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb) Unload(mb);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Unload(MonoBehaviour mb)
        {
            StopCoroutines(mb);
            Disable(mb);
            if (mb.awoken) Send(mb, "OnDestroy");
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (var co in Coroutines.Where(c => c.owner == mb).ToArray())
            {
                co.done = true;
                Coroutines.Remove(co);
            }
        }

        internal static void Step(Coroutine co)
        {
            co.lastFrame = Time.frameCount;
            co.resumeAt = 0;
            co.endOfFrame = false;
            co.waitUntil = null;
            while (!co.done)
            {
                if (co.stack.Count == 0) { Finish(co); return; }
                var top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    Finish(co);
                    return;
                }
                if (!moved) { co.stack.Pop(); continue; }
                switch (top.Current)
                {
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    case WaitForSeconds wait:
                        co.resumeAt = Time.time + wait.seconds;
                        return;
                    // Resumes after LateUpdate in the same frame with nothing rendered; Unity
                    // resumes it after the frame is rendered.
                    case WaitForEndOfFrame _:
                        co.endOfFrame = true;
                        return;
                    case Coroutine other:
                        co.waitUntil = () => other.done;
                        return;
                    case AsyncOperation op:
                        co.waitUntil = () => op.isDone;
                        return;
                    // Null and any other value, WaitForFixedUpdate included, resume next frame
                    // after Update; Unity resumes WaitForFixedUpdate after a fixed step.
                    default:
                        return;
                }
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            Coroutines.Remove(co);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var co in Coroutines.ToArray())
            {
                if (co.done || co.endOfFrame != endOfFrame) continue;
                if (!endOfFrame && co.lastFrame == Time.frameCount) continue;
                if (co.resumeAt > Time.time || (co.waitUntil != null && !co.waitUntil())) continue;
                Step(co);
            }
        }

        /// <summary>
        /// No FixedUpdate or physics step runs in these frames, unlike Unity's player loop.
        /// </summary>
        internal static void Frame(float dt)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            // dt is used whole; Unity caps deltaTime at Time.maximumDeltaTime, so one long frame
            // moves time less there.
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;

            while (MainThread.TryDequeue(out var action)) action();
            SceneManager.Tick();

            foreach (var mb in Live().ToArray())
            {
                if (mb.started || !mb.enabledCalled || mb.destroyed) continue;
                mb.started = true;
                if (Send(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
            }
            foreach (var mb in Live().ToArray())
            {
                if (mb.started && mb.enabledCalled && !mb.destroyed) Send(mb, "Update");
            }
            Resume(false);
            foreach (var mb in Live().ToArray())
            {
                if (mb.started && mb.enabledCalled && !mb.destroyed) Send(mb, "LateUpdate");
            }
            Resume(true);

            foreach (var entry in destroyQueue.ToArray())
            {
                if (entry.Value > Time.time) continue;
                destroyQueue.Remove(entry);
                DestroyNow(entry.Key);
            }
        }

        internal static void Reset()
        {
            Generation++;
            foreach (var go in Objects.ToArray()) DestroyNow(go);
            Objects.Clear();
            Coroutines.Clear();
            destroyQueue.Clear();
            pending.Clear();
            deferring = 0;
            while (MainThread.TryDequeue(out _)) { }
        }
    }
}
