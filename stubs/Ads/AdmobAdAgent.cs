// Stand-in for the Admob plug-in's events, an ad service that can't be had here: AdsTest raises
// them when an interstitial that it requested has loaded or failed to.
using System;

public static class AdmobAdAgent
{
    public static event Action OnReceiveAdInterstitial;
    public static event Action<string> OnFailedToReceiveAdInterstitial;

    internal static void Answer(bool received)
    {
        if (received) OnReceiveAdInterstitial?.Invoke();
        else OnFailedToReceiveAdInterstitial?.Invoke("no network");
    }
}
