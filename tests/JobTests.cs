using UnityEngine;
using Xunit;

/// <summary>One test for each job of the screen (../shared/JOBS.md).</summary>
public class JobTests : ScreenTest
{
    [Fact]
    public void StartShowsTheSavedTotalAndClearsTheRunsCoins()
    {
        PlayerPrefs.SetInt("AllSumScore", 250);
        PlayerPrefs.SetInt("coins", 7);
        Run(1f / 60);
        Assert.Equal("250", gui.highScoreCounter.text);
        Assert.Equal("0", gui.coinText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
    }
}
