/*
 * Makes an object edible. Eating advances a progress fraction by damage divided by size. When
 * progress reaches 1, the eater is notified and the object is removed, or reset if infinite. Check
 * finds or attaches the component. Awake derives a size when none is set and gathers the
 * non-trigger colliders, which SetTrigger later switches together.
 */
using UnityEngine;
using System.Collections.Generic;

public class Food : MonoBehaviour {
    public bool infinite;
    public float size;
    public float healthRestore = 15;
    public float satietyRestore = 15;
    public float progress;
    public bool isSpecial;
    public bool needToDestroyParent;
    public List<Collider> colliders;

    /// <summary>
    /// Looks on the object first, then its parents, and otherwise adds a new Food, copying size
    /// from an Animal and marking it special if that animal has a BossAbility.
    /// </summary>
    public static Food Check (GameObject target) {
        if (target == null) {
            return null;
        }
        var food = target.GetComponent<Food>();
        if (food == null) {
            food = target.GetComponentInParent<Food>();
        }
        if (food == null) {
            food = target.AddComponent<Food>();
            var animal = target.GetComponent<Animal>();
            if (animal != null) {
                food.size = animal.size;
                if (animal.GetAbility<BossAbility>() != null) {
                    food.isSpecial = true;
                }
            }
        }
        return food;
    }
    
	void Awake () {
        // A size of zero means unset, so it becomes the sum of the bounds diagonals of every child
        // renderer.
        if (size == 0) {
            var renderers = GetComponentsInChildren<Renderer>();
            foreach (var render in renderers) {
                size += render.bounds.size.magnitude;
            }
        }
        colliders = new List<Collider>(GetComponentsInChildren<Collider>());
        for (int i = 0; i < colliders.Count; i++) {
            if (colliders[i].isTrigger) {
                // Stepping i back keeps the index on the element that shifted into the removed
                // slot.
                colliders.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Returns only the progress gained by this bite, capped at 1; e.g. size 10, progress 0.9,
    /// damage 5 gives progress 1.4 and returns 0.1.
    /// </summary>
    public float Eat(EatAbility target, float damage) {
        float startProgress = (progress < 1) ? progress : 1;
        if (progress < 1) {
            progress += damage / size;
            if (progress >= 1) {
                target.Ate(size);
                if (!infinite) {
                    // Moves the object far above the scene while the delayed destroy is pending.
                    transform.position = Vector3.down * -999999;
                    Destroy(gameObject, 1);
                    // The parent is destroyed slightly later, only when this object is its last
                    // child.
                    if (needToDestroyParent && transform.parent.childCount == 1) {
                        Destroy(transform.parent.gameObject, 1.1f);
                    }
                }
                else {
                    progress = 0;
                }
            }
        }
        float current = (progress < 1) ? progress : 1;
        return current - startProgress;
    }

    public void SetTrigger(bool isTrigger) {
        foreach (var collider in colliders) {
            collider.isTrigger = isTrigger;
        }
    }
}
