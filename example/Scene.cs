/*
 * Creates the game objects that the wheel and the boosts use, with their components and sprites
 * set. Play then runs the engine's frames in quarter-second steps.
 */
using System;
using System.Linq;
using Ricimi;
using UnityEngine;
using UnityEngine.UI;

// The wheel's scene, built as the engine would load it. Missing art is a blank sprite with a name.
public class Scene
{
    public readonly SpinWheel Wheel;
    public readonly GameObject AimGuide = new GameObject("AimGuide");

    public Scene()
    {
        // Objects created first have their Start run first within a frame, so these managers start
        // before the wheel.
        new GameObject("InitManager").AddComponent<InitManager>();
        new GameObject("RemoteTuningVariables").AddComponent<RemoteTuningVariables>();
        var catapult = new GameObject("boxCatapult");
        catapult.AddComponent<Square>().AimGuide = AimGuide;
        AimGuide.SetActive(false);
        new GameObject("mainscript").AddComponent<mainscript>().boxCatapult = catapult;

        Wheel = new GameObject("SpinWheel").AddComponent<SpinWheel>();
        Wheel.AnimationCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
        Wheel.TimeCountDown = new GameObject("TimeCountDown").AddComponent<Text>();
        Wheel.BtnSpin = new GameObject("BtnSpin");
        Wheel.RewardPopup = new GameObject("RewardPopup");
        Wheel.RewardPopup.AddComponent<RewardIcon>().Sprites = new[] { new Sprite { name = "Gem" } };
        Wheel.MenuPurchased = new GameObject("MenuPurchased");
        // Gives one sprite per BoostType name, in enum order, so casting a boost to int picks the
        // sprite named after it.
        Wheel.MenuPurchased.AddComponent<PurchasedMenu>().Sprites =
            Enum.GetNames<BoostType>().Select(name => new Sprite { name = name }).ToArray();
        foreach (var popup in new[] { Wheel.RewardPopup, Wheel.MenuPurchased })
        {
            popup.AddComponent<Image>();
            // Popups start hidden, so the example prints a dash for them.
            popup.SetActive(false);
        }
    }

    // Plays frames of a quarter second for at least that long.
    public static void Play(float seconds)
    {
        // Play(4) runs 16 frames. Play(0.3f) runs 2, since 0.25 is still below 0.3.
        for (float played = 0; played < seconds; played += 0.25f)
            Engine.PlayFrame(0.25f);
    }
}
