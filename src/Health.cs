public class Health : StatAbility {

    /// <summary>
    /// Lowers the health by damage; the flags tell a critical hit and damage over time apart for
    /// callers, and change nothing here.
    /// </summary>
    public void ApplyDamage(float damage, bool critical, bool overTime) {
        Value -= damage;
    }
}
