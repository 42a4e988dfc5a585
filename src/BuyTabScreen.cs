using LANRIDOR;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Offers a locked paid tab for its price.
/// </summary>
public class BuyTabScreen : MonoBehaviour {
    public Text priceText;

    private PaidTab paidTab;
    private int previousTab;

    public void Show(PaidTab paidTab, int previousTab) {
        this.paidTab = paidTab;
        this.previousTab = previousTab;
        priceText.text = paidTab.price.ToString();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The buy button: with enough crystals the tab is paid for, unlocked and the screen closes.
    /// </summary>
    public void Buy() {
        if (FindObjectOfType<MenuManager>().SpendCrystals(paidTab.price)) {
            paidTab.Buy();
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The close button: back to the tab that was open before.
    /// </summary>
    public void Close() {
        gameObject.SetActive(false);
        ShopController.Instance.SelectTab(previousTab);
    }
}
