using System.Collections.Generic;
using LANRIDOR;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest {
    [Fact]
    public void JoystickMovesThePlayer() {
        Player player = MakePlayer();
        player.GetAbility<MoveAbility>().speed = 2;

        Engine.SetAxis("Horizontal", 1);
        Engine.SetAxis("Vertical", 0.5f);
        // Player reads the joystick after MoveAbility's own Update, so the first frame moves nothing.
        Run(1.25f);

        // The expected point is one second of movement at speed 2 along (1, 0, 0.5), with
        // horizontal on x and vertical on z: 2 × (1, 0, 0.5) = (2, 0, 1); the other 0.25 s covers
        // the first frame, which moves nothing.
        Near(new Vector3(2, 0, 1), player.transform.position);
    }

    [Fact]
    public void ASecondPlayerDisablesItself() {
        Player first = MakePlayer();
        // This player is added while the first one already exists, so it is expected to switch
        // itself off and leave Instance on the first.
        Player second = Add<Player>("Player 2");

        Assert.False(second.enabled);
        Assert.Same(first, Player.Instance);
    }

    [Fact]
    public void InTheMenuItsAbilitiesAreOff() {
        // Scene index 0 is the menu here; CountersReadTheGameOrTheMenu loads the same index for
        // its menu half.
        Engine.LoadScene(0);
        Player player = MakePlayer(obj => { obj.AddComponent<Health>(); obj.AddComponent<WaterStat>(); });

        Engine.SetAxis("Horizontal", 1);
        Run(3);

        Assert.All(player.abilities, ability => Assert.False(ability.activated));
        // Three seconds at full right stick still leave the player at the origin and water at its
        // starting 100, so neither moving nor draining ran.
        Near(Vector3.zero, player.transform.position);
        Assert.Equal(100, player.GetAbility<WaterStat>().Value);
    }
}

public class StatTests : SceneTest {
    [Fact]
    public void WaterDrainsEachActAndThenHurts() {
        var deer = new GameObject("Deer");
        Health health = deer.AddComponent<Health>();
        WaterStat water = deer.AddComponent<WaterStat>();
        water.refreshTime = 2;
        deer.AddComponent<Animal>();
        water.Value = 1.5f;

        // Water is expected to drop by 1 for each two-second act: 1.5 becomes 0.5, and on the next
        // act it stops at 0 instead of going to -0.5.
        Run(2);
        Assert.Equal(0.5f, water.Value);
        Assert.Equal(100, health.Value);
        Run(2);
        Assert.Equal(0, water.Value);
        // Once water is empty, health is expected to lose 0.3 × 2 = 0.6, down to 99.4; the
        // precision of 4 digits absorbs float rounding.
        Assert.Equal(100 - 0.3f * 2, health.Value, 4);
    }

    [Fact]
    public void TheSleepyAnimalSleepsWhereItIsUntilRested() {
        var deer = new GameObject("Deer");
        MoveAbility move = deer.AddComponent<MoveAbility>();
        Sleepinness sleepinness = deer.AddComponent<Sleepinness>();
        sleepinness.decreaseSpeed = 0.5f;
        deer.AddComponent<SleepAbility>().regenSpeed = 50;
        deer.AddComponent<Animal>();
        sleepinness.Value = 5.5f;
        move.moveDirection = new Vector3(1, 0, 0);

        Run(1);
        Assert.False(move.activated);
        // 55 matches 5.5, less 0.5 for the second, plus 50 regained.
        Assert.Equal(55, sleepinness.Value);
        float x = deer.transform.position.x;
        Run(0.5f);
        // moveDirection is still set, yet the x position must not change while the deer sleeps.
        Assert.Equal(x, deer.transform.position.x);
        Run(0.5f);
        Assert.True(move.activated);
        // After the second second, rest is expected to be capped at 100 and movement switched back
        // on.
        Assert.Equal(100, sleepinness.Value);
    }
}

public class BehaviourTests : SceneTest {
    readonly BotManager bots;
    readonly GameObject animal;
    readonly PathFindAbility path;

    /// <summary>
    /// Shared setup: two waypoints 40 units apart on x, and an animal moving at speed 20 with path
    /// finding. Each test then adds its own behaviours and Animal.
    /// </summary>
    public BehaviourTests() {
        bots = Add<BotManager>("Bots");
        animal = new GameObject("Animal");
        bots.wayPoints = new List<Transform> { new GameObject("Lake").transform, new GameObject("Hill").transform };
        bots.wayPoints[0].position = new Vector3(20, 0, 0);
        bots.wayPoints[1].position = new Vector3(-20, 0, 0);
        animal.AddComponent<MoveAbility>().speed = 20;
        path = animal.AddComponent<PathFindAbility>();
    }

    [Fact]
    public void PeacefulAnimalStandsOrWalksThenFleesOnceHurt() {
        Health health = animal.AddComponent<Health>();
        PeacefulAbility peaceful = animal.AddComponent<PeacefulAbility>();
        animal.AddComponent<Animal>();

        // The two extreme values are expected to pin the choice: with -1 the animal targets its
        // own transform and stands, and with 1 it picks a waypoint.
        peaceful.standPossibility = -1;
        Run(1);
        Assert.Same(animal.transform, path.target);
        peaceful.standPossibility = 1;
        Run(1);
        Assert.Contains(path.target, bots.wayPoints);

        health.Value = 50;
        var reached = new HashSet<Transform>();
        for (int i = 0; i < 400; i++) {
            Engine.Frame(0.25f);
            if (path.TargetReached) reached.Add(path.target);
        }
        // 400 frames of 0.25 s give 100 s of fleeing. At speed 20 a 40-unit leg takes about 2 s,
        // so both waypoints are expected to be reached.
        Assert.Equal(2, reached.Count);
    }

    [Fact]
    public void NeutralAnimalTurnsOnThePlayerOnceHurt() {
        Player player = MakePlayer();
        Health health = animal.AddComponent<Health>();
        PeacefulAbility peaceful = animal.AddComponent<PeacefulAbility>();
        AgressiveAbility agressive = animal.AddComponent<AgressiveAbility>();
        NeutralAbility neutral = animal.AddComponent<NeutralAbility>();
        animal.AddComponent<Animal>();

        Run(1);
        Assert.True(peaceful.activated);
        Assert.False(agressive.activated);
        health.ApplyDamage(10, false, false);
        Run(1);
        Assert.False(peaceful.activated);
        Assert.True(agressive.activated);
        // After the hit, aggression takes over from peace, and the neutral ability itself turns
        // off.
        Assert.False(neutral.activated);
        Run(1);
        Assert.Same(player.transform, path.target);
    }

    [Fact]
    public void BossGoesBackHomeWhenCalmAndFar() {
        GameManager game = Add<GameManager>("GameManager");
        game.mapMarksContainer = new GameObject("Marks").transform;
        Player player = MakePlayer();
        player.transform.position = new Vector3(0, 0, 100);
        AgressiveAbility agressive = animal.AddComponent<AgressiveAbility>();
        animal.AddComponent<BossAbility>();
        animal.AddComponent<Animal>();
        // The marks container starts empty, so this first child appears once the components above
        // are added.
        Transform home = game.mapMarksContainer.GetChild(0);

        Run(1);
        Assert.Same(player.transform, path.target);
        // Registering the test as a deactivator switches the aggression off, which makes the boss
        // calm.
        agressive.AddDeactivator(this);
        animal.transform.position = new Vector3(15, 0, 0);
        path.target = null;
        Run(1);
        Assert.Null(path.target);
        animal.transform.position = new Vector3(30, 0, 0);
        Run(1);
        // Without a target, 15 units from the origin keeps it that way, while 30 units sends the
        // boss home, so the distance limit lies between the two.
        Assert.Same(home, path.target);
        Run(2);
        // The home mark sits at the origin, where the animal started. 30 units at speed 20 take
        // 1.5 s, which fits inside the 2 s run.
        Near(Vector3.zero, home.position);
        Assert.True(path.TargetReached);
    }

    [Fact]
    public void CustomizedLooksAreRandomKeptOrFallBackToTheFirst() {
        var ages = new List<GameObject> { new GameObject("Young"), new GameObject("Adult") };
        AgeAbility age = animal.AddComponent<AgeAbility>();
        age.ages = ages;
        animal.AddComponent<Animal>();
        // With no choice set, a random index within the two looks is expected.
        Assert.InRange(age.selected, 0, 1);

        Player player = MakePlayer(obj => {
            AgeAbility playerAge = obj.AddComponent<AgeAbility>();
            playerAge.ages = ages;
            playerAge.selected = 1;
        });
        // The chosen look is instantiated as the player's first child, with Instantiate's
        // "(Clone)" suffix.
        Assert.Equal("Adult(Clone)", player.transform.GetChild(0).name);

        // Index 5 is outside the two looks, so the first look is expected, and the old child is
        // replaced rather than kept, leaving one child.
        player.GetAbility<AgeAbility>().SetCustom(5);
        Run(0.25f);
        Assert.Equal(0, player.GetAbility<AgeAbility>().selected);
        Assert.Equal(1, player.transform.childCount);
        Assert.Equal("Young(Clone)", player.transform.GetChild(0).name);
    }

    [Fact]
    public void BuyableAbilityTakesThePlayersAbilityOfItsType() {
        Player player = MakePlayer(obj => obj.AddComponent<EatAbility>());
        // The button is built inactive so that abilityTypeName is set before activation wakes the
        // component.
        GameObject button = Inactive("Buy eating");
        BuyableAbility buyable = button.AddComponent<BuyableAbility>();
        buyable.abilityTypeName = "EatAbility";
        button.SetActive(true);

        Assert.Same(player.GetAbility<EatAbility>(), buyable.ability);
    }
}

public class GameManagerTests : SceneTest {
    readonly GameManager game;

    public GameManagerTests() {
        game = Add<GameManager>("GameManager");
    }

    [Fact]
    public void OnlyThePlayersMealsScore() {
        Player player = MakePlayer(obj => obj.AddComponent<EatAbility>());
        var wolf = new GameObject("Wolf");
        EatAbility wolfEats = wolf.AddComponent<EatAbility>();
        wolf.AddComponent<Animal>();
        Food melon = Add<Food>("Melon"), rabbit = Add<Food>("Rabbit");
        melon.size = 7.4f;
        rabbit.size = 3;

        melon.Eat(player.GetAbility<EatAbility>(), 10);
        rabbit.Eat(wolfEats, 10);

        // Only the player's melon counts: size 7.4 gives 7 points, and the wolf's rabbit of size 3
        // adds nothing.
        Assert.Equal(7, game.scores);
    }

    [Fact]
    public void TutorialStepsThroughItsPanelsAndGivesPlayBack() {
        GameObject obj = Inactive("Tutorial");
        Tutorial tutorial = obj.AddComponent<Tutorial>();
        tutorial.panels = new[] { Inactive("Move", obj.transform), Inactive("Eat", obj.transform), Inactive("Sleep", obj.transform) };
        game.tutorial = tutorial;
        Time.timeScale = 0.5f;

        obj.SetActive(true);
        // Showing the tutorial pauses time; the earlier 0.5 is expected back once the last panel
        // is passed.
        Assert.Equal(0, Time.timeScale);
        tutorial.NextPanel();
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(tutorial.panels, panel => panel.activeSelf));
        tutorial.NextPanel();
        tutorial.NextPanel();
        Assert.False(obj.activeSelf);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(GameManager.GameState.Play, game.state);

        game.SetGameState(GameManager.GameState.Tutorial);
        obj.SetActive(true);
        for (int i = 0; i < 3; i++) tutorial.NextPanel();
        Assert.False(obj.activeSelf);
        // When started from the Tutorial state, the run is expected to end at time scale 1 instead
        // of the 0.5 left by the first pass.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(GameManager.GameState.Play, game.state);
    }

    /// <summary>
    /// Builds a Text named after the counter type, with a CounterUpdater that writes into it.
    /// </summary>
    static Text Counter(CounterType type) {
        Text text = Add<Text>(type.ToString());
        text.gameObject.AddComponent<CounterUpdater>().counterType = type;
        return text;
    }

    [Fact]
    public void CountersReadTheGameOrTheMenu() {
        PlayerPrefs.SetInt("crystals", 3);
        PlayerPrefs.SetInt("xp", 9);
        game.scores = 5;
        Text[] counters = { Counter(CounterType.Scores), Counter(CounterType.Crystals), Counter(CounterType.Xp) };
        Run(0.25f);
        // In the game scene, scores come from GameManager, while crystals and xp come from
        // PlayerPrefs.
        Assert.Equal(new[] { "5", "3", "9" }, System.Array.ConvertAll(counters, counter => counter.text));

        Engine.LoadScene(0);
        MenuManager menu = Add<MenuManager>("Menu");
        counters = new[] { Counter(CounterType.Scores), Counter(CounterType.Crystals), Counter(CounterType.Xp) };
        menu.scores = 4;
        menu.xp = 12;
        Run(0.25f);
        // In the menu, scores and xp come from MenuManager, while crystals still come from
        // PlayerPrefs.
        Assert.Equal(new[] { "4", "3", "12" }, System.Array.ConvertAll(counters, counter => counter.text));
    }
}
