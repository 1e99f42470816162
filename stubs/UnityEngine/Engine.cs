// Stand-in for the engine (UnityEngine): the host's part. Engine.Frame runs one frame as the engine
// does (Start, Update, coroutines and Invoke, LateUpdate); Time, Input, Debug and Application.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float time;
            internal int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static void Frame(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            Behaviour[] behaviours = objects.SelectMany(go => go.components).OfType<Behaviour>().ToArray();
            foreach (Behaviour b in behaviours.Where(b => b.isActiveAndEnabled && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            Run(behaviours, "Update");
            // Rigidbodies are stepped here once per frame with the frame's delta, after Update,
            // whereas the engine steps physics on its own fixed timestep before Update.
            foreach (Rigidbody body in objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<Rigidbody>().ToArray())
            {
                body.Simulate(Time.deltaTime);
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutines.Contains(coroutine) && coroutine.Ready)
                {
                    coroutine.Step();
                }
            }
            foreach (Invocation invocation in invokes.Where(i => i.time <= Time.time && i.frame < Time.frameCount).ToArray())
            {
                invokes.Remove(invocation);
                if (!invocation.owner.destroyed)
                {
                    Send(invocation.owner, invocation.method);
                }
            }
            Run(behaviours, "LateUpdate");
        }

        static void Run(Behaviour[] behaviours, string message)
        {
            foreach (Behaviour b in behaviours)
            {
                if (b.isActiveAndEnabled && b.started)
                {
                    Send(b, message);
                }
            }
        }

        // Empties the scene and the host-side records so the next run starts clean.
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Input.Clear();
            RenderSettings.customReflection = null;
            FMODUnity.RuntimeManager.played.Clear();
            Steamworks.SteamNetworking.Clear();
        }

        internal static void Wake(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                Send(component, "Awake");
            }
            if (component is Behaviour b && b.enabled && !component.destroyed)
            {
                Send(component, "OnEnable");
            }
        }

        // Calls a message by name, private ones and those of base classes included, as the engine does.
        internal static void Send(Component target, string name, params object[] args)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                messages[(type, name)] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : args.Take(1).ToArray());
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        None,
        E,
        R
    }

    // The host sets keys and axes; a key is down on the frame it was pressed and up on the frame it was released.
    public static class Input
    {
        static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> previous = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed)
            {
                pending.Add(key);
            }
            else
            {
                pending.Remove(key);
            }
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>
        /// An axis that was never set gives 0 here, and the value the host set comes back
        /// unsmoothed; the engine reports an error for an axis that is not set up and smooths
        /// keyboard axes.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && previous.Contains(key);

        internal static void NextFrame()
        {
            previous = held;
            held = new HashSet<KeyCode>(pending);
        }

        internal static void Clear()
        {
            pending.Clear();
            held.Clear();
            previous.Clear();
            axes.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// The context object is ignored here, while the engine ties the log entry to it; error
        /// lines go to the console with an Error: prefix.
        /// </summary>
        public static void Log(object message, Object context) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogError(object message, Object context) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        /// <summary>
        /// Both values are fixed here: isEditor is false even where the engine would report true
        /// inside the editor, and isPlaying is always true.
        /// </summary>
        public static bool isEditor => false;
        public static bool isPlaying => true;
    }
}
