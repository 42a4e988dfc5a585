using System.Collections.Generic;
using UnityEngine;

public class Ability : MonoBehaviour {
    [HideInInspector]
    public Animal animal;
    [HideInInspector]
    public bool playerAbility;
    public float refreshTime = 1;

    private HashSet<object> deactivators = new HashSet<object>();

    /// <summary>
    /// A switched-off ability neither acts nor updates.
    /// </summary>
    public bool activated {
        get { return enabled; }
        set { enabled = value; }
    }

    public virtual void AbilityStart() {
    }

    public virtual void Act() {
    }

    public T GetAbility<T>() where T : Ability {
        return animal.GetAbility<T>();
    }

    /// <summary>
    /// The ability stays off while any deactivator holds it; each removes only its own hold.
    /// </summary>
    public void AddDeactivator(object deactivator) {
        deactivators.Add(deactivator);
        activated = false;
    }

    public void RemoveDeactivator(object deactivator) {
        deactivators.Remove(deactivator);
        activated = deactivators.Count == 0;
    }
}
