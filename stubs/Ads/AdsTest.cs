// Stand-in for the game's call into the Admob plug-in, an ad service that can't be had here.
// A requested interstitial arrives on the next frame, or fails there when the environment variable
// OFFLINE is set (a device with no network); a shown one is a log line, on screen until the next frame.
using System;
using UnityEngine;

public static class AdsTest
{
    internal enum Interstitial { None, Requested, Loaded, Showing }
    internal static Interstitial interstitial;

    public static void _ShowAdmobIntertitial()
    {
        if (interstitial == Interstitial.Loaded)
        {
            interstitial = Interstitial.Showing;
            Debug.Log("Admob: an interstitial is shown");
            Engine.nextFrame.Add(() => interstitial = Interstitial.None);
        }
        else if (interstitial == Interstitial.None)
        {
            interstitial = Interstitial.Requested;
            Engine.nextFrame.Add(() =>
            {
                bool received = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("OFFLINE"));
                interstitial = received ? Interstitial.Loaded : Interstitial.None;
                AdmobAdAgent.Answer(received);
            });
        }
    }
}
