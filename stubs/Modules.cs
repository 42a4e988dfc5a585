// Stand-in for the Unity engine's UI, scene and input modules (UnityEngine.UI,
// UnityEngine.SceneManagement, UnityEngine.EventSystems, UnityStandardAssets.CrossPlatformInput):
// only the members the game's scripts call. Nothing is drawn; a UI component keeps its values.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI {
    public class Graphic : MonoBehaviour {
        public Color color = Color.white;

        public RectTransform rectTransform => GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>();
    }

    public class Text : Graphic {
        public string text;
    }

    public class Image : Graphic {
        public Sprite sprite;
        [SerializeField]
        float fill = 1;

        /// <summary>Held between 0 and 1.</summary>
        public float fillAmount {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }
    }

    public class RawImage : Graphic {
        public Texture texture;
    }

    public class Button : MonoBehaviour {
        public bool interactable = true;
    }

    public class LayoutGroup : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public int buildIndex { get; internal set; }
    }

    /// <summary>The active scene is the one Engine.LoadScene loaded.</summary>
    public static class SceneManager {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.buildIndex };
    }
}

namespace UnityEngine.EventSystems { }

namespace UnityStandardAssets.CrossPlatformInput {
    /// <summary>The joystick's axes, as Engine.SetAxis left them.</summary>
    public static class CrossPlatformInputManager {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0;
    }
}
