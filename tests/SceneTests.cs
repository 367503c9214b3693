/*
 * Checks the wheel through the example's scene. Each test clears the engine's objects, remote
 * settings, ad outcome, saved prefs, boost flags and gem count, then builds a new Scene. It then
 * plays frames and calls the wheel, and asserts on the angle, prizes, cooldown text and saved
 * keys.
 */
using System;
using InitScriptName;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The scene is the example's; each test starts on a new one with nothing saved.
public class SceneTests
{
    private readonly Scene scene;

    public SceneTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        BoostVariables.AimBoost = BoostVariables.ExtraSwitchBallsBoost = false;
        InitScript.Gems = 0;
        scene = new Scene();
    }

    private float Angle => scene.Wheel.transform.eulerAngles.z;
    /// <summary>
    /// Becomes true once either kind of prize has landed: a boost was activated, or the saved gems
    /// moved off the default of 20.
    /// </summary>
    private bool Prized => InitManager.Instance.BoostActivated || PlayerPrefs.GetInt("Gems", 20) != 20;

    [Fact]
    public void FreeSpinLandsOnASlotGivesItsPrizeAndStartsTheCooldown()
    {
        Scene.Play(0.25f);
        Assert.True(scene.Wheel.BtnSpin.activeSelf);
        scene.Wheel.Spin();
        // A second call mid-spin must add no second prize; the gem check below allows 25, not 30.
        scene.Wheel.Spin();
        Scene.Play(4);

        Assert.Contains(Angle, new float[] { 0, 45, 90, 135, 225 });
        Assert.Equal(Angle == 0, BoostVariables.AimBoost);
        Assert.Equal(Angle == 90, BoostVariables.ExtraSwitchBallsBoost);
        // Angle 45 gives 45 % 90 = 45, which is not 0, so 25 gems are expected. Angles 0 and 90
        // leave the count at 20.
        Assert.Equal(Angle % 90 != 0 ? 25 : 20, PlayerPrefs.GetInt("Gems", 20));
        Assert.False(scene.Wheel.BtnSpin.activeSelf);
        Assert.Equal("60:00", scene.Wheel.TimeCountDown.text);
        Assert.True(PlayerPrefs.HasKey("exitDateTime"));
    }

    [Fact]
    public void OnlyAFinishedAdSpinsAndTheCooldownIsLeftAlone()
    {
        Scene.Play(0.25f);
        // Null leaves no ad ready; skipped and failed ads end without any prize.
        foreach (var outcome in new ShowResult?[] { null, ShowResult.Skipped, ShowResult.Failed })
        {
            Advertisement.Outcome = outcome;
            scene.Wheel.ShowRewardedAd();
            Scene.Play(4);
            Assert.False(Prized);
        }

        Advertisement.Outcome = ShowResult.Finished;
        scene.Wheel.ShowRewardedAd();
        Scene.Play(4);
        Assert.True(Prized);
        Assert.True(scene.Wheel.BtnSpin.activeSelf);
        // A spin from a finished ad saves no exitDateTime, so no cooldown begins.
        Assert.False(PlayerPrefs.HasKey("exitDateTime"));
    }

    [Fact]
    public void CountdownShowsTheTimeLeftFromTheSavedTimeThenTheButton()
    {
        // Saves a time 3590 seconds ago as DateTime.ToBinary text. Against the 60:00 cooldown, 10
        // seconds remain, shown as 00:10.
        PlayerPrefs.SetString("exitDateTime", DateTime.Now.AddSeconds(-3590).ToBinary().ToString());
        Scene.Play(0.25f);
        Assert.Equal("00:10", scene.Wheel.TimeCountDown.text);
        Assert.False(scene.Wheel.BtnSpin.activeSelf);

        // Eleven seconds is 44 frames, which is past the 10 seconds left.
        Scene.Play(11);
        Assert.True(scene.Wheel.BtnSpin.activeSelf);
        Assert.False(scene.Wheel.TimeCountDown.gameObject.activeSelf);
    }

    [Fact]
    public void GemsPrizeAddsFiveToTheSavedGemsAndShowsTheGem()
    {
        Scene.Play(0.25f);
        // Spins up to 100 times until one lands on a gem slot and shows the reward popup.
        for (int spins = 0; spins < 100 && !scene.Wheel.RewardPopup.activeSelf; spins++)
        {
            scene.Wheel.SpinAds();
            Scene.Play(4);
        }

        Assert.Contains(Angle, new float[] { 45, 135, 225 });
        Assert.Equal(25, PlayerPrefs.GetInt("Gems", 20));
        Assert.Equal(25, InitScript.Gems);
        Assert.Equal("Gem", scene.Wheel.RewardPopup.GetComponent<Image>().sprite.name);
    }

    [Theory]
    [InlineData(BoostType.AimBoost)]
    [InlineData(BoostType.ExtraSwitchBallsBoost)]
    public void BoostPrizeSetsItsFlagAndShowsItsIcon(BoostType boost)
    {
        Scene.Play(0.25f);
        // Grants the boost directly, with no spin.
        scene.Wheel.SpendBoost(boost);

        Assert.True(InitManager.Instance.BoostActivated);
        Assert.Equal(boost == BoostType.AimBoost, BoostVariables.AimBoost);
        Assert.Equal(boost == BoostType.AimBoost, scene.AimGuide.activeSelf);
        Assert.Equal(boost == BoostType.ExtraSwitchBallsBoost, BoostVariables.ExtraSwitchBallsBoost);
        Assert.True(scene.Wheel.MenuPurchased.activeSelf);
        Assert.Equal(boost.ToString(), scene.Wheel.MenuPurchased.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void RemoteUpdateSavesPrLimitAmountAndAnUpdateWithoutTheKeyKeepsIt()
    {
        Scene.Play(0.25f);
        RemoteSettings.Receive(new() { ["PrLimitAmount"] = 2.5f });
        Assert.Equal(2.5f, PlayerPrefs.GetFloat("PrLimitAmount"));
        // An update without the key leaves the earlier value in place.
        RemoteSettings.Receive(new());
        Assert.Equal(2.5f, RemoteTuningVariables.Instance.PrLimitAmount);

        // Reset clears the objects and the remote values, while PlayerPrefs keeps the 2.5 saved
        // above for the new scene.
        Engine.Reset();
        new Scene();
        Scene.Play(0.25f);
        Assert.Equal(2.5f, RemoteTuningVariables.Instance.PrLimitAmount);
    }
}
