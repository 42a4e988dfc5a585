using UnityEngine;

namespace LANRIDOR
{
public class MenuManager : MonoBehaviour {

	public int scores;
	public int crystals;
	public int xp;

	void Awake () {
		crystals = PlayerPrefs.GetInt ("crystals");
		xp = PlayerPrefs.GetInt ("xp");
	}

	/// <summary>
	/// Spends the price when the crystals suffice and saves what is left; false leaves them as they were.
	/// </summary>
	public bool SpendCrystals (int price) {
		if (crystals < price) {
			return false;
		}
		crystals -= price;
		PlayerPrefs.SetInt ("crystals", crystals);
		return true;
	}
}
}
