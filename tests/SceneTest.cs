using UnityEngine;
using Xunit;

// The stand-in's scene is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in an empty game scene (build index 1), at time scale 1, with no saved prefs.</summary>
public abstract class SceneTest {
    protected SceneTest() {
        Engine.LoadScene(1);
        Time.timeScale = 1;
        PlayerPrefs.DeleteAll();
    }

    /// <summary>Frames of step seconds (a binary fraction, so that times add up exactly) for the given seconds.</summary>
    protected static void Run(float seconds, float step = 0.25f) {
        for (int i = 0; i < Mathf.RoundToInt(seconds / step); i++) {
            Engine.Frame(step);
        }
    }

    protected static T Add<T>(string name, Transform parent = null) where T : Component {
        var obj = new GameObject(name);
        obj.transform.parent = parent;
        return obj.AddComponent<T>();
    }

    /// <summary>An object that wakes only when the test has filled it in and calls SetActive(true), as a scene's would.</summary>
    protected static GameObject Inactive(string name, Transform parent = null) {
        var obj = new GameObject(name);
        obj.SetActive(false);
        obj.transform.parent = parent;
        return obj;
    }

    /// <summary>The player, with the MoveAbility that Player drives, and the other abilities the test adds first.</summary>
    protected static Player MakePlayer(System.Action<GameObject> addAbilities = null) {
        var obj = new GameObject("Player");
        obj.AddComponent<MoveAbility>();
        addAbilities?.Invoke(obj);
        return obj.AddComponent<Player>();
    }

    protected static void Near(Vector3 expected, Vector3 actual) {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, was {actual}");
    }
}
