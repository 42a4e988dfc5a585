/*
 * A stat such as Health; every write through Value is clamped, so 100 − 120 damage leaves 0.
 */
using UnityEngine;

public class StatAbility : Ability {
    public float maxValue = 100;
    [SerializeField]
    private float value = 100;

    /// <summary>
    /// Held between 0 and maxValue.
    /// </summary>
    public float Value {
        get { return value; }
        set { this.value = Mathf.Clamp(value, 0, maxValue); }
    }
}
