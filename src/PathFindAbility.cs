using UnityEngine;

public class PathFindAbility : Ability {
    public float reachDistance = 1;
    [HideInInspector]
    public Transform target;
    private MoveAbility moveAbility;

    /// <summary>
    /// True within reachDistance of the target, or when there is none.
    /// </summary>
    public bool TargetReached {
        get { return target == null || Vector3.Distance(animal.transform.position, target.position) <= reachDistance; }
    }

    public override void AbilityStart() {
        base.AbilityStart();
        moveAbility = GetAbility<MoveAbility>();
    }

    /// <summary>
    /// Steers straight at the target and stops once it is reached.
    /// </summary>
    void Update() {
        moveAbility.moveDirection = TargetReached ? Vector3.zero : (target.position - animal.transform.position).normalized;
    }
}
