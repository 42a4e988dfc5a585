using UnityEngine;


/// <summary>
/// Stat that drains each tick and forces sleep once it falls to 5 or below.
/// </summary>
public class Sleepinness: StatAbility {
    private SleepAbility sleepAbility;
    public float decreaseSpeed = 0.3f;


    public Sleepinness() { }

    public override void AbilityStart() {
        base.AbilityStart();
        sleepAbility = GetAbility<SleepAbility>();
    }

    /// <summary>
    /// Forces sleep on every tick that leaves Value at 5 or below.
    /// </summary>
    public override void Act() {
        base.Act();
        // Drain scales with refreshTime, so 0.3 per second over a 2 second tick removes 0.6.
        Value -= decreaseSpeed * refreshTime;

        if (Value <= 5) {
            sleepAbility.ForcedSleep();
        }
    }

    public void Regen(float regen) {
        Value += regen;
    }
}
