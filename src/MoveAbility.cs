/*
 * Each frame, shifts the animal along moveDirection at speed units per second.
 */
using UnityEngine;

public class MoveAbility : Ability {
    public float speed = 3;
    [HideInInspector]
    public Vector3 moveDirection;

    void Update() {
        animal.transform.position += moveDirection * speed * Time.deltaTime;
    }
}
