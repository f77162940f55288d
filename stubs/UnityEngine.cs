// Plain stand-in for Unity's engine (UnityEngine), written for this project: only the members that
// the scripts in src/ and the console host call. It is not Unity and no part of the game; Engine at
// the bottom is the player loop that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using DG.Tweening;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original)
        {
            return Engine.Clone(original, null);
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Engine.Clone(original, parent);
        }

        /// <summary>
        /// Destruction is immediate here; Unity destroys the object at the end of the current
        /// frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            if (obj != null)
            {
                Engine.Destroy(obj);
            }
        }

        /// <summary>
        /// Inactive objects are searched here too, whereas Unity's FindObjectOfType skips them.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
            {
                T found = Engine.InScene(go) ? go.GetComponent<T>() : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf = true;
        public Transform transform;
        internal bool destroyed;
        internal bool prefab;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable, and Awake on an
        /// object's first activation.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            // Awake runs at once even on an inactive object; Unity waits until the object becomes
            // active.
            Engine.Awake(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Only the offsets are added; parent rotation and scale, which Unity's position includes,
        /// are ignored.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public class Sprite : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        /// <summary>
        /// Exact comparison here; Unity's == on Vector3 also counts nearly equal vectors as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            return a.x == b.x && a.y == b.y && a.z == b.z;
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Vector3 v && v == this;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(x, y, z);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Each Engine.Frame sets this to a fixed 0.02 s times timeScale; Unity measures the real
        /// frame time.
        /// </summary>
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<int> buttonsHeld = new HashSet<int>();
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            return buttonsHeld.Contains(button);
        }
    }

    public static class Application
    {
        public static string persistentDataPath = ".";

        public static void Quit()
        {
            Engine.quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Private [SerializeField] fields are neither written nor read here, because
        /// System.Text.Json with IncludeFields handles only public fields and properties. Unity's
        /// JsonUtility writes serialized private fields and skips properties.
        /// </summary>
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    /// <summary>
    /// The player loop: the scene's objects, the lifecycle calls, pointer and key delivery, and scene
    /// loads. The console host and the tests drive it; the scripts never see it.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static bool quitting;
        internal static int? pendingScene;
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> lifecycle = new Dictionary<(Type, string), MethodInfo>();

        public static int CurrentScene { get; private set; } = -1;

        public static bool QuitRequested
        {
            get { return quitting; }
        }

        /// <summary>True while a tween plays, a scene load waits, or a behaviour waits for its Start.</summary>
        public static bool Busy
        {
            get { return pendingScene != null || DOTween.playing.Count > 0 || behaviours.Exists(b => !b.started && Ticks(b)); }
        }

        public static void RegisterScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        /// <summary>Clears the scene and builds the one with that build index at once.</summary>
        public static void Open(int buildIndex)
        {
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
            {
                go.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            DOTween.playing.Clear();
            quitting = false;
            CurrentScene = buildIndex;
            scenes[buildIndex]();
        }

        /// <summary>Makes a root object that is no scene object: it gets no Awake, Start or Update.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.prefab = true;
            return go;
        }

        public static List<GameObject> Roots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in objects)
            {
                if (go.transform.parent == null && !go.prefab)
                {
                    roots.Add(go);
                }
            }
            return roots;
        }

        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void HoldMouseButton(int button)
        {
            Input.buttonsHeld.Add(button);
        }

        /// <summary>Delivers a pointer event to the handlers on an active object, as the event system does.</summary>
        public static void Send<T>(GameObject target, Action<T, PointerEventData> call)
        {
            if (target == null || target.destroyed || !target.activeInHierarchy)
            {
                return;
            }
            foreach (T handler in target.GetComponents<T>())
            {
                Run(() => call(handler, new PointerEventData()));
            }
        }

        /// <summary>One frame: Start for new behaviours, Update for all, the tweens, then a waiting scene load.</summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            MonoBehaviour[] live = behaviours.ToArray();
            foreach (MonoBehaviour behaviour in live)
            {
                if (!behaviour.started && Ticks(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour.started && Ticks(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            DOTween.Step(Time.deltaTime);
            Input.keysDown.Clear();
            Input.buttonsHeld.Clear();
            if (pendingScene != null)
            {
                Open(pendingScene.Value);
            }
        }

        /// <summary>Runs a script's callback; an exception is logged and the frame goes on, as in Unity.</summary>
        public static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                Debug.Log(e.GetType().Name + ": " + e.Message);
            }
        }

        private static bool Ticks(MonoBehaviour behaviour)
        {
            GameObject go = behaviour.gameObject;
            return behaviour.enabled && InScene(go) && go.activeInHierarchy;
        }

        // A scene object, not destroyed and not part of a prefab.
        internal static bool InScene(GameObject go)
        {
            Transform t = go.transform;
            while (t.parent != null)
            {
                t = t.parent;
            }
            return !go.destroyed && !t.gameObject.prefab;
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour behaviour && InScene(component.gameObject))
            {
                Call(behaviour, "Awake");
            }
        }

        // The most derived declaration of the callback, private ones included, as Unity finds it.
        private static void Call(MonoBehaviour behaviour, string name)
        {
            Type type = behaviour.GetType();
            if (!lifecycle.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                lifecycle[(type, name)] = method;
            }
            if (method != null)
            {
                Run(() => method.Invoke(behaviour, null));
            }
        }

        internal static void Destroy(GameObject go)
        {
            go.transform.parent?.children.Remove(go.transform);
            go.transform.parent = null;
            MarkDestroyed(go);
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component component in go.components)
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviours.Remove(behaviour);
                }
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        internal static bool Alive(Transform t)
        {
            return t != null && !t.gameObject.destroyed;
        }

        /// <summary>
        /// A deep copy as Unity makes it: the object with its components and children, their public and
        /// serialized fields copied, and every reference into the original's hierarchy pointed at the copy's.
        /// </summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is MonoBehaviour)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            copy.transform.SetParent(parent, false);
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Value is MonoBehaviour behaviour)
                {
                    Awake(behaviour);
                }
            }
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.activeSelf = original.activeSelf;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.Attach(clone);
                map[component] = clone;
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        private static void CopyFields(object source, object target, Dictionary<object, object> map)
        {
            for (Type t = source.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                    {
                        field.SetValue(target, CopyValue(field.GetValue(source), map));
                    }
                }
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value is Object)
            {
                return map.TryGetValue(value, out object mapped) ? mapped : value;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            // An instance of a plain serializable class is shared between original and copy here;
            // Unity gives the clone its own copy.
            return value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene with that build index replaces the current one at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = sceneBuildIndex;
        }
    }
}
