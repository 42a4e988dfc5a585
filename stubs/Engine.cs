// Stand-in for the Unity engine's player loop: the scene's objects, the messages it sends to scripts
// (Awake, OnEnable, Start, Update, LateUpdate), coroutines, delayed Destroy and Instantiate.
// Engine's public members are the host's inputs: the example and tests load a scene, set the
// joystick and run frames; the game's code never calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine {
    public static class Engine {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int buildIndex;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static int frame;

        /// <summary>Destroys every object of the scene and makes the scene of this build index active, empty.</summary>
        public static void LoadScene(int index) {
            foreach (GameObject obj in objects.ToArray()) {
                Kill(obj);
            }
            coroutines.Clear();
            pendingDestroys.Clear();
            CrossPlatformInputManager.axes.Clear();
            buildIndex = index;
        }

        /// <summary>The joystick's axis ("Horizontal", "Vertical"), from -1 to 1.</summary>
        public static void SetAxis(string name, float value) => CrossPlatformInputManager.axes[name] = value;

        /// <summary>
        /// One frame of step unscaled seconds: pending Starts, Update, coroutines, LateUpdate, then
        /// the objects whose Destroy time has come.
        /// </summary>
        public static void Frame(float step) {
            // Unlike Unity's loop, a frame here sends no FixedUpdate, and time advances only when
            // the host calls Frame.
            frame++;
            Time.unscaledDeltaTime = step;
            Time.realtimeSinceStartup += step;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;

            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject obj in objects.ToArray()) {
                foreach (Component component in obj.components) {
                    if (component is MonoBehaviour behaviour && Running(behaviour)) behaviours.Add(behaviour);
                }
            }
            foreach (MonoBehaviour behaviour in behaviours) {
                if (!behaviour.started && Running(behaviour)) {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours) {
                if (Running(behaviour)) Send(behaviour, "Update");
            }
            foreach (Coroutine routine in coroutines.ToArray()) {
                if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy) {
                    routine.stopped = true;
                }
                else if (!routine.stopped && routine.lastFrame < frame && Time.time >= routine.resumeTime) {
                    Resume(routine);
                }
            }
            coroutines.RemoveAll(routine => routine.stopped);
            foreach (MonoBehaviour behaviour in behaviours) {
                if (Running(behaviour)) Send(behaviour, "LateUpdate");
            }
            foreach (KeyValuePair<Object, float> pending in pendingDestroys.ToArray()) {
                if (pending.Value <= Time.time) {
                    pendingDestroys.Remove(pending);
                    DestroyNow(pending.Key);
                }
            }
        }

        static bool Running(Behaviour behaviour) =>
            !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        /// <summary>Calls the message on the most derived class that declares it, private or not.</summary>
        internal static void Send(Component component, string message) {
            Type type = component.GetType();
            string key = type.FullName + "." + message;
            if (!messages.TryGetValue(key, out MethodInfo method)) {
                for (Type t = type; method == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType) {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[key] = method;
            }
            // DoNotWrapExceptions lets a script's exception escape Frame and stop the rest of the
            // frame, whereas Unity logs it and goes on with the other scripts.
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>Awake, then OnEnable when the component is enabled.</summary>
        internal static void Wake(Component component) {
            component.awoken = true;
            Send(component, "Awake");
            if (component is Behaviour behaviour && behaviour.enabled && component.gameObject.activeInHierarchy) {
                Send(component, "OnEnable");
            }
        }

        /// <summary>An object just became active in the hierarchy: its components and its active children wake or are enabled.</summary>
        internal static void Activate(GameObject obj) {
            foreach (Component component in obj.components.ToArray()) {
                if (!obj.activeInHierarchy) return;
                if (!component.awoken) Wake(component);
                else if (component is Behaviour behaviour && behaviour.enabled) Send(component, "OnEnable");
            }
            foreach (Transform child in obj.transform.children.ToArray()) {
                if (child.gameObject.activeSelf) Activate(child.gameObject);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        static void Resume(Coroutine coroutine) {
            coroutine.lastFrame = frame;
            if (!coroutine.routine.MoveNext()) {
                coroutine.stopped = true;
                return;
            }
            // Any yielded value but WaitForSeconds resumes on the next frame here, whereas Unity
            // waits for a yielded coroutine to run to its end.
            coroutine.resumeTime = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        internal static void Destroy(Object obj, float t) =>
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));

        /// <summary>
        /// Neither branch nor Kill sends OnDisable or OnDestroy, which Unity sends to what it
        /// destroys, on Destroy or when a scene unloads.
        /// </summary>
        static void DestroyNow(Object obj) {
            if (obj is GameObject gameObject) {
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                gameObject.transform.parentTransform = null;
                Kill(gameObject);
            }
            else if (obj is Component component) {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        static void Kill(GameObject obj) {
            obj.destroyed = true;
            objects.Remove(obj);
            foreach (Component component in obj.components) {
                component.destroyed = true;
            }
            foreach (Transform child in obj.transform.children) {
                Kill(child.gameObject);
            }
        }

        internal static T Find<T>() where T : Object {
            foreach (GameObject obj in objects) {
                if (!obj.activeInHierarchy) continue;
                foreach (Component component in obj.components) {
                    if (component is T found) return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies the object, its children and their components. What pointed into the original's
        /// hierarchy points into the copy's; lists, arrays and [Serializable] classes are copied, as
        /// Unity serializes them; other fields keep what the new component starts with.
        /// </summary>
        internal static GameObject Instantiate(GameObject original, Transform parent) {
            var copies = new Dictionary<object, object>();
            GameObject copy = CopyTree(original, copies);
            foreach (KeyValuePair<object, object> pair in copies) {
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, copies);
            }
            copy.name = original.name + "(Clone)";
            if (parent == null) {
                copy.transform.localPosition = original.transform.position;
                copy.transform.localRotation = original.transform.rotation;
            }
            else {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            if (copy.activeInHierarchy) Activate(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<object, object> copies) {
            var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components) {
                copies[component] = copy.AddRaw(component.GetType());
            }
            foreach (Transform child in original.transform.children) {
                Transform childCopy = CopyTree(child.gameObject, copies).transform;
                childCopy.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy);
            }
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> copies) {
            for (Type type = from.GetType(); type != null; type = type.BaseType) {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (field.IsDefined(typeof(NonSerializedAttribute)) || field.IsInitOnly || !field.IsPublic && !field.IsDefined(typeof(SerializeField))) continue;
                    field.SetValue(to, CopyValue(field.GetValue(from), copies));
                }
            }
        }

        static object CopyValue(object value, Dictionary<object, object> copies) {
            switch (value) {
                case null:
                case string _:
                    return value;
                case Object obj:
                    return copies.TryGetValue(obj, out object copy) ? copy : obj;
                case Array array:
                    var arrayCopy = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++) {
                        arrayCopy.SetValue(CopyValue(array.GetValue(i), copies), i);
                    }
                    return arrayCopy;
                case IList list:
                    var listCopy = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list) {
                        listCopy.Add(CopyValue(item, copies));
                    }
                    return listCopy;
            }
            Type type = value.GetType();
            // A reference to a class without [Serializable] is shared with the original here,
            // while Unity leaves such a field of the copy at the value its new component starts
            // with.
            if (type.IsValueType || !type.IsDefined(typeof(SerializableAttribute), false)) return value;
            object instance = Activator.CreateInstance(type);
            CopyFields(value, instance, copies);
            return instance;
        }
    }
}
