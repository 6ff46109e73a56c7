// Stand-in for the Unity engine's UnityEngine namespace, which can't run here: only the members that
// the scripts in src/ call, plus what the start in example/ needs to build scenes and drive them.
// What a player would see is written to the console through Engine.Show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The scripts test objects as bools; false for null.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Show(clone.name + ": on");
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Component =>
            Engine.objects.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set => Engine.Set(ref on, value, gameObject.name + " " + GetType().Name + (value ? ": on" : ": off"));
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.Schedule(this, methodName, time, repeatRate);

        public void CancelInvoke(string methodName) => Engine.Cancel(this, methodName);

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        public static void print(object message) => Engine.Show(message.ToString());
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Switching an object on calls OnEnable on its enabled behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (Engine.building) return;
            Engine.Show(name + (value ? ": on" : ": off"));
            if (value)
                foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
                    Engine.Send(b, "OnEnable");
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Looks on this object first, then on its parents.
        /// </summary>
        public T GetComponentInParent<T>() where T : Component
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found) return found;
            return null;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component added = (Component)Activator.CreateInstance(type);
            added.gameObject = this;
            components.Add(added);
            Engine.Show(name + ": " + type.Name + " added");
            return added;
        }

        /// <summary>
        /// Calls the named method, private ones too, on each of this object's scripts that has it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.Send(b, methodName, value);
        }

        /// <summary>
        /// An active object of the loaded scene with this tag, or null.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        public Transform parent { get; private set; }
        readonly List<Transform> children = new List<Transform>();

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>
        /// Interpolates each part, then normalizes the result.
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float[] q = { a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t };
            float length = MathF.Sqrt(q.Sum(p => p * p));
            if (length > 0) q = q.Select(p => p / length).ToArray();
            return new Quaternion(q[0], q[1], q[2], q[3]);
        }
    }

    public static class Mathf
    {
        /// <summary>
        /// Below min gives min, else above max gives max, in that order, so min wins when max is below it.
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            if (value < min) value = min;
            else if (value > max) value = max;
            return value;
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt, a key=value line each, in the working directory; Load reads it back
    /// at launch.
    /// </summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs = new Dictionary<string, int>();

        public static void Load() =>
            prefs = File.Exists(path)
                ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => prefs[key] = value;

        public static bool HasKey(string key) => prefs.ContainsKey(key);

        public static void Save() => File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
    }

    public static class Time
    {
        static float scale = 1;
        /// <summary>
        /// The frame's step times timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale
        {
            get => scale;
            set => Engine.Set(ref scale, value, "timeScale " + value);
        }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        /// <summary>
        /// The key pressed in this frame, set by the player; the frame clears it.
        /// </summary>
        public static KeyCode pressed;

        public static bool GetKeyDown(KeyCode key) => pressed == key;
    }

    public static class AudioListener
    {
        static bool paused;
        public static float volume = 1;
        public static bool pause
        {
            get => paused;
            set => Engine.Set(ref paused, value, value ? "audio paused" : "audio on");
        }
    }

    public static class Application
    {
        /// <summary>
        /// The loaded scene's build index.
        /// </summary>
        public static int loadedLevel => Array.IndexOf(Engine.Scenes, Engine.loaded);

        public static void LoadLevel(int index) => Engine.Load(Engine.Scenes[index]);

        /// <summary>
        /// Saves the prefs, as the player does when it closes.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.quit = true;
            Engine.Show("quit");
        }

        public static void OpenURL(string url) => Engine.Show("open " + url);
    }

    public class Animator : Behaviour { }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
    }

    public class Renderer : Component
    {
        Material shown;
        public Material material
        {
            get => shown;
            set => Engine.Set(ref shown, value, gameObject.name + ": material " + value?.name);
        }
    }

    public class Material : Object { }

    public class Texture : Object { }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class MissingComponentException : Exception { }
}
