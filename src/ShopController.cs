/*
 * Runs a tabbed shop screen as a scene singleton, where each tab pairs a panel with a button
 * image. Initialize runs from Awake: it claims the static instance, then initializes every tab
 * panel and every ShopItem and PaidTab under this object, inactive ones included. Enabling the
 * object always reselects tab zero. SelectTab deactivates every panel, calling OnClose on those
 * that were active, swaps the button sprites and opens the chosen panel. A PaidTab that is not
 * bought also opens the buy screen, which is passed the previously selected tab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class ShopController : MonoBehaviour {

    [Serializable]
    public class Tab {
        public ShopPanel panel;
        public Image button;
    }

    private static ShopController instance = null;
    public static ShopController Instance {
        get {
            if (instance == null)
                instance = GameObject.FindObjectOfType<ShopController>();
            return instance;
        }
    }

    public Tab[] tabs;
    [HideInInspector]
    public int selectedTab = 0;

    public Sprite activeTabSprite;
    public Sprite inactiveTabSprite;

    public BuyTabScreen buyTabScreen;

    [NonSerialized]
    private bool initialized = false;

    public void Initialize() {
        if (!initialized) {
            // A second shop returns here without initializing and leaves the existing instance in
            // place. Because initialized stays false, a later call tries again.
            if (instance != null && instance != this) {
                Debug.Log("Больше одного магазина, ахтунг!");
                return;
            }
            instance = this;
            foreach (Tab tab in tabs) {
                tab.panel.Initialize();
            }
            initialized = true;

            ShopItem[] items = GetComponentsInChildren<ShopItem>(true);
            foreach (ShopItem item in items) {
                item.Initialize();
            }

            PaidTab[] paidTabs = GetComponentsInChildren<PaidTab>(true);
            foreach (PaidTab paidTab in paidTabs) {
                paidTab.Initialize();
            }
        }
    }

    private void Awake() {
        Initialize();
    }

    private void OnEnable() {
        SelectTab(0);
    }

    public void SelectTab(int index) {
        PaidTab paidTab = tabs[index].button.GetComponentInChildren<PaidTab>();
        if (paidTab != null && !paidTab.bought) {
            buyTabScreen.Show(paidTab, selectedTab);
        }

        foreach (Tab tab in tabs) {
            if (tab.panel.gameObject.activeSelf)
                tab.panel.OnClose();
            tab.panel.gameObject.SetActive(false);
            tab.button.sprite = inactiveTabSprite;
        }

        tabs[index].panel.gameObject.SetActive(true);
        tabs[index].button.sprite = activeTabSprite;
        tabs[index].panel.OnOpen();
        selectedTab = index;
    }
}
