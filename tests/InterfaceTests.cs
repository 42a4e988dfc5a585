/*
 * Exercises the HUD's UIController and its StatBar bars, the btnCd cooldown overlay,
 * UpgradableCloudData prices and the DailyReward panel. Each is built from bare objects in the
 * empty scene that SceneTest loads. Objects are assembled while inactive and switched on last, so
 * each component wakes with its references already filled in. Time moves only through Run or
 * Engine.Frame, so every fill, width, colour and timer asserted here is a number traced from the
 * frames run.
 */
using LANRIDOR;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UIControllerTests : SceneTest {
    readonly UIController ui;
    /// <summary>
    /// A fresh sprite. The tests check its identity with Assert.Same, not its content.
    /// </summary>
    readonly Sprite icon = new Sprite();

    public UIControllerTests() {
        GameObject hud = Inactive("HUD");
        ui = hud.AddComponent<UIController>();
        ui.moneyCounters = new[] { Add<Text>("Money", hud.transform), Add<Text>("Shop money", hud.transform) };
        ui.fadeScreen = Add<Image>("Fade", hud.transform);
        ui.progressBarIcon = Add<Image>("Icon", hud.transform);
        // The shared bar has no timer or icon of its own. Only copies made from the template need
        // those.
        ui.progressBar = MakeBar(hud.transform, false);
        ui.progressBarsContainer = Add<LayoutGroup>("Bars", hud.transform);
        ui.templateProgressBar = MakeBar(hud.transform, true);
        // Deactivated before the HUD wakes. The copy test checks that it stays so.
        ui.templateProgressBar.gameObject.SetActive(false);
        hud.SetActive(true);
    }

    /// <summary>A bar 100 wide; with a timer and an icon of its own when asked.</summary>
    static StatBar MakeBar(Transform parent, bool timed) {
        GameObject obj = Inactive("Bar", parent);
        StatBar bar = obj.AddComponent<StatBar>();
        bar.bar = Add<Image>("Fill", obj.transform);
        // A width of 100 lets a bar's width read directly as its fill times 100.
        bar.bar.rectTransform.sizeDelta = new Vector2(100, 10);
        if (timed) {
            bar.timer = Add<Text>("Timer", obj.transform);
            bar.icon = Add<Image>("Icon", obj.transform);
        }
        obj.SetActive(true);
        return bar;
    }

    [Fact]
    public void SetMoneyWritesEveryCounter() {
        ui.SetMoney(42);

        Assert.All(ui.moneyCounters, counter => Assert.Equal("42", counter.text));
    }

    [Fact]
    public void ShowProgressBarFillsOverTheDurationThenHides() {
        // Fills from 0.2 to 0.8 over 2 seconds. The width is set to 0.2 of 100 at once rather than
        // eased.
        ui.ShowProgressBar(icon, 0.2f, 0.8f, 2, false);
        Assert.Equal(20, ui.progressBar.bar.rectTransform.sizeDelta.x, 3);
        Assert.Same(icon, ui.progressBarIcon.sprite);

        Run(0.5f);
        // 0.2 + (0.8 - 0.2) * 0.5 / 2 = 0.35 after half a second.
        Assert.Equal(0.35f, ui.progressBar.fillAmount, 3);
        // At 2.75 s the fill is done but the bar is still shown. By 3.25 s it is hidden.
        Run(2.25f);
        Assert.True(ui.progressBar.gameObject.activeSelf);
        Run(0.5f);
        Assert.False(ui.progressBar.gameObject.activeSelf);
    }

    [Fact]
    public void NewProgressBarRunsACopyAndLeavesTheTemplate() {
        ui.NewProgressBar(icon, 0, 1, 5, false);
        StatBar copy = ui.progressBarsContainer.GetComponentInChildren<StatBar>();
        // 5 s less 1.5 s leaves 3.5, which the timer shows as 3.
        Run(1.5f);

        Assert.NotSame(ui.templateProgressBar, copy);
        Assert.Equal("3", copy.timer.text);
        Assert.Same(icon, copy.icon.sprite);
        // The template's own parts are untouched: no timer text, full width, still inactive.
        Assert.Null(ui.templateProgressBar.timer.text);
        Assert.Equal(100, ui.templateProgressBar.bar.rectTransform.sizeDelta.x);
        Assert.False(ui.templateProgressBar.gameObject.activeSelf);
        // At 6.5 s the copy has been destroyed, which Unity's == null reports.
        Run(5);
        Assert.True(copy.gameObject == null);
    }

    [Fact]
    public void ShowProgressReplacesTheRunningAnimation() {
        ui.ShowProgressBar(icon, 0, 1, 4, false);
        // Cuts off the 4-second animation. Half a second later the fill is exactly 0.6, and by
        // 1.25 s the bar is hidden.
        ui.ShowProgress(icon, 0.6f, 1, false);
        Run(0.5f);

        Assert.Equal(0.6f, ui.progressBar.fillAmount);
        Run(0.75f);
        Assert.False(ui.progressBar.gameObject.activeSelf);
    }

    [Fact]
    public void ResetProgressBarStopsTheAnimationAndSetsTheWidth() {
        ui.ShowProgressBar(icon, 0, 1, 4, false);
        // The fill stays at 0 after half a second, so no animation runs, yet the bar stays shown.
        ui.ResetProgressBar(icon, 0.5f);
        Run(0.5f);

        Assert.Equal(0, ui.progressBar.fillAmount);
        Assert.True(ui.progressBar.gameObject.activeSelf);
    }

    [Fact]
    public void FadeToReachesItsColourWhileTimeIsStopped() {
        // With scaled time stopped, the fade has to run on unscaled time to move at all.
        Time.timeScale = 0;
        ui.FadeTo(Color.black, 1);

        Run(0.5f);
        // Half way from the Image's starting red of 1 down to black's 0, after 0.5 of the 1-second
        // fade.
        Assert.Equal(0.5f, ui.fadeScreen.color.r, 3);
        Run(0.75f);
        // Past the duration the colour is exactly the target.
        Assert.Equal(Color.black, ui.fadeScreen.color);
    }

    [Fact]
    public void BarEasesTowardItsFillAndPulsesBelowAQuarter() {
        StatBar bar = ui.progressBar;
        bar.fader = Add<Image>("Fader", bar.transform);
        bar.fillAmount = 0.2f;
        Time.timeScale = 0;

        // One 1/64 s frame closes 8/64 of the gap from 100 toward 20, giving 90. Because 0.2 is
        // below 0.25, the fader's alpha follows sin of the elapsed time, here sin(1/64)/2 + 0.5.
        Engine.Frame(1 / 64f);
        Assert.Equal(100 + (20 - 100) * 8 / 64f, bar.bar.rectTransform.sizeDelta.x, 3);
        Assert.Equal(Mathf.Sin(1 / 64f) / 2 + 0.5f, bar.fader.color.a, 4);
        // Four unscaled seconds settle the width on 20.
        Run(4);
        Assert.Equal(20, bar.bar.rectTransform.sizeDelta.x, 3);

        bar.fillAmount = 0.5f;
        // At a fill of 0.5 the pulse stops and the fader is set back to white.
        Engine.Frame(1 / 64f);
        Assert.Equal(Color.white, bar.fader.color);
    }
}

public class ButtonCooldownTests : SceneTest {
    [Fact]
    public void ButtonIsLockedForTheScaledTime() {
        Button button = Add<Button>("Sprint");
        Image overlay = Add<Image>("Cooldown", button.transform);
        // btnCd sits on the overlay, whose parent holds the Button it locks.
        btnCd cooldown = overlay.gameObject.AddComponent<btnCd>();
        cooldown.CD_multiplier = 0.5f;
        // One frame first, so the component has had its first update before the timer is set.
        Run(0.25f);

        // 10 * 0.5 = 5 seconds of lock. After 1 s, 4/5 = 0.8 of the overlay remains; at 5 s the
        // button is free again and the fill is empty.
        cooldown.SetTimer(10);
        Run(1);
        Assert.False(button.interactable);
        Assert.Equal(0.8f, overlay.fillAmount, 4);
        Run(4);
        Assert.True(button.interactable);
        Assert.Equal(0, overlay.fillAmount);
    }
}

public class DataTests : SceneTest {
    [Fact]
    public void PricesStopAtTheFirstLevelThatIsNotPositive() {
        // level3's 0 ends the list, so level4's 7 is never reached.
        var data = new UpgradableCloudData { level1 = 5, level2 = 10, level3 = 0, level4 = 7 };

        Assert.Equal(new[] { 5, 10 }, data.Prices());
    }

    [Fact]
    public void TodayShowsTheCurrentDaysSprite() {
        GameObject panel = Inactive("Daily reward");
        DailyReward reward = panel.AddComponent<DailyReward>();
        reward.dayImages = new[] { Add<Image>("Day 1", panel.transform), Add<Image>("Day 2", panel.transform) };
        reward.dayImages[0].sprite = new Sprite();
        reward.dayImages[1].sprite = new Sprite();
        reward.todayImage = Add<Image>("Today", panel.transform);
        panel.SetActive(true);
        // One frame lets the panel pick its day and copy that day's sprite.
        Run(0.25f);

        // Each day has its own sprite object, so Assert.Same proves the right one was copied.
        Assert.Same(reward.dayImages[reward.currentDay].sprite, reward.todayImage.sprite);
    }
}
