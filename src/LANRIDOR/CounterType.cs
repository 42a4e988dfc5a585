/*
 * Three counter kinds, Scores, Crystals and Xp, numbered zero to two.
 */
namespace LANRIDOR {
	public enum CounterType
	{
		Scores,
		Crystals,
		Xp
	}
}
