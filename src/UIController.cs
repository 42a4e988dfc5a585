/*
 * Scene singleton for HUD elements: money counters, timed progress bars and a full-screen fade.
 * The shared progressBar is driven by at most one coroutine, kept in progressBarCoroutine, so
 * ShowProgress, ShowProgressBar and ResetProgressBar each stop the previous run first.
 * NewProgressBar instead clones the template into the layout container and runs an independent
 * coroutine that destroys the clone at the end. The coroutines only set fillAmount, and StatBar
 * eases the visible width toward it. FadeTo likewise replaces any running fade.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using LANRIDOR;

public class UIController : MonoBehaviour
{
    private static UIController instance=null;
    public static UIController Instance
    {
        get
        {
            // The result of the scene search is cached. If no UIController exists it stays null,
            // so every access searches again.
            if(instance == null)
                instance = GameObject.FindObjectOfType<UIController>();
            return instance;
        }
    }

    public Text[] moneyCounters;
    public LayoutGroup progressBarsContainer; 
    public StatBar templateProgressBar;
    public Image fadeScreen;
    public Image damageFader;
	public StatBar progressBar;
	public Image progressBarIcon;

    private Coroutine fadeCoroutine;
    private Coroutine progressBarCoroutine;

	/// <summary>
	/// Formats the number once and writes the same text to every counter.
	/// </summary>
	public void SetMoney (int money)
	{
		string moneyText = money.ToString ();
		foreach (Text counter in moneyCounters)
        {
			counter.text = moneyText;
        }
	}

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	    
	}
    
    public void NewProgressBar (Sprite sprite, float startValue, float targetValue, float duration, bool ignoreTimeScale)
    {
        StatBar newBar = GameObject.Instantiate(templateProgressBar.gameObject).GetComponent<StatBar>();
        // The layout group positions the clone. The template's local scale is copied because
        // assigning transform.parent keeps the world scale.
        newBar.transform.parent = progressBarsContainer.transform;
        newBar.transform.localScale = templateProgressBar.transform.localScale;
        // Sets the start width at once, so the clone does not show the template's width first.
        newBar.FillRaw(startValue);
        if (newBar.icon != null)
            newBar.icon.sprite = sprite;
        // Only the upper end is clamped, so a full bar is 1 and values below zero pass through.
        if (targetValue > 1) targetValue = 1;
        newBar.gameObject.SetActive(true);
	    StartCoroutine( ProgressBarCoroutine (newBar, startValue, targetValue, duration, ignoreTimeScale));
    }

	public void ShowProgress (Sprite sprite, float targetValue, float duration, bool ignoreTimeScale)
	{
		// Two runs on the shared bar would fight over fillAmount, and the older one could hide the
		// bar in the middle of the newer animation.
		if(progressBarCoroutine != null) StopCoroutine(progressBarCoroutine);
        progressBarIcon.sprite = sprite;
        if (targetValue > 1) targetValue = 1;
        progressBarCoroutine = StartCoroutine (ProgressCoroutine (targetValue, duration, ignoreTimeScale));
	}

    public void ResetProgressBar(Sprite sprite, float value)
    {
        // Stops any animation and snaps the width. fillAmount is left unchanged, so StatBar's
        // Update then eases the width back toward it.
        if (progressBarCoroutine != null) StopCoroutine(progressBarCoroutine);
        progressBarIcon.sprite = sprite;
        progressBar.FillRaw(value);
    }

    public void ShowProgressBar (Sprite sprite, float startValue, float targetValue, float duration, bool ignoreTimeScale)
	{
		if(progressBarCoroutine != null) StopCoroutine(progressBarCoroutine);
        progressBar.FillRaw(startValue);
        progressBarIcon.sprite = sprite;
        if (targetValue > 1) targetValue = 1;
        progressBarCoroutine = StartCoroutine (ProgressBarCoroutine (startValue, targetValue, duration, ignoreTimeScale));
	}

    private IEnumerator ProgressCoroutine(
		float targetValue, 
		float duration,
		bool ignoreTimeScale
	)
	{
		// Sets the target once and leaves the motion to StatBar's easing, then hides the bar after
		// duration seconds.
		float t = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
		progressBar.gameObject.SetActive(true);
		progressBar.fillAmount=targetValue;
		if(ignoreTimeScale){
			while(t + duration > Time.realtimeSinceStartup)
				yield return 0;
		} else {
			// WaitForSeconds follows scaled time and would not finish while timeScale is zero,
			// which is why the branch above polls real time instead.
			yield return new WaitForSeconds(duration);
		}
		progressBar.gameObject.SetActive(false);

    }

	private IEnumerator ProgressBarCoroutine (
		float startValue, 
		float targetValue, 
		float duration,
		bool ignoreTimeScale
		)
	{
		float t = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
		progressBar.gameObject.SetActive(true);
		// Linear in elapsed time. For example, start 0.2, target 0.8 and duration 2 s give 0.2 +
		// 0.6 × 0.25 = 0.35 at 0.5 s. A zero duration skips the loop, so no division by zero
		// occurs.
		while (t + duration > (ignoreTimeScale ? Time.realtimeSinceStartup : Time.time)) {
			float currentTime = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
			float timeProgress = (currentTime - t) / duration;
			float progress = startValue + (targetValue - startValue) * timeProgress;
			progressBar.fillAmount = progress;
			yield return 0;
		}
		// Keeps the bar visible for one extra second after the animation before hiding it.
		while (t + duration + 1 > (ignoreTimeScale ? Time.realtimeSinceStartup : Time.time))
			yield return 0;
		progressBar.gameObject.SetActive(false);

    }
    
    private IEnumerator ProgressBarCoroutine(
		StatBar targetBar,
		float startValue, 
		float targetValue, 
		float duration,
		bool ignoreTimeScale
		)
	{
		float t = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
		targetBar.gameObject.SetActive(true);
		while (t + duration > (ignoreTimeScale ? Time.realtimeSinceStartup : Time.time)) {
			float currentTime = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
			float timeProgress = (currentTime - t) / duration;
			float progress = startValue + (targetValue - startValue) * timeProgress;
			targetBar.fillAmount = progress;
			if (targetBar.timer != null) {
				// Shows whole seconds remaining, truncated. For example, duration 5 at
				// timeProgress 0.3 gives (int)3.5 = 3.
				targetBar.timer.text = ((int)(duration - timeProgress * duration)).ToString ();
			}
			yield return 0;
		}
		while (t + duration + 1 > (ignoreTimeScale ? Time.realtimeSinceStartup : Time.time))
			yield return 0;
		// Each clone is made for one call, so it is destroyed rather than hidden.
		Destroy(targetBar.gameObject);

    }

    public void FadeTo (Color color, float duration)
    {
        if(fadeCoroutine != null) StopCoroutine(fadeCoroutine);
        fadeCoroutine = StartCoroutine (FadeCoroutine (color, duration));
    }

    private IEnumerator FadeCoroutine (Color color, float duration)
    {
        // Starting from the screen's current color lets an interrupted fade continue from where it
        // stopped.
        Color originColor = fadeScreen.color;
        float t = Time.realtimeSinceStartup;
        // Real time keeps fades running while timeScale is zero.
        while(t + duration > Time.realtimeSinceStartup)
        {
            float progress = (Time.realtimeSinceStartup - t) / duration;
            fadeScreen.color = Color.Lerp (originColor, color, progress);
            yield return 0;
        }
        // The loop ends before progress reaches 1, so the exact target is set here. With a zero
        // duration, only this line runs.
        fadeScreen.color = color;
    }

}
