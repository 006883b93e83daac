/*
 * Checks the rules behind the jobs with worked numbers: upgrade prices and levels, the start
 * counter's speeds and stops, when records rise, the ad cooldown's timing and what both ad
 * services do offline.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, related cases together.</summary>
public class RuleTests : ScreenTest
{
    [Fact]
    public void EachUpgradeSellsFiveLevelsAtTheirPricesThenShowsTheMoneyDialog()
    {
        // cost is what each level's sale takes. shownPrice is the price shown after that sale,
        // which is the next level's price and stays 3000 once the last level is sold.
        int[] cost = { 500, 1500, 2000, 2500, 3000 };
        int[] shownPrice = { 1500, 2000, 2500, 3000, 3000 };
        var upgrades = new (string buy, GameObject[] bars, TextMesh price)[]
        {
            ("buydoublecointime", gui.CoinshopBars, gui.PricecoinShop),
            ("buydoubleShoetime", gui.ShopShoeBars, gui.PriceShoeShop),
            ("buydoubleMagnettime", gui.ShopMagnetBars, gui.PriceMagnetShop),
            ("buydoublejetpacktime", gui.ShopJetPackBars, gui.PriseJetPackShop),
        };
        // 499 is one short of the first level's 500, so the money dialog opens, nothing is taken
        // and extra[0] stays shown.
        PlayerPrefs.SetInt("TotalCoins", 499);
        Tap("buydoublecointime");
        Assert.True(gui.moneyCanvas.activeSelf);
        Assert.Equal(499, PlayerPrefs.GetInt("TotalCoins"));
        Assert.True(gui.extra[0].activeSelf);
        for (int u = 0; u < upgrades.Length; u++)
        {
            // Each upgrade starts with the money dialog closed and 10000 coins.
            Tap("OkButton");
            PlayerPrefs.SetInt("TotalCoins", 10000);
            for (int level = 0; level < 5; level++)
            {
                int coins = PlayerPrefs.GetInt("TotalCoins");
                Tap(upgrades[u].buy);
                Assert.Equal(coins - cost[level], PlayerPrefs.GetInt("TotalCoins"));
                Assert.Equal(shownPrice[level].ToString(), upgrades[u].price.text);
                Assert.Equal(level + 1, upgrades[u].bars.Count(bar => bar.activeSelf));
                Assert.False(gui.extra[u].activeSelf);
                Assert.False(gui.moneyCanvas.activeSelf);
            }
            // Five sales take 500 + 1500 + 2000 + 2500 + 3000 = 9500 and leave 500. A sixth tap
            // only shows the money dialog.
            Tap(upgrades[u].buy);
            Assert.True(gui.moneyCanvas.activeSelf);
            Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
        }
    }

    [Fact]
    public void CounterCountsDownAt20ThenUpAt15AndStandsStillWhilePausedOrOver()
    {
        PlayerPrefs.SetInt("AllSumScore", 100);
        Run(1f / 60);
        Tap("taptoPlayButton");
        // Counting down at 20 a second gives 100 − 20 × 4.5 = 10, and the shown value is 9. The
        // counter hits 0 at 5 s, then counts up at 15 a second, so 2 s more gives about 30.
        Run(4.5f);
        Assert.Equal("9", gui.highScoreCounter.text);
        Run(2.5f);
        Assert.InRange(int.Parse(gui.highScoreCounter.text), 29, 31);

        Tap("pauseBtnClicked");
        string paused = gui.highScoreCounter.text;
        Tap("resumebtnClicked");
        // The counter stands still through the 3-second resume countdown and moves again within
        // the next 1.1 s.
        Run(2.9f);
        Assert.Equal(paused, gui.highScoreCounter.text);
        Run(1.1f);
        Assert.NotEqual(paused, gui.highScoreCounter.text);

        gui.ShowGameOverPopup();
        string over = gui.highScoreCounter.text;
        Run(1);
        Assert.Equal(over, gui.highScoreCounter.text);
    }

    [Fact]
    public void RecordsRiseOnlyWhenPassedAndTheDistanceNeverFallsBelowZero()
    {
        // One coin doesn't pass the record of 5, and a distance of 48 doesn't pass 100, so both
        // records stay.
        PlayerPrefs.SetInt("HighScore", 5);
        PlayerPrefs.SetInt("HighDistance", 100);
        Tap("OnCoinCollected");
        PlayerScript.instance.transform.position = new Vector3(0, 0, 50);
        Run(2f / 60);
        Assert.Equal("5", gui.TopScore.text);
        Assert.Equal("100", gui.TopDistance.text);
        Assert.Equal(100, PlayerPrefs.GetInt("HighDistance"));
        // z of −10 gives −12, which is held at 0.
        PlayerScript.instance.transform.position = new Vector3(0, 0, -10);
        Run(1f / 60);
        Assert.Equal("0", gui.scoreText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("distance"));
    }

    [Fact]
    public void AnArrivedInterstitialLocksTheAdButtonsForA180SecondCountdown()
    {
        var colliders = new[] { gui.ClickAdButton[0].GetComponent<BoxCollider>(), gui.ClickAdButton[1].GetComponent<BoxCollider>() };
        Tap("ShowAd");
        // The cooldown shows the minutes and seconds left: 180 − 1.5 = 178.5 reads 02:58. At 179.5
        // s half a second is left, so it reads 00:00 with the buttons still locked. A second later
        // the texts are empty and the colliders are enabled again.
        Run(1.5f);
        Assert.Equal("02:58", gui.AdTimerText.text);
        Assert.Equal("02:58", gui.adTimerText2.text);
        Run(178);
        Assert.Equal("00:00", gui.AdTimerText.text);
        Assert.All(colliders, collider => Assert.False(collider.enabled));
        Run(1);
        Assert.Equal("", gui.AdTimerText.text);
        Assert.Equal("", gui.adTimerText2.text);
        Assert.All(colliders, collider => Assert.True(collider.enabled));
    }

    [Fact]
    public void OfflineBothAdServicesShowTheNoInternetDialogAndNoCooldown()
    {
        // With OFFLINE set, the interstitial fails on the next frame and Advertisement reports no
        // ad ready. Both paths then end on the no-internet dialog and start no cooldown.
        Environment.SetEnvironmentVariable("OFFLINE", "1");
        Tap("ShowAd");
        Run(1);
        Assert.True(gui.noInternetnoCoins.activeSelf);
        Assert.False(gui.getFreeCoinsDia.activeSelf);
        Assert.Equal("", gui.AdTimerText.text);
        Assert.True(gui.ClickAdButton[0].GetComponent<BoxCollider>().enabled);
        Tap("noCoinGetOkButton");
        Assert.False(gui.noInternetnoCoins.activeSelf);
        Tap("ShowRewardedAd");
        Assert.True(gui.noInternetnoCoins.activeSelf);
    }
}
