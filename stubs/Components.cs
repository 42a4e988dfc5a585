// Stand-in for the Unity engine's services and built-in components (Time, Debug, PlayerPrefs, the
// inspector attributes, Renderer, Collider, Animator, Camera, textures, sprites): only the members
// the game's scripts call. Nothing is drawn; a component keeps what it is given.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>Engine.Frame advances these.</summary>
    public static class Time {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class PropertyAttribute : Attribute { }

    public class HeaderAttribute : PropertyAttribute {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : PropertyAttribute {
        public RangeAttribute(float min, float max) { }
    }

    public class Renderer : Component {
        public Bounds bounds;
    }

    public class Collider : Component {
        public bool isTrigger;
    }

    /// <summary>Keeps the parameters it was given; a trigger stays set, as no state machine consumes it.</summary>
    public class Animator : Behaviour {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    }

    public class Camera : Behaviour {
        public RenderTexture targetTexture;
    }

    public class Texture : Object { }

    public class RenderTexture : Texture {
        public readonly int width, height, depth;

        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
    }

    public class Sprite : Object { }
}
