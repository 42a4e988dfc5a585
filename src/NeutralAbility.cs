/*
 * Keeps a creature neutral until it is hurt. Aggression starts deactivated by this ability. Once
 * health falls below maximum, Act disables peaceful behaviour, re-enables aggression and
 * deactivates this ability.
 */
using UnityEngine;

public class NeutralAbility : PassiveAbility {

	Health health;
	PeacefulAbility peacefulAbility;
	AgressiveAbility agressiveAbility;

	public override void AbilityStart()
	{
		base.AbilityStart ();

		health = GetAbility <Health> ();
		peacefulAbility = GetAbility <PeacefulAbility> ();
		agressiveAbility = GetAbility <AgressiveAbility> ();

		agressiveAbility.AddDeactivator (this);
	}

	public override void Act ()
	{
		base.Act ();
		
		if ( health.Value < health.maxValue )
		{
			peacefulAbility.AddDeactivator (this);
			agressiveAbility.RemoveDeactivator (this);
			AddDeactivator (this);
		}
	}
}
