// Stand-in for the Unity engine (outside code, not rebuilt): the few UnityEngine members that the
// project calls, so its scripts run outside the editor. Scenes are plain lists of objects, and
// nothing is rendered or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }

    public class Object {
        public string name { get; set; }

        /// <summary>Puts a fresh copy of the prefab in the scene and runs Awake on its scripts.</summary>
        public static GameObject Instantiate(GameObject original) {
            var copy = Resources.BuildPlaceholder(original);
            foreach (var behaviour in copy.Tree().SelectMany(go => go.Components).OfType<MonoBehaviour>().ToList()) {
                behaviour.CallAwake();
            }
            return copy;
        }

        /// <summary>
        /// Unlike Unity, which destroys at the end of the frame and accepts any object, this
        /// removes the whole tree from the scene at once. It also casts to GameObject, so passing a
        /// component throws.
        /// </summary>
        public static void Destroy(Object obj) {
            var gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            foreach (var go in gameObject.Tree().ToList()) {
                go.Destroyed = true;
                GameObject.Scene.Remove(go);
            }
        }

        /// <summary>Components of type T on the active objects of the scene, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object {
            // Unity makes no promise about the order of the results.
            return GameObject.Scene.Where(go => go.activeInHierarchy).SelectMany(go => go.Components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object {
        internal static readonly List<GameObject> Scene = new List<GameObject>();
        internal readonly List<Component> Components = new List<Component>();
        internal readonly Type PrefabScript;
        internal bool Destroyed;

        public GameObject(string name) {
            this.name = name;
            activeSelf = true;
            AddComponent(typeof(Transform));
            Scene.Add(this);
        }

        // A prefab asset: not in the scene, it only names the script that its copies carry.
        internal GameObject(string name, Type prefabScript) {
            this.name = name;
            PrefabScript = prefabScript;
        }

        public Transform transform => (Transform)Components[0];

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes. Unlike Unity, no OnEnable or OnDisable runs, and coroutines keep
        /// running on an inactive object.
        /// </summary>
        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T GetComponent<T>() {
            return Components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component {
            var component = (T)AddComponent(typeof(T));
            (component as MonoBehaviour)?.CallAwake();
            return component;
        }

        internal Component AddComponent(Type type) {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            Components.Add(component);
            return component;
        }

        internal IEnumerable<GameObject> Tree() {
            return new[] { this }.Concat(transform.Children.SelectMany(child => child.gameObject.Tree()));
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        public Vector3 position { get; set; }

        public Transform parent {
            get => _parent;
            set {
                _parent?._children.Remove(this);
                _parent = value;
                _parent?._children.Add(this);
            }
        }

        internal IEnumerable<Transform> Children => _children;

        /// <summary>
        /// Matches only direct children by exact name, while Unity's Find also takes
        /// slash-separated paths.
        /// </summary>
        public Transform Find(string childName) {
            return _children.FirstOrDefault(child => child.gameObject.name == childName);
        }
    }

    public class Behaviour : Component {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour {
        /// <summary>
        /// Runs up to the first yield at once, as Unity does, but returns nothing. Any yield other
        /// than WaitForSeconds resumes on the next Advance call rather than the next frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) {
            EngineLoop.Resume(this, routine);
        }

        internal void CallAwake() {
            GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>
    /// Has no channels, unlike Unity's r, g, b and a.
    /// </summary>
    public struct Color {
    }

    public class Animation : Behaviour {
        public void Play(string animationName) {
        }
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Behaviour {
        public AudioClip clip { get; set; }
        public float volume { get; set; }
        public bool loop { get; set; }

        public void PlayDelayed(float delay) {
        }
    }

    public class TextAsset : Object {
        public TextAsset(string text) {
            this.text = text;
        }

        public string text { get; }
    }

    public class WaitForSeconds {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds) {
            Seconds = seconds;
        }
    }

    /// <summary>
    /// The engine's clock and player loop: the host advances time, and coroutines whose wait is over
    /// resume in order. Coroutines of destroyed objects stop.
    /// </summary>
    public static class EngineLoop {
        private static readonly List<(float at, MonoBehaviour owner, IEnumerator routine)> Waiting = new List<(float, MonoBehaviour, IEnumerator)>();
        private static float _now;

        internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
            if (!owner.gameObject.Destroyed && routine.MoveNext()) {
                Waiting.Add((_now + ((routine.Current as WaitForSeconds)?.Seconds ?? 0f), owner, routine));
            }
        }

        public static void Advance(float seconds) {
            var end = _now + seconds + 0.0001f;
            while (Waiting.Count > 0) {
                var due = Waiting.OrderBy(w => w.at).First();
                if (due.at > end) break;
                Waiting.Remove(due);
                _now = due.at;
                Resume(due.owner, due.routine);
            }
            _now = end;
        }
    }

    /// <summary>
    /// Text data comes from the Resources folder beside the program. Sound clips and prefabs are blank
    /// placeholders: a prefab named N carries the script UiN, an Animation and an NGUI panel on its
    /// root, and a blank child object for each serialized reference.
    /// </summary>
    public static class Resources {
        public static T Load<T>(string path) where T : Object {
            if (typeof(T) == typeof(TextAsset)) {
                var file = System.IO.Directory.GetFiles(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
                return file == null ? null : new TextAsset(System.IO.File.ReadAllText(file)) { name = path } as T;
            }
            if (typeof(T) == typeof(AudioClip)) {
                return new AudioClip { name = path } as T;
            }
            var script = typeof(Resources).Assembly.GetTypes().FirstOrDefault(type => type.Name == "Ui" + path && type.IsSubclassOf(typeof(MonoBehaviour)));
            return script == null ? null : new GameObject(path, script) as T;
        }

        internal static GameObject BuildPlaceholder(GameObject prefab) {
            var root = new GameObject(prefab.name);
            root.AddComponent(typeof(Animation));
            root.AddComponent(typeof(UIPanel));
            FillSerializedReferences(root.AddComponent(prefab.PrefabScript));
            return root;
        }

        private static Component FillSerializedReferences(Component component) {
            var fields = component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (var field in fields.Where(f => f.IsDefined(typeof(SerializeField)) && f.FieldType.IsSubclassOf(typeof(Object)))) {
                var child = new GameObject(field.Name.TrimStart('_'));
                child.transform.parent = component.transform;
                field.SetValue(component, field.FieldType == typeof(GameObject) ? child : FillSerializedReferences(child.AddComponent(field.FieldType)));
            }
            return component;
        }
    }
}
