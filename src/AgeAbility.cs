using System.Collections.Generic;
using UnityEngine;

public class AgeAbility : CustomizeAbillity {
    /// <summary>
    /// The age models (prefabs), one of which is shown on the animal.
    /// </summary>
    public List<GameObject> ages;
    [SerializeField]
    private GameObject model;

    public override void AbilityStart() {
        totalObjects = ages.Count;
        base.AbilityStart();
    }

    protected override void Set() {
        if (model != null) {
            Destroy(model);
        }
        model = Instantiate(ages[selected], animal.transform);
    }
}
