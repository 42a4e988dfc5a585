/*
 * Shop entry for one skin that fills in its price, name and description, shows either its price or
 * its owned state, and passes a selection to the shop by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinShopItem : ShopItem {
    public Text priceText;
    public Text stateText;
    public Text skinName;
    public Text descriptionText;

    public int price;
    public int index;

    public SkinsShop.Skin skin;

    public SkinsShop shop;

    void Start() {
        Initialize();
    }

    /// <summary>
    /// Write-only: shows the price text when not bought and the state text when bought.
    /// </summary>
    public bool Bought {
        set {
            priceText.gameObject.SetActive(!value);
            stateText.gameObject.SetActive(value);
        }
    }

    public override void Initialize() {
        if (!initialized) {
            base.Initialize();
            priceText.text = skin.price.ToString();

            // The skin at index 0 always counts as owned.
            Bought = index == 0 || skin.bought;

            skinName.text = skin.name;
            descriptionText.text = skin.description;
        }
    }

    public void Select() {
        shop.SelectSkin(index);
    }
}
