// A plain stand-in for the Unity engine and TextMeshPro.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events { }
namespace UnityEngine.UI { }
namespace UnityEngine.Rendering { }

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int buildIndex);

    public static class SceneManager
    {
        private static Scene _active;
        public static Action<int> Load;

        public static Scene GetActiveScene() => _active;

        public static void LoadScene(int sceneBuildIndex)
        {
            // Clears the old roots and builds the new scene at once, while Unity finishes loading
            // a scene in the next frame.
            GameObject.All.Where(g => g.transform.parent == null && !g.persistent).ToList().ForEach(Object.Destroy);
            _active = new Scene(sceneBuildIndex);
            Load?.Invoke(sceneBuildIndex);
        }
    }
}

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Gone => destroyed;

        public static bool operator ==(Object a, Object b) => ReferenceEquals(a is { Gone: false } ? a : null, b is { Gone: false } ? b : null);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(GameObject obj)
        {
            // Destruction happens immediately here, while Unity defers it to the end of the frame;
            // only GameObjects are accepted.
            obj.destroyed = true;
            obj.components.ForEach(c => c.Call("OnDestroy"));
            GameObject.All.Remove(obj);
            obj.transform.children.ForEach(child => Destroy(child.gameObject));
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject go = new GameObject(original.name + "(Clone)");
            go.transform.SetParent(parent);
            // The clone is always active in this stub, whereas in Unity the copy of an inactive
            // object stays inactive.
            go.transform.position = parent.position;
            original.components.ForEach(c => go.Attach((Component)c.MemberwiseClone()));
            return go;
        }

        /// <summary>
        /// Components on inactive objects are included, while Unity leaves them out by default.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Component => GameObject.All.SelectMany(g => g.components).OfType<T>().ToArray();

        public static void DontDestroyOnLoad(GameObject target) => target.persistent = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> All = new();
        internal readonly List<Component> components = new();
        internal bool persistent;
        public string tag;
        public int layer;
        public bool activeSelf = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            All.Add(this);
        }

        /// <summary>
        /// Inactive objects are found too, unlike Unity's GameObject.Find, which returns only
        /// active ones.
        /// </summary>
        public static GameObject Find(string name) => All.FirstOrDefault(g => g.name == name);

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            component.Call("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value) => activeSelf = value;

        public void SendMessage(string methodName, object value) => components.ToList().ForEach(c => c.Call(methodName, value));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Gone => gameObject.Gone;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component => GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        internal void Call(string methodName, params object[] args) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new();
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public void SetParent(Transform value) => (parent = value).children.Add(this);

        public Transform GetChild(int index) => children[index];
    }

    public class MonoBehaviour : Component
    {
        private static readonly List<(MonoBehaviour Owner, IEnumerator Routine)> Routines = new();
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Routines.Add((this, routine));
        }

        internal static void ResumeCoroutines()
        {
            foreach (var entry in Routines.ToList())
            {
                if (entry.Owner != null && entry.Routine.Current is WaitForSeconds wait && (wait.seconds -= Time.deltaTime) > 0) continue;
                Routines.Remove(entry);
                if (entry.Owner != null) entry.Owner.StartCoroutine(entry.Routine);
            }
        }
    }

    public class ScriptableObject : Object { }
    public class MissingReferenceException : Exception { }
    public class RuntimeAnimatorController : Object { }
    public class Collider2D : Component { }
    public struct LayerMask { }
    public enum ForceMode2D { Impulse }
    public enum KeyCode { Escape }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> _bools = new();
        public RuntimeAnimatorController runtimeAnimatorController { get; set => field = Gone ? throw new MissingReferenceException() : value; }

        public void SetBool(string name, bool value) => _bools[name] = value;

        public bool GetBool(string name) => _bools.GetValueOrDefault(name);
    }

    public class AudioSource : Component
    {
        public int Plays { get; private set; }

        public void Play() => Plays++;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        /// <summary>
        /// Returns the target at once, while Unity's SmoothDamp moves toward it gradually over
        /// smoothTime.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) => target;
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime;

        public static void Step(float seconds)
        {
            deltaTime = seconds;
            List<MonoBehaviour> live = GameObject.All.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started && b != null))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            live.Where(b => b != null).ToList().ForEach(b => b.Call("Update"));
            MonoBehaviour.ResumeCoroutines();
            Input.Down.Clear();
        }
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> Axes = new();
        public static readonly HashSet<string> Down = new();

        public static float GetAxis(string axisName) => Axes.GetValueOrDefault(axisName);

        public static bool GetButtonDown(string buttonName) => Down.Contains(buttonName);

        public static bool GetKeyDown(KeyCode key) => Down.Contains(key.ToString());
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool HasQuit;

        public static void Quit() => HasQuit = true;
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    public class CreateAssetMenu : Attribute
    {
        public string fileName, menuName;
    }
}
