// Stand-in of the Unity engine (not Unity): the frame loop that a host or a test steps.
// A frame runs Start once, Update, the coroutines, LateUpdate and the end-of-frame waits, then moves time a fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal float waitUntil;
        internal bool done;
    }

    public static class Runner
    {
        private static readonly List<Component> behaviours = new List<Component>();
        private static readonly HashSet<Component> awoken = new HashSet<Component>();
        private static readonly HashSet<Component> started = new HashSet<Component>();
        private static readonly List<GameObject> gameObjects = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        /// <summary>Game time of one frame, in seconds.</summary>
        public const float FrameStep = 1f / 30f;

        /// <summary>How many coroutines are running.</summary>
        public static int coroutineCount
        {
            get { return coroutines.Count; }
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            foreach (Component c in behaviours.ToArray())
            {
                if (IsLive(c) && started.Add(c))
                {
                    Send(c, "Start");
                }
            }
            Each("Update");
            // A coroutine started during Update that yields null is already in the list when this
            // pass runs, so it resumes in the same frame; Unity resumes it no earlier than the
            // next frame.
            RunCoroutines(false);
            Each("LateUpdate");
            // OnGUI is sent once per frame here, while Unity can call it several times a frame,
            // once for each GUI event such as layout and repaint.
            Each("OnGUI");
            RunCoroutines(true);
            Input.EndFrame();
            // Every frame moves the clock by the fixed FrameStep of 1/30 second times timeScale,
            // whereas Unity sets deltaTime from the real time the frame took.
            Time.Advance(FrameStep);
        }

        /// <summary>Runs frames until the condition holds; false if it did not within the frames given.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 100000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition())
                {
                    return true;
                }
                Step();
                if (WWW.IsFetching)
                {
                    System.Threading.Thread.Sleep(1);
                }
            }
            return condition();
        }

        /// <summary>
        /// Destroys every object of the scene, as a scene load does: all of them, with the coroutines and the clock,
        /// for a new start; or all but those kept by DontDestroyOnLoad.
        /// </summary>
        public static void Clear(bool all = true)
        {
            foreach (GameObject go in gameObjects.Where(g => g.transform.parent == null && (all || !g.dontDestroyOnLoad)).ToArray())
            {
                go.DestroyTree();
            }
            if (all)
            {
                coroutines.Clear();
                Time.Reset();
            }
        }

        internal static IEnumerable<GameObject> AllGameObjects()
        {
            return gameObjects.Where(g => g.inScene && !g.destroyed).ToArray();
        }

        internal static IEnumerable<Object> FindObjectsOfType(Type type)
        {
            if (typeof(GameObject).IsAssignableFrom(type))
            {
                return AllGameObjects().Where(g => g.activeInHierarchy);
            }
            return AllGameObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c));
        }

        internal static void Forget(GameObject go)
        {
            gameObjects.Remove(go);
        }

        internal static void Register(Component c)
        {
            if (!(c is MonoBehaviour))
            {
                return;
            }
            behaviours.Add(c);
            if (c.gameObject.activeInHierarchy)
            {
                Awake(c);
            }
        }

        internal static void RegisterObject(GameObject go)
        {
            if (!gameObjects.Contains(go))
            {
                gameObjects.Add(go);
            }
        }

        private static void Awake(Component c)
        {
            if (awoken.Add(c))
            {
                Send(c, "Awake");
                if (IsLive(c))
                {
                    Send(c, "OnEnable");
                }
            }
        }

        internal static void Unregister(Component c)
        {
            if (c.destroyed)
            {
                return;
            }
            if (behaviours.Remove(c))
            {
                if (IsLive(c) && awoken.Contains(c))
                {
                    Send(c, "OnDisable");
                }
                StopCoroutine((MonoBehaviour)c, null);
                if (awoken.Remove(c))
                {
                    Send(c, "OnDestroy");
                }
                started.Remove(c);
            }
            c.destroyed = true;
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true).Where(b => behaviours.Contains(b)))
            {
                if (!active)
                {
                    StopCoroutine(b, null);
                    if (b.enabledFlag && awoken.Contains(b))
                    {
                        Send(b, "OnDisable");
                    }
                }
                else if (b.gameObject.activeInHierarchy)
                {
                    if (!awoken.Contains(b))
                    {
                        Awake(b);
                    }
                    else if (b.enabledFlag)
                    {
                        Send(b, "OnEnable");
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (behaviours.Contains(b) && b.gameObject.activeInHierarchy && awoken.Contains(b))
            {
                Send(b, b.enabledFlag ? "OnEnable" : "OnDisable");
            }
        }

        private static bool IsLive(Component c)
        {
            return !c.destroyed && ((Behaviour)c).enabledFlag && c.gameObject.activeInHierarchy;
        }

        private static void Each(string message)
        {
            foreach (Component c in behaviours.ToArray())
            {
                if (IsLive(c) && started.Contains(c))
                {
                    Send(c, message);
                }
            }
        }

        internal static MethodInfo Message(Type type, string name)
        {
            if (!messages.TryGetValue(type, out Dictionary<string, MethodInfo> byName))
            {
                messages[type] = byName = new Dictionary<string, MethodInfo>();
            }
            if (!byName.TryGetValue(name, out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                byName[name] = method;
            }
            return method;
        }

        private static void Send(Component c, string message)
        {
            MethodInfo method = Message(c.GetType(), message);
            if (method == null)
            {
                return;
            }
            try
            {
                object result = method.Invoke(c, null);
                // Any message that returns an IEnumerator starts a coroutine here, Update
                // included; Unity allows this for Start but reports an error for Update.
                if (result is IEnumerator routine)
                {
                    StartCoroutine((MonoBehaviour)c, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            co.stack.Push(routine);
            Advance(co);
            if (!co.done)
            {
                coroutines.Add(co);
            }
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, object routine)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner && (routine == null || routine == c || routine == c.routine)).ToArray())
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && (co.waitFor is WaitForEndOfFrame) == endOfFrame && Ready(co))
                {
                    Advance(co);
                }
                if (co.done)
                {
                    coroutines.Remove(co);
                }
            }
        }

        private static bool Ready(Coroutine co)
        {
            switch (co.waitFor)
            {
            case WaitForSeconds _:
                return Time.time >= co.waitUntil;
            case Coroutine inner:
                return inner.done;
            case AsyncOperation op:
                return op.isDone;
            default:
                return true;
            }
        }

        private static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0 && !co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.done = true;
                    return;
                }
                if (co.done)
                {
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.waitFor = current;
                if (current is WaitForSeconds w)
                {
                    co.waitUntil = Time.time + w.seconds;
                }
                return;
            }
            co.done = true;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Time
    {
        private static double clock;
        private static double realClock;

        public static float timeScale = 1f;
        public static float time { get { return (float)clock; } }
        public static float deltaTime { get; private set; } = Runner.FrameStep;
        public static float unscaledDeltaTime { get; private set; } = Runner.FrameStep;
        public static float realtimeSinceStartup { get { return (float)realClock; } }
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            clock += deltaTime;
            // realtimeSinceStartup moves by the same fixed step, not by the wall clock as in
            // Unity.
            realClock += step;
        }

        internal static void Reset()
        {
            clock = 0;
            realClock = 0;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
