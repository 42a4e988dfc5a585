/*
 * Drives a UI bar whose width eases each frame toward fillAmount times the full width stored in
 * originSize. An optional fader pulses while fillAmount is below 0.25. FillRaw sets the width at
 * once instead of easing, but Update keeps easing toward fillAmount afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatBar : MonoBehaviour
{
	public Image bar;
	public Image fader;
	public Image icon;
    public Text timer;
    public float startTime;
    public float endTime;
	[Range(0, 1)]
	public float fillAmount = 1;
	private Coroutine faderCoroutine;
	public Vector2 originSize;

	void Awake ()
	{
		// A zero width or height in originSize means none was set, so the bar's current size
		// becomes the full-bar size.
		if(originSize.x == 0 || originSize.y == 0)
        {
			originSize = bar.rectTransform.sizeDelta;
        }
        if (timer != null)
        {
            startTime = Time.time;
        }
	}

	private float faderTimer = 0;

	void Update ()
	{
		Vector2 size = bar.rectTransform.sizeDelta;
		// Each frame closes a fraction of the gap equal to 8 times the frame time. At 60 fps that
		// is about 13%. Unscaled time keeps it moving when timeScale is zero.
		size.x = Mathf.Lerp (size.x, fillAmount * originSize.x, Time.unscaledDeltaTime * 8);
		bar.rectTransform.sizeDelta = size;

        if (fader != null)
        {
            UpdateFader();
        }
    }

	private void UpdateFader ()
	{
		if (fillAmount < 0.25f) {
			faderTimer += Time.unscaledDeltaTime;
			// Wrapping at π keeps the sine non-negative, so alpha stays between 0.5 and 1.
			if (faderTimer >= Mathf.PI)
				faderTimer -= Mathf.PI;
			Color color = Color.white;
			color.a = (Mathf.Sin (faderTimer)) / 2f + 0.5f;
			fader.color = color;
		} else {
			fader.color = Color.white;
		}
	}

	public void FillRaw (float fillValue)
	{
		if(originSize.x == 0 || originSize.y == 0)
		{
			originSize = bar.rectTransform.sizeDelta;
		}
		Vector2 size = bar.rectTransform.sizeDelta;
		size.x = fillValue * originSize.x;
		bar.rectTransform.sizeDelta = size;
    }

}
