using System;
using UnityEngine;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The example's screen, built afresh on an emptied engine with no saved keys.</summary>
public abstract class ScreenTest
{
    protected readonly GamePlayGUI gui;

    protected ScreenTest()
    {
        Environment.SetEnvironmentVariable("OFFLINE", null);
        PlayerPrefs.DeleteAll();
        Engine.objects.Clear();
        Engine.coroutines.Clear();
        Engine.nextFrame.Clear();
        Application.pendingLevel = null;
        AdsTest.interstitial = AdsTest.Interstitial.None;
        gui = Program.BuildScreen();
    }

    /// <summary>Frames at 60 a second, as the example runs them.</summary>
    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.RunFrame(1f / 60);
    }

    /// <summary>A tap, sent as the example sends it, and the frame after it.</summary>
    protected void Tap(string method)
    {
        gui.gameObject.SendMessage(method);
        Run(1f / 60);
    }
}
