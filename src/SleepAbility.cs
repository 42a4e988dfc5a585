public class SleepAbility : Ability {
    public float regenSpeed = 5;
    private bool sleeping;
    private MoveAbility moveAbility;
    private Sleepinness sleepinness;

    public override void AbilityStart() {
        base.AbilityStart();
        moveAbility = GetAbility<MoveAbility>();
        sleepinness = GetAbility<Sleepinness>();
    }

    /// <summary>
    /// The animal falls asleep where it is and cannot move until it wakes.
    /// </summary>
    public void ForcedSleep() {
        sleeping = true;
        moveAbility.AddDeactivator(this);
    }

    /// <summary>
    /// While asleep, sleepinness regenerates by regenSpeed per second; the animal wakes once it is full.
    /// </summary>
    public override void Act() {
        base.Act();
        if (!sleeping) {
            return;
        }
        sleepinness.Regen(regenSpeed * refreshTime);
        if (sleepinness.Value >= sleepinness.maxValue) {
            sleeping = false;
            moveAbility.RemoveDeactivator(this);
        }
    }
}
