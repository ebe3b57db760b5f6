// Stand-in for the Unity engine, which can't be had here: the frame loop that a host steps, with
// time, input, PlayerPrefs in memory, the console and the attributes that the scripts carry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static double now;
        static int frame;
        const double Epsilon = 1e-4;

        /// <summary>
        /// Clears every object, time, PlayerPrefs and input.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                Remove(gameObject);
            }
            coroutines.Clear();
            destroys.Clear();
            Physics.touching.Clear();
            now = 0;
            frame = 0;
            Time.time = Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            Input.Clear();
        }

        /// <summary>
        /// Steps frames of the given length until the given time has passed.
        /// </summary>
        public static void Run(float seconds, float frameLength = 0.1f)
        {
            for (int i = (int)Math.Round(seconds / frameLength); i > 0; i--)
            {
                Step(frameLength);
            }
        }

        /// <summary>
        /// One frame: Start for new behaviours, trigger messages, Update, resumed coroutines, then
        /// the destroys that are due.
        /// </summary>
        public static void Step(float frameLength)
        {
            now += frameLength;
            frame++;
            Time.deltaTime = frameLength;
            Time.time = (float)now;
            foreach (MonoBehaviour behaviour in Running())
            {
                if (!behaviour.started && Running(behaviour))
                {
                    behaviour.started = true;
                    if (Send(behaviour, "Start") is IEnumerator routine)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
            }
            Physics.Step();
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started && Running(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                // A coroutine ends here only when its owner is destroyed, so it keeps running on
                // an inactive object. Unity stops coroutines when their object is deactivated.
                if (!coroutine.owner)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.frame < frame && now >= coroutine.resumeAt - Epsilon)
                {
                    Advance(coroutine);
                }
            }
            foreach (KeyValuePair<Object, double> due in destroys.Where(d => d.Value <= now + Epsilon).ToArray())
            {
                destroys.Remove(due);
                Remove(due.Key);
            }
            Input.EndFrame();
        }

        static List<MonoBehaviour> Running()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        static bool Running(Behaviour behaviour)
        {
            return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Calls the named method, private ones too, on a behaviour that has one.
        /// </summary>
        internal static object Send(Component target, string message, params object[] args)
        {
            string key = target.GetType().FullName + "." + message;
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = target.GetType(); method == null && type != null; type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[key] = method;
            }
            // An exception from a script method leaves Step unfinished here, unlike Unity, which
            // logs it and goes on with the other scripts.
            return method == null ? null : method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        static void Advance(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.frame = frame;
            // Only WaitForSeconds delays a routine here. Any other yielded value, a Coroutine
            // included, resumes it on the next frame, whereas Unity waits for a yielded Coroutine
            // to finish.
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = now + (wait == null ? 0 : wait.seconds);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj)
            {
                destroys.Add(new KeyValuePair<Object, double>(obj, now + t));
            }
        }

        static void Remove(Object obj)
        {
            if (!obj)
            {
                return;
            }
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                objects.Remove(gameObject);
                if (gameObject.transform.parent != null)
                {
                    gameObject.transform.parent.children.Remove(gameObject.transform);
                }
                gameObject.components.ForEach(component => component.destroyed = true);
                foreach (Transform child in gameObject.transform.children.ToArray())
                {
                    Remove(child.gameObject);
                }
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        Space = 32,
        C = 99,
        J = 106,
        N = 110,
        O = 111,
        P = 112,
    }

    /// <summary>
    /// Answers from the keys that the host presses and releases between frames.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
            up.Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Clear()
        {
            held.Clear();
            EndFrame();
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values stay in memory for this process only, unlike Unity, which keeps PlayerPrefs on
        /// disk between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) { ints[key] = value; }

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Draws nothing, unlike Unity, which shows the ray in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}
