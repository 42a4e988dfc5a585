using UnityEngine;


public class btnCd : MonoBehaviour {

	public float timer;
	public float duration;

	public float startTimer;
	public float CD_multiplier=1f;

	public int water;
	public int energy;

	private UnityEngine.UI.Button button;

	// Use this for initialization
	void Start () {
	
		// The cooldown overlay sits under the Button it locks.
		button= transform.parent.GetComponent<UnityEngine.UI.Button>();

	}
	
	// Update is called once per frame
	void LateUpdate () {
	// The button stays disabled while the cooldown end time is still ahead.
	if (timer > Time.time)
	{
			GetComponent<UnityEngine.UI.Image>().enabled = true;
				button.interactable = false;
		}
		else
		{

				button.interactable = true;
		}
		// Remaining fraction. For example, 4 s left of 10 gives 0.4. It turns negative after
		// expiry, which Image clamps to 0.
		GetComponent<UnityEngine.UI.Image>().fillAmount = (timer - Time.time) / duration;


	}

	public void SetTimer(float baseTime)
	{
		// Base time is scaled. For example, baseTime 10 with multiplier 0.5 gives a 5 s cooldown.
		duration = baseTime * CD_multiplier;
		startTimer = Time.time;
		timer = Time.time + duration;
	}

}
