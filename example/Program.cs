// The start: plays the engine's and the player's part. It builds the menu scene (build index 0) and
// the game scene (1) with the game's classes and the values a scene would give them, runs frames
// through the engine stand-in, presses buttons, moves the joystick and prints what the game computed.
using System.Collections.Generic;
using LANRIDOR;
using UnityEngine;
using UnityEngine.UI;

// The menu runs first: its purchases change the crystals in PlayerPrefs, which survive LoadScene
// and are read again by GameManager.Start in the game scene.
MenuScene();
GameScene();

static void MenuScene() {
    System.Console.WriteLine("== Menu scene");
    Engine.LoadScene(0);
    // Set before MenuManager is added, since its Awake copies crystals and xp from PlayerPrefs.
    PlayerPrefs.SetInt("crystals", 120);
    PlayerPrefs.SetInt("xp", 40);
    var ages = new List<GameObject> { new GameObject("Cub"), new GameObject("Adult") };
    Player player = MakePlayer(obj => {
        obj.AddComponent<Animator>();
        AgeAbility age = obj.AddComponent<AgeAbility>();
        age.ages = ages;
        age.selected = 0;
    });
    // Reached through FindObjectOfType, which skips inactive objects, so it needs an active object
    // of its own.
    Add<MenuManager>("MenuManager");
    Text crystals = Counter(CounterType.Crystals), xp = Counter(CounterType.Xp);

    GameObject rewardPanel = Inactive("DailyReward");
    DailyReward reward = rewardPanel.AddComponent<DailyReward>();
    reward.dayImages = new[] { Add<Image>("Day 1", rewardPanel.transform), Add<Image>("Day 2", rewardPanel.transform) };
    reward.dayImages[0].sprite = new Sprite { name = "one crystal" };
    reward.dayImages[1].sprite = new Sprite { name = "five crystals" };
    reward.todayImage = Add<Image>("Today", rewardPanel.transform);
    rewardPanel.SetActive(true);

    GameObject shopRoot = Inactive("Shop");
    ShopController shop = shopRoot.AddComponent<ShopController>();
    // The panels are inactive children, so activating the shop root leaves them off;
    // GetComponentsInChildren(true) in Initialize still finds their items.
    SkinsShop skins = Inactive("Skins", shopRoot.transform).AddComponent<SkinsShop>();
    skins.skins = new List<SkinsShop.Skin> {
        new SkinsShop.Skin { name = "Grey wolf", description = "The pack's colour", price = 0 },
        new SkinsShop.Skin { name = "Snow wolf", description = "Unseen in winter", price = 60 },
        new SkinsShop.Skin { name = "Black wolf", description = "Unseen at night", price = 300 } };
    var skinItems = new List<SkinShopItem>();
    // One item per skin, in the same order: SkinsShop.Initialize pairs items[i] with skins[i], so
    // an item beyond the last skin would make it throw.
    foreach (SkinsShop.Skin skin in skins.skins) {
        SkinShopItem item = ShopItemOn<SkinShopItem>(skins.transform);
        item.priceText = Add<Text>("Price", item.transform);
        item.stateText = Add<Text>("Owned", item.transform);
        item.stateText.text = "owned";
        item.skinName = Add<Text>("Name", item.transform);
        item.descriptionText = Add<Text>("Description", item.transform);
        skinItems.Add(item);
    }
    AgesShop agesShop = Inactive("Ages", shopRoot.transform).AddComponent<AgesShop>();
    agesShop.ageItems = new List<AgesShop.AgeItem>();
    // AgesShop.Initialize likewise pairs the i-th AgesShopItem with ageItems[i]; the ageName text
    // is parented to the panel, not to the item.
    foreach (GameObject age in ages) {
        agesShop.ageItems.Add(new AgesShop.AgeItem { age = age });
        ShopItemOn<AgesShopItem>(agesShop.transform).ageName = Add<Text>("Age", agesShop.transform);
    }
    ShopPanel abilitiesPanel = Inactive("Abilities", shopRoot.transform).AddComponent<ShopPanel>();
    // Index 2 is the abilities tab, whose button carries the PaidTab set up next; SelectTab(2)
    // picks it.
    shop.tabs = new ShopController.Tab[3];
    ShopPanel[] panels = { skins, agesShop, abilitiesPanel };
    for (int i = 0; i < panels.Length; i++) {
        shop.tabs[i] = new ShopController.Tab { panel = panels[i], button = Add<Image>(panels[i].name + " tab", shopRoot.transform) };
    }
    PaidTab paidTab = Add<PaidTab>("Lock", shop.tabs[2].button.transform);
    paidTab.lockIcon = new GameObject("Lock icon");
    paidTab.price = 50;
    paidTab.connectedAbilityTypeName = "AgeAbility";
    shop.buyTabScreen = Add<BuyTabScreen>("Buy screen", shopRoot.transform);
    shop.buyTabScreen.priceText = Add<Text>("Price", shop.buyTabScreen.transform);
    // Hidden until BuyTabScreen.Show fills in the tab and price and turns it on.
    shop.buyTabScreen.gameObject.SetActive(false);
    shopRoot.SetActive(true);
    Run(1);

    System.Console.WriteLine($"abilities switched off: {player.abilities.TrueForAll(ability => !ability.activated)}; today's reward: {reward.todayImage.sprite}");
    PrintShop();
    System.Console.WriteLine("press: Snow wolf (buys it), Snow wolf (selects it), the abilities tab, then Buy");
    // Via SelectSkin, the first press buys the unowned Snow wolf, 120 − 60 leaving 60 crystals;
    // the second finds it bought and selects it, saving selectedSkin 1.
    skinItems[1].Select();
    skinItems[1].Select();
    Run(0.25f);
    shop.SelectTab(2);
    System.Console.WriteLine($"buy screen open: {shop.buyTabScreen.gameObject.activeSelf}, price {shop.buyTabScreen.priceText.text}");
    // Spends 50 of the 60 left, leaving 10, unlocks the tab and hides the screen; with too few
    // crystals the screen would stay open.
    shop.buyTabScreen.Buy();
    Run(0.5f);
    PrintShop();

    void PrintShop() {
        foreach (SkinShopItem item in skinItems) {
            Text label = item.stateText.gameObject.activeSelf ? item.stateText : item.priceText;
            System.Console.WriteLine($"  {item.skinName.text}: {label.text}");
        }
        // true takes in the items under the inactive Ages panel.
        foreach (AgesShopItem item in agesShop.GetComponentsInChildren<AgesShopItem>(true)) {
            System.Console.WriteLine($"  age item {item.ageName.text}, its mannequin wears {item.mannequin.transform.GetChild(0).name}");
        }
        System.Console.WriteLine($"  selected skin {skins.selectedSkin}; abilities tab bought: {paidTab.bought}; crystals {crystals.text}, xp {xp.text}");
    }
}

static void GameScene() {
    System.Console.WriteLine("== Game scene");
    // Destroys the menu objects and clears the axes but keeps PlayerPrefs.
    Engine.LoadScene(1);
    GameManager game = Add<GameManager>("GameManager");
    game.mapMarksContainer = new GameObject("Map marks").transform;
    BotManager bots = Add<BotManager>("BotManager");
    bots.wayPoints = new List<Transform> { At(new GameObject("Lake").transform, 15, 0), At(new GameObject("Hill").transform, -15, 10) };

    Player player = MakePlayer(obj => {
        obj.AddComponent<Health>();
        // Under Animal.Update the timer gains each frame's deltaTime and Act fires on reaching
        // refreshTime, so water acts every 8 frames of 0.25 s.
        obj.AddComponent<WaterStat>().refreshTime = 2;
        // The order is free: Animal.Awake hands every ability its animal before any AbilityStart,
        // where SleepAbility looks up Sleepinness and MoveAbility.
        obj.AddComponent<Sleepinness>();
        obj.AddComponent<SleepAbility>();
        obj.AddComponent<EatAbility>();
    });
    // Added inactive so its local pose, 6 up and 8 behind, pitched down 30°, is set before
    // CameraRig wakes.
    CameraRig rig = Add<CameraRig>("Camera", player.transform, false);
    rig.transform.localPosition = new Vector3(0, 6, -8);
    rig.transform.eulerAngles = new Vector3(30, 0, 0);
    rig.gameObject.SetActive(true);

    // Animal goes on after the abilities Bot adds, so its Awake gathers them.
    GameObject deer = Bot("Deer", 5, 5);
    deer.AddComponent<PeacefulAbility>();
    deer.AddComponent<Animal>();
    GameObject boar = Bot("Boar", -5, 5);
    boar.AddComponent<PeacefulAbility>();
    boar.AddComponent<AgressiveAbility>();
    boar.AddComponent<NeutralAbility>();
    boar.AddComponent<Animal>();
    GameObject bear = Bot("Bear", 0, 40);
    AgressiveAbility bearAnger = bear.AddComponent<AgressiveAbility>();
    bear.AddComponent<BossAbility>();
    bear.AddComponent<Animal>().size = 30;
    Food melon = Add<Food>("Melon");
    // Once it is eaten whole, EatAbility.Ate adds Mathf.RoundToInt(12.6) = 13 to the scores.
    melon.size = 12.6f;

    GameObject hud = Inactive("HUD");
    UIController ui = hud.AddComponent<UIController>();
    ui.moneyCounters = new[] { Add<Text>("Money", hud.transform) };
    hud.SetActive(true);
    Text scores = Counter(CounterType.Scores);

    Engine.SetAxis("Horizontal", 1);
    Engine.SetAxis("Vertical", 0.5f);
    Run(4);
    Engine.SetAxis("Horizontal", 0);
    Engine.SetAxis("Vertical", 0);
    System.Console.WriteLine("the player bit the melon twice; the boar was hurt; the bear was calmed and carried off");
    melon.Eat(player.GetAbility<EatAbility>(), 8);
    melon.Eat(player.GetAbility<EatAbility>(), 8);
    // Value clamps to 0..maxValue: 100 − 20 = 80.
    boar.GetComponent<Health>().ApplyDamage(20, false, false);
    // Animal.Update now skips the bear's anger, so Act stops retargeting; the path target keeps
    // its last value until this same object removes its hold.
    bearAnger.AddDeactivator(game);
    bear.transform.position = new Vector3(0, 0, 80);
    Run(3);
    // This is 10 when both menu purchases went through.
    ui.SetMoney(game.crystals);

    Vector3 camera = rig.transform.position;
    System.Console.WriteLine($"player at {player.transform.position}, camera at {camera}; health {player.GetAbility<Health>().Value:F1}, water {player.GetAbility<WaterStat>().Value:F1}, sleepinness {player.GetAbility<Sleepinness>().Value:F1}");
    System.Console.WriteLine($"scores {scores.text}, money {ui.moneyCounters[0].text}");
    foreach (GameObject bot in new[] { deer, boar, bear }) {
        // Prints "nothing" for a bot whose target was never set.
        System.Console.WriteLine($"{bot.name} at {bot.transform.position}, heading for {bot.GetComponent<PathFindAbility>().target?.name ?? "nothing"}");
    }
}

static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component {
    GameObject obj = active ? new GameObject(name) : Inactive(name);
    obj.transform.parent = parent;
    return obj.AddComponent<T>();
}

/// An object the scene fills in before it wakes.
static GameObject Inactive(string name, Transform parent = null) {
    var obj = new GameObject(name);
    obj.SetActive(false);
    obj.transform.parent = parent;
    return obj;
}

// Places the transform on the ground plane, y 0, and returns it for chaining.
static Transform At(Transform transform, float x, float z) {
    transform.position = new Vector3(x, 0, z);
    return transform;
}

// Player goes on last so its Awake, which gathers abilities as Animal's does, finds MoveAbility
// and every ability the caller added.
static Player MakePlayer(System.Action<GameObject> addAbilities) {
    var obj = new GameObject("Player");
    obj.AddComponent<MoveAbility>();
    addAbilities(obj);
    return obj.AddComponent<Player>();
}

static GameObject Bot(string name, float x, float z) {
    var obj = new GameObject(name);
    At(obj.transform, x, z);
    obj.AddComponent<MoveAbility>();
    obj.AddComponent<PathFindAbility>();
    obj.AddComponent<Health>();
    return obj;
}

static Text Counter(CounterType type) {
    Text text = Add<Text>(type + " counter");
    text.gameObject.AddComponent<CounterUpdater>().counterType = type;
    return text;
}

// Stands go far from the scene, at x = 100 plus 5 per child the panel has, keeping one panel's
// mannequins apart.
static T ShopItemOn<T>(Transform panel) where T : ShopItem {
    T item = Add<T>(typeof(T).Name, panel);
    item.skinImage = Add<RawImage>("Preview", item.transform);
    item.camera = Add<Camera>("Camera", item.transform);
    item.mannequinTarget = At(new GameObject("Stand").transform, 100 + panel.childCount * 5, 0);
    return item;
}

// Frames are a fixed 0.25 s and their count is rounded: Run(1) gives 4, Run(3) gives 12 and
// Run(0.1) none.
static void Run(float seconds) {
    for (int i = 0; i < Mathf.RoundToInt(seconds / 0.25f); i++) {
        Engine.Frame(0.25f);
    }
}
