// Stand-in for the Unity player loop: the loaded scene's objects, its frames, the Invoke,
// InvokeRepeating and coroutine timers in scaled time, and scene loads at the end of a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Unscaled seconds a frame: 64 frames a second, a step that adds up without rounding.
        /// </summary>
        public const float Step = 1f / 64;
        /// <summary>
        /// Scene names in build order.
        /// </summary>
        public static string[] Scenes;
        /// <summary>
        /// Builds a scene's objects, as its scene file would.
        /// </summary>
        public static Action<string> Build;
        public static string loaded;
        public static bool quit;
        internal static bool building;
        internal static List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static float now;
        static string pending;

        class Timer
        {
            public float due, rate;
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
        }

        /// <summary>
        /// Writes what a player would see; nothing while a scene is being built.
        /// </summary>
        public static void Show(string line)
        {
            if (!building) Console.WriteLine(line);
        }

        internal static void Set<T>(ref T field, T value, string line)
        {
            if (!Equals(field, value)) Show(line);
            field = value;
        }

        /// <summary>
        /// The scene loads at the end of this frame.
        /// </summary>
        public static void Load(string scene) => pending = scene;

        /// <summary>
        /// The enabled scripts of the loaded scene's active objects.
        /// </summary>
        public static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

        public static void Frame()
        {
            Time.deltaTime = Step * Time.timeScale;
            now += Time.deltaTime;
            StartNew();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Send(b, "Update");
            foreach (Timer t in timers.Where(t => t.due <= now).OrderBy(t => t.due).ToList())
            {
                timers.Remove(t);
                if (t.routine != null)
                {
                    Resume(t.owner, t.routine);
                    continue;
                }
                if (t.rate > 0)
                {
                    t.due += t.rate;
                    timers.Add(t);
                }
                Send(t.owner, t.method);
            }
            Input.pressed = KeyCode.None;
            if (pending == null) return;
            objects = new List<GameObject>();
            timers.Clear();
            loaded = pending;
            pending = null;
            building = true;
            Build(loaded);
            building = false;
            Show("scene " + loaded + " loaded");
            foreach (MonoBehaviour b in Behaviours()) Send(b, "OnEnable");
            StartNew();
        }

        /// <summary>
        /// Start, once, before a script's first Update; so a new scene's scripts have started
        /// before any click reaches them.
        /// </summary>
        static void StartNew()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float rate) =>
            timers.Add(new Timer { due = now + delay, rate = rate, owner = owner, method = method });

        internal static void Cancel(MonoBehaviour owner, string method) =>
            timers.RemoveAll(t => t.owner == owner && t.method == method);

        /// <summary>
        /// Runs a coroutine to its next yield; a WaitForSeconds there sets when it goes on.
        /// </summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    timers.Add(new Timer { due = now + ((routine.Current as WaitForSeconds)?.seconds ?? 0), owner = owner, routine = routine });
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        /// <summary>
        /// Calls a script's method by name, private ones too, if it has one.
        /// </summary>
        public static void Send(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) Call(b, m, args);
        }

        /// <summary>
        /// An exception that the script throws is printed, and the game goes on.
        /// </summary>
        public static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        public static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
}
