using System;
using System.Collections.Generic;
using LANRIDOR;
using UnityEngine;

public class SkinsShop : ShopPanel {

    [Serializable]
    public class Skin {
        public string name;
        public string description;
        public int price;
        public bool bought;
    }

    public static SkinsShop Instance { get; private set; }

    public List<Skin> skins;
    public int selectedSkin;
    private SkinShopItem[] items;

    /// <summary>
    /// Loads the selection and the purchases, and hands the items their skins in order.
    /// </summary>
    public override void Initialize() {
        if (initialized) {
            return;
        }
        initialized = true;
        Instance = this;
        selectedSkin = PlayerPrefs.GetInt("selectedSkin");

        items = GetComponentsInChildren<SkinShopItem>(true);
        for (int i = 0; i < items.Length; i++) {
            skins[i].bought = PlayerPrefs.GetInt("skinBought_" + i) != 0;
            items[i].skin = skins[i];
            items[i].index = i;
            items[i].shop = this;
        }
    }

    /// <summary>
    /// Selects an owned skin (skin 0 is always owned); an unowned one is bought instead, when the
    /// crystals suffice.
    /// </summary>
    public void SelectSkin(int index) {
        if (index == 0 || skins[index].bought) {
            selectedSkin = index;
            PlayerPrefs.SetInt("selectedSkin", index);
        }
        else if (FindObjectOfType<MenuManager>().SpendCrystals(skins[index].price)) {
            skins[index].bought = true;
            PlayerPrefs.SetInt("skinBought_" + index, 1);
            items[index].Bought = true;
        }
    }
}
