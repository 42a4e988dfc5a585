/*
 * Shows the current day's sprite from dayImages in todayImage at start; the day index is always 0.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LANRIDOR
{
public class DailyReward : MonoBehaviour {


	public Image[] dayImages;
	public Image todayImage;

	public int currentDay;

	void GetCurrentDay() {
		currentDay = 0;
	}

	void Start () {
		GetCurrentDay ();
		todayImage.sprite = dayImages [currentDay].sprite;
	}
}
}
