// Stand-in for the Unity engine's frame loop and its static services (Time, Input, Application, Debug,
// Random, Mathf). Engine is the host's side: it registers scenes and runs one frame of a given length.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Scene builders by name, for Application.LoadLevel.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        public static bool QuitRequested { get; set; }

        internal const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pendingLevel;
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Starts, Updates, coroutines, bodies, triggers, then input edges end and a pending LoadLevel happens.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            foreach (var behaviour in Components<MonoBehaviour>().Where(b => !b.started))
            {
                if (!Live(behaviour)) continue;
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Components<MonoBehaviour>().Where(b => b.started))
            {
                if (Live(behaviour)) Send(behaviour, "Update");
            }
            foreach (var behaviour in Components<MonoBehaviour>())
            {
                foreach (var routine in behaviour.routines.Where(r => r.resumeAt <= Time.now).ToList())
                {
                    if (Live(behaviour) && behaviour.routines.Contains(routine)) routine.Resume(behaviour);
                }
            }
            // Bodies move only after every Update and coroutine of the frame, and only by their
            // velocity, with no gravity. Unity runs its physics step and trigger messages before
            // Update.
            foreach (var body in Components<Rigidbody>().Where(Live))
            {
                body.transform.position += body.velocity * deltaTime;
            }
            Triggers();
            Input.pressed.Clear();
            Input.released.Clear();
            if (pendingLevel != null) Load();
        }

        /// <summary>Keeps a prefab out of the scene: it is only copied by Instantiate.</summary>
        public static void Prefab(GameObject prefab) => prefab.Leave();

        public static void Log(string message) => Console.WriteLine($"{Time.time,8:0.00}  {message}");

        internal static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method)) messages[key] = method = key.Item1.GetMethod(message, Members);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        static List<T> Components<T>() where T : Component => objects.SelectMany(o => o.components.OfType<T>()).ToList();

        static bool Live(Component component)
        {
            return component.gameObject.inScene && component.gameObject.activeInHierarchy && (!(component is Behaviour b) || b.enabled);
        }

        /// <summary>Each body's collider against every other collider: a new overlap enters, a lost one exits.</summary>
        static void Triggers()
        {
            touching.RemoveWhere(pair => !Live(pair.Item1) || !Live(pair.Item2));
            var colliders = Components<Collider>();
            foreach (var body in Components<Rigidbody>().Where(Live))
            {
                var mine = body.GetComponent<Collider>();
                if (mine == null) continue;
                foreach (var other in colliders)
                {
                    if (other == mine || !Live(mine) || !Live(other)) continue;
                    var near = (mine.transform.position - other.transform.position).magnitude < mine.radius + other.radius;
                    // Any overlap of two spheres, where one of them has a Rigidbody, raises
                    // trigger messages here, since there is no isTrigger flag. Unity sends
                    // OnTriggerEnter only when one of the colliders is a trigger.
                    if (near && touching.Add((mine, other))) Touch("OnTriggerEnter", mine, other);
                    else if (!near && touching.Remove((mine, other))) Touch("OnTriggerExit", mine, other);
                }
            }
        }

        static void Touch(string message, Collider mine, Collider other)
        {
            foreach (var (receiver, collider) in new[] { (mine, other), (other, mine) })
            {
                foreach (var behaviour in receiver.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (Live(behaviour)) Send(behaviour, message, collider);
                }
            }
        }

        static void Load()
        {
            var level = pendingLevel;
            pendingLevel = null;
            foreach (var root in objects.Where(o => o.transform.parent == null).ToList()) Object.Destroy(root);
            Log("scene " + level);
            Scenes[level]();
        }
    }

    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }

        public static float time => (float)now;
    }

    public enum KeyCode
    {
        Return,
        UpArrow,
        DownArrow,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static bool GetKeyUp(KeyCode key) => released.Contains(key);

        /// <summary>No input axis is mapped here: the pads are read through XInputDotNetPure.</summary>
        public static float GetAxis(string axisName) => 0;

        /// <summary>The host holds a key down: GetKeyDown holds for the next frame.</summary>
        public static void Press(KeyCode key)
        {
            if (held.Add(key)) pressed.Add(key);
        }

        /// <summary>The host lets a key go: GetKeyUp holds for the next frame.</summary>
        public static void Release(KeyCode key)
        {
            if (held.Remove(key)) released.Add(key);
        }
    }

    public static class Application
    {
        /// <summary>Loads the registered scene at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            if (Engine.Scenes.ContainsKey(name)) Engine.pendingLevel = name;
            else Engine.Log("no scene named " + name);
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
            Engine.Log("quit");
        }
    }

    public static class Debug
    {
        /// <summary>
        /// A null message throws here, unlike Unity, which logs "Null".
        /// </summary>
        public static void Log(object message) => Engine.Log(message.ToString());
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Always below 1 here, unlike Unity, whose value can be exactly 1.
        /// </summary>
        public static float value => (float)random.NextDouble();

        public static float Range(float min, float max) => min + value * (max - min);

        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);

        public static float Min(float a, float b) => Math.Min(a, b);

        public static float Max(float a, float b) => Math.Max(a, b);

        public static float Sin(float f) => (float)Math.Sin(f);

        public static float Cos(float f) => (float)Math.Cos(f);
    }
}
