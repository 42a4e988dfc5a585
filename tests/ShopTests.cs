/*
 * Builds a whole menu shop. There is a player with moving, animation, eating and age abilities, a
 * MenuManager holding crystals, and a ShopController with three tabs: skins, ages, and a recording
 * panel locked behind a PaidTab tied to EatAbility. The tests switch tabs, buy the locked tab
 * through the buy screen, and buy and select skins. They also check that each shop item renders
 * its own mannequin. Several tests reload the scene and call BuildShop again to prove that
 * purchases, crystals and the selected skin come back from PlayerPrefs.
 */
using System.Collections.Generic;
using LANRIDOR;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu's shop: a skins tab, an ages tab and a paid tab that unlocks the player's eating.</summary>
public class ShopTests : SceneTest {
    /// <summary>
    /// Counts OnOpen and OnClose calls, so tab switching can be checked against how often the shop
    /// opens and closes this panel.
    /// </summary>
    class RecordingPanel : ShopPanel {
        public int opened, closed;
        public override void OnOpen() => opened++;
        public override void OnClose() => closed++;
    }

    /// <summary>
    /// Shared by the player's AgeAbility and the age items. BuildShop refills it for each build.
    /// </summary>
    readonly List<GameObject> ageModels = new List<GameObject>();
    readonly Sprite activeSprite = new Sprite(), inactiveSprite = new Sprite();
    Player player;
    MenuManager menu;
    ShopController shop;
    SkinsShop skins;
    AgesShop ages;
    RecordingPanel paidPanel;
    PaidTab paidTab;
    BuyTabScreen buyScreen;

    public ShopTests() {
        BuildShop();
    }

    /// <summary>
    /// Assembles the shop with its root inactive and switches it on last, so every component wakes
    /// with its fields set. Tests call it again after Engine.LoadScene(1) to see what was saved.
    /// </summary>
    void BuildShop() {
        // A reload drops the old objects, so the list is cleared and filled with fresh models for
        // the rebuilt scene.
        ageModels.Clear();
        ageModels.Add(new GameObject("Young"));
        ageModels.Add(new GameObject("Adult"));
        player = MakePlayer(obj => {
            obj.AddComponent<Animator>();
            obj.AddComponent<EatAbility>();
            AgeAbility age = obj.AddComponent<AgeAbility>();
            age.ages = ageModels;
            // Index 0, so the player wears the Young model.
            age.selected = 0;
        });
        menu = Add<MenuManager>("Menu");

        GameObject root = Inactive("Shop");
        shop = root.AddComponent<ShopController>();
        shop.activeTabSprite = activeSprite;
        shop.inactiveTabSprite = inactiveSprite;
        skins = Panel<SkinsShop>(root);
        // Fox, at price 0, is shown as owned from the start. Arctic fox at 30 and Golden fox at
        // 500 must be bought.
        skins.skins = new List<SkinsShop.Skin> { Skin("Fox", 0), Skin("Arctic fox", 30), Skin("Golden fox", 500) };
        foreach (var skin in skins.skins) {
            // One item per skin, matched by position, so items[1] shows the Arctic fox.
            SkinShopItem item = Item<SkinShopItem>(skins.transform);
            item.priceText = Add<Text>("Price", item.transform);
            item.stateText = Add<Text>("Owned", item.transform);
            item.skinName = Add<Text>("Name", item.transform);
            item.descriptionText = Add<Text>("Description", item.transform);
        }
        ages = Panel<AgesShop>(root);
        // Listed Adult then Young, the reverse of the player's ages, so the item texts follow this
        // list's order.
        ages.ageItems = new List<AgesShop.AgeItem> { new AgesShop.AgeItem { age = ageModels[1] }, new AgesShop.AgeItem { age = ageModels[0] } };
        foreach (var ageItem in ages.ageItems) {
            // The name Text goes under the panel, not the item, which shifts later items' stand
            // positions.
            Item<AgesShopItem>(ages.transform).ageName = Add<Text>("Age", ages.transform);
        }
        paidPanel = Panel<RecordingPanel>(root);
        // Tab indices: 0 is skins, 1 is ages, 2 is the paid panel.
        shop.tabs = new[] { Tab(skins), Tab(ages), Tab(paidPanel) };
        paidTab = Add<PaidTab>("Lock", shop.tabs[2].button.transform);
        paidTab.lockIcon = new GameObject("Lock icon");
        paidTab.price = 50;
        // Names the ability that buying this tab turns on, here the player's eating.
        paidTab.connectedAbilityTypeName = "EatAbility";
        shop.buyTabScreen = Add<BuyTabScreen>("Buy screen", root.transform);
        shop.buyTabScreen.priceText = Add<Text>("Price", shop.buyTabScreen.transform);
        // Hidden until a locked tab is selected.
        shop.buyTabScreen.gameObject.SetActive(false);
        buyScreen = shop.buyTabScreen;
        root.SetActive(true);
    }

    static SkinsShop.Skin Skin(string name, int price) => new SkinsShop.Skin { name = name, description = "A " + name, price = price };

    /// <summary>
    /// Every panel starts inactive, and the shop shows the selected one.
    /// </summary>
    static T Panel<T>(GameObject root) where T : ShopPanel => Inactive(typeof(T).Name, root.transform).AddComponent<T>();

    /// <summary>
    /// The tab button is an Image placed beside its panel, so the shop can swap its sprite.
    /// </summary>
    static ShopController.Tab Tab(ShopPanel panel) =>
        new ShopController.Tab { panel = panel, button = Add<Image>(panel.name + " tab", panel.transform.parent) };

    /// <summary>Every item plays a walk and a jump on its mannequin, where its Start allows it.</summary>
    static T Item<T>(Transform panel) where T : ShopItem {
        T item = Add<T>(typeof(T).Name, panel);
        item.skinImage = Add<RawImage>("Preview", item.transform);
        item.camera = Add<Camera>("Camera", item.transform);
        item.mannequinTarget = new GameObject("Stand").transform;
        // Counts the panel's children after the item has joined. On the skins panel that gives x =
        // 10, 20 and 30; on the ages panel the extra name Texts give 10 and 30. The distinct
        // targets keep the mannequins apart.
        item.mannequinTarget.position = new Vector3(panel.childCount * 10, 0, 0);
        // Sets both a bool and a trigger, so the mannequin test can find both on the animator.
        item.setAnimationBool = item.setAnimationTrigger = true;
        item.animationBoolToSet = "Walk";
        item.animationTriggerToSet = "Jump";
        return item;
    }

    [Fact]
    public void OpeningInitializesEverythingAndTabsSwitchPanels() {
        // Right after activation, with no frame run, every item already has a mannequin, including
        // items under inactive panels.
        Assert.All(shop.GetComponentsInChildren<ShopItem>(true), item => Assert.True(item.mannequin != null));
        Assert.Same(skins, SkinsShop.Instance);
        Assert.True(paidTab.lockIcon.activeSelf);
        // Tab 0 is selected on open.
        Assert.Same(activeSprite, shop.tabs[0].button.sprite);

        shop.SelectTab(1);
        // Only the selected tab's panel is active, and only its button carries the active sprite.
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(shop.tabs, tab => tab.panel.gameObject.activeSelf));
        Assert.Equal(new[] { inactiveSprite, activeSprite, inactiveSprite }, System.Array.ConvertAll(shop.tabs, tab => tab.button.sprite));
        shop.SelectTab(2);
        shop.SelectTab(0);
        shop.SelectTab(1);
        // Across the switches 1, 2, 0, 1 the paid panel is opened once and closed once, when it is
        // left for tab 0.
        Assert.Equal(1, paidPanel.opened);
        Assert.Equal(1, paidPanel.closed);
    }

    [Fact]
    public void LockedPaidTabIsBoughtOnTheBuyScreen() {
        EatAbility eating = player.GetAbility<EatAbility>();
        // Eating stays off until the paid tab is bought.
        Assert.False(eating.activated);
        shop.SelectTab(1);
        // Selecting the locked tab brings up the buy screen showing its price.
        shop.SelectTab(2);
        Assert.True(buyScreen.gameObject.activeSelf);
        Assert.Equal("50", buyScreen.priceText.text);
        buyScreen.Close();
        Assert.False(buyScreen.gameObject.activeSelf);
        // Closing the screen leaves the previous tab, 1, selected.
        Assert.Equal(1, shop.selectedTab);

        shop.SelectTab(2);
        menu.crystals = 20;
        // 20 is below the price of 50, so nothing is bought or spent.
        buyScreen.Buy();
        Assert.False(paidTab.bought);
        Assert.Equal(20, menu.crystals);

        menu.crystals = 80;
        // 80 covers the price. The tab unlocks, eating turns on, the screen closes, and 80 - 50 =
        // 30 crystals are saved.
        buyScreen.Buy();
        Assert.True(paidTab.bought);
        Assert.False(paidTab.lockIcon.activeSelf);
        Assert.True(eating.activated);
        Assert.False(buyScreen.gameObject.activeSelf);
        Assert.Equal(30, PlayerPrefs.GetInt("crystals"));
        // A reload and rebuild read the purchase and the 30 crystals back from PlayerPrefs.
        Engine.LoadScene(1);
        BuildShop();
        Assert.True(paidTab.bought);
        Assert.Equal(30, menu.crystals);
    }

    [Fact]
    public void PaidTabReloadsWhenTheSkinChanges() {
        // Marks the tab as bought while skin 0 is selected.
        paidTab.Buy();
        // Exactly the Arctic fox's price.
        menu.crystals = 30;
        skins.SelectSkin(1);
        skins.SelectSkin(1);
        // A frame lets the tab reload its state after the skin change. On skin 1 it reads as not
        // bought, and eating is turned off.
        Run(0.25f);
        Assert.False(paidTab.bought);
        Assert.False(player.GetAbility<EatAbility>().activated);

        skins.SelectSkin(0);
        // Back on skin 0, the earlier purchase is found again.
        Run(0.25f);
        Assert.True(paidTab.bought);
        // defaultBought makes the tab count as bought on skin 1 too.
        paidTab.defaultBought = true;
        skins.SelectSkin(1);
        Run(0.25f);
        Assert.True(paidTab.bought);
    }

    [Fact]
    public void SkinItemsSelectOwnedSkinsAndBuyAffordableOnes() {
        // In skin order: Fox, Arctic fox, Golden fox.
        SkinShopItem[] items = skins.GetComponentsInChildren<SkinShopItem>();
        Assert.True(items[0].stateText.gameObject.activeSelf);
        // Item 0 shows its owned state and hides its price.
        Assert.False(items[0].priceText.gameObject.activeSelf);
        Assert.True(items[1].priceText.gameObject.activeSelf);
        Assert.Equal("30", items[1].priceText.text);
        Assert.Equal("Arctic fox", items[1].skinName.text);

        menu.crystals = 40;
        // Selecting an unowned skin that can be afforded buys it, 40 - 30 = 10, but leaves skin 0
        // selected.
        items[1].Select();
        Assert.True(items[1].stateText.gameObject.activeSelf);
        Assert.Equal(10, menu.crystals);
        Assert.Equal(0, skins.selectedSkin);
        // 500 is beyond the 10 crystals left, so nothing is spent and the price stays shown.
        items[2].Select();
        Assert.Equal(10, menu.crystals);
        Assert.True(items[2].priceText.gameObject.activeSelf);
        // Selecting a skin that is already owned makes it the selected one.
        items[1].Select();
        Assert.Equal(1, skins.selectedSkin);

        // After a reload, skin 1 is still owned and selected, and skin 2 is still unowned.
        Engine.LoadScene(1);
        BuildShop();
        Assert.Equal(1, skins.selectedSkin);
        Assert.True(skins.GetComponentsInChildren<SkinShopItem>()[1].stateText.gameObject.activeSelf);
        Assert.False(skins.GetComponentsInChildren<SkinShopItem>()[2].stateText.gameObject.activeSelf);
    }

    [Fact]
    public void EachItemRendersItsOwnMannequinWhichPlaysItsAnimation() {
        ShopItem[] items = shop.GetComponentsInChildren<ShopItem>(true);
        // A set of the items' mannequins as large as the item list means no mannequin is shared.
        Assert.Equal(items.Length, new HashSet<Mannequin>(System.Array.ConvertAll(items, item => item.mannequin)).Count);
        foreach (ShopItem item in items) {
            // Each mannequin is an object other than the player. It stands at its item's target
            // and renders into the texture that the item's camera fills and its preview shows.
            Assert.NotSame(player.gameObject, item.mannequin.gameObject);
            Near(item.mannequinTarget.position, item.mannequin.transform.position);
            Assert.Same(item.mannequin.texture, item.skinImage.texture);
            Assert.Same(item.mannequin.texture, item.camera.targetTexture);
        }

        shop.SelectTab(1);
        // The ages panel gets a frame while shown, so its items' Start sets Walk and the Jump
        // trigger. The skins panel was hidden before any frame ran, so its mannequins never walk,
        // and the player's own animator is untouched.
        Run(0.25f);
        Animator ageAnimator = ages.GetComponentInChildren<AgesShopItem>().mannequin.animator;
        Assert.True(ageAnimator.GetBool("Walk"));
        Assert.True(ageAnimator.GetBool("Jump"));
        Assert.False(skins.GetComponentsInChildren<SkinShopItem>(true)[0].mannequin.animator.GetBool("Walk"));
        Assert.False(player.GetComponent<Animator>().GetBool("Walk"));
    }

    [Fact]
    public void AgeItemsShowTheirAgeOnTheirMannequin() {
        // One frame lets the age items dress their mannequins.
        Run(0.25f);
        AgesShopItem[] items = ages.GetComponentsInChildren<AgesShopItem>(true);

        // Item texts follow the panel's list: Adult, then Young.
        Assert.Equal(new[] { "Adult", "Young" }, System.Array.ConvertAll(items, item => item.ageName.text));
        Assert.Equal(1, items[0].mannequin.transform.childCount);
        // Item 0's mannequin carries one clone of the Adult model, and the player carries one
        // clone of its selected Young model.
        Assert.Equal("Adult(Clone)", items[0].mannequin.transform.GetChild(0).name);
        Assert.Equal(1, player.transform.childCount);
        Assert.Equal("Young(Clone)", player.transform.GetChild(0).name);
    }
}
