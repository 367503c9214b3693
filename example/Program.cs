/*
 * Reads commands from standard input and drives the scene with them: spin, an ad with a chosen
 * ending, a remote settings update, or a wait. After each accepted line it plays four seconds of
 * frames and prints one status line. When input ends, it saves PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

var scene = new Scene();
var wheel = scene.Wheel;
// Gives the sprite name of the popup's Image while the popup is shown, or a dash while it is
// hidden.
string Icon(GameObject popup) => popup.activeSelf ? popup.GetComponent<Image>().sprite.name : "-";

// Plays one frame first, so each behaviour's Start runs before any command.
Scene.Play(0.25f);
for (string line; (line = Console.ReadLine()) != null;)
{
    // RemoveEmptyEntries lets repeated spaces pass, so "ad  finished" matches the same case as "ad
    // finished".
    switch (line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        case ["spin"]:
            if (wheel.BtnSpin.activeSelf)
                wheel.Spin();
            break;
        case ["ad", var end and ("finished" or "skipped" or "failed" or "none")]:
            // "none" leaves no ad ready. Other words are parsed ignoring case, so "skipped"
            // becomes ShowResult.Skipped.
            Advertisement.Outcome = end == "none" ? null : Enum.Parse<ShowResult>(end, true);
            wheel.ShowRewardedAd();
            break;
        case ["remote"]:
            RemoteSettings.Receive(new Dictionary<string, float>());
            break;
        case ["remote", var key, var text] when float.TryParse(text, CultureInfo.InvariantCulture, out var value):
            RemoteSettings.Receive(new Dictionary<string, float> { [key] = value });
            break;
        case ["wait", var text] when float.TryParse(text, CultureInfo.InvariantCulture, out var seconds):
            Scene.Play(seconds);
            break;
        default:
            Console.WriteLine("lines: spin | ad finished|skipped|failed|none | remote [KEY VALUE] | wait SECONDS");
            // Skips the four-second play and the status line.
            continue;
    }
    // Enough for a spin to land.
    Scene.Play(4);
    Console.WriteLine($"wheel {wheel.transform.eulerAngles.z} | "
        + (wheel.BtnSpin.activeSelf ? "spin button" : "countdown " + wheel.TimeCountDown.text)
        + $" | gems {PlayerPrefs.GetInt("Gems", 20)} | reward {Icon(wheel.RewardPopup)} | purchased {Icon(wheel.MenuPurchased)}"
        + $" | aim guide {(scene.AimGuide.activeSelf ? "shown" : "hidden")} | BoostActivated {InitManager.Instance.BoostActivated}"
        + $" | PrLimitAmount {RemoteTuningVariables.Instance.PrLimitAmount}");
}
// As the engine does on quit.
PlayerPrefs.Save();
