public class AgressiveAbility : Ability {
    private PathFindAbility pathFinder;

    public override void AbilityStart() {
        base.AbilityStart();
        pathFinder = GetAbility<PathFindAbility>();
    }

    /// <summary>
    /// While activated, the animal chases the player.
    /// </summary>
    public override void Act() {
        base.Act();
        pathFinder.target = Player.Instance.transform;
    }
}
