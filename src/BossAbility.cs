/*
 * Keeps a boss near its spawn point. AbilityStart drops a marker there, and each Act, while the
 * aggressive ability is inactive, points the pathfinder back at it once the animal is more than 20
 * units away.
 */
using UnityEngine;

public class BossAbility : PassiveAbility
{
	Transform startPos;
	AgressiveAbility agressiveAbility;
	PathFindAbility pathFindAbility;

	public override void AbilityStart()
	{
		base.AbilityStart ();

		// The marker is its own GameObject, so it stays at the spawn point while the boss moves.
		startPos = new GameObject ("BossStartPos").transform;
		startPos.position = transform.position;
		startPos.SetParent (LANRIDOR.GameManager.Instance.mapMarksContainer);

		agressiveAbility = GetAbility <AgressiveAbility> ();
		pathFindAbility = GetAbility <PathFindAbility> ();
	}

	public override void Act ()
	{
		base.Act ();
		
		if (!agressiveAbility.activated)
		{
			float distance = Vector3.Distance(animal.transform.position, startPos.position);
			if (distance > 20)
			{
				pathFindAbility.target = startPos;
				agressiveAbility.activated = false;
			}
		}
	}
}
