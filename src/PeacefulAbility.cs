/*
 * Moves a creature between standing still and random bot waypoints, and makes it flee once it is
 * damaged.
 */
using UnityEngine;

public class PeacefulAbility : PassiveAbility {

	PathFindAbility pathFinder;
	Health health;

	public float standPossibility = 0.5f;
	bool scared = false;

	public override void AbilityStart()
	{
		base.AbilityStart ();

		pathFinder = GetAbility<PathFindAbility> ();
		health = GetAbility <Health> ();
	}

	public override void Act()
	{
		base.Act ();

		// Standing still means targeting the animal's own transform. With 0.5, this happens about
		// half the time, and never while hurt.
		if (Random.value > standPossibility && health.Value == health.maxValue)
		{
			pathFinder.target = animal.transform;
		}
		else
		{
			pathFinder.target = BotManager.Instance.wayPoints.RandomItem ();
		}
	}

	void Update()
	{
		// After the first hit, a new waypoint is picked only when the previous one has been
		// reached.
		if (!scared || pathFinder.TargetReached)
		{
			if (health.Value < health.maxValue)
			{
				scared = true;
				pathFinder.target = BotManager.Instance.wayPoints.RandomItem();
			}
		}
	}
}
