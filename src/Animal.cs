using System.Collections.Generic;
using UnityEngine;

public class Animal : MonoBehaviour {
    public float size = 1;
    public List<Ability> abilities;
    private float[] actTimers;

    /// <summary>
    /// Gathers the abilities on the animal and its children and tells each its animal before any of
    /// them starts, since an ability looks up the others in AbilityStart.
    /// </summary>
    protected virtual void Awake() {
        abilities = new List<Ability>(GetComponentsInChildren<Ability>());
        foreach (Ability ability in abilities) {
            ability.animal = this;
            ability.playerAbility = this is Player;
        }
        foreach (Ability ability in abilities) {
            ability.AbilityStart();
        }
        actTimers = new float[abilities.Count];
    }

    public T GetAbility<T>() where T : Ability {
        foreach (Ability ability in abilities) {
            if (ability is T) {
                return (T)ability;
            }
        }
        return null;
    }

    /// <summary>
    /// Each activated ability acts once every refreshTime seconds of game time.
    /// </summary>
    protected virtual void Update() {
        for (int i = 0; i < abilities.Count; i++) {
            if (!abilities[i].activated) {
                continue;
            }
            actTimers[i] += Time.deltaTime;
            if (actTimers[i] >= abilities[i].refreshTime) {
                actTimers[i] -= abilities[i].refreshTime;
                abilities[i].Act();
            }
        }
    }
}
