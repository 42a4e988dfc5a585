/*
 * Links a price and a buy button to one player ability, which is found at startup by matching full
 * type names.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BuyableAbility : MonoBehaviour {
    public string abilityTypeName;
    public Ability ability;
    public GameObject buyButton;
    public Text priceText;

    public int price;
    public bool bought;

    /// <summary>
    /// In the editor, stores the chosen ability's type name so Awake can match it.
    /// </summary>
    private void OnValidate() {
        if (ability != null) {
            abilityTypeName = ability.GetType().FullName;
        }
    }

    public void Awake() {
        // The first match wins; with no match, ability keeps its serialized value.
        foreach (var item in Player.Instance.abilities) {
            string itemTypeName = item.GetType().FullName;

            if (string.Equals(itemTypeName, abilityTypeName)) {
                ability = item;
                break;
            }
        }
    }
}
