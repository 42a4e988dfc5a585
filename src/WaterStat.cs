/*
 * Water stat that falls by lowingSpeed times refreshTime on each Act and damages health while its
 * value is exactly zero.
 */
using UnityEngine;

public class WaterStat: StatAbility {
    private Health health;
    public float lowingSpeed = 0.5f;
    public float damageSpeed = 0.3f;

    public WaterStat() { }

    public override void AbilityStart() {
        base.AbilityStart();
        // Health is looked up once here, so Act needs AbilityStart to have run first.
        health = GetAbility<Health>();
    }

    public override void Act() {
        base.Act();
        Value -= lowingSpeed * refreshTime;

        if (Value == 0) {
            health.ApplyDamage(damageSpeed * refreshTime, false, true);
        }
    }
}
