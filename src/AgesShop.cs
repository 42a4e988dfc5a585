using System;
using System.Collections.Generic;
using UnityEngine;

public class AgesShop : ShopPanel {

    [Serializable]
    public class AgeItem {
        public GameObject age;
    }

    public List<AgeItem> ageItems;

    /// <summary>
    /// Each item, in order, shows its age on its mannequin, which it makes first if need be.
    /// </summary>
    public override void Initialize() {
        if (initialized) {
            return;
        }
        initialized = true;

        AgesShopItem[] items = GetComponentsInChildren<AgesShopItem>(true);
        for (int i = 0; i < items.Length; i++) {
            items[i].shop = this;
            items[i].Initialize();
            items[i].SetAge(ageItems[i]);
        }
    }
}
