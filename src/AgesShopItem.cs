/*
 * Shop entry that shows one age on its mannequin and labels it with that age's name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AgesShopItem : ShopItem {
    public Text ageName;
    public Text descriptionText;

    public AgeAbility ageAbility;

    public AgesShop shop;

    public void SetAge(AgesShop.AgeItem ageItem) {
        if (ageAbility == null) {
            ageAbility = mannequin.GetAbility<AgeAbility>();
        }

        // IndexOf yields -1 when the age is not in the ability's list.
        ageAbility.SetCustom(ageAbility.ages.IndexOf(ageItem.age));
        ageName.text = ageItem.age.name;
    }
}
