// Stand-in for the Unity engine's objects (Object, GameObject, Component, MonoBehaviour, Transform,
// coroutines): only the members the game's scripts call. The lifecycle that runs them is in Engine.cs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>As in Unity, a destroyed object equals null.</summary>
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        /// <summary>
        /// Gives only the name; Unity's ToString also appends the type in parentheses.
        /// </summary>
        public override string ToString() => name;

        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
        public static GameObject Instantiate(GameObject original) => Engine.Instantiate(original, null);
        public static GameObject Instantiate(GameObject original, Transform parent) => Engine.Instantiate(original, parent);
        public static T FindObjectOfType<T>() where T : Object => Engine.Find<T>();
    }

    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = new Transform { go = this };
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Deactivating sends nothing in this stub, while Unity calls OnDisable on the object's
        /// enabled behaviours.
        /// </summary>
        public void SetActive(bool value) {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!wasActive && activeInHierarchy) {
                Engine.Activate(this);
            }
        }

        public T AddComponent<T>() where T : Component {
            T component = (T)AddRaw(typeof(T));
            if (activeInHierarchy) {
                Engine.Wake(component);
            }
            return component;
        }

        internal Component AddRaw(System.Type type) {
            var component = (Component)System.Activator.CreateInstance(type, true);
            component.go = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() {
            foreach (Component component in components) {
                if (component is T found) return found;
            }
            return default;
        }

        /// <summary>
        /// Searches inactive objects as well, unlike Unity's default, which returns only components
        /// on active objects.
        /// </summary>
        public T GetComponentInParent<T>() {
            for (Transform t = transform; t != null; t = t.parent) {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive) {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component component in components) {
                if (component is T t) found.Add(t);
            }
            foreach (Transform child in transform.children) {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        public T GetComponentInChildren<T>() {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default;
        }
    }

    public class Component : Object {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
    }

    public class Behaviour : Component {
        [SerializeField]
        internal bool isEnabled = true;

        public bool enabled {
            get => isEnabled;
            // Disabling sends nothing in this stub, whereas Unity calls OnDisable.
            set {
                if (isEnabled == value) return;
                isEnabled = value;
                if (value && awoken && go.activeInHierarchy) {
                    Engine.Send(this, "OnEnable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(Coroutine routine) => routine.stopped = true;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool stopped;
        internal float resumeTime;
        internal int lastFrame;
    }

    /// <summary>Local position, rotation and scale under a parent; world values are worked out from them.</summary>
    public class Transform : Component {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Transform parent {
            get => parentTransform;
            set => SetParent(value);
        }

        /// <summary>Keeps the world position and rotation.</summary>
        public void SetParent(Transform newParent) {
            // Only position and rotation are kept; Unity's SetParent also changes localScale so
            // that the world scale stays the same.
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set {
                if (parent == null) {
                    localPosition = value;
                    return;
                }
                Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position), scale = parent.lossyScale;
                localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
            }
        }

        public Quaternion rotation {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }
    }

    /// <summary>A UI object's rectangle; here only its size.</summary>
    public class RectTransform : Component {
        public Vector2 sizeDelta;
    }
}
