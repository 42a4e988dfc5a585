/*
 * Chooses a customization index and applies it through the overridable Set hook. Non-player
 * abilities with no preset index get a random one in [0, totalObjects).
 */
using UnityEngine;


public class CustomizeAbillity : Ability {

	[Header("Customize")]
	public int selected = -1;
    public int totalObjects;

	public override void AbilityStart()
    {
        base.AbilityStart();
        if (selected < 0 && !playerAbility)
        {
			selected = Random.Range(0, totalObjects);
        }
		SetCustom (selected);
    }

	public void SetCustom(int set){
		// Out-of-range indexes wrap to 0, so 5 with totalObjects 3 becomes 0. Negative values pass
		// through unchanged.
		if (set >= totalObjects)
		{
			set = 0;
		}
		selected = set;
		Set ();
	}

	public void SetCustom()
	{
		Set ();
	}

	protected virtual void Set()
	{
	}
}
