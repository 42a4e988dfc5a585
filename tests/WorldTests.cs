/*
 * Checks Food: how Check finds or adds it on an object, its size taken from renderer bounds, and
 * the solid colliders it keeps. It also checks the fraction each bite returns, the delay before
 * eaten food (and, when asked, its parent) is destroyed, and infinite food starting over.
 * CameraRig is checked too. It leaves its parent yet follows the parent's moves, either blending
 * its pitch or, as a hard rig, copying the rotation.
 */
using LANRIDOR;
using UnityEngine;
using Xunit;

public class FoodTests : SceneTest {
    [Fact]
    public void CheckFindsOrAddsTheFood() {
        var plain = new GameObject("Stone");
        // A plain object gets a new Food added.
        Food added = Food.Check(plain);
        Assert.Same(added, plain.GetComponent<Food>());

        Food bush = Add<Food>("Bush");
        var berry = new GameObject("Berry");
        berry.transform.parent = bush.transform;
        // A child of a Food object resolves to that parent's Food.
        Assert.Same(bush, Food.Check(berry));

        var deer = new GameObject("Deer");
        deer.AddComponent<Animal>().size = 4;
        Food venison = Food.Check(deer);
        // An Animal's size carries over, and the food is not special.
        Assert.Equal(4, venison.size);
        Assert.False(venison.isSpecial);

        // A GameManager with a marks container is put in place before the boss case.
        Add<GameManager>("GameManager").mapMarksContainer = new GameObject("Marks").transform;
        var bear = new GameObject("Bear");
        bear.AddComponent<BossAbility>();
        bear.AddComponent<Animal>();
        // A BossAbility makes the food special. A null object gives null.
        Assert.True(Food.Check(bear).isSpecial);
        Assert.Null(Food.Check(null));
    }

    [Fact]
    public void AwakeSumsTheRenderersAndKeepsOnlySolidColliders() {
        var apple = new GameObject("Apple");
        foreach (bool trigger in new[] { true, true, false }) {
            apple.AddComponent<Collider>().isTrigger = trigger;
        }
        for (int i = 0; i < 2; i++) {
            var part = new GameObject("Part");
            part.transform.parent = apple.transform;
            // Each unit cube has a diagonal of √3.
            part.AddComponent<Renderer>().bounds = new Bounds(Vector3.zero, Vector3.one);
        }
        Food food = apple.AddComponent<Food>();

        // The two diagonals sum to 2√3.
        Assert.Equal(2 * System.Math.Sqrt(3), food.size, 4);
        // Of the three colliders, only the one that isn't a trigger is kept, and SetTrigger
        // switches that one.
        Collider solid = Assert.Single(food.colliders);
        Assert.False(solid.isTrigger);
        food.SetTrigger(true);
        Assert.True(solid.isTrigger);
    }

    [Fact]
    public void EatingReturnsTheBiteAndDestroysTheEatenFood() {
        EatAbility eater = Add<EatAbility>("Eater");
        var bush = new GameObject("Bush");
        Food first = Add<Food>("Berry", bush.transform), second = Add<Food>("Berry", bush.transform);
        first.size = second.size = 10;
        first.needToDestroyParent = second.needToDestroyParent = true;

        // A bite of 5 on a size of 10 returns 0.5 of the food. The next bite of 6 returns only the
        // half that is left, and a third bite returns 0.
        Assert.Equal(0.5f, first.Eat(eater, 5), 4);
        Assert.Equal(0.5f, first.Eat(eater, 6), 4);
        Assert.Equal(0, first.Eat(eater, 5));
        // Eaten food is moved off y = 0.
        Assert.NotEqual(0, first.transform.position.y);
        // Destruction comes between 0.75 and 1.25 s after the last bite.
        Run(0.75f);
        Assert.False(first == null);
        Run(0.5f);
        Assert.True(first == null);
        // The bush lives on while another of its foods remains.
        Assert.False(bush == null);
        Assert.Equal(1, bush.transform.childCount);

        // A single bite of 10 finishes the second berry. Removing this last child takes the bush
        // with it.
        second.Eat(eater, 10);
        Run(1.25f);
        Assert.True(second == null);
        Assert.True(bush == null);
    }

    [Fact]
    public void InfiniteFoodStartsOver() {
        Food spring = Add<Food>("Spring");
        spring.size = 10;
        spring.infinite = true;
        // 0.8 plus a bite of 5 out of 10 passes 1.
        spring.progress = 0.8f;

        spring.Eat(Add<EatAbility>("Eater"), 5);
        Run(2);

        // Progress starts again at 0, and the object is not destroyed.
        Assert.Equal(0, spring.progress);
        Assert.False(spring == null);
    }
}

public class CameraRigTests : SceneTest {
    static CameraRig MakeRig(Transform parent, Vector3 euler) {
        var obj = new GameObject("Camera");
        obj.transform.parent = parent;
        // A local offset of (0, 2, -5) from the parent.
        obj.transform.localPosition = new Vector3(0, 2, -5);
        obj.transform.eulerAngles = euler;
        return obj.AddComponent<CameraRig>();
    }

    [Fact]
    public void FollowsWhereItsFormerParentCarriesIt() {
        var player = new GameObject("Player");
        CameraRig rig = MakeRig(player.transform, Vector3.zero);
        // The rig leaves its parent as soon as it is added.
        Assert.Null(rig.transform.parent);

        player.transform.position = new Vector3(10, 0, 0);
        Run(0.25f);

        // Yet it moves with the player and keeps its offset, ending at (10, 2, -5).
        Near(new Vector3(10, 2, -5), rig.transform.position);
    }

    [Fact]
    public void SoftRigBlendsThePitchAcross360() {
        var player = new GameObject("Player");
        // A starting pitch of 350, which is -10 degrees, makes the blend cross the wrap at 360.
        CameraRig rig = MakeRig(player.transform, new Vector3(350, 0, 0));

        // The rig's place is now pitched 350 + 40 = 30 degrees; half way back to 350 is 10, not 190.
        player.transform.eulerAngles = new Vector3(40, 0, 0);
        Run(0.25f);

        Near(new Vector3(10, 0, 0), rig.transform.eulerAngles);
    }

    [Fact]
    public void HardRigCopiesTheRotation() {
        var player = new GameObject("Player");
        CameraRig rig = MakeRig(player.transform, new Vector3(30, 0, 0));
        // Copies the rotation instead of blending it.
        rig.hardRig = true;

        player.transform.eulerAngles = new Vector3(0, 90, 0);
        Run(0.25f);

        // The player's 90-degree yaw combined with the rig's own 30-degree pitch, reached in one
        // frame.
        Near(new Vector3(30, 90, 0), rig.transform.eulerAngles);
    }
}
