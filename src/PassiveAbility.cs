/// <summary>
/// A behaviour the animal follows by itself, such as staying peaceful or going back home.
/// </summary>
public class PassiveAbility : Ability {
}
