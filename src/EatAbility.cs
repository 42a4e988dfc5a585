using LANRIDOR;
using UnityEngine;

public class EatAbility : Ability {

    /// <summary>
    /// Called by the food once it is eaten whole; the player scores its size, rounded.
    /// </summary>
    public void Ate(float size) {
        if (playerAbility) {
            GameManager.Instance.scores += Mathf.RoundToInt(size);
        }
    }
}
